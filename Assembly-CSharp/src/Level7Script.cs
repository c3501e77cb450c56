/*
 * Runs a level with two independent spawn streams, a car stream from car-spawner objects and a
 * ball stream from ball-spawner objects, each with its own timer and interval. Start sets both
 * movement speeds and gathers both spawner sets. Update spawns, tightens both intervals after 20
 * s, derives stars from PlayerHealth's survival time, saves progress to PlayerPrefs, and on death
 * records a best score and sets the static loss flag. OnGUI switches on that flag between a live
 * score view and a result view.
 */
using UnityEngine;

public class Level7Script : MonoBehaviour {
	public GUISkin skin;
	private bool show_trees;
	private GameObject background;
	private int stars = 0;
	//Class variables for object spawning

	public Rigidbody cube;

	private GameObject[] cubeSpawnPoints;
	private float cubeSpawnTimer;
	private float cube_rate_of_spawn;

	private GameObject randomCubeSpawn;

	public Rigidbody cube2;
	
	private GameObject[] cube2SpawnPoints;
	private float cube2SpawnTimer;
	private float cube2_rate_of_spawn;
	
	private GameObject randomCube2Spawn;



	public static bool player_loss;
	
	private float width;
	private float height;
	// Use this for initialization
	void Start () {
		// Both speeds are statics on other classes, so they apply to every car and ball, including
		// ones already in the scene.
		BallMovement.ball_speed = 170f;
		CarMovement.car_speed = 170f;
		player_loss = false;
		width = Screen.width * 0.4f;
		height = Screen.height * 0.2f;
		background = GameObject.Find("Background Image");
		cube_rate_of_spawn = 0.2f;
		cube2_rate_of_spawn = 0.2f;
		cubeSpawnPoints = GameObject.FindGameObjectsWithTag("car spawner");
		// Each tag needs at least one object, since each array is indexed in every frame.
		cube2SpawnPoints = GameObject.FindGameObjectsWithTag("ball spawner");

	}

	void Update(){
		randomCubeSpawn = cubeSpawnPoints[Random.Range(0, cubeSpawnPoints.Length)];
		cubeSpawnTimer += Time.deltaTime;
		if (cubeSpawnTimer > cube_rate_of_spawn)
		{
			Instantiate(cube,
			            randomCubeSpawn.transform.position,
			            randomCubeSpawn.transform.rotation);
			cubeSpawnTimer = 0;
		}
		// The second stream repeats the first with its own timer, so the two spawns need not line
		// up; a long frame can trigger both.
		randomCube2Spawn = cube2SpawnPoints[Random.Range(0, cube2SpawnPoints.Length)];
		cube2SpawnTimer += Time.deltaTime;
		if (cube2SpawnTimer > cube2_rate_of_spawn)
		{
			Instantiate(cube2,
			            randomCube2Spawn.transform.position,
			            randomCube2Spawn.transform.rotation);
			cube2SpawnTimer = 0;
		}

		// The tiers run in order and overwrite stars, so at 70 s it ends at 2. Saved counts are
		// raised but never lowered, apart from the unconditional write of 3 after 90 s.
		if(PlayerHealth.time_survived < 40f){
			stars = 0;
			if(PlayerPrefs.GetInt("Level7Stars") < 1){
				PlayerPrefs.SetInt("Level7Stars", 0);
			}
		}
		// Both intervals halve together from 0.2 s to 0.1 s.
		if(PlayerHealth.time_survived > 20f){
			cube_rate_of_spawn = 0.1f;
			cube2_rate_of_spawn = 0.1f;
		}
		if(PlayerHealth.time_survived > 40f){
			stars = 1;
			if(PlayerPrefs.GetInt("Level7Stars") < 2){
				PlayerPrefs.SetInt("Level7Stars", 1);
				PlayerPrefs.SetInt("BeatLevel7", 1);
			}
		}
		if(PlayerHealth.time_survived > 60f){
			stars = 2;
			if(PlayerPrefs.GetInt("Level7Stars") < 3){
				PlayerPrefs.SetInt("Level7Stars", 2);
			}
		}
		if(PlayerHealth.time_survived > 90f){
			PlayerPrefs.SetInt("Level7Stars", 3);
			stars = 3;
		}
		if(PlayerHealth.player_health <= 0){
			// The comparison uses the float time, but the save truncates it to whole seconds.
			if(PlayerHealth.time_survived > PlayerPrefs.GetInt("Level7Score")){
				PlayerPrefs.SetInt("Level7Score", (int)PlayerHealth.time_survived);
			}
			player_loss = true;
			Destroy (GameObject.Find("Controllers")); 		
		}
		
	} 

	void OnGUI(){
		if(!player_loss){
			GUI.Label(new Rect(Screen.width - 210, 0, 200, 50), "Score: " + ((int)PlayerHealth.time_survived).ToString(), skin.GetStyle("Score"));  
			GUI.Label(new Rect(0, 0, 200, 50), "Best: " + PlayerPrefs.GetInt("Level7Score").ToString(), skin.GetStyle("Score"));  
		}
		if(player_loss){
			GUI.Label(new Rect(Screen.width / 2 - 140, Screen.height / 2 - 100, 120, 50), "Your score was: " + ((int)PlayerHealth.time_survived).ToString(), skin.GetStyle("Score"));  
			GUI.Label(new Rect(Screen.width / 2 - 70, Screen.height / 2 - 40, 120, 50), stars.ToString() + " Stars", skin.GetStyle("Score"));  
			}  
	}
}
