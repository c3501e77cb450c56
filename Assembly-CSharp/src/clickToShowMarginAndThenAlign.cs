/*
 * On click, sets banner margins to 0.1 and 0, then aligns the banner to its parent's bottom with
 * one layout rule.
 */
using UnityEngine;

public class clickToShowMarginAndThenAlign : MonoBehaviour {
	AdmobVNTIS admob;
	
	void Start(){
		admob = (AdmobVNTIS)GameObject.Find("AdmobVNTISObject").GetComponent("AdmobVNTIS");
	}
	
	void OnMouseDown(){
		admob.setMargins(0.1f,0.0f);
		AdmobVNTIS.Rules[] rules = new AdmobVNTIS.Rules[1]{AdmobVNTIS.Rules.ALIGN_PARENT_BOTTOM};
		admob.setRules(rules,1);
	}
}
