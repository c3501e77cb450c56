/*
 * Runs level 1. It spawns mower prefabs at random spawner-tagged points and sets the shared mower
 * speed at start. Stars come at 40, 60 and 90 seconds survived, and the spawn interval drops from
 * 0.3 to 0.2, then 0.1, then 0 after 200 seconds. On death it saves the best whole-second score,
 * removes one bullet-tagged object and the Controllers object, and shows the result.
 */
using UnityEngine;

public class Level1Script : MonoBehaviour {
	
	public GUISkin skin;
	
	GameObject background;
	
	bool show_trees;
	
	int stars;
	
	public Rigidbody mower;
	GameObject[] mowerSpawnPoints;
	float mowerSpawnTimer;
	float mower_rate_of_spawn;
	GameObject randomMowerSpawn;
	
	public static bool player_loss;
	public Texture yard_bg;
	
	float width;
	float height;
	
	// Use this for initialization
	void Start () {
		player_loss=false;
		width = Screen.width*0.4f;
		height = Screen.height*0.2f;
		background = GameObject.Find("Background Image");
		mower_rate_of_spawn = 0.3f;
		MowerMovement.mower_speed = 1.8f;
		mowerSpawnPoints = GameObject.FindGameObjectsWithTag("spawner");
	}
	
	// Update is called once per frame
	void Update () {
		randomMowerSpawn = mowerSpawnPoints[Random.Range(0,mowerSpawnPoints.Length)];
		mowerSpawnTimer += Time.deltaTime;
		// At a rate of 0, any frame with a positive delta time passes this test, so after 200
		// seconds one mower spawns every frame.
		if(mowerSpawnTimer > mower_rate_of_spawn){
			Instantiate(mower,randomMowerSpawn.transform.position,randomMowerSpawn.transform.rotation);
			mowerSpawnTimer = 0;
		}
		
		
		// The checks run as separate ifs every frame, so the highest passed threshold sets both
		// stars and the spawn rate. Stored stars never drop, and after 90 seconds 3 is written
		// directly.
		if(PlayerHealth.time_survived < 30f){
			stars = 0;
			if(PlayerPrefs.GetInt("Level1Stars") < 1){
					PlayerPrefs.SetInt("Level1Stars",0);
				}
		}
		if(PlayerHealth.time_survived > 40f){
			stars = 1;
			mower_rate_of_spawn = 0.2f;
				if(PlayerPrefs.GetInt("Level1Stars") < 2){
					PlayerPrefs.SetInt("Level1Stars",1);
					PlayerPrefs.SetInt("BeatLevel1",1);
				}
		}
		if(PlayerHealth.time_survived > 60f){
			stars = 2;
				if(PlayerPrefs.GetInt("Level1Stars") < 3){
					PlayerPrefs.SetInt("Level1Stars",2);
				}
		}
		if(PlayerHealth.time_survived > 90f){
			PlayerPrefs.SetInt("Level1Stars",3);
			stars = 3;
			mower_rate_of_spawn = 0.1f;
		}
		if(PlayerHealth.time_survived > 200f){
			mower_rate_of_spawn = 0;
		}
		// Each frame after death, the truncated time is stored when it beats the saved best. For
		// example, 61.9 seconds against a best of 50 saves 61.
		if(PlayerHealth.player_health <= 0){
			if(PlayerHealth.time_survived > PlayerPrefs.GetInt("Level1Score")){
				PlayerPrefs.SetInt("Level1Score",(int)PlayerHealth.time_survived);
			}
			player_loss = true;
			Destroy(GameObject.FindGameObjectWithTag("bullet"));
			Destroy(GameObject.Find("Controllers"));
		}
	}	
	
	/// <summary>
	/// The HUD shows the score and best while playing and switches to the final score and stars
	/// once player_loss is set.
	/// </summary>
	void OnGUI(){
		if(!player_loss){
			GUI.Label(new Rect(Screen.width-210,0,200,50) , "Score: "+ ((int)PlayerHealth.time_survived).ToString(),skin.GetStyle("Score"));
			GUI.Label(new Rect(0,0,200,50) , "Best: " + PlayerPrefs.GetInt("Level1Score").ToString(),skin.GetStyle("Score"));
		}
		if(player_loss){
			GUI.Label(new Rect(Screen.width/2-140, Screen.height/2-100,120,50) , "Your score was: " + ((int)PlayerHealth.time_survived).ToString() ,skin.GetStyle("Score"));
			GUI.Label(new Rect(Screen.width/2-70, Screen.height/2-40,120,50) , stars.ToString() + " Stars",skin.GetStyle("Score"));
		}
	}
}
