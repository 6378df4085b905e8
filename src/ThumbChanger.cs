/*
 * On start, swaps the thumb sprite's name to one matched to the vehicle name stored in Constants.
 */
using UnityEngine;

public class ThumbChanger : MonoBehaviour {
	public UISprite thumbSprite;
	// Use this for initialization
	void Start () {
		// Names must match exactly; any other name, including an empty one, leaves the sprite as
		// set in the scene.
		if(Constants.currentVehicleName == "Van") thumbSprite.spriteName = "Van_Slider_bar_01";
		else if(Constants.currentVehicleName == "Mini_Cooper") thumbSprite.spriteName = "Car_Slider_bar_01";
		else if(Constants.currentVehicleName == "Lord_Bruno") thumbSprite.spriteName = "foard_Slider_bar_01";
		else if(Constants.currentVehicleName == "Aston_Martin_DB5") thumbSprite.spriteName = "Stallion-XV-icon";
		else if(Constants.currentVehicleName == "Lamborghini_350GT") thumbSprite.spriteName = "Lambor-sprint-icon";
	}
}
