/*
 * Moves the camera 2 units back along Z each time the right mouse button is released.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour {
	void Start () {
	
	}
	
	void Update () {
		if(Input.GetMouseButtonUp(1)){
			Vector3 position = transform.position;
			position.z = transform.position.z - 2;
			transform.position = position;
		}
	}
}
