/*
 * Eases the camera's x toward the target's x, clamped to minX..maxX. Each frame it covers
 * Time.deltaTime × damping of the gap, and y and z never change.
 */
using UnityEngine;

public class CameraMover : MonoBehaviour
{
	public Transform target;
	public float damping = 1f;
	public float         minX = -15.0f;
	public float         maxX = 15.0f;

	private Transform myTransform;
	
	
	void Awake ()
	{
		myTransform = transform;
	}
	 
	void LateUpdate ()
	{
		float trgX = target.position.x;
		trgX = Mathf.Clamp (trgX, minX, maxX);

		float newX = Mathf.Lerp(myTransform.position.x, trgX, Time.deltaTime * damping);

		Vector3 pos = myTransform.position;
		pos.x = newX;
		myTransform.position = pos;
	}
}
