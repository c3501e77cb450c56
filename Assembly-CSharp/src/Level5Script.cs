/*
 * Runs a survival level: Update spawns bullets at random spawner-tagged objects on a timer, turns
 * PlayerHealth's survival time into stars and saved progress, and on death stores a best score and
 * raises the static loss flag that OnGUI uses to swap the live score for a result screen. Start
 * must run first to reset that flag and gather the spawn points.
 */
using UnityEngine;

public class Level5Script : MonoBehaviour {
	public GUISkin skin;
	private int stars = 0;
	//Class variables for object spawning

	public Rigidbody bullet;

	private GameObject[] bulletSpawnPoints;
	private float bulletSpawnTimer;
	private float bullet_rate_of_spawn;

	private GameObject randomBulletSpawn;


	public static bool player_loss;
	
	private float width;
	private float height;
	// Use this for initialization
	void Start () {
		player_loss = false;
		width = Screen.width * 0.4f;
		height = Screen.height * 0.2f;
		bullet_rate_of_spawn = 0.4f;

		BulletMovement.bullet_speed = 110f;

		bulletSpawnPoints = GameObject.FindGameObjectsWithTag("spawner");
	}

	void Update(){
		// At least one object tagged spawner must exist, because indexing an empty array throws.
		randomBulletSpawn = bulletSpawnPoints[Random.Range(0, bulletSpawnPoints.Length)];
		bulletSpawnTimer += Time.deltaTime;
		// Resetting to zero drops any overshoot, so bullets appear about every 0.4 s plus up to
		// one frame.
		if (bulletSpawnTimer > bullet_rate_of_spawn)
		{
			Instantiate(bullet,
			            randomBulletSpawn.transform.position,
			            randomBulletSpawn.transform.rotation);
			bulletSpawnTimer = 0;
		}

		// The checks run in rising order, so later ones override stars: at 65 s it becomes 1, then
		// 2. At exactly 40 s neither of the first two fires and stars keeps its last value. Each
		// save requires the stored count to be below the next tier, so a better record is never
		// lowered, but passing 90 s always writes 3.
		if(PlayerHealth.time_survived < 40f){
			stars = 0;
			if(PlayerPrefs.GetInt("Level5Stars") < 1){
				PlayerPrefs.SetInt("Level5Stars", 0);
			}
		}
		if(PlayerHealth.time_survived > 40f){
			stars = 1;
			bullet_rate_of_spawn = 0.3f;
			if(PlayerPrefs.GetInt("Level5Stars") < 2){
				PlayerPrefs.SetInt("Level5Stars", 1);
				PlayerPrefs.SetInt("BeatLevel5", 1);
			}
		}
		if(PlayerHealth.time_survived > 60f){
			stars = 2;
			if(PlayerPrefs.GetInt("Level5Stars") < 3){
				PlayerPrefs.SetInt("Level5Stars", 2);
			}
		}
		if(PlayerHealth.time_survived > 90f){
			bullet_rate_of_spawn = 0.2f;
			PlayerPrefs.SetInt("Level5Stars", 3);
			stars = 3;
		}
		if(PlayerHealth.player_health <= 0){
			// The float time is compared with the stored whole seconds and saved truncated, so
			// 45.7 s against a best of 45 writes 45 again.
			if(PlayerHealth.time_survived > PlayerPrefs.GetInt("Level5Score")){
				PlayerPrefs.SetInt("Level5Score", (int)PlayerHealth.time_survived);
			}
			player_loss = true;
			Destroy (GameObject.Find("Controllers")); 		
		}
		
	} 

	void OnGUI(){
		if(!player_loss){
			GUI.Label(new Rect(Screen.width - 210, 0, 200, 50), "Score: " + ((int)PlayerHealth.time_survived).ToString(), skin.GetStyle("Score2"));  
			GUI.Label(new Rect(0, 0, 200, 50), "Best: " + PlayerPrefs.GetInt("Level5Score").ToString(), skin.GetStyle("Score2"));  
		}
		if(player_loss){
			GUI.Label(new Rect(Screen.width / 2 - 140, Screen.height / 2 - 100, 120, 50), "Your score was: " + ((int)PlayerHealth.time_survived).ToString(), skin.GetStyle("Score2"));  
			GUI.Label(new Rect(Screen.width / 2 - 70, Screen.height / 2 - 40, 120, 50), stars.ToString() + " Stars", skin.GetStyle("Score2"));  
			}  
	}
}
