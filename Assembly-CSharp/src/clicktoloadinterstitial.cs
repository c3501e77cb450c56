/*
 * On click, shows an interstitial ad through the AdmobVNTIS_Interstitial component found by object
 * name at start.
 */
using UnityEngine;

public class clicktoloadinterstitial : MonoBehaviour {
	// Use this for initialization
	AdmobVNTIS_Interstitial admob;
	
	void Start(){
		admob = (AdmobVNTIS_Interstitial)GameObject.Find("AdmobVNTISInterstitialObject").GetComponent("AdmobVNTIS_Interstitial");
	}
	
	void OnMouseDown(){
		admob.showInterstitial();
	}
}
