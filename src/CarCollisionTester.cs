/*
 * Tracks car damage from impacts and from leaving the road. Update caches velocity each frame and
 * times off-road driving from the onTrack flag that OnCollisionStay sets; OnCollisionEnter
 * compares that cached velocity with the velocity 0.1 s after impact to grade the hit. A major
 * hit, four minor hits, over two seconds off road or stalling against something all start
 * actionOnCollision, which the Sent flag keeps to one run at a time. minorColls drives the
 * passengers' tint through setPessangerColors.
 */
using UnityEngine;
using System.Collections;

public class CarCollisionTester : MonoBehaviour {
	public  bool canDetectCollision  = true;
	public  Vector3 lastVelocity;
	public  Vector3 acceleration;	
	public  bool checkVelocity = true;
	
	public   CarControl car;
	public	bool onTrack = true;
	public  Texture warningTexture;
	
	public SpriteRenderer[] pessangers;
	
	public  AudioClip minorCollisionSound;
	public  AudioClip majorCollisionSound;

	public GameObject engineSmoke;
		
	private bool showWarning = false;
	private float startTime = 0;
	private bool blink =false;
	public float vloume;
	
	public int minorColls=0;
	public bool exceed1Coll = false;
	public bool exceed2Coll = false;
	public bool wentOffTrack = false;
	public bool collidedOnce = false;
	public Animator animator;
	public GameObject WarningSign;
	
	public GameObject healthRecoverBtn;
	
	public ShakeCamera cameraShaker;
	
	public bool Sent = false;
	
	void Start(){
		if(engineSmoke)
			engineSmoke.active = false;
		
		WarningSign.SetActive(false);
	}
	
	void Update () {
		// checkVelocity is cleared during the wait in OnCollisionEnter, so lastVelocity keeps the
		// pre-impact value.
		if (checkVelocity){
			lastVelocity = rigidbody.velocity;
		}
		
		// Only off road at more than 1 unit/s does the timer run: past 0.5 s the run is marked off
		// track, past 2 s the reset starts.
		if (onTrack == false && canDetectCollision == true) {
			
			if(rigidbody.velocity.magnitude > 1){
				showWarning = true;
				WarningSign.SetActive(true);
				animator.SetBool("OffTrack",true);
				startTime += Time.deltaTime;
				if(startTime > 2){
					StartCoroutine(actionOnCollision(true));
					lifeDecrease();
				}
				if(startTime >0.5f){
					wentOffTrack = true;
				}
				return;		
			}
		}
			// Any frame on road, slower, or with detection off clears the timer and warning,
			// because the off-road branch returns before reaching here.
			startTime = 0;
			showWarning = false;
			WarningSign.SetActive(false);
	}
	
	void toggleBlink(){
		blink =! blink;
	}
	
	IEnumerator OnCollisionEnter(Collision collision) {
		
    	if (canDetectCollision == true){
		    if (collision.gameObject.tag == "OffTrack" || collision.gameObject.tag == "Rock" || collision.gameObject.tag == "Traffic") {
				
				checkVelocity = false;
				yield return new WaitForSeconds(0.1f);

				// The velocity change is divided by the fixed timestep, not the 0.1 s waited: a
				// drop of 4 units/s with a 0.02 step gives 200, a minor hit.
				acceleration = (rigidbody.velocity - lastVelocity) / Time.fixedDeltaTime;
				checkVelocity = true;

		// StartCoroutine runs actionOnCollision up to its first wait at once, so the tint call
		// after it sees minorColls as 3 unless a reset was already in progress.
		if (acceleration.magnitude > 350) {
					AudioSource.PlayClipAtPoint(majorCollisionSound, transform.position, Constants.soundVolume);
					if(engineSmoke)
						engineSmoke.active = true;
					minorColls =0;
					cameraShaker.Shake(0.04f);
						StartCoroutine(actionOnCollision(true));
					lifeDecrease();
					setPessangerColors();
					yield break;
				}
				
				
				else if (acceleration.magnitude > 90){
					AudioSource.PlayClipAtPoint(minorCollisionSound, transform.position, Constants.soundVolume);
					minorColls++;
					cameraShaker.Shake(0.05f);
					healthRecoverBtn.SetActive(true);
					Handheld.Vibrate();
					
					// The fourth minor hit counts as a full reset and clears the counter.
					if (minorColls >=4){
							StartCoroutine(actionOnCollision(true));
						lifeDecrease();
						minorColls =0;
					}
					setPessangerColors();
				}
			}
		}
	}
	
	void OnCollisionStay(Collision collisionInfo) {
		
		if(canDetectCollision == true){
			// A near-zero velocity while touching anything counts as stuck and triggers the reset.
			if(rigidbody.velocity.magnitude < 0.1f){
				Debug.Log ("OnCollisionStay "+ collisionInfo.gameObject.tag +"  rigidbody.velocity.magnitude "+rigidbody.velocity.magnitude);
				Debug.Log("Restart for zero velocity");
				StartCoroutine(actionOnCollision(true));
				lifeDecrease();
			}
		}
		// Any contact not tagged Road marks the car off track for Update.
		if (collisionInfo.gameObject.tag == "Road"){			
			
				onTrack = true;
			}else{
				
				onTrack = false;
			}
	}
	
	/// <summary>
	/// Only hides the health-recover button; no counter changes here.
	/// </summary>
	void lifeDecrease(){
	healthRecoverBtn.SetActive(false);
	}
	
	IEnumerator actionOnCollision(bool carSwitchOff){
	
		// Sent blocks re-entry until 3 s after detection resumes, so triggers in that window are
		// ignored.
		if(Sent)
			yield break;
			
		Handheld.Vibrate();
		
		Sent= true;
		canDetectCollision = false;
		// This method disables CarMain on the object named MAIN and does not re-enable it.
		if(carSwitchOff)
			GameObject.Find("MAIN").GetComponent<CarMain>().enabled = false;
		car.steerInput = 0;
		car.motorInput = 0;			
		Camera.main.GetComponent<CamSmoothFollow>().enabled = false;
		minorColls=3;
		setPessangerColors();
		yield return new WaitForSeconds(0.5f);
		// Zeroing before RecoverHealth makes it clamp to 0, destroy every Health-tagged object and
		// restore white passengers.
		minorColls =0;
		RecoverHealth();
		// SendMessage needs some component on this object to handle ActionOnCollision, or Unity
		// logs an error.
		gameObject.SendMessage("ActionOnCollision");
		if(engineSmoke)
			engineSmoke.active = false;
		
		canDetectCollision = true;
		
		yield return new WaitForSeconds(3f);
		
		Sent= false;
	}
	
	/// <summary>
	/// Maps minorColls 0 to 3 onto white, yellow, orange and red-orange tints and sets the matching
	/// flag, which this class never clears; other values leave colors unchanged.
	/// </summary>
	public void setPessangerColors(){
		var i = 0;
		if(minorColls == 0){
			for(i=0;i<pessangers.Length;i++){
				pessangers[i].color = Color.white;
				// The button is hidden inside the loop, so with no passengers assigned it stays
				// visible.
				healthRecoverBtn.SetActive(false);
			}
		}
		else if(minorColls == 1){
			for(i=0;i<pessangers.Length;i++){
				pessangers[i].color = new Color(255/255f,0.84f,0,255/255f);
				collidedOnce= true;
			}
		}
		else if(minorColls == 2){
			for(i=0;i<pessangers.Length;i++){
				pessangers[i].color = new Color(255/255f,0.51f,0,255/255f);
				exceed1Coll = true;
			}
			}
		else if(minorColls == 3){
			for(i=0;i<pessangers.Length;i++){
				pessangers[i].color = new Color(255/255f,0.18f,0,255/255f);
				exceed2Coll = true;
			}
			}
		
	}
	
	/// <summary>
	/// Heals one level; reaching 0 also removes every Health-tagged object in the scene.
	/// </summary>
	void RecoverHealth(){
		minorColls--;
		if(minorColls <= 0){
			minorColls = 0;
			var healthItem = GameObject.FindGameObjectsWithTag("Health");
			for (int heart = 0; heart < healthItem.Length; heart++){	 
	 			Destroy(healthItem[heart]);
			}
		}
		setPessangerColors();
	}
	
	void RecoverCompleteHealth(){
		minorColls = 0;
		setPessangerColors();
	}
}
