/*
 * Runs level 2. It spawns wrench prefabs at random spawner-tagged points on a timer whose interval
 * shrinks from 0.6 to 0.5, 0.4 and 0.3 seconds at 30, 60 and 90 seconds survived. Stars come at
 * 40, 60 and 90 seconds. On death it saves the best whole-second score, removes the Controllers
 * object and shows the result.
 */
using UnityEngine;

public class Level2Script : MonoBehaviour {
	
	public GUISkin skin;
	
	bool show_trees;
	
	int stars;
	
	public Rigidbody wrench;
	GameObject[] wrenchSpawnPoints;
	float wrenchSpawnTimer;
	float wrench_rate_of_spawn;
	GameObject randomWrenchSpawn;
	
	public static bool player_loss;
	
	float width;
	float height;
	
	// Use this for initialization
	void Start () {
		player_loss=false;
		width = Screen.width*0.4f;
		height = Screen.height*0.4f;
		wrench_rate_of_spawn = 0.6f;
		wrenchSpawnPoints = GameObject.FindGameObjectsWithTag("spawner");
	}
	
	// Update is called once per frame
	void Update () {
		randomWrenchSpawn = wrenchSpawnPoints[Random.Range(0,wrenchSpawnPoints.Length)];
		wrenchSpawnTimer += Time.deltaTime;
		if(wrenchSpawnTimer > wrench_rate_of_spawn){
			Instantiate(wrench,randomWrenchSpawn.transform.position,randomWrenchSpawn.transform.rotation);
			wrenchSpawnTimer = 0;
		}
		
		// The spawn rate is set by separate ifs, so the last passed threshold wins: at 70 seconds
		// both the 0.5 and the 0.4 lines run, and 0.4 stays.
		if(PlayerHealth.time_survived > 30f){
			wrench_rate_of_spawn = 0.5f;
		}
		// The stored star count is only raised by the middle thresholds, and 3 is written outright
		// after 90 seconds.
		if(PlayerHealth.time_survived < 40f){
			stars = 0;
			if(PlayerPrefs.GetInt("Level2Stars") < 1){
					PlayerPrefs.SetInt("Level2Stars",0);
				}
		}
		if(PlayerHealth.time_survived > 40f){
			stars = 1;
				if(PlayerPrefs.GetInt("Level2Stars") < 2){
					PlayerPrefs.SetInt("Level2Stars",1);
					PlayerPrefs.SetInt("BeatLevel2",1);
				}
		}
		if(PlayerHealth.time_survived > 60f){
			stars = 2;
			wrench_rate_of_spawn = 0.4f;
				if(PlayerPrefs.GetInt("Level2Stars") < 3){
					PlayerPrefs.SetInt("Level2Stars",2);
				}
		}
		if(PlayerHealth.time_survived > 90f){
			wrench_rate_of_spawn = 0.3f;
			PlayerPrefs.SetInt("Level2Stars",3);
			stars = 3;
		}
		// Every frame after death, the stored best is replaced by the survived time truncated to
		// an int whenever that time is higher.
		if(PlayerHealth.player_health <= 0){
			if(PlayerHealth.time_survived > PlayerPrefs.GetInt("Level2Score")){
				PlayerPrefs.SetInt("Level2Score",(int)PlayerHealth.time_survived);
			}
			player_loss = true;
			Destroy(GameObject.Find("Controllers"));
		}
	}	
	
	void OnGUI(){

		if(!player_loss){
			GUI.Label(new Rect(Screen.width-210,0,200,50) , "Score: "+ ((int)PlayerHealth.time_survived).ToString(),skin.GetStyle("Score"));
			GUI.Label(new Rect(0,0,200,50) , "Best: " + PlayerPrefs.GetInt("Level2Score").ToString(),skin.GetStyle("Score"));
		}
		if(player_loss){
			GUI.Label(new Rect(Screen.width/2-140, Screen.height/2-100,120,50) , "Your score was: " + ((int)PlayerHealth.time_survived).ToString() ,skin.GetStyle("Score"));
			GUI.Label(new Rect(Screen.width/2-70, Screen.height/2-40,120,50) , stars.ToString() + " Stars",skin.GetStyle("Score"));
		}	
	}
}
