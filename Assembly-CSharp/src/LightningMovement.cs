/*
 * Moves an object downward while it zigzags sideways, then destroys it after 20 seconds. The fall
 * speed is a static field shared by every instance. Each instance draws its own random half-period
 * and sideways speed.
 */
using UnityEngine;

public class LightningMovement : MonoBehaviour {

	public static float lightning_speed = 1.5f;
	private float lightning_destroy;
	private float push_timer;
	private float push_speed = 1.0f;
	private float zag;
	private float zag_speed = 2.0f;



	// Use this for initialization
	void Start () {

		push_timer = 0;
		zag = Random.Range(0.1f, 3f);
		zag_speed = Random.Range(1f, 3f);

	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(-Vector3.up * lightning_speed * Time.deltaTime);

		push_timer += Time.deltaTime * 1.0f;

		// Example with zag = 1.5: the object moves right from 0 to 1.5 s. From 1.5 to 3 s, the
		// 180° turn about Y flips local right, so it moves left. Once the timer reaches 3 s it
		// resets, and that frame has no sideways step.
		if (push_timer < zag) {
			transform.rotation = Quaternion.Euler(0, 0, 0);
			transform.Translate(Vector3.right * zag_speed * Time.deltaTime);
		} else if (push_timer < zag * 2) {
			transform.rotation = Quaternion.Euler(0, 180, 0);
			transform.Translate(Vector3.right * zag_speed * Time.deltaTime);
		} else {
			push_timer = 0;
		}
			

		lightning_destroy += Time.deltaTime * 1.0f;
		if (lightning_destroy > 20) {
			Destroy(gameObject);
		}


	}
}
