// Stand-in for the Chartboost plug-in, an ad service not rebuilt here: it keeps which locations hold a cached ad and says each call with Debug.Log.
using System.Collections.Generic;
using UnityEngine;

public static class ChartboostAndroid
{
	static readonly HashSet<string> cached = new HashSet<string>();

	public static void init(string appId, string appSignature, bool setting)
	{
		Debug.Log("chartboost init " + appId);
	}

	public static void cacheInterstitial(string location)
	{
		cached.Add(location);
		Debug.Log("chartboost cached " + location);
	}

	/// <summary>True once the location is cached and its ad not yet shown.</summary>
	public static bool hasCachedInterstitial(string location) { return cached.Contains(location); }

	/// <summary>Uses the cached ad up.</summary>
	public static void showInterstitial(string location)
	{
		cached.Remove(location);
		Debug.Log("chartboost shown " + location);
	}
}
