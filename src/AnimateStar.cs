/*
 * Spins a star slowly about Z while each scale axis pulses between 0.5 and 1 by 0.01 per frame,
 * with per-axis flags holding the current direction so it turns around only at the bounds.
 */
using UnityEngine;

public class AnimateStar : MonoBehaviour {
	public bool decreaseX = false;
	public bool decreaseY = false;
	public bool increaseX = false;
	public bool increaseY = false;
	
	void Start () {
		decreaseX = true;
		decreaseY = true;
	}
	
	void Update () {
		
		transform.Rotate(0, 0, 0.5f);
		
		// The bound checks run before stepping, so an axis at 1 starts shrinking and takes about
		// 50 frames to reach 0.5.
		if (transform.localScale.x >= 1) {
			decreaseX = true;
			increaseX = false;	
		}
	
		if (transform.localScale.x <= 0.5f) {
			decreaseX = false;
			increaseX = true;	
		}
		
		if (transform.localScale.y >= 1) {
			decreaseY = true;
			increaseY = false;	
		}
	
		if (transform.localScale.y <= 0.5f) {
			decreaseY = false;
			increaseY = true;	
		}

		if (decreaseX) {
			Vector3 scale = transform.localScale;
			scale.x = transform.localScale.x - 0.01f;
			transform.localScale = scale;
		}
		
		if (increaseX) {
			Vector3 scale = transform.localScale;
			scale.x = transform.localScale.x + 0.01f;
			transform.localScale = scale;
		}
		
		if (decreaseY) {
			Vector3 scale = transform.localScale;
			scale.y = transform.localScale.y - 0.01f;
			transform.localScale = scale;
		}
		
		if (increaseY) {
			Vector3 scale = transform.localScale;
			scale.y = transform.localScale.y + 0.01f;
			transform.localScale = scale;
		}
	}
}
