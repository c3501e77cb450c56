/*
 * Sends a projectile toward the Player's height: up if it starts below, down if above. It moves 2
 * units per second and is destroyed after 10 seconds.
 */
using UnityEngine;

public class ShurikanUpMovement : MonoBehaviour {

	public Transform target;
	public static float ball_speed;
	private bool move_up;
	private bool move_down;
	private float ball_destroy;

	// Use this for initialization
	void Start () {
		
		
		ball_destroy = 0;
		ball_speed = 1.0f;
		
		GameObject targ = GameObject.FindGameObjectWithTag ("Player");
		target = targ.gameObject.transform;
		
		// If both y values are equal, neither flag is set, so the object stays still until it is
		// destroyed.
		if (this.gameObject.transform.position.y < targ.gameObject.transform.position.y){
			move_up = true;
		} else if (this.gameObject.transform.position.y > targ.gameObject.transform.position.y) {
			move_down = true;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if (move_up) {
			this.gameObject.transform.Translate (Vector3.up * 2 * Time.deltaTime);
			// Translate uses local axes, so this 3° spin per frame about x also turns the
			// direction the upward move follows.
			this.gameObject.transform.Rotate(3, 0, 0);
		}
		else if (move_down) {
			this.gameObject.transform.Translate (- Vector3.up * 2 * Time.deltaTime);
		}
		
		ball_destroy += Time.deltaTime * 1.0f;
		if (ball_destroy > 10) {
			Destroy(gameObject);
		}
		
	}
}
