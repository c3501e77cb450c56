/*
 * Runs the car survival level. Each frame a car prefab is spawned at a random "spawner" object
 * once the interval has passed. The interval drops from 0.3 s to 0.1 s after 30 seconds, and stars
 * earned at 40, 60 and 90 seconds are saved in PlayerPrefs. On death it stores the best
 * whole-second score, sets the static player_loss flag and destroys the object named
 * "Controllers", after which OnGUI shows the final score and stars.
 */
using UnityEngine;

public class Level4Script : MonoBehaviour {
	public GUISkin skin;
	private int stars;
	public Rigidbody car;
	private GameObject[] carSpawnPoints;
	private float carSpawnTimer;
	private float car_rate_of_spawn;
	private GameObject randomCarSpawn;
	
	public static bool player_loss;
	private float width;
	private float height;
	
	void Start () {
		player_loss = false;
		width = Screen.width * 0.4f;
		height = Screen.height * 0.4f;
		car_rate_of_spawn = 0.3f;
		CarMovement.car_speed = 1.0f;
		carSpawnPoints = GameObject.FindGameObjectsWithTag("spawner");
	}
	
	void Update () {
		randomCarSpawn = carSpawnPoints[Random.Range(0, carSpawnPoints.Length)];
		carSpawnTimer += Time.deltaTime;
		if(carSpawnTimer > car_rate_of_spawn){
			Instantiate(car, randomCarSpawn.transform.position, randomCarSpawn.transform.rotation);
			carSpawnTimer = 0;
		}
		if(PlayerHealth.time_survived < 40.0f){
			stars = 0;
			if(PlayerPrefs.GetInt("Level4Stars") < 1){
				PlayerPrefs.SetInt("Level4Stars", 0);
			}
		}
		if(PlayerHealth.time_survived > 30.0f){
			car_rate_of_spawn = 0.1f;
		}
		if(PlayerHealth.time_survived > 40.0f){
			stars = 1;
			if(PlayerPrefs.GetInt("Level4Stars") < 2){
				PlayerPrefs.SetInt("Level4Stars", 1);
				PlayerPrefs.SetInt("BeatLevel4", 1);
			}
		}
		if(PlayerHealth.time_survived > 60.0f){
			stars = 2;
			if(PlayerPrefs.GetInt("Level4Stars") < 3){
				PlayerPrefs.SetInt("Level4Stars", 2);
			}
		}
		if(PlayerHealth.time_survived > 90.0f){
			PlayerPrefs.SetInt("Level4Stars", 3);
			stars = 3;
		}
		if(PlayerHealth.player_health <= 0){
			// Time survived is compared as a float against the saved int and truncated when
			// stored, so 45.7 s beats a saved 45 and writes 45 again.
			if(PlayerHealth.time_survived > PlayerPrefs.GetInt("Level4Score")){
				PlayerPrefs.SetInt("Level4Score", (int)PlayerHealth.time_survived);
			}
			player_loss = true;
			Destroy(GameObject.Find("Controllers")); 
		}
	}
	void OnGUI()
	{
		if(!player_loss){
			GUI.Label(new Rect((Screen.width - 210), 0, 200, 50), "Score: " + ((int)PlayerHealth.time_survived).ToString(), skin.GetStyle("Score"));
			GUI.Label(new Rect(0, 0, 200, 50), "Best: " + PlayerPrefs.GetInt("Level4Score"), skin.GetStyle("Score"));
		}
		if(player_loss){
			GUI.Label(new Rect(Screen.width/2 - 140, Screen.height/2 - 100, 120, 50), "Your score was: " + ((int)PlayerHealth.time_survived).ToString(), skin.GetStyle("Score"));
			GUI.Label(new Rect(Screen.width/2 - 70, Screen.height/2 - 40, 120, 50), stars + " Stars", skin.GetStyle("Score"));
		}
	}
}
