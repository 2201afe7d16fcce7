/*
 * Drives a pogo-jumping player in Unity 2D. Held left/right input (arrow keys or the first two
 * corner buttons) tilts the player. Each time its trigger collider touches ground, several inputs
 * are combined into a launch force: the angle between its up vector and the ground normal, its
 * earlier speed, the fall height and any rotation pumped in the air. Update handles input, tilt
 * and righting each frame. OnTriggerEnter2D runs CheckStability and then Bounce, which keeps the
 * unscaled result in currentSpeed for the next landing and hands the scaled force to the bTimer
 * coroutine. Rotation speed lives in per-side lerp times that rotateLerp and autoRotateLerp
 * advance and Rotate and AutoRotate consume, so an opposing spin must decay before the other side
 * accelerates.
 */
using UnityEngine;
using System.Collections;

public class PhysicsTEST : MonoBehaviour {
	public bool pumpOn;

	public float groundCheckHeight;
	public float correctTime;
	public float wTime;
	public float cTime;
	public float goalT;
	public float speedE;
	public float heightE;
	public float fallAddition;
	public float maxVel;
	public float bounceSuper;
	public float bounceDouble;
	public float numOfJumps;
	/// <summary>
	/// Divided by 100 in Start; Bounce compares currentSpeed.x against plus or minus this value to
	/// decide whether momentum is added or removed.
	/// </summary>
	public float deadZone;
	public float FastAutoCorrectSpeed;
	public float momentumMin;
	public float autoRotateUpForce;
	public float rotationMax;

	public AnimationCurve speedCurveX;
	public AnimationCurve speedCurveY;
	public AnimationCurve fallCurve;
	public AnimationCurve momentumCurve;
	public AnimationCurve mirrorCurveBack;
	public AnimationCurve mirrorCurveForward;
	public AnimationCurve angleCurveStability;
	public AnimationCurve speedStabilityCurve;
	public AnimationCurve pumpCurve;
	public AnimationCurve groundAngleCurve;

	GameObject GameGUI;
	PauseMechanics pauseScript;
	GameObject PlayerBody;
	GameObject CheckPointsObject;
	GameObject head;

	/// <summary>
	/// False while corTimer runs after rotate input; automatic righting waits until it is true
	/// again.
	/// </summary>
	bool cor;
	bool facingLeft = false;
	bool facingLeftPrev = false;

	Vector2 currentSpeed;
	public float rotationSpeedRight;
	float rotvelocityRight;
	public float rotationSpeedLeft;
	float rotvelocityLeft;
	/// <summary>
	/// Degrees turned while a rotate key is held, summed frame by frame in Update; Pump turns the
	/// total into extra launch height and clears it.
	/// </summary>
	float rotationAmount;
	float maxAngle;
	float anglePercentage;

	bool rotated;
	bool rotAccelZeroRight = false;
	bool rotAccelZeroLeft = false;

	float speed;
	float height;

	float bounceUp;

	/// <summary>
	/// While a special pogo is set, each ground bounce lowers jumpCount from numOfJumps and raises
	/// jumpCount2. A special is available once jumpCount reaches 0, and for double jump and
	/// teleport also once jumpCount2 reaches numOfJumps.
	/// </summary>
	float jumpCount;
	float jumpCount2;
	bool specialActivated;

	/// <summary>
	/// Ramp progress per rotation direction, used as t in Mathf.Lerp(0, rotMod, t). Mathf.Lerp
	/// clamps t, so values below 0 give zero speed and act as a delay, and values above 1 give full
	/// speed.
	/// </summary>
	float lerpTimeLeft;
	float lerpTimeRight;

	float playerAngleDif;

	bool isDead;
	bool canAutorotate;
	bool goal;

	/// <summary>
	/// Extra launch velocity from the last bounce pad, set by getValues and cleared by resetValues
	/// on every landing.
	/// </summary>
	float speedBounce;
	float heightBounce;

	bool bounce;
	bool goalMove;

	/// <summary>
	/// Rotations sampled on the previous and current held frame; their angle difference feeds
	/// rotationAmount.
	/// </summary>
	Quaternion previousPress;
	Quaternion currentPress = Quaternion.identity;

	/// <summary>
	/// Up vector of the ground object under the player, so a pad's bounceUp launches along the pad
	/// rather than along the player.
	/// </summary>
	Vector2 hitUp;

	[Tooltip("Rotation amount (rotation speed = rotMod * rotRate)")]
	public float rotRateE;
	[Tooltip("Rotation amount (rotation speed = rotMod * rotRate)")]
	public float rotModE;
	[Tooltip("Auto Rotation amount (rotation speed = rotMod * rotRate)")]
	public float autoRotModE;
	[Tooltip("Rotation acceleration amount")]
	public float rotAccelE;
	[Tooltip("Rotation deceleration amount")]
	public float rotDecelE;
	[Tooltip("Auto Rotation deceleration amount")]
	public float autoRotDecelE;
	[Tooltip("Auto Rotation acceleration amount ???")]
	public float autoRotAccelE;
	[Tooltip("Start Speed (Factor Between 0, 1), Rotate start speed = RotMod * this")]
	public float speedStartSpeedE;
	[Tooltip("Auto Rotate Start Time (Timer Between -x, 0)")]
	public float autoRotateStartTimeE;
	[Tooltip("Auto Rotate Start Speed (Factor Between 0, 1), Autorotate start speed = AutoRotMod * this")]
	public float autoRotateStartSpeed;

	float rotMod = 50;
	float autoRotMod = 50;
  	float rotAccel = 10;
   	float autoRotAccel = 10;
   	float rotDecel = 10;

	float speedStartSpeed;

	GameObject teleSprite;
	[Tooltip("Pogo: 0 = default, 1 = superjump, 2 = doublejump, 3 = teleport")]
	public int pogo;
	public bool canMove = true;

	bool checkCol = true;

	public bool leftHeld;
	public bool rightHeld;

	/// <summary>
	/// Multiplier on every rotation step. It is restored to rotRateE on each landing, and a bounce
	/// pad's nonzero rotRate can replace it.
	/// </summary>
	float rotRate = 2f;

	public bool autoRotateEnable = true;

	bool firsTimeToGround = false;
	bool firstFirstTimeGround = false;

	public float Speed {
		set { speed = value; }
		get { return speed; }
	}
	public float Height {
		set { height = value; }
		get { return height; }
	}
	public float JumpCount {
		set { jumpCount = value; }
		get { return jumpCount; }
	}
	public float JumpCount2 {
		set { jumpCount2 = value; }
		get { return jumpCount2; }
	}
	public Vector2 CurrentSpeed {
		set { currentSpeed = value; }
		get { return currentSpeed; }
	}
	public bool Goal {
		set { goal = value; }
		get { return goal; }
	}
	public bool FirstTimeToGround {
		set { firsTimeToGround = value; }
		get { return firsTimeToGround; }
	}

	Transform camFollow;

	public Transform CamFollow {
		set { camFollow = value; }
		get { return camFollow; }
	}

	Vector2 playerVelocity;

	public Vector2 PlayerVelocity {
		set { playerVelocity = value; }
		get { return playerVelocity; }
	}

	int checkPointsPassed;

	public int CheckPointsPassed {
		set { checkPointsPassed = value; }
		get { return checkPointsPassed; }
	}

	CameraController cameraScript;
	CheckpointSystem checkpointScript;
	RailCheck railScript;
	CornerButtons cornerButtonsScript;

	/// <summary>
	/// Awake only caches scene objects by name; Start runs after every Awake and reads components
	/// from them.
	/// </summary>
	void Awake(){
		camFollow = GameObject.Find ("RaycastHitpoint").transform;
		mainCamera = GameObject.Find ("Main Camera");
		CheckPointsObject = GameObject.Find ("CheckPoints");
		GameGUI = GameObject.Find ("GameGUICanvas");
	}

	void Start(){
		previousPress = new Quaternion(0f,0f,GameObject.Find("crate").GetComponent<boxCol>().playerRot,0f);
		teleSprite = GameObject.Find ("TeleSprite");
		cornerButtonsScript = GameGUI.GetComponent<CornerButtons>();
		railScript = GameObject.Find ("RailCheck").GetComponent<RailCheck>();
		pauseScript = GameGUI.GetComponent<PauseMechanics>();
		cameraScript = mainCamera.GetComponent<CameraController>();
		checkpointScript = CheckPointsObject.GetComponent<CheckpointSystem>();
		rig = GetComponent<Rigidbody2D>();
		aI = GameObject.Find ("AngleIndicator").GetComponent<AngleIndicator>();
		rayCastPoint = GameObject.Find ("RayCastPoint");
		head = GameObject.Find ("Head");

		// Example: an inspector value of 5 becomes 0.05.
		deadZone = deadZone / 100;

		rotMod = rotModE;
		autoRotMod = autoRotModE;
		rotAccel = rotAccelE;
		autoRotAccel = autoRotAccelE;
		rotDecel = rotDecelE;

		speed = speedE;
		height = heightE;

		cor = true;

		speedStartSpeed = speedStartSpeedE;

		// ResetThings uses rig, which is assigned above, so it has to stay after those lookups.
		ResetThings ();
	 }
	public void ResetThings()
	{
		rig.isKinematic = true;
		rig.isKinematic = false;
		
		rig.velocity = Vector2.zero;
		transform.rotation = Quaternion.identity;

		switchFacing (false);

		// A trigger collider sends ground contact to OnTriggerEnter2D instead of producing a
		// physical collision; Fail and goalTimer make it solid.
		GetComponent<CircleCollider2D> ().isTrigger = true;
		GetComponent<CircleCollider2D> ().enabled = true;

		rotRate = rotRateE;

		lerpTimeLeft = 0;
		lerpTimeRight = 0;

		currentSpeed = Vector2.zero;
		fastAutoRotate = false;
		canMove = true;
		// The special countdown starts full, so numOfJumps bounces are needed before the next
		// special.
		jumpCount = numOfJumps;
		jumpCount2 = 0;
		isDead = false;
		canAutorotate = false;
		specialActivated = false;
		goal = false;

		PlayerBody = GameObject.Find ("Player");
		PlayerBody.GetComponent<Player> ().getC (false);
		rotationAmount = 0;
		AngleAnim.PumpFactor (0);
		PlayerAnim.headAnim ("normal");
		AngleAnim.Puff ();

		resetValues ();

		spc = GameObject.Find ("specialNumber").GetComponent<SpecialStuff>();
	}

	/// <summary>
	/// Moves the teleport marker as a side effect and returns the same target point.
	/// </summary>
	private Vector2 rayCastTele(){
		RaycastHit2D hit = Physics2D.Raycast (transform.position, transform.up, Mathf.Infinity, 3);
		// With nothing above, the target is where the player already is.
		if (!hit) hit.point = transform.position;
		teleSprite.transform.position = hit.point;

		return hit.point;
	}

	/// <summary>
	/// Per-frame order: teleport preview, pump sampling, special input, facing, manual or automatic
	/// rotation, fall-speed cap, camera follow point, then fast righting.
	/// </summary>
	void Update() {
		// The teleport target preview appears once teleport is available and follows the upward
		// ray every frame.
		if(pogo == 3 && jumpCount <= 0 && !isDead){
			teleSprite.SetActive (true);
			teleSprite.transform.position = rayCastTele ();
		}

		// Restarting corTimer every frame a rotate input is held keeps cor false until correctTime
		// after the last press.
		if (Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.RightArrow) || cornerButtonsScript.ButtonAttributes[0] || cornerButtonsScript.ButtonAttributes[1]) {
			StopCoroutine ("corTimer");
			StartCoroutine ("corTimer");
		}
		if(!isDead && canMove){
			// && binds tighter than ||, so this holds when pumpOn is set and either the left
			// corner button or the left arrow is held.
			if (cornerButtonsScript.ButtonAttributes [0] && pumpOn || Input.GetKey (KeyCode.LeftArrow) && pumpOn) {
				previousPress = currentPress;
				leftHeld = true;
				rightHeld = false;
				currentPress = transform.rotation;

				// Adds the degrees turned since the previous held frame; e.g. 2 degrees a frame
				// held for 30 frames sums to 60.
				rotationAmount += Quaternion.Angle (previousPress, currentPress);
			} else {
				leftHeld = false;
				// previousPress is not updated while released. The total is therefore cleared only
				// when neither side is held and the last two samples were equal.
				if (!rightHeld && previousPress == currentPress) {
					rotationAmount = 0;
				}
			}

			if (cornerButtonsScript.ButtonAttributes [1] && pumpOn || Input.GetKey (KeyCode.RightArrow) && pumpOn) {
				previousPress = currentPress;
				rightHeld = true;
				leftHeld = false;
				currentPress = transform.rotation;

				rotationAmount += Quaternion.Angle (previousPress, currentPress);
			} else {
				rightHeld = false;
				if (!leftHeld && previousPress == currentPress) {
					rotationAmount = 0;
				}
			}
		}
			
		// Holding up retries the special every frame; each method checks for itself whether the
		// special is available.
		if (Input.GetKey (KeyCode.UpArrow) && !isDead && canMove) {
			if (pogo == 1) {
				SuperJump ();
			}
			if (pogo == 2) {
				DoubleJump ();
			}
			if (pogo == 3) {
				Teleport ();
			}
		}

		// Facing follows tilt. A z angle between 0 and 180 means facing left, and between 180 and
		// 360 means facing right. Exactly 0 or 180 keeps the previous value.
		if (transform.eulerAngles.z > 0) {
			if(transform.eulerAngles.z < 180){
				if(!facingLeft){facingLeft = true;}
			}
		}
		if (transform.eulerAngles.z < 360) {
			if(transform.eulerAngles.z > 180){
				if(facingLeft){facingLeft = false;}
			}
		}

		// Both manual and automatic rotation are skipped during fast righting, on a rail, or while
		// goalMove is set.
		if (canMove && !fastAutoRotate && !railScript.rail && !goalMove) {
			if (Input.GetKey (KeyCode.LeftArrow) || cornerButtonsScript.ButtonAttributes [0]) {
				Rotate (true);
			} else if (Input.GetKey (KeyCode.RightArrow) || cornerButtonsScript.ButtonAttributes [1]) {
				Rotate (false);
			} else {
				// With no input, a tilt outside the band from 358.5 to 1.5 degrees is corrected,
				// but only once cor allows it.
				if (transform.eulerAngles.z < 358.5f && transform.eulerAngles.z > 180 && cor && autoRotateEnable) {
					AutoRotate (true);
				} else if (!autoRotateEnable && rotationSpeedLeft > 0) {
					transform.Rotate (Vector3.forward * Time.deltaTime * rotateLerp (true, false) * rotRate);
				} else if (transform.eulerAngles.z > 1.5f && transform.eulerAngles.z < 180 && cor && autoRotateEnable) {
					AutoRotate (false);
				} else if (!autoRotateEnable && rotationSpeedRight > 0) {
					transform.Rotate (-Vector3.forward * Time.deltaTime * rotateLerp (false, false) * rotRate);
				}
			}		
		}

		// playerVelocity keeps the value read before the downward speed is capped at maxVel.
		playerVelocity = rig.velocity;
		if (playerVelocity.y < -maxVel) {
			rig.velocity = new Vector2 (rig.velocity.x, -maxVel);
		}
		
		CheckRaycast ();

		if (fastAutoRotate) {
			RotatePlayerToIdentitety ();
		}
	}

	public void DoSpecialJump(){
		if (!isDead && canMove) {
			if (pogo == 1) {
				SuperJump ();
			}
			if (pogo == 2) {
				DoubleJump ();
			}
			if (pogo == 3) {
				Teleport ();
			}
		}
	}

	/// <summary>
	/// Fraction of the capped fall speed; e.g. y = -10 with maxVel 20 gives 0.5, and rising gives a
	/// negative value.
	/// </summary>
	public float returnPlayerVelocity(){
		return playerVelocity.y / -maxVel;
	}

	/// <summary>
	/// The next Fall then measures the drop from where the player left the rail.
	/// </summary>
	public void railFall(){
		hitSpot = transform.position;
	}
	
	/// <summary>
	/// SuperJump only arms the special. The extra playerUp * bounceSuper is added at the next
	/// Bounce, unless a pad's bounceUp takes that branch first.
	/// </summary>
	public void SuperJump(){
		if (pogo == 1 && jumpCount <= 0) {
			specialActivated = true;
			jumpCount2 = 0;
			JumpCount = numOfJumps;
		}
	}

	public void DoubleJump(){
		// Holds when pogo is 2 and jumpCount has reached 0, or whenever jumpCount2 has reached
		// numOfJumps. Zeroing vertical velocity first gives the same boost whether rising or
		// falling.
		if (pogo == 2 && jumpCount <= 0 || jumpCount2 >= numOfJumps) {
			rig.velocity = new Vector2 (rig.velocity.x, 0);
			rig.AddForce (transform.up * bounceDouble);
			jumpCount = numOfJumps;
			jumpCount2 = 0;
		}
	}

	public void Teleport(){
		if (pogo == 3 && jumpCount <= 0 || jumpCount2 >= numOfJumps) {
			// Moves to the first hit straight above along the player's up vector, or stays in
			// place if there is none.
			transform.position = rayCastTele ();
			teleSprite.SetActive (false);
			jumpCount = numOfJumps;
			jumpCount2 = 0;
		}
	}

	/// <summary>
	/// Reads the base launch velocity from the two speed curves by tilt and mirrors x when facing
	/// left. A slope bonus from groundAngleCurve is added only when it points the same way as x, so
	/// a slope can speed a bounce up but never slow it.
	/// </summary>
	Vector2 TarVel (float playerAngle, float groundAngle, float normalX)
	{
		// Example: a ground angle of 45 degrees reads groundAngleCurve at about 0.5.
		var correction = groundAngle*0.011111f;

		Vector2 targetVelocity = new Vector2 (speedCurveX.Evaluate (playerAngle), speedCurveY.Evaluate (playerAngle));
		float angleCorrect = groundAngleCurve.Evaluate(correction);
		// The sign of the ground normal's x sets which way the slope pushes.
		if(normalX < 0){angleCorrect *= -1;}
		if (facingLeft) {
				targetVelocity.x = targetVelocity.x * -1;
		}
		if (targetVelocity.x > 0 && angleCorrect > 0 || targetVelocity.x < 0 && angleCorrect < 0) {
			targetVelocity.x += angleCorrect;
		}
	
		return targetVelocity; 
	}

	/// <summary>
	/// One frame of held rotation. Lerp time is first raised to at least speedStartSpeed, so every
	/// press starts at that fraction of rotMod. Example: speedStartSpeed 0.3, rotAccel 10, 50 fps
	/// and rotMod 50 give t 0.5 and 25 degrees per second on the first frame, times rotRate. If the
	/// opposite side still spins, that spin is decelerated instead until it stops.
	/// </summary>
	public void Rotate(bool left){

	if (PlayerBodyAnim == null) {
			PlayerBodyAnim = PlayerBody.GetComponent<Animator> ();
		}

		if (left) {
				if (canMove) {
						rotAccelZeroLeft = false;

						if (lerpTimeLeft < speedStartSpeed) {
						lerpTimeLeft = speedStartSpeed;
						}

						if (transform.eulerAngles.z > 0) {
								if (transform.eulerAngles.z < 180) {
										if (!facingLeft) {
												facingLeft = true;
										}
								}
						}

						if (rotationSpeedRight <= 0) {
								float value = rotateLerp (true, true) * rotRate;
								transform.Rotate (Vector3.forward * Time.deltaTime * value);
						} else {
								transform.Rotate (-Vector3.forward * Time.deltaTime * rotateLerp (false, false) * rotRate);
								// This is raised back to speedStartSpeed at the top of the next
								// call, so acceleration restarts from the start speed once the
								// opposing spin is gone.
								lerpTimeLeft = autoRotateStartTimeE;
								rotDecel = rotDecelE;
						}

						if (facingLeft) {
								RotateAnim ("LeanBackBack");
						} else if (!facingLeft) {
								RotateAnim ("LeanBack");
						}
				}	
	
	} else if(!left){
			if(canMove){
				rotAccelZeroRight = false;

					if(lerpTimeRight < speedStartSpeed){
					lerpTimeRight = speedStartSpeed;
					}

					if(transform.eulerAngles.z < 360){
						if(transform.eulerAngles.z > 180){
							if(facingLeft){facingLeft = false;}
						}
					}

					if(rotationSpeedLeft <= 0){
						transform.Rotate (-Vector3.forward * Time.deltaTime * rotateLerp (false, true) * rotRate);
					}else{
						transform.Rotate (Vector3.forward * Time.deltaTime * rotateLerp (true, false) * rotRate);
						lerpTimeRight = autoRotateStartTimeE;
						rotDecel = rotDecelE;
					}

					if (facingLeft) {
							RotateAnim ("LeanForwardBack");
					} else if (!facingLeft) {
							RotateAnim ("LeanForward");
					}
			}
		}
		
	}

	/// <summary>
	/// All four lean flags are cleared before one is set, so at most one lean is active;
	/// string.Empty only clears them.
	/// </summary>
	void RotateAnim(string _anim){
			PlayerBodyAnim.SetBool ("LeanBack", false);
			PlayerBodyAnim.SetBool ("LeanBackBack", false);
			PlayerBodyAnim.SetBool ("LeanForward", false);
			PlayerBodyAnim.SetBool ("LeanForwardBack", false);

			if (_anim != string.Empty) {
					PlayerBodyAnim.SetBool (_anim, true);
			}
	}

	/// <summary>
	/// Rights the player in two phases. First, any spin in the opposite direction is decelerated
	/// with autoRotDecelE. Once that side's speed reaches 0, its rotAccelZero flag is set and
	/// autoRotateLerp accelerates toward upright. Coming within 1.5 degrees of upright resets this
	/// side's lerp time. Rotate clears the flags, so manual input restarts the handoff.
	/// </summary>
	void AutoRotate(bool left){
		if (left) {
			if(!rotAccelZeroRight){
				transform.Rotate (-Vector3.forward * Time.deltaTime * rotateLerp (false, false) * rotRate);
				lerpTimeLeft = autoRotateStartTimeE;
				rotDecel = autoRotDecelE;
			}else{
				rotAccelZeroLeft = false;
				transform.Rotate (Vector3.forward * Time.deltaTime * (autoRotateLerp (true) * rotRate));
				if(transform.eulerAngles.z > 358.5f){
					lerpTimeLeft = 0;
				}
			}
			if(rotationSpeedRight <= 0){
				rotAccelZeroRight = true;
			}				
		} else {
			if(!rotAccelZeroLeft){
				transform.Rotate (Vector3.forward * Time.deltaTime * rotateLerp (true, false) * rotRate);
				lerpTimeRight = autoRotateStartTimeE;
				rotDecel = autoRotDecelE;
			}else{
				rotAccelZeroRight = false;
				transform.Rotate (-Vector3.forward * Time.deltaTime * (autoRotateLerp (false) * rotRate));
				if(transform.eulerAngles.z < 1.5f){
					lerpTimeRight = 0;
				}
			}
			if(rotationSpeedLeft <= 0){
				rotAccelZeroLeft = true;
			}
		}
	}

	/// <summary>
	/// Advances one side's lerp time and returns its speed before rotRate. Accelerating adds
	/// deltaTime * rotAccel, caps at 1 and zeroes the other side. Decelerating subtracts deltaTime
	/// * rotDecel while above 0. Example: rotAccel 10 at 50 fps adds 0.2 a frame, so full rotMod is
	/// reached five frames after 0. The rotationSpeed fields it writes tell Rotate and AutoRotate
	/// whether a spin has stopped.
	/// </summary>
	float rotateLerp(bool left, bool accelerate)
	{
		if (left) {			
			if (accelerate) {
				lerpTimeRight = 0;
				if (lerpTimeLeft < 1) {
					lerpTimeLeft += (Time.deltaTime * rotAccel);
				}
				if (lerpTimeLeft > 1) {
					lerpTimeLeft = 1;
				}
			} else {
				if (lerpTimeLeft > 0) {
					lerpTimeLeft -= (Time.deltaTime * rotDecel);
				}
			}

			rotationSpeedLeft = Mathf.Lerp(0, rotMod, lerpTimeLeft);

			return rotationSpeedLeft;
		} else {
			if (accelerate) {
				lerpTimeLeft = 0;
				if (lerpTimeRight < 1) {
					lerpTimeRight += (Time.deltaTime * rotAccel);
				}
				if (lerpTimeRight > 1) {
					lerpTimeRight = 1;
				}
			} else {
				if (lerpTimeRight > 0) {
					lerpTimeRight -= (Time.deltaTime * rotDecel);
				}
			}

			rotationSpeedRight = Mathf.Lerp(0, rotMod, lerpTimeRight);

			return rotationSpeedRight;
		}
	}

		/// <summary>
		/// Like rotateLerp but with autoRotAccel and autoRotMod, and no cap because Mathf.Lerp
		/// clamps. A negative lerp time from autoRotateStartTimeE counts up at zero speed as a
		/// delay. On the frame it turns positive it jumps to autoRotateStartSpeed. Example: -0.5
		/// rising 0.2 a frame goes to -0.3, then -0.1, then 0.1, which is raised to the start
		/// speed.
		/// </summary>
		float autoRotateLerp(bool left)
	{
		if (left) {
			lerpTimeRight = 0;
			if (lerpTimeLeft <= 0 || lerpTimeLeft >= autoRotateStartSpeed) {
				lerpTimeLeft += (Time.deltaTime * autoRotAccel);
			}
			if (lerpTimeLeft > 0 && lerpTimeLeft < autoRotateStartSpeed) {
							lerpTimeLeft = autoRotateStartSpeed;
			}

			rotationSpeedLeft = Mathf.Lerp(0, autoRotMod, lerpTimeLeft);
			return rotationSpeedLeft;
		} else {
			lerpTimeLeft = 0;
			if (lerpTimeRight <= 0 || lerpTimeRight >= autoRotateStartSpeed) {
				lerpTimeRight += (Time.deltaTime * autoRotAccel);
			}
			if (lerpTimeRight > 0 && lerpTimeRight < autoRotateStartSpeed) {
							lerpTimeRight = autoRotateStartSpeed;
			}

			rotationSpeedRight = Mathf.Lerp(0, autoRotMod, lerpTimeRight);
			return rotationSpeedRight;
		}
	}

	/// <summary>
	/// Builds the launch velocity in order: curve value by tilt, momentum from the previous speed,
	/// pump (not on pads), mirror by ground angle, fall height, pad extras, then either pad
	/// bounceUp or an armed super jump. The unscaled result becomes currentSpeed, and the scaled
	/// one goes to bTimer.
	/// </summary>
	void Bounce(float angleDifference, float groundAngleDif, Vector2 normal){
		StartCoroutine ("playBounce");
		if (pogo == 1 || pogo == 2 || pogo == 3) {
			jumpCount2 += 1;
			jumpCount -= 1;
			spc.changeSpecialSprite(jumpCount,jumpCount2,numOfJumps);
		}
		
		// Tilt from vertical divided by 100 for the speed curves; 30 degrees becomes 0.3.
		float hitAngle = Vector2.Angle (transform.up, Vector2.up);
		hitAngle /= 100;
		Vector2 targetVelocity = TarVel (hitAngle, groundAngleDif, normal.x);
		// This copy stays unmodified, so the momentum test compares the plain curve value with the
		// previous speed.
		Vector2 targetVelocity2 = TarVel (hitAngle, groundAngleDif, normal.x);
		Debug.Log ("BOUNCE- newVelocity: " + targetVelocity);

		// Keeps part of the previous horizontal speed. If the new target is below the old speed
		// (and that speed is not beyond -deadZone), momentum is added; the mirror case subtracts
		// it.
		if (targetVelocity2.x < currentSpeed.x && currentSpeed.x > -deadZone) {
			targetVelocity.x += Momentum (targetVelocity.x);
		} else if (targetVelocity2.x > currentSpeed.x && currentSpeed.x < deadZone) {
			targetVelocity.x -= Momentum (targetVelocity.x);
		}

		Vector2 playerUp = transform.up;

		if (!bounce) {
			Vector2 tarVelPre = targetVelocity;
			targetVelocity += Pump () * playerUp;
			Debug.Log ("PUMPBOUNCE- newVelocityAfter: " + targetVelocity + ", newVelocityBefore: " + tarVelPre);
		}
		targetVelocity.x += Mirror (groundAngleDif);
		targetVelocity.y += Fall ();
		if (bounce) {
						targetVelocity += new Vector2 (speedBounce, heightBounce);
				}
		// A pad's bounceUp takes priority, leaving an armed super jump for a later bounce.
		if (bounceUp > 0) {
			Vector2 tarVelPre = targetVelocity;
			targetVelocity += hitUp * bounceUp;
			Debug.Log ("PUMPBOUNCE- newVelocityAfter: " + targetVelocity + ", newVelocityBefore: " + tarVelPre);
		} else if (specialActivated) {
			Vector2 tarVelPre = targetVelocity;
			targetVelocity += playerUp * bounceSuper;
			specialActivated = false;
			jumpCount = numOfJumps;
			jumpCount2 = 0;
			Debug.Log ("PUMPBOUNCE- newVelocityAfter: " + targetVelocity + ", newVelocityBefore: " + tarVelPre);
		}

		rotationAmount = 0;

		// Stored before scaling; Momentum, Mirror and CountStability read it at the next landing.
		currentSpeed = targetVelocity;
		
		targetVelocity.x = targetVelocity.x * speed;
		Debug.Log ("SpeedX: " + targetVelocity.x);
		if (!fastAutoRotate) {
			targetVelocity.y = targetVelocity.y * height;
		} else {
			// During fast righting the vertical launch is further multiplied by autoRotateUpForce.
			targetVelocity.y = targetVelocity.y * height * autoRotateUpForce;
		}
		// bTimer holds the body for wTime before applying this force.
		StartCoroutine ("bTimer", targetVelocity);


		facingLeftPrev = facingLeft;
	}

	/// <summary>
	/// Counterclockwise rotation of a 2D vector; e.g. (1, 0) by 90 degrees gives (0, 1).
	/// </summary>
	Vector2 Rotate(Vector2 v, float degrees) {
		float sin = Mathf.Sin(degrees*Mathf.Deg2Rad);
		float cos = Mathf.Cos(degrees*Mathf.Deg2Rad);
		
		float tx = v.x;
		float ty = v.y;
		
		return new Vector2(cos * tx - sin * ty, sin * tx + cos * ty);
	}

	/// <summary>
	/// Compares this landing point with the previous one kept in hitSpot; only a drop adds height.
	/// Example: landing 300 units lower reads fallCurve at 3, scaled by fallAddition. Level or
	/// higher landings return 0.
	/// </summary>
	float Fall()
	{
		float hitHeight = 0;
		hitSpotPrev = hitSpot;
		hitSpot = transform.position;
		if(hitSpot.y < hitSpotPrev.y){
			float hitHeightOriginal = hitSpotPrev.y - hitSpot.y;
			hitHeightOriginal /= 100;
			hitHeight = fallCurve.Evaluate (hitHeightOriginal);
			hitHeight *= fallAddition;
		}

		return hitHeight;
	}

	/// <summary>
	/// Maps the degrees turned since the last bounce, as a fraction of rotationMax, through
	/// pumpCurve; e.g. 90 with rotationMax 180 reads it at 0.5. The total is cleared even when
	/// pumpOn is false.
	/// </summary>
	float Pump()
	{	
		float mod = 0; 

		if (pumpOn) {
			mod = pumpCurve.Evaluate(rotationAmount / rotationMax);
			AngleAnim.PumpFactor (mod);
		}

		rotationAmount = 0;
		return mod;
	}

	/// <summary>
	/// Reads against 360 and leaves the total alone, so it can be polled between bounces.
	/// </summary>
	public float Pump2()
	{	
		return pumpCurve.Evaluate(rotationAmount / 360);
	}

	/// <summary>
	/// Returns the gap between target and previous x speed times momentumCurve at the target's
	/// magnitude, or 0 when the gap does not exceed momentumMin. Example: target 2 and previous 0.5
	/// give 1.5 * curve(2).
	/// </summary>
	float Momentum(float tarVel)
	{	
		float mod = 0; 
		float relVel = tarVel - currentSpeed.x;
		relVel = Mathf.Abs (relVel);
		tarVel = Mathf.Abs (tarVel);
		if (relVel > momentumMin) {
			mod = momentumCurve.Evaluate(tarVel);
		} else {
			mod = 0;
		}
		mod = relVel * mod;
		return mod;
	}

	/// <summary>
	/// Returns a term opposing the current speed: -currentSpeed.x times a curve read at the ground
	/// angle. The back curve applies when moving against the facing direction, the forward curve in
	/// every other case, including speeds within 0.01 of zero. Example: x of 2 with a curve value
	/// of 0.3 gives -0.6.
	/// </summary>
	float Mirror(float groundAngle)
	{
		float mod = 0;
		if(currentSpeed.x > 0.01f && facingLeft == true || currentSpeed.x < -0.01f && facingLeft == false){
				mod = mirrorCurveBack.Evaluate (groundAngle*0.011111f);
		}else if(currentSpeed.x < 0.01f && facingLeft == true || currentSpeed.x > -0.01f && facingLeft == false){
			mod = mirrorCurveForward.Evaluate(groundAngle*0.011111f);
		}
		return currentSpeed.x * -1 * mod;
	}
	
	Rigidbody2D rig;
	GameObject rayCastPoint;
	GameObject hitCheck;
	AngleIndicator aI;
	GameObject mainCamera;
	/// <summary>
	/// Landing position stored by the last Fall, or the rail exit point set by railFall.
	/// </summary>
	Vector2 hitSpot;
	Vector2 hitSpotPrev;

	/// <summary>
	/// Returns the ground normal below the player. When the ray hits nothing within
	/// groundCheckHeight, for example at a platform's edge, the ground counts as flat at the player.
	/// </summary>
	Vector2 rayCast(){	

		// Cast along the player's tilted down direction from rayCastPoint, reaching only
		// groundCheckHeight.
		RaycastHit2D hit = Physics2D.Raycast (rayCastPoint.transform.position, -transform.up, groundCheckHeight, 3);

		aI.anglePosition = hit ? hit.point : (Vector2)transform.position;

		hitUp = hit ? (Vector2)hit.transform.up : Vector2.up;

		return hit ? hit.normal : Vector2.up;
	}

	/// <summary>
	/// Turns playerAngleDif into its distance from 90 degrees: 30 becomes 60, 120 becomes 30, and 0
	/// becomes 90. Subtracting CountStability gives the margin shown on the angle indicator. A
	/// margin of zero or less starts fast righting and zeroes both lerp times. The field is
	/// overwritten in place.
	/// </summary>
	void CheckStability(float groundAngleDif){

		if (playerAngleDif <= 0) {
			playerAngleDif += 90;
		} else {
			playerAngleDif -= 90;
		}

		if (playerAngleDif < 0) {
			playerAngleDif = -playerAngleDif;
		}

		float angleDifference = playerAngleDif - CountStability (groundAngleDif);

		aI.Flash (angleDifference);

		if (angleDifference <= 0) {
			fastAutoRotate = true;
			lerpTimeLeft = 0;
			lerpTimeRight = 0;
		} 

		// A landing within 1.5 degrees of upright cancels fast righting even after a negative
		// margin.
		if(transform.eulerAngles.z < 1.5f || transform.eulerAngles.z > 358.5f){
			fastAutoRotate = false;
		}

	}

	bool fastAutoRotate;

	public bool FastAutoRotate {
		set { fastAutoRotate = value; }
		get { return fastAutoRotate; }
	}

	SpecialStuff spc;

	public PlayerAnimations PlayerAnim;
	public AngleIndicator AngleAnim;
	public Animator PlayerBodyAnim;

	/// <summary>
	/// Every branch is gated by checkCol. cTimer clears it for cTime after ground or pad contact,
	/// so one touch yields one bounce.
	/// </summary>
	private void OnTriggerEnter2D (Collider2D col)
	{
		if (checkCol) {

			if (col.tag == "Ground" || (col.tag == "FallingPlatform") || (col.tag == "OneSidePlatform"))
			{
				// Pad extras from an earlier bounce must not carry over to plain ground.
				resetValues ();
			
				StartCoroutine("cTimer");
			
				Vector2 hit = rayCast ();
				float groundAngle = Vector2.Angle (hit, Vector2.up);

				playerAngleDif = Vector2.Angle (transform.up, hit);

				// CheckStability runs first because fastAutoRotate changes the vertical scale in
				// Bounce and canMove in bTimer.
				CheckStability (groundAngle);
				Bounce (playerAngleDif, groundAngle, hit);
				if(goal){
					StartCoroutine("goalTimer");
				}
				cameraScript.GoingDownTimer = 0;

				if (!firsTimeToGround) {
					GameGUI.GetComponent<Timer> ().Invoke ("ReduceSeconds", 0);

					firsTimeToGround = true;
				}
				// firstFirstTimeGround is never cleared in this class, so the start music cue
				// plays once per instance.
				if (!firstFirstTimeGround) {
						SoundManager.StopMusic ();
						SoundManager.PlaySFX("LevelStartHorns");
						SoundManager.PlayConnection("GameMusic", false, 0);
						firstFirstTimeGround = true;
				}

				// Cancelling before invoking keeps a single shout chain running, with the counter
				// restarted.
				this.CancelInvoke ("CharacterShoutingInAir");
				shoutTimer = 0;
				playerShout = false;

				Invoke ("CharacterShoutingInAir", 0);

				SoundManager.PlaySFX(SoundManager.LoadFromGroup("PogoSounds"));
				// The integer Random.Range excludes its upper bound, so this draws 0 to 100; with
				// randomCryPros 30, 31 of 101 values play the cry.
				int random = Random.Range (0, 101);
				if (random <= randomCryPros) {
						SoundManager.PlaySFX(SoundManager.LoadFromGroup("RandomCry"));
				}
			}
			if (col.tag == "Bounce") {
				StartCoroutine("cTimer");
				resetValues ();
				bounce = true;
				Vector2 hit = rayCast ();
				float groundAngle = Vector2.Angle (hit, Vector2.up);
				playerAngleDif = Vector2.Angle (transform.up, hit);
				// Runs after resetValues, so only the pad's nonzero fields change this bounce.
				getValues (col.gameObject);
				col.GetComponent<Animator> ().Play (null);
				col.GetComponent<Animator> ().Play ("BouncePlatform");
				col.GetComponent<Animator> ().Play ("PlatformForce");
				CheckStability (groundAngle);
		
				SoundManager.PlaySFX(SoundManager.LoadFromGroup("BouncePlatform"));
				Bounce (playerAngleDif, groundAngle, hit);

				this.CancelInvoke ("CharacterShoutingInAir");
				// Starting the counter 0.3 below its limit brings the air shout sooner after a
				// pad.
				shoutTimer = shoutTimerE - 0.3f;
				playerShout = false;

				Invoke ("CharacterShoutingInAir", 0);
				SoundManager.PlaySFX(SoundManager.LoadFromGroup("PogoSounds"));
			}

			// Makes the special available at once.
			if (col.tag == "Special") {
				jumpCount = 0;
				jumpCount2 = numOfJumps;
			}

				if (col.tag == "FacingTrigger") {
						Debug.Log ("SwitchFacing");
						FacingTrigger checkPointScr = col.transform.GetComponent<FacingTrigger> ();
						switchFacing (checkPointScr.facingLeft);
				}

			if (col.tag == "CheckPoint") {
				SoundManager.PlaySFX(SoundManager.LoadFromGroup("CheckPoint"));
				col.GetComponent<Animator> ().Play ("Check");
				// Saves the checkpoint with the timer state; disabling its collider keeps it from
				// counting twice.
				checkpointScript.SaveCheckPoint (col.transform, GameGUI.GetComponent<Timer> ().GameTimer, GameGUI.GetComponent<Timer> ().I);
				checkPointsPassed++;
				col.GetComponent<BoxCollider2D>().enabled = false;
			}

			if (col.tag == "Goal") {
				GameAnalyticsSDK.GameAnalytics.NewProgressionEvent (GameAnalyticsSDK.GA_Progression.GAProgressionStatus.GAProgressionStatusComplete, ("World: " + pauseScript.worldNum.ToString ()), ("Level: " + pauseScript.lvlNum.ToString ()), (int)( GameGUI.GetComponent<Timer> ().GameTimer ));
				mainCamera.GetComponent<CameraController> ().Zoomsize = 10f;
				col.GetComponent<levelEnd> ().Goal ();
				this.CancelInvoke ("CharacterShoutingInAir");
						SoundManager.StopMusic ();
						SoundManager.PlaySFX(SoundManager.LoadFromGroup("Goal"));
						pauseScript.FinishedRun ();
						goal = true;
						goalMove = true;
						// These counters let the special below pass its check: a super jump arms
						// for the next bounce, while a double jump or teleport happens now.
						jumpCount = 0;
						jumpCount2 = numOfJumps;
						if (pogo == 1) {
								SuperJump ();
						}
						if (pogo == 2) {
								DoubleJump ();
						}
						if (pogo == 3) {
								Teleport ();
						}
						col.GetComponent<BoxCollider2D> ().enabled = false;
						
						cameraScript.cameraTarget = head.transform;
						cameraScript.CancelInvoke ("CountOffsetAndSpeedNormally");
						cameraScript.CancelInvoke ("MoveWithPlayer");
						cameraScript.CancelInvoke ("WallJumpCamera");
						cameraScript.cameraTarget = col.transform;
						cameraScript.Invoke ("DeathCamera", 0f);


				if(GSsimple.instance.amb_test){
						GSsimple.instance.amb_testTime = GameGUI.GetComponent<Timer> ().GameTimer;
					} else if(GSsimple.instance.amb_site){
						GSsimple.instance.amb_testTime = GameGUI.GetComponent<Timer> ().GameTimer;
						GSsimple.instance.AddLevelTime(GameGUI.GetComponent<Timer> ().GameTimer);
					} else if(GSsimple.instance.runningChallenge && GSsimple.instance.loggedIn){
						// Sent in tenths of a second, truncated; 12.34 seconds becomes 123.
						GSchallenge.instance.SendChallengeTime((int)(GameGUI.GetComponent<Timer> ().GameTimer*10));
					} else if(GSsimple.instance.runningChallenged && GSsimple.instance.loggedIn){
						GSchallenge.instance.AnswerChallengeTime((int)(GameGUI.GetComponent<Timer> ().GameTimer*10));
					} else if(GSsimple.instance.loggedIn){
						GSsimple.instance.AddLevelTime(GameGUI.GetComponent<Timer> ().GameTimer);
						GSsimple.instance.Experience(1000);
					}

				Destroy(gameObject.GetComponent<PlayerController>());
			}
		}
	}

	/// <summary>
	/// While inside a ZoomOut area the zoom is held at 8; leaving it sets 5.
	/// </summary>
	void OnTriggerStay2D(Collider2D col){
		
		if (checkCol && !isDead) {
			if (col.tag == "ZoomOut") {
					mainCamera.GetComponent<CameraController> ().Zoomsize = 8f;
			}			
		}
	}

	void OnTriggerExit2D(Collider2D col){
		if (!isDead) {
			if (col.tag == "ZoomOut") {
				mainCamera.GetComponent<CameraController>().Zoomsize = 5f;
			}
			
		}
	}

	/// <summary>
	/// Rights at FastAutoCorrectSpeed degrees per second and stops within 1.5 degrees of upright;
	/// Update calls it while fastAutoRotate is set.
	/// </summary>
	void RotatePlayerToIdentitety(){
	 if (transform.eulerAngles.z < 358.5f && transform.eulerAngles.z > 180) {
					transform.Rotate (Vector3.forward * Time.deltaTime * FastAutoCorrectSpeed);
			}
	else if (transform.eulerAngles.z > 1.5f && transform.eulerAngles.z < 180) {
					transform.Rotate (-Vector3.forward * Time.deltaTime * FastAutoCorrectSpeed);
			}
		}
	

	/// <summary>
	/// Only nonzero pad fields are copied; a zero keeps the value resetValues set.
	/// </summary>
	void getValues(GameObject g){
		BouncePlatform bounceplatform = g.transform.GetComponent<BouncePlatform> ();
		if (bounceplatform.rotRate != 0) {
			rotRate = bounceplatform.rotRate;
		}
		if (bounceplatform.speed != 0) {
			speedBounce = bounceplatform.speed;
		}
		if (bounceplatform.height != 0) {
			heightBounce = bounceplatform.height;
		}
		if (bounceplatform.bounceUp != 0) {
			bounceUp = bounceplatform.bounceUp;
		}
	}

	void resetValues(){
		rotRate = rotRateE;
		speedBounce = 0;
		heightBounce = 0;
		bounceUp = 0;
		bounce = false;
	}

	/// <summary>
	/// The parameter shadows the field of the same name. The sign of the x scale flips the sprite,
	/// and rotated tells Fail whether to call rotateParts.
	/// </summary>
	void switchFacing(bool facingLeft){
		if (facingLeft) {
			transform.localScale = new Vector3(-0.1f, transform.localScale.y, transform.localScale.z);
			rotated = true;
		} else if (!facingLeft) {
			transform.localScale = new Vector3(0.1f, transform.localScale.y, transform.localScale.z);
			rotated = false;
		}
	}

	public void CheckRaycast (){
		// The ray goes straight down in world space whatever the tilt, so the camera point sits on
		// the ground under the player.
		RaycastHit2D hit = Physics2D.Raycast (transform.position, -Vector2.up, 1000f, 3);
		// With no ground below, the camera point stays with the player.
		if (!hit) hit.point = transform.position;
		camFollow.position = hit.point;
	}

	/// <summary>
	/// Threshold is stabilityAtribute * (1 - angleCurveStability at the ground angle) minus
	/// speedMultiplier * speedStabilityCurve at |currentSpeed.x|. Higher curve readings lower it,
	/// so CheckStability starts fast righting only at a smaller distance from 90 degrees.
	/// </summary>
	float CountStability(float groundAngle){
		finalStability = stabilityAtribute * (1-angleCurveStability.Evaluate(groundAngle*0.011111f)) - speedMultiplier * speedStabilityCurve.Evaluate(Mathf.Abs(currentSpeed.x));
		return finalStability;
	}

	public float stabilityAtribute = 1f;
	public float angleMultiplier = 1f;
	public float speedMultiplier = 1f;

	public float finalStability;

	/// <summary>
	/// Freezes the body and makes the collider solid. It then blocks input, reports the reason and
	/// checkPointsPassed to the pause script and analytics, and moves the camera to its death view.
	/// </summary>
	public void Fail(string reason){
		rig.isKinematic = true;
		if (rotated) {
			PlayerBody.GetComponent<Player>().rotateParts();
		}
		switchFacing (false);
		GetComponent<CircleCollider2D>().isTrigger = false;
		PlayerBody.GetComponent<Player>().getC(true);
		canMove = false;
		isDead = true;
		pauseScript.PlayerFalls (reason);
		GameAnalyticsSDK.GameAnalytics.NewProgressionEvent (GameAnalyticsSDK.GA_Progression.GAProgressionStatus.GAProgressionStatusFail, ("World: " + pauseScript.worldNum.ToString ()), ("Level: " + pauseScript.lvlNum.ToString ()), reason, checkPointsPassed);
		cameraScript.cameraTarget = head.transform;
		cameraScript.CancelInvoke ("CountOffsetAndSpeedNormally");
		cameraScript.CancelInvoke ("MoveWithPlayer");
		cameraScript.CancelInvoke ("WallJumpCamera");
		cameraScript.Invoke ("DeathCamera", 0f);
		this.CancelInvoke ("CharacterShoutingInAir");
		PlayerAnim.Death ();
	}

	/// <summary>
	/// The unscaled launch is kept as currentSpeed, so the first landing has a momentum reference;
	/// the applied force uses speed and height like Bounce.
	/// </summary>
	public void startForce(Vector2 addForce){
		currentSpeed = addForce;
		Vector2 addForce2 = new Vector2 (addForce.x * speed, addForce.y * height);
		rig.AddForce (addForce2);

		Invoke ("StartShout", 0.2f);
	}

	/// <summary>
	/// Input is ignored while the body sleeps for wTime, then the force is applied. During fast
	/// righting, input stays off afterward.
	/// </summary>
	IEnumerator bTimer(Vector2 velocity)
	{
		rig.Sleep ();
		canMove = false;
		yield return new WaitForSeconds(wTime);
		rig.IsAwake();
		canMove = true;
		rig.AddForce (velocity);
		if (fastAutoRotate) {
						canMove = false;
				}
	}

	IEnumerator cTimer()
	{
		checkCol = false;
		yield return new WaitForSeconds(cTime);
		checkCol = true;
	}

	/// <summary>
	/// Started and restarted by name from Update.
	/// </summary>
	public IEnumerator corTimer()
	{
		cor = false;
		yield return new WaitForSeconds(correctTime);
		cor = true;
	}

	float shoutTimer;
	bool playerShout;
	public float shoutTimerE = 1f;

	/// <summary>
	/// Reschedules itself about once a frame and counts 0.01 per call, not per second. With
	/// shoutTimerE 1, the shout comes after about 101 calls, and the call cancels its own follow-up
	/// to end the chain.
	/// </summary>
	void CharacterShoutingInAir(){
		Invoke ("CharacterShoutingInAir", Time.deltaTime);
		if (!playerShout) {
			shoutTimer += 0.01f;
		}
		if (shoutTimer > shoutTimerE) {
			playerShout = true;
			shoutTimer = 0;
			SoundManager.PlaySFX(SoundManager.LoadFromGroup("AirFlyCry"));
			this.CancelInvoke ("CharacterShoutingInAir");

		}
	}

	void StartShout(){
		SoundManager.PlaySFX(SoundManager.LoadFromGroup("PlayerStartCry"));
	}

	

	/// <summary>
	/// After goalT the collider turns solid and the player counts as dead, so rotation input stops.
	/// </summary>
	IEnumerator goalTimer()
	{	
		yield return new WaitForSeconds (goalT);
		GetComponent<CircleCollider2D> ().isTrigger = false;
		PlayerBody.GetComponent<Player> ().getC (true);
		isDead = true;
	}

	public int randomCryPros = 30;

	/// <summary>
	/// With rotAccel 0 the lerp time stays at the floor Rotate sets. Rotation then runs at a
	/// constant 0.35 * rotMod, which is 17.5 with rotMod 50, times rotRate.
	/// </summary>
	public void disableRotAccel(bool on){
		if (on) {
			rotAccel = 0;
			speedStartSpeed = 0.35f;
		} else {
			rotAccel = rotAccelE;
			speedStartSpeed = speedStartSpeedE;
		}
	}

	/// <summary>
	/// Plays the bounce animation, then clears every lean flag after half a second.
	/// </summary>
	IEnumerator playBounce(){	//BOUNCEANIM
		Animator anim = PlayerBody.GetComponent<Animator> ();
		anim.Play ("CharaterBounce");
		yield return new WaitForSeconds(0.5f);
		RotateAnim (string.Empty);
	}
}
