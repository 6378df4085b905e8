using UnityEngine;

public class CloudRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Rotating about its own position around world up spins the cloud in place at 5 degrees
		// per second.
		transform.RotateAround (transform.position,Vector3.up,5*Time.deltaTime);
	}
}
