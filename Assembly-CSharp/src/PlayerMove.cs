/*
 * Places the player at the world point under the first touch.
 */
using UnityEngine;

public class PlayerMove : MonoBehaviour {

	private Vector3 fingerPos;
	public GameObject theCamera;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	// Any touch repositions the player. A moved touch also triggers the second call, which sets
	// the same position again.
	if(Input.touchCount > 0){
		ChangePosition(); 
		}
		
	if(Input.touchCount > 0){
			if(Input.GetTouch(0).phase == TouchPhase.Moved){
				ChangePosition();
			}
		}

	}

	void ChangePosition(){
		
		// The z of 10 is the depth in front of the camera at which the screen point is placed.
		fingerPos = theCamera.camera.ScreenToWorldPoint (new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, 10));

		transform.position = fingerPos;
		
	}
}
