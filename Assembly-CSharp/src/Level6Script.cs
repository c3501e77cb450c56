/*
 * Runs the bubble level. Each frame Update spawns a bubble at a random spawner-tagged object,
 * halves the spawn interval after 20 s, maps survival time read from PlayerHealth onto a 0–3 star
 * rating saved in PlayerPrefs, and on death keeps the best whole-second score and sets the static
 * loss flag. OnGUI reads that flag to show either the running and best scores or the final score
 * with stars.
 */
using UnityEngine;

public class Level6Script : MonoBehaviour {
	public GUISkin skin;
	private bool show_trees;
	private GameObject background;
	private int stars = 0;
	//Class variables for object spawning

	public Rigidbody bubble;

	private GameObject[] bubbleSpawnPoints;
	private float bubbleSpawnTimer;
	private float bubble_rate_of_spawn;

	private GameObject randomBubbleSpawn;


	public static bool player_loss;
	
	private float width;
	private float height;
	// Use this for initialization
	void Start () {
		player_loss = false;
		width = Screen.width * 0.4f;
		height = Screen.height * 0.2f;
		background = GameObject.Find("Background Image");
		bubble_rate_of_spawn = 0.2f;

		// Sets BubbleMovement's static speed before any bubble is created.
		BubbleMovement.bubble_speed = 2f;

		bubbleSpawnPoints = GameObject.FindGameObjectsWithTag("spawner");
	}

	void Update(){
		// An empty spawner array makes index 0 out of range, so the scene needs a spawner-tagged
		// object.
		randomBubbleSpawn = bubbleSpawnPoints[Random.Range(0, bubbleSpawnPoints.Length)];
		bubbleSpawnTimer += Time.deltaTime;
		// With the interval at 0.1 s, a 0.25 s frame still yields one bubble, because the timer
		// resets to zero instead of carrying the remainder.
		if (bubbleSpawnTimer > bubble_rate_of_spawn)
		{
			Instantiate(bubble,
			            randomBubbleSpawn.transform.position,
			            randomBubbleSpawn.transform.rotation);
			bubbleSpawnTimer = 0;
		}

		// Later checks overwrite stars, so 95 s ends at 3. A saved count only rises, except that
		// passing 90 s always writes 3.
		if(PlayerHealth.time_survived < 40f){
			stars = 0;
			if(PlayerPrefs.GetInt("Level6Stars") < 1){
				PlayerPrefs.SetInt("Level6Stars", 0);
			}
		}
		// The interval stays at 0.1 s once set, even if time_survived later drops.
		if(PlayerHealth.time_survived > 20f){
			bubble_rate_of_spawn = 0.1f;
		}
		if(PlayerHealth.time_survived > 40f){
			stars = 1;
			if(PlayerPrefs.GetInt("Level6Stars") < 2){
				PlayerPrefs.SetInt("Level6Stars", 1);
				PlayerPrefs.SetInt("BeatLevel6", 1);
			}
		}
		if(PlayerHealth.time_survived > 60f){
			stars = 2;
			if(PlayerPrefs.GetInt("Level6Stars") < 3){
				PlayerPrefs.SetInt("Level6Stars", 2);
			}
		}
		if(PlayerHealth.time_survived > 90f){
			PlayerPrefs.SetInt("Level6Stars", 3);
			stars = 3;
		}
		if(PlayerHealth.player_health <= 0){
			// Stores only whole seconds, so 61.9 s saves 61.
			if(PlayerHealth.time_survived > PlayerPrefs.GetInt("Level6Score")){
				PlayerPrefs.SetInt("Level6Score", (int)PlayerHealth.time_survived);
			}
			player_loss = true;
			Destroy (GameObject.Find("Controllers")); 		
		}
		
	} 

	void OnGUI(){
		if(!player_loss){
			GUI.Label(new Rect(Screen.width - 210, 0, 200, 50), "Score: " + ((int)PlayerHealth.time_survived).ToString(), skin.GetStyle("Score"));  
			GUI.Label(new Rect(0, 0, 200, 50), "Best: " + PlayerPrefs.GetInt("Level6Score").ToString(), skin.GetStyle("Score"));  
		}
		if(player_loss){
			GUI.Label(new Rect(Screen.width / 2 - 140, Screen.height / 2 - 100, 120, 50), "Your score was: " + ((int)PlayerHealth.time_survived).ToString(), skin.GetStyle("Score"));  
			GUI.Label(new Rect(Screen.width / 2 - 70, Screen.height / 2 - 40, 120, 50), stars.ToString() + " Stars", skin.GetStyle("Score"));  
			}  
	}
}
