using UnityEngine;

public class PlayerHealth : MonoBehaviour {

	// Read by the level scripts and the buttons after a loss.
	public static int player_health;
	public static float time_survived;

	// Use this for initialization
	void Start () {
		player_health = 1;
		time_survived = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if(player_health > 0){
			time_survived += Time.deltaTime;
		}
	}

	void OnTriggerEnter (Collider other) {
		if(other.gameObject.tag == "bullet"){
			player_health -= 1;
			// The run's whole seconds are the score that DDGameOverMenu shows.
			if(player_health == 0){
				PlayerPrefs.SetInt("currentDDScore", (int)time_survived);
			}
		}
	}
}
