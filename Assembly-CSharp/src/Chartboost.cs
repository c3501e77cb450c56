/*
 * Starts the ad SDK and caches the Default interstitial at startup; ShowAd shows one only when it
 * is already cached.
 */
using UnityEngine;

public class Chartboost : MonoBehaviour
{
	void Start()
	{
		ChartboostAndroid.init("YOUR_CHARTBOOST_APP_ID", "YOUR_CHARTBOOST_APP_SIGNATURE", false);
		CacheAd();
	}

	public void CacheAd()
	{
		ChartboostAndroid.cacheInterstitial("Default");
	}

	public void ShowAd()
	{
		if (ChartboostAndroid.hasCachedInterstitial("Default"))
			ChartboostAndroid.showInterstitial("Default");
	}
}
