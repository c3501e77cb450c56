/*
 * Runs the lightning level. Update spawns lightning at random spawner-tagged objects on an
 * interval that shrinks as survival time from PlayerHealth grows, rates the run with 0–3 stars
 * saved in PlayerPrefs, and on death records the best whole-second score and raises the static
 * loss flag. OnGUI reads that flag to choose between the live score and the final result.
 */
using UnityEngine;

public class Level8Script : MonoBehaviour {
	public GUISkin skin;
	private bool show_trees;
	private GameObject background;
	private int stars = 0;
	//Class variables for object spawning

	public Rigidbody lightning;

	private GameObject[] lightningSpawnPoints;
	private float lightningSpawnTimer;
	private float lightning_rate_of_spawn;

	private GameObject randomLightningSpawn;


	public static bool player_loss;
	
	private float width;
	private float height;
	// Use this for initialization
	void Start () {
		player_loss = false;
		width = Screen.width * 0.4f;
		height = Screen.height * 0.2f;
		background = GameObject.Find("Background Image");
		lightning_rate_of_spawn = 0.2f;

		// Sets the shared static speed in LightningMovement for every lightning object.
		LightningMovement.lightning_speed = 2f;

		lightningSpawnPoints = GameObject.FindGameObjectsWithTag("spawner");
	}

	void Update(){
		// Throws if no spawner-tagged object exists.
		randomLightningSpawn = lightningSpawnPoints[Random.Range(0, lightningSpawnPoints.Length)];
		lightningSpawnTimer += Time.deltaTime;
		// A spawn fires only once the accumulated time exceeds the interval, and the leftover is
		// discarded.
		if (lightningSpawnTimer > lightning_rate_of_spawn)
		{
			Instantiate(lightning,
			            randomLightningSpawn.transform.position,
			            randomLightningSpawn.transform.rotation);
			lightningSpawnTimer = 0;
		}

		if(PlayerHealth.time_survived < 40f){
			stars = 0;
			if(PlayerPrefs.GetInt("Level8Stars") < 1){
				PlayerPrefs.SetInt("Level8Stars", 0);
			}
		}
		// Past 40 s the interval drops from 0.2 s to 0.15 s.
		if(PlayerHealth.time_survived > 40f){
			stars = 1;
			lightning_rate_of_spawn = 0.15f;
			if(PlayerPrefs.GetInt("Level8Stars") < 2){
				PlayerPrefs.SetInt("Level8Stars", 1);
				PlayerPrefs.SetInt("BeatLevel8", 1);
			}
		}
		// At 70 s the branches set stars to 1, then 2. The saved value moves to 2 only when it is
		// below 3.
		if(PlayerHealth.time_survived > 60f){
			stars = 2;
			if(PlayerPrefs.GetInt("Level8Stars") < 3){
				PlayerPrefs.SetInt("Level8Stars", 2);
			}
		}
		// This level gives three stars after 80 s, not 90 s, and tightens the interval to 0.1 s.
		// The save writes 3 on every frame past that point.
		if(PlayerHealth.time_survived > 80f){
			lightning_rate_of_spawn = 0.1f;
			PlayerPrefs.SetInt("Level8Stars", 3);
			stars = 3;
		}
		if(PlayerHealth.player_health <= 0){
			// 80.9 s over a stored 80 writes 80 again, because the saved score is truncated.
			if(PlayerHealth.time_survived > PlayerPrefs.GetInt("Level8Score")){
				PlayerPrefs.SetInt("Level8Score", (int)PlayerHealth.time_survived);
			}
			player_loss = true;
			Destroy (GameObject.Find("Controllers")); 		
		}
		
	} 

	void OnGUI(){
		if(!player_loss){
			GUI.Label(new Rect(Screen.width - 210, 0, 200, 50), "Score: " + ((int)PlayerHealth.time_survived).ToString(), skin.GetStyle("Score"));  
			GUI.Label(new Rect(0, 0, 200, 50), "Best: " + PlayerPrefs.GetInt("Level8Score").ToString(), skin.GetStyle("Score"));  
		}
		if(player_loss){
			GUI.Label(new Rect(Screen.width / 2 - 140, Screen.height / 2 - 100, 120, 50), "Your score was: " + ((int)PlayerHealth.time_survived).ToString(), skin.GetStyle("Score"));  
			GUI.Label(new Rect(Screen.width / 2 - 70, Screen.height / 2 - 40, 120, 50), stars.ToString() + " Stars", skin.GetStyle("Score"));  
			}  
	}
}
