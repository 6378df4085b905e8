using UnityEngine;

/// <summary>
/// Shakes the camera around its place for a moment, then puts it back.
/// </summary>
public class ShakeCamera : MonoBehaviour {

	public float duration = 0.3f;
	private float amount;
	private float timeLeft = 0;
	private Vector3 restPosition;

	public void Shake (float shakeAmount) {
		if(timeLeft <= 0)
			restPosition = transform.localPosition;
		amount = shakeAmount;
		timeLeft = duration;
	}

	void Update () {
		if(timeLeft <= 0)
			return;
		timeLeft -= Time.deltaTime;
		if(timeLeft > 0)
			transform.localPosition = restPosition + new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), 0) * amount;
		else
			transform.localPosition = restPosition;
	}
}
