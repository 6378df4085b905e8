using UnityEngine;

/// <summary>
/// The script on "Slider-Music" and "Slider-Sound": the slider sets and saves the volume under
/// prefKey ("MUSIC" or "SOUND").
/// </summary>
public class VolumeSlider : MonoBehaviour {

	public UISlider slider;
	public string prefKey;

	void Start () {
		slider.value = PlayerPrefs.GetFloat(prefKey, 0.5f);
	}

	// NGUI passes on the slider's new value when the player moves it.
	void OnSliderChange (float value) {
		if(prefKey == "MUSIC")
			Constants.musicVolume = value;
		else
			Constants.soundVolume = value;
		PlayerPrefs.SetFloat(prefKey, value);
	}

	void ResetValues () {
		slider.value = 0.5f;
		OnSliderChange(0.5f);
	}
}
