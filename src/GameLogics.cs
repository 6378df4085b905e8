using UnityEngine;

/// <summary>
/// On each car: counts the waypoints passed, restarts the car after a crash and ends the run at
/// maxWayPoint or with the last life.
/// </summary>
public class GameLogics : MonoBehaviour {

	public int maxWayPoint;
	public int wayPointNumber = 0;
	public GameObject gameOverPanel;

	private HUDValues hud;
	private Vector3 startPosition;
	private Vector3 restartPosition;

	void Start () {
		hud = GameObject.Find("HUD").GetComponent<HUDValues>();
		startPosition = transform.position;
		restartPosition = startPosition;
	}

	void OnTriggerEnter (Collider other) {
		if(other.tag != "WayPoint")
			return;
		// Waypoints are named like "WayPoint_N"; each counts once, and only going forward.
		var tempName = other.gameObject.name.Split("_"[0]);
		int number = int.Parse(tempName[1]);
		if(number <= wayPointNumber)
			return;
		wayPointNumber = number;
		restartPosition = other.transform.position;
		GameObject.Find("TrackGenerator").GetComponent<TrackGenerator>().UpdateTracks(number);
		if(wayPointNumber >= maxWayPoint){
			EndRun();
			GameObject.Find("LevelLogic").SendMessage("checkIfCompleted");
		}
	}

	// Sent by CarCollisionTester once a crash has switched the car off.
	void ActionOnCollision () {
		hud.life--;
		if(hud.life <= 0){
			EndRun();
			return;
		}
		rigidbody.velocity = Vector3.zero;
		transform.position = restartPosition;
		GameObject.Find("MAIN").GetComponent<CarMain>().enabled = true;
		Camera.main.GetComponent<CamSmoothFollow>().enabled = true;
	}

	void EndRun () {
		// The race stands still behind the panel; GameOver's buttons set the time scale back.
		Time.timeScale = 0;
		gameOverPanel.SetActive(true);
		int distance = (int)(transform.position - startPosition).magnitude;
		gameOverPanel.SendMessage("UpdateDistance", (float)distance);
		gameOverPanel.SendMessage("UpdateGems", hud.gem);
		gameOverPanel.SendMessage("UpdateHealthKit", hud.healthKitCount);
		gameOverPanel.SendMessage("updateTotalScore", distance + hud.gem + hud.healthKitCount);
	}
}
