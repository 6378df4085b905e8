/*
 * Game-over screen that counts up distance, gems, health kits and total score in turn. The Update
 * messages store targets, and UpdateDistance starts the chain; each counter on finishing starts
 * the next, and the total stops the count-up sound. OnEnable resets targets and flags, not
 * displayed values, then plays that sound at the saved volume. Button handlers restore time scale
 * before loading a scene.
 */
using UnityEngine;

public class GameOver : MonoBehaviour {

    public UILabel distanceLabel;
    public UILabel gemsLabel;
	public UILabel healthLabel;
	public UILabel TotalScoreLabel;
	
    private float distanceCovered;
    private int gemsTaken;
	private int healthKitTaken;	
	private int TotalScoreValue;
	
	private float distanceCoveredTxt;
    private int gemsTakenTxt;
	private int healthKitTakenTxt;	
	private int TotalScoreValueTxt;
	
    private bool startDist;
    private bool startGems;
	private bool startHealthKit;
	private bool startTotal;
	
	
	public float volume;
	
	void Start () {
		
	}
	
	void OnEnable () {
		
		startDist = false;
    		startGems = false;
			startHealthKit =false;
			startTotal = false;
			
			distanceCovered = 0;
    		gemsTaken = 0;
			healthKitTaken = 0;	
			TotalScoreValue = 0;
			
		
		// The saved sound volume is applied to the count-up sound.
		if(PlayerPrefs.HasKey("SOUND"))
			volume = PlayerPrefs.GetFloat("SOUND");
		else
			volume = 0.5f;
		
		audio.volume = volume;
		audio.Play ();
	}
	
	void Update () {
	
		// Distance steps by 100 per frame: for 450 m it shows 100, 200, 300, 400, then clamps to
		// 450 on frame five and hands over to gems.
		if(startDist){
			distanceCoveredTxt = distanceCoveredTxt + 100;
			if(distanceCoveredTxt >= distanceCovered){
				startDist = false;
				distanceCoveredTxt = distanceCovered;
				startGems = true;
			}
		}
		if(startGems){
			gemsTakenTxt = gemsTakenTxt + 10;
			if(gemsTakenTxt >= gemsTaken){
				startGems = false;
				gemsTakenTxt = gemsTaken;
				startHealthKit = true;
			}
		}
		if(startHealthKit){
			healthKitTakenTxt = healthKitTakenTxt + 10;
			if(healthKitTakenTxt >= healthKitTaken){
				startHealthKit = false;
				healthKitTakenTxt = healthKitTaken;
				startTotal = true;
			}
		}
		if(startTotal){
			// A total of 30000 takes 75 frames at 400 per step instead of 200 at 150.
			if(TotalScoreValue > 20000)
				TotalScoreValueTxt = TotalScoreValueTxt + 400;
			else
				TotalScoreValueTxt = TotalScoreValueTxt + 150;
			if(TotalScoreValueTxt >= TotalScoreValue){
				startTotal = false;
				TotalScoreValueTxt = TotalScoreValue;
				audio.Stop();
			}
		}
		
		distanceLabel.text = distanceCoveredTxt + " m";
        gemsLabel.text = gemsTakenTxt.ToString();
		healthLabel.text = healthKitTakenTxt.ToString();
        TotalScoreLabel.text = TotalScoreValueTxt.ToString();
	}
	
	void MainMenu(){
		// Time.timeScale persists across scene loads, so it is set back to 1 first.
		Time.timeScale = 1;
		Debug.Log(Time.timeScale);
		Application.LoadLevel("MainMenu");
	}
	
	void Restart(){
		
			Time.timeScale = 1;
			Debug.Log(Time.timeScale);
			Application.LoadLevel(Application.loadedLevel);
	}
	
	void Missions(){
		// MainMenu.Start reads the flag and opens the missions list.
		Constants.moveToMissions = true;
		MainMenu();
	}
	
	void UpdateDistance(float dist){
        distanceCovered = dist;
        startDist = true;
    }

    void UpdateGems(int gem){
        gemsTaken = gem;	
        startGems = true;
    }
	
	void UpdateHealthKit(int kit){
        healthKitTaken = kit;	
        startHealthKit = true;
    }
	
	/// <summary>
	/// Only stores the target; the total counter starts when the health-kit counter finishes.
	/// </summary>
	void updateTotalScore(int total){
		TotalScoreValue = total;
		
	}
}
