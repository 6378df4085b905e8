/*
 * Spawns gem and health pickup effects at the position of the object named Front, found on Start,
 * rather than at the pos argument senders pass.
 */
using UnityEngine;

public class EffectGeneration : MonoBehaviour {

	public GameObject gemEffect;
	public GameObject healthEffect;
	
	public Transform generateAt;
	
	void Start(){
		
		generateAt = GameObject.Find("Front").transform;
	}

    void CreateGemEffect(Vector3 pos) {
		
		Instantiate(gemEffect, generateAt.transform.position, Quaternion.identity);
		
    }
	
	void CreateHealthEffect(Vector3 pos) {
		
		Instantiate(healthEffect,generateAt.transform.position, Quaternion.identity);
		
    }
}
