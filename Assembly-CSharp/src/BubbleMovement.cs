/*
 * Floats a bubble upward at the shared speed while it sways right and then left in a zigzag with a
 * random period, and destroys the bubble after about twenty seconds.
 */
using UnityEngine;

public class BubbleMovement : MonoBehaviour {
	
	public static float bubble_speed = 2f;
	float bubble_destroy;
	float push_speed = 1.5f;
	float push_timer;
	float zag;
	// Use this for initialization
	void Start () {
	
		push_timer = 0f;
		zag = Random.Range(0.2f,0.4f);
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(Vector3.up * bubble_speed * Time.deltaTime);
		
		push_timer += Time.deltaTime*1f;
		// With zag at 0.3 the bubble moves right until 0.3 s, left until 0.6 s, and then spends
		// one frame resetting the timer with no sideways step.
		if(push_timer<zag){
			transform.Translate(Vector3.right * bubble_speed * Time.deltaTime);
		}
		else if(push_timer<zag*2f){
			transform.Translate(-Vector3.right * bubble_speed * Time.deltaTime);
		}else{
			push_timer = 0;
		}
		bubble_destroy += Time.deltaTime*1f;
		if(bubble_destroy > 20f){
		Destroy(gameObject);
		}
		
	}
}
