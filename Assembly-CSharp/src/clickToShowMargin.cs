/*
 * On click, sets banner margins to 0.3, 0.3 through the AdmobVNTIS component found at start.
 */
using UnityEngine;

public class clickToShowMargin : MonoBehaviour {
	AdmobVNTIS admob;
	// Use this for initialization
	void Start () {
		admob = (AdmobVNTIS)GameObject.Find("AdmobVNTISObject").GetComponent("AdmobVNTIS");
	}
	
	void OnMouseDown(){
		admob.setMargins(0.3f,0.3f);
	}
}
