/*
 * Runs one timed survival level. Each frame it spawns ball prefabs at a random object tagged
 * "spawner". As PlayerHealth.time_survived passes 20, 40, 60 and 90 seconds, the spawn interval
 * shrinks and the star count rises, and stars are saved in PlayerPrefs. At zero health it stores
 * the best score and sets the static player_loss flag, which switches OnGUI from the live score to
 * the final score and stars.
 */
using UnityEngine;

public class Level3Script : MonoBehaviour {
	public GUISkin skin;
	private bool show_trees;
	public Rigidbody ball;
	private GameObject[] ballSpawnPoints;
	private float ballSpawnTimer;
	private float ball_rate_of_spawn;
	private GameObject randomBallSpawn;

	public static bool player_loss;
	private int stars;
	private float width;
	private float height;

	/// <summary>
	/// Resets the static loss flag, because a static value outlives scene reloads. It also sets the
	/// shared BallMovement.ball_speed before any ball spawns.
	/// </summary>
	void Start () {
		player_loss = false;
		width = Screen.width * 0.4f;
		height = Screen.height * 0.2f;
		ball_rate_of_spawn = 0.2f;
		BallMovement.ball_speed = 1.1f;
		ballSpawnPoints = GameObject.FindGameObjectsWithTag("spawner");
	}
	
	void Update () {
		randomBallSpawn = ballSpawnPoints[Random.Range(0, ballSpawnPoints.Length)];
		// The timer is zeroed rather than reduced after a spawn, so at most one ball appears per
		// frame. With a 0.2 s interval that is about five balls a second.
		ballSpawnTimer += Time.deltaTime;
		if(ballSpawnTimer > ball_rate_of_spawn){
			Instantiate(ball, randomBallSpawn.transform.position, randomBallSpawn.transform.rotation);
			ballSpawnTimer = 0;
		}
		if(PlayerHealth.time_survived < 40.0f){
			stars = 0;
			if(PlayerPrefs.GetInt("Level3Stars") < 1){
				PlayerPrefs.SetInt("Level3Stars", 0);
			}
		}
		if(PlayerHealth.time_survived > 20.0f){
			ball_rate_of_spawn = 0.1f;
		}
		if(PlayerHealth.time_survived > 40.0f){
			stars = 1;
			ball_rate_of_spawn = 0.1f;
			// This check keeps a better saved rating: if 2 or 3 is already stored, the write is
			// skipped.
			if(PlayerPrefs.GetInt("Level3Stars") < 2){
				PlayerPrefs.SetInt("Level3Stars", 1);
				PlayerPrefs.SetInt("BeatLevel3", 1);
			}
		}
		if(PlayerHealth.time_survived > 60.0f){
			stars = 2;
			if(PlayerPrefs.GetInt("Level3Stars") < 3){
				PlayerPrefs.SetInt("Level3Stars", 2);
			}
		}
		if(PlayerHealth.time_survived > 90.0f){
			PlayerPrefs.SetInt("Level3Stars", 3);
			stars = 3;
			ball_rate_of_spawn = 0.05f;
		}
		if(PlayerHealth.player_health <= 0){
			if(PlayerHealth.time_survived > PlayerPrefs.GetInt("Level3Score")){
				PlayerPrefs.SetInt("Level3Score", (int)PlayerHealth.time_survived);
			}
			player_loss = true;
			Destroy(GameObject.Find("Controllers")); 
		}
	}
	void OnGUI()
	{
		if(!player_loss){
			GUI.Label(new Rect((Screen.width - 210), 0, 200, 50), "Score: " + ((int)PlayerHealth.time_survived).ToString(), skin.GetStyle("Score"));
			GUI.Label(new Rect(0, 0, 200, 50), "Best: " + PlayerPrefs.GetInt("Level3Score"), skin.GetStyle("Score"));
		}
		if(player_loss){
			GUI.Label(new Rect(Screen.width/2 - 140, Screen.height/2 - 100, 120, 50), "Your score was: " + ((int)PlayerHealth.time_survived).ToString(), skin.GetStyle("Score"));
			GUI.Label(new Rect(Screen.width/2 - 70, Screen.height/2 - 40, 120, 50), stars + " Stars", skin.GetStyle("Score"));
		}
	}
}
