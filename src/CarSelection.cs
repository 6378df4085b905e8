using UnityEngine;

/// <summary>
/// This class is an empty behaviour.
/// </summary>
public class CarSelection : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
