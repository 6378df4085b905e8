using UnityEngine;

/// <summary>
/// The race counters on the "HUD" object: lives, gems and health kits taken in this run.
/// </summary>
public class HUDValues : MonoBehaviour {

	public int life = 3;
	public int gem = 0;
	public int healthKitCount = 0;
	public UISprite badgeSprite;

	void gemCount () {
		gem++;
		// Every gem also goes into the saved wallet that car and track purchases spend.
		PlayerPrefs.SetInt("GEMS", PlayerPrefs.GetInt("GEMS") + 1);
	}

	void increaseHealthKitCount () {
		healthKitCount++;
	}
}
