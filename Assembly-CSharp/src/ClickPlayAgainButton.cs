using UnityEngine;

public class ClickPlayAgainButton : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Hidden and unclickable until player health is zero or below.
		gameObject.GetComponent<SpriteRenderer>().enabled = false;
		gameObject.GetComponent<BoxCollider>().enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
			
		if(PlayerHealth.player_health <= 0){
			gameObject.GetComponent<SpriteRenderer>().enabled = true;
			gameObject.GetComponent<BoxCollider>().enabled = true;
		}
		
	}
	
	void OnMouseDown() {
		// Reloads the current scene, so level state restarts from Start.
		Application.LoadLevel(Application.loadedLevel);
	}
}
