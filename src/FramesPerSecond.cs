using UnityEngine;

public class FramesPerSecond : MonoBehaviour {
	public float updateInterval = 0.5f; 
	private float accum = 0;
	private int frames = 0;
	private float timeleft; 
	
	void Start(){
		if( !guiText ){
			print ("FramesPerSecond needs a GUIText component!");
			enabled = false;
			return;
		}
		timeleft = updateInterval; 
	}
	
	void Update()
	{
		timeleft -= Time.deltaTime;
		// Accumulates the instantaneous frame rate scaled by timeScale; dividing by frames gives
		// the interval's average, not total frames over elapsed time.
		accum += Time.timeScale/Time.deltaTime;
		++frames;
		// Interval ended - update GUI text and start new interval
		if( timeleft <= 0.0 )
		{
			// display two fractional digits (f2 format)
			guiText.text = "" + (accum/frames).ToString("f2");
			timeleft = updateInterval;
			accum = 0.0f;
			frames = 0;
		}
	}
}
