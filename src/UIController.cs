using UnityEngine;

public class UIController : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Only logs; it does not change Time.timeScale or any game state.
	/// </summary>
	void PauseOnClick() {
		Debug.Log ("Paused");
	}
	
}
