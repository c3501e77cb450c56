/*
 * Runs a level with three independent spawn streams: bishops from spawner-tagged objects, and
 * castles and knights from ball-spawner objects. Each stream has its own timer and interval. Every
 * frame Update advances each timer, tightens all three intervals after 30 s, turns PlayerHealth's
 * survival time into stars saved in PlayerPrefs, and on death records the best score and sets the
 * static loss flag. OnGUI shows either the live scores or, once that flag is set, the final score
 * and stars.
 */
using UnityEngine;

public class Level9Script : MonoBehaviour {
	public GUISkin skin;
	private GameObject background;
	private int stars = 0;
	//Class variables for object spawning

	

	public Rigidbody bishop;
	
	private GameObject[] bishopSpawnPoints;
	private float bishopSpawnTimer;
	private float bishop_rate_of_spawn;
	
	private GameObject randomBishopSpawn;

	public Rigidbody castle;
	
	private GameObject[] castleSpawnPoints;
	private float castleSpawnTimer;
	private float castle_rate_of_spawn;
	
	private GameObject randomCastleSpawn;

	public Rigidbody knight;
	
	private GameObject[] knightSpawnPoints;
	private float knightSpawnTimer;
	private float knight_rate_of_spawn;
	
	private GameObject randomKnightSpawn;

	public static bool player_loss;
	
	private float width;
	private float height;
	// Use this for initialization
	void Start () {
		player_loss = false;
		width = Screen.width * 0.4f;
		height = Screen.height * 0.2f;
		background = GameObject.Find("Background Image");
		bishop_rate_of_spawn = 0.5f;
		castle_rate_of_spawn = 0.5f;

		knight_rate_of_spawn = 0.5f;

		// Sets the static ball speed used by BallMovement, shared across levels.
		BallMovement.ball_speed = 1f;
		// Castles and knights draw from the same ball-spawner set, so both may appear at one
		// point. Both arrays, and the bishop array, must be non-empty.
		knightSpawnPoints = GameObject.FindGameObjectsWithTag("ball spawner");
		castleSpawnPoints = GameObject.FindGameObjectsWithTag("ball spawner");

		bishopSpawnPoints = GameObject.FindGameObjectsWithTag("spawner");
	}

	void Update(){
		// A new point is picked each frame whether or not this frame spawns.
		randomBishopSpawn = bishopSpawnPoints[Random.Range(0, bishopSpawnPoints.Length)];
		bishopSpawnTimer += Time.deltaTime;
		if (bishopSpawnTimer > bishop_rate_of_spawn)
		{
			Instantiate(bishop,
			            randomBishopSpawn.transform.position,
			            randomBishopSpawn.transform.rotation);
			bishopSpawnTimer = 0;
		}

		// Runs on its own timer, so its spawns need not match the bishop stream.
		randomCastleSpawn = castleSpawnPoints[Random.Range(0, castleSpawnPoints.Length)];
		castleSpawnTimer += Time.deltaTime;
		if (castleSpawnTimer > castle_rate_of_spawn)
		{
			Instantiate(castle,
			            randomCastleSpawn.transform.position,
			            randomCastleSpawn.transform.rotation);
			castleSpawnTimer = 0;
		}
		// In a single frame longer than 0.5 s, all three streams spawn once each.
		randomKnightSpawn = knightSpawnPoints[Random.Range(0, knightSpawnPoints.Length)];
		knightSpawnTimer += Time.deltaTime;
		if (knightSpawnTimer > knight_rate_of_spawn)
		{
			Instantiate(knight,
			            randomKnightSpawn.transform.position,
			            randomKnightSpawn.transform.rotation);
			knightSpawnTimer = 0;
		}

		// At exactly 40 s neither this branch nor the 1-star branch fires, so stars keeps its
		// previous value.
		if(PlayerHealth.time_survived < 40f){
			stars = 0;
			if(PlayerPrefs.GetInt("Level9Stars") < 1){
				PlayerPrefs.SetInt("Level9Stars", 0);
			}
		}
		// All three intervals move from 0.5 s to 0.4 s together and do not change again.
		if(PlayerHealth.time_survived > 30f){
			bishop_rate_of_spawn = 0.4f;
			castle_rate_of_spawn = 0.4f;
			knight_rate_of_spawn = 0.4f;
		}
		// The branches run in order and overwrite stars, so 92 s yields 3. A saved count is raised
		// but not lowered, except that passing 90 s always writes 3.
		if(PlayerHealth.time_survived > 40f){
			stars = 1;
			if(PlayerPrefs.GetInt("Level9Stars") < 2){
				PlayerPrefs.SetInt("Level9Stars", 1);
				PlayerPrefs.SetInt("BeatLevel9", 1);
			}
		}
		if(PlayerHealth.time_survived > 60f){
			stars = 2;
			if(PlayerPrefs.GetInt("Level9Stars") < 3){
				PlayerPrefs.SetInt("Level9Stars", 2);
			}
		}
		if(PlayerHealth.time_survived > 90f){
			PlayerPrefs.SetInt("Level9Stars", 3);
			stars = 3;
		}
		if(PlayerHealth.player_health <= 0){
			// The float time is compared with the stored integer, so 58.4 s beats a best of 58 but
			// still stores 58.
			if(PlayerHealth.time_survived > PlayerPrefs.GetInt("Level9Score")){
				PlayerPrefs.SetInt("Level9Score", (int)PlayerHealth.time_survived);
			}
			player_loss = true;
			Destroy (GameObject.Find("Controllers")); 		
		}
		
	} 

	/// <summary>
	/// Both labels use the Score style from the assigned skin. The result labels sit near the
	/// screen centre.
	/// </summary>
	void OnGUI(){
		if(!player_loss){
			GUI.Label(new Rect(Screen.width - 210, 0, 200, 50), "Score: " + ((int)PlayerHealth.time_survived).ToString(), skin.GetStyle("Score"));  
			GUI.Label(new Rect(0, 0, 200, 50), "Best: " + PlayerPrefs.GetInt("Level9Score").ToString(), skin.GetStyle("Score"));  
		}
		if(player_loss){
			GUI.Label(new Rect(Screen.width / 2 - 140, Screen.height / 2 - 100, 120, 50), "Your score was: " + ((int)PlayerHealth.time_survived).ToString(), skin.GetStyle("Score"));  
			GUI.Label(new Rect(Screen.width / 2 - 70, Screen.height / 2 - 40, 120, 50), stars.ToString() + " Stars", skin.GetStyle("Score"));  
			}  
	}
}
