/*
 * On awake, restores normal time scale, flags a return from gameplay and activates the one vehicle
 * matching the stored name.
 */
using UnityEngine;

public class VehicleActivator : MonoBehaviour {
	
	public GameObject[] vehicles;
	
	void Awake() {
		Time.timeScale = 1;
		Constants.IsCommingFromGamePlay = true;
		// An empty name falls back to Mini_Cooper, which activates vehicles[0]; an unknown name
		// activates nothing.
		if(Constants.currentVehicleName == string.Empty) Constants.currentVehicleName = "Mini_Cooper";
		if(Constants.currentVehicleName == "Aston_Martin_DB5") vehicles[4].SetActive(true);
		else if(Constants.currentVehicleName == "Lamborghini_350GT") vehicles[3].SetActive(true);
		else if(Constants.currentVehicleName == "Van") vehicles[2].SetActive(true);
		else if(Constants.currentVehicleName == "Lord_Bruno") vehicles[1].SetActive(true);
		else if(Constants.currentVehicleName == "Mini_Cooper") vehicles[0].SetActive(true);
	}
}
