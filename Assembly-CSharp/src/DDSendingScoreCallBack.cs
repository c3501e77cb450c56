using System;
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;

public class DDSendingScoreCallBack : App42CallBack {

	public void OnSuccess (object response) {
		Debug.Log("score saved");
	}

	/// <summary>
	/// A failure is only logged; nothing here retries the score.
	/// </summary>
	public void OnException (Exception e) {
		Debug.Log("score not saved: " + e.Message);
	}
}
