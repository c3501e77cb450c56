using UnityEngine;

/// <summary>
/// Moves a spawned obstacle along its own -up at the speed that its level sets, and destroys it
/// after 20 seconds alive, wherever it is.
/// </summary>
public abstract class ObstacleMovement : MonoBehaviour {

	float obstacle_destroy;

	protected abstract float Speed { get; }

	// Update is called once per frame
	void Update () {
		transform.Translate(-Vector3.up * Speed * Time.deltaTime);

		obstacle_destroy += Time.deltaTime * 1f;
		if(obstacle_destroy > 20f){
			Destroy(gameObject);
		}
	}
}
