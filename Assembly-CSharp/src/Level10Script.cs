/*
 * Runs level 10. It spawns meteor prefabs at random spawner-tagged points on a timer and awards
 * stars for surviving 40, 60 and 90 seconds. Spawning speeds up at 60 and 90 seconds. When the
 * player dies, it saves the best whole-second score and shows the result. At start it also sets
 * the shared bullet speed and clears the static player_loss flag.
 */
using UnityEngine;

public class Level10Script : MonoBehaviour {
	
	public GUISkin skin;
	
	GameObject background;
	
	bool show_trees;
	
	int stars;
	
	public Rigidbody meteor;
	GameObject[] meteorSpawnPoints;
	float meteorSpawnTimer;
	float meteor_rate_of_spawn;
	GameObject randomMeteorSpawn;
	
	public static bool player_loss;
	
	float width;
	float height;
	
	// Use this for initialization
	void Start () {
		player_loss=false;
		width = Screen.width*0.4f;
		height = Screen.height*0.2f;
		background = GameObject.Find("Background Image");
		meteor_rate_of_spawn = 0.5f;
		BulletMovement.bullet_speed = 265f;
		meteorSpawnPoints = GameObject.FindGameObjectsWithTag("spawner");
	}
	
	// Update is called once per frame
	void Update () {
		randomMeteorSpawn = meteorSpawnPoints[Random.Range(0,meteorSpawnPoints.Length)];
		meteorSpawnTimer += Time.deltaTime;
		// The timer resets after each spawn, so at a rate of 0.5 a meteor appears about every half
		// second, and never more than once per frame.
		if(meteorSpawnTimer > meteor_rate_of_spawn){
			Instantiate(meteor,randomMeteorSpawn.transform.position,randomMeteorSpawn.transform.rotation);
			meteorSpawnTimer = 0;
		}
		
		
		// The threshold checks are separate ifs, so every passed threshold runs in the same frame
		// and the last one decides stars. The saved star count is never lowered, and after 90
		// seconds 3 is written outright.
		if(PlayerHealth.time_survived < 40f){
			stars = 0;
			if(PlayerPrefs.GetInt("Level10Stars") < 1){
					PlayerPrefs.SetInt("Level10Stars",0);
				}
		}
		if(PlayerHealth.time_survived > 40f){
			stars = 1;
				if(PlayerPrefs.GetInt("Level10Stars") < 2){
					PlayerPrefs.SetInt("Level10Stars",1);
					PlayerPrefs.SetInt("BeatLevel10",1);
				}
		}
		if(PlayerHealth.time_survived > 60f){
			stars = 2;
			meteor_rate_of_spawn = 0.3f;
				if(PlayerPrefs.GetInt("Level10Stars") < 3){
					PlayerPrefs.SetInt("Level10Stars",2);
				}
		}
		if(PlayerHealth.time_survived > 90f){
			meteor_rate_of_spawn = 0.2f;
			PlayerPrefs.SetInt("Level10Stars",3);
			stars = 3;
		}
		// While health is at or below zero, every frame compares time_survived with the stored
		// best and saves it truncated to whole seconds, so 45.7 is stored as 45. It also removes
		// the Controllers object.
		if(PlayerHealth.player_health <= 0){
			if(PlayerHealth.time_survived > PlayerPrefs.GetInt("Level10Score")){
				PlayerPrefs.SetInt("Level10Score",(int)PlayerHealth.time_survived);
			}
			player_loss = true;
			Destroy(GameObject.Find("Controllers"));
		}
	}	
	
	void OnGUI(){
		// While the player is alive, the live score and stored best are shown; after a loss, the
		// final score and star count are shown.
		if(!player_loss){
			GUI.Label(new Rect(Screen.width-210,0,200,50) , "Score: "+ ((int)PlayerHealth.time_survived).ToString(),skin.GetStyle("Score2"));
			GUI.Label(new Rect(0,0,200,50) , "Best: " + PlayerPrefs.GetInt("Level10Score").ToString(),skin.GetStyle("Score2"));
		}
		if(player_loss){
			GUI.Label(new Rect(Screen.width/2-140, Screen.height/2-100,120,50) , "Your score was: " + ((int)PlayerHealth.time_survived).ToString() ,skin.GetStyle("Score2"));
			GUI.Label(new Rect(Screen.width/2-70, Screen.height/2-40,120,50) , stars.ToString() + " Stars",skin.GetStyle("Score2"));
		}
	}
}
