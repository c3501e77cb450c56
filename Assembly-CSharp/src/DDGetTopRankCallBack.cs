using System;
using System.Collections.Generic;
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.game;

public class DDGetTopRankCallBack : App42CallBack {

	// DDGameOverMenu reads 50 rows; ranks past the end of the ranking stay empty.
	public static string[] global_names;
	public static string[] global_scores;

	public void OnSuccess (object response) {
		IList<Score> ranking = (IList<Score>)response;
		// Fresh arrays are made on each success, so code still holding the old arrays keeps the
		// previous ranking. Rows past the 50th are dropped.
		global_names = new string[50];
		global_scores = new string[50];
		for(int i = 0; i < 50; i++){
			global_names[i] = i < ranking.Count ? ranking[i].userName : "";
			global_scores[i] = i < ranking.Count ? ranking[i].value.ToString() : "";
		}
	}

	public void OnException (Exception e) {
		Debug.Log("Exception : " + e);
	}
}
