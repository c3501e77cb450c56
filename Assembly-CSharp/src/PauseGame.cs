using UnityEngine;

public class PauseGame : MonoBehaviour {

	private bool paused;
	public GUISkin skin;
	private GameObject[] projectiles;

	// Use this for initialization
	void Start () {

		paused = false;
	
	}
	
	// Update is called once per frame
	void Update () {

		// This re-collects all "bullet"-tagged objects every frame. The tag must be defined in the
		// project.
		projectiles = GameObject.FindGameObjectsWithTag ("bullet");


	}
}
