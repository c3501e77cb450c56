/*
 * On click, applies two banner layout rules, aligning left and centring vertically; the count
 * passed equals the array length.
 */
using UnityEngine;

public class clickToShowRules : MonoBehaviour {
	AdmobVNTIS admob;
	
	void Start(){
		admob = (AdmobVNTIS)GameObject.Find("AdmobVNTISObject").GetComponent("AdmobVNTIS");
	}
	
	void OnMouseDown(){
		AdmobVNTIS.Rules[] rules = new AdmobVNTIS.Rules[2]{AdmobVNTIS.Rules.ALIGN_PARENT_LEFT, AdmobVNTIS.Rules.CENTER_VERTICAL}; 
		admob.setRules(rules,2);
	}
}
