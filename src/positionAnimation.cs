/*
 * After waitTime seconds, moves the object's local position by speed each frame toward toPos on
 * every axis whose direction flag is set, snapping to the target once it overshoots.
 */
using UnityEngine;
using System.Collections;

public class positionAnimation : MonoBehaviour {
	public Vector2 fromPos, toPos;
	
	public float speed,waitTime;
	
	/// <summary>
	/// Start sets this after the wait, and any enabled axis that snaps to its target clears it.
	/// </summary>
	private bool playAnimation = false;
	
	public bool  increaseX,decreaseX,increaseY,decreaseY;
	
	public AudioClip sound;
	// Use this for initialization
	IEnumerator Start () {
		yield return new WaitForSeconds(waitTime);
		playAnimation = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(playAnimation) {
			if(increaseX)	
			if(transform.localPosition.x < toPos.x)  { 
				// The step is applied per frame and not scaled by time, so the motion speed
				// depends on frame rate.
				transform.localPosition = new Vector3(transform.localPosition.x + speed,transform.localPosition.y,transform.localPosition.z);	
			} else if(increaseX)	
			if(transform.localPosition.x > toPos.x)  { 
				// The snap happens only on a strict overshoot, so landing exactly on toPos.x
				// leaves playAnimation true.
				transform.localPosition = new Vector3(toPos.x,transform.localPosition.y,transform.localPosition.z);	
				// Clearing the shared flag halts every axis, so the first axis to finish stops the
				// others too.
				playAnimation = false;
			}
			
			if(increaseY)	
			if(transform.localPosition.y < toPos.y)  { 
				transform.localPosition = new Vector3(transform.localPosition.x,transform.localPosition.y + speed,transform.localPosition.z);	
			} else if(increaseY)	
			if(transform.localPosition.y > toPos.y)  { 
				transform.localPosition = new Vector3(transform.localPosition.x,toPos.y,transform.localPosition.z);	
				playAnimation = false;
			}
			
			if(decreaseX)
			if(transform.localPosition.x > toPos.x)  { 
				transform.localPosition = new Vector3(transform.localPosition.x - speed,transform.localPosition.y,transform.localPosition.z);	
			} else if(decreaseX)	
			if(transform.localPosition.x < toPos.x)  { 
				transform.localPosition = new Vector3(toPos.x,transform.localPosition.y,transform.localPosition.z);	
				playAnimation = false;
			}
			
			
			if(decreaseY)
			if(transform.localPosition.y > toPos.y)  { 
				transform.localPosition = new Vector3(transform.localPosition.x,transform.localPosition.y - speed,transform.localPosition.z);	
				return;
			} else if(decreaseY)	
			if(transform.localPosition.y < toPos.y)  { 
				// With decreaseY, a value below toPos.y snaps straight up to the target, including
				// a start that is already below it.
				transform.localPosition = new Vector3(transform.localPosition.x,toPos.y,transform.localPosition.z);	
				playAnimation = false;
			}
				
		}
		
	}
}
