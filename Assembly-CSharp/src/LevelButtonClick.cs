/*
 * When an object named LevelN (N from 1 to 10) is clicked, loads scene index N, but only if
 * BeatLevel(N-1) is 1.
 */
using UnityEngine;

public class LevelButtonClick : MonoBehaviour {

	void OnMouseDown () {

		for (int i = 1; i < 11; i ++) {
			
			if (this.gameObject.name == "Level" + i) {

				if (PlayerPrefs.GetInt ("BeatLevel" + (i -1 )) == 1) {
					Application.LoadLevel(i);
				}



			}
		}
	}

}
