/*
 * Pickup trigger for the player car: gems and health items play a sound, disable their root object
 * and notify the effect generator and HUD by SendMessage, and health items also tell the current
 * vehicle to RecoverHealth.
 */
using UnityEngine;

public class RotateGem : MonoBehaviour {
	 
	public AudioClip gemSound;
	public AudioClip healthSound;
	public bool isHealth;
	
	void OnTriggerEnter(Collider other)
    { 
    	if(other.tag == ("PlayerCar") ){  
			if(!isHealth){
    			AudioSource.PlayClipAtPoint(gemSound, transform.position, Constants.soundVolume);
				gameObject.transform.root.gameObject.SetActive(false);
				GameObject.Find("EffectGenerator").SendMessage("CreateGemEffect", transform.position);
				GameObject.Find("HUD").SendMessage("gemCount", SendMessageOptions.DontRequireReceiver);
			}
			else{
				AudioSource.PlayClipAtPoint(healthSound, transform.position, Constants.soundVolume);
				// The vehicle is found by Constants.currentVehicleName and must have a
				// RecoverHealth receiver.
				GameObject.Find(Constants.currentVehicleName).SendMessage("RecoverHealth");
				GameObject.Find("EffectGenerator").SendMessage("CreateHealthEffect", transform.position);
				GameObject.Find("HUD").SendMessage("increaseHealthKitCount", SendMessageOptions.DontRequireReceiver);
				gameObject.transform.root.gameObject.SetActive(false);
    		}
    	}
    }
}
