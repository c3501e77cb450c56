// Stand-in for the AdMob interstitial plug-in, an ad service not rebuilt here: it says the call with Debug.Log.
using UnityEngine;

public class AdmobVNTIS_Interstitial : MonoBehaviour
{
	public void showInterstitial()
	{
		Debug.Log("interstitial shown");
	}
}
