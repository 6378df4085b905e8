using UnityEngine;

/// <summary>
/// Shakes the camera around its place for a moment: the shake is an offset added to the camera's
/// place and taken off again, so moves made meanwhile stay. A shake ends when time stands still.
/// </summary>
public class ShakeCamera : MonoBehaviour {

	public float duration = 0.3f;
	private float amount;
	private float timeLeft = 0;
	private Vector3 offset;

	public void Shake (float shakeAmount) {
		amount = shakeAmount;
		timeLeft = duration;
	}

	void Update () {
		if(timeLeft <= 0)
			return;
		transform.localPosition -= offset;
		offset = Vector3.zero;
		timeLeft = Time.timeScale == 0 ? 0 : timeLeft - Time.deltaTime;
		if(timeLeft > 0){
			offset = new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), 0) * amount;
			transform.localPosition += offset;
		}
	}
}
