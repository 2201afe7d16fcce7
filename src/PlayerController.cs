/*
 * Drives a 2D pogo character: Update turns the body left or right with eased acceleration from the
 * arrow keys and, once no arrow key has been held for correctTime, eases it back toward upright.
 * Landing triggers run resetValues, a downward ray for the surface normal, DetermineMaxAngle and
 * Bounce. Bounce either calls Fail when the tilt is too large, or starts bTimer, which holds the
 * body still for wTime and then applies the bounce forces. Fields such as the lerp timers, cor,
 * canMove, checkCol, jumpCount, newVel and curSpeed carry state between frames, coroutines and
 * triggers. Inspector fields ending in E are copied into private working values in Start, and
 * resetValues and ResetThings restore some of them.
 */
using UnityEngine;
using System.Collections;
using GameAnalyticsSDK;

/// <summary>
/// Needs a Rigidbody2D and a CircleCollider2D on the same object, plus scene objects found by name
/// in Awake and Start.
/// </summary>
public class PlayerController : MonoBehaviour
{
	//Values
	private float bounceY = 0f;
	private float groundCheckHeight;
	private float bounceX = 0f;
	private float landingRotationMul = 0f;
	private float bounceXWall = 0f;
	private float bounceYWall = 0f;
	private float cTime;
	private float rotAccelWall = 0f;
	private int momentumCarry = 0;
	private float numOfJumps;
	private float specialJumpForce;
	private float specialJumpAngle;
	private float rocketTime;
	private float rocketRepeat;
	private float maxVelRocket;
	private float fallBonusAdd;
	/// <summary>
	/// Start replaces these initial values of rotMod, autoRotMod, rotAccel, autoRotAccel and
	/// rotDecel with their E counterparts.
	/// </summary>
	private float rotMod = 50f;
	private float autoRotMod = 50f;
	private float rotAccel = 10f;
	private float autoRotAccel = 10f;
	private float rotDecel = 10f;
	/// <summary>
	/// Set by AutoRotate once the speed in the opposite direction has fallen to zero. It lets
	/// correction switch from braking to turning back, and Rotate clears it.
	/// </summary>
	private bool rotAccelZeroRight = false;
	private bool rotAccelZeroLeft = false;
	private float rotRate = 2f;
	private float maxVel = 40f;
	private float minVel = 10f;
	private float bounceUp = 8f;
	private float maxAngle = 40f;
	private float wTime = 0.06f;
	private float maxAngleWall = 70f;
	private float maxAngleSlopeDif = 10f;
	
	private float correctTime = 0.2f;
	private float groundAngleDifDivider = 8f;
	private float wallJumpMultiplier = 2f;
	private float idleJump = 0.1f;
	private float yDivider = 0.1f;
	private float xDivider = 0.1f;
	private float currentSpeed = 0f;

	[Tooltip("Rotation amount (rotation speed = rotMod * rotRate)")]public float rotRateE;
	[Tooltip("Rotation amount (rotation speed = rotMod * rotRate)")]public float rotModE;
	[Tooltip("Auto Rotation amount (rotation speed = rotMod * rotRate)")]public float autoRotModE;
	[Tooltip("Rotation acceleration amount ???")] public float rotAccelE;
	[Tooltip("Rotation deceleration amount ???")] public float rotDecelE;
	[Tooltip("Auto Rotation acceleration amount ???")] public float autoRotAccelE;
	[Tooltip("Start Speed (Factor Between 0, 1), Rotate start speed = RotMod * this")] public float speedStartSpeedE;
	[Tooltip("Auto Rotate Start Time (Timer Between -x, 0)")] public float autoRotateStartTimeE;
	[Tooltip("Auto Rotate Start Speed (Factor Between 0, 1), Autorotate start speed = AutoRotMod * this")] public float autoRotateStartSpeed;
	[Tooltip("Rotation acceleration amount on walls ???")] public float rotAccelWallE;
	[Tooltip("Maximum velocity")] public float maxVelE;
	[Tooltip("Mimimum velocity")] public float minVelE;
	[Tooltip("Default maximum angle (flat ground)")] public float maxAngleE;
	[Tooltip("Maximum wall angle")] public float maxAngleWallE;
	[Tooltip("Static addition to maximum slope angle")] public float maxAngleSlopeDifE;
	[Tooltip("Slope angle divider ???")] public float groundAngleDifDividerE;
	[Tooltip("Added multiplier to wall jump")] public float wallJumpMultiplierE;
	[Tooltip("Pause length between hitting the ground and bouncing")] public float wTimeE;
	[Tooltip("Pause length before autocorrect")] public float correctTimeE;
	[Tooltip("Collision disable length after hitting the ground")] public float cTimeE;
	[Tooltip("Jumping in place offset")] public float idleJumpE;
	[Tooltip("Static Y bounce divider")] public float yDividerE;
	[Tooltip("Static X bounce divider")] public float xDividerE;
	[Tooltip("Static Y bounce amount")] public float bounceYE = 0f;
	[Tooltip("Static X bounce divider")] public float bounceXE = 0f;
	[Tooltip("Bounce power")] public float bounceUpE;
	[Tooltip("Raycast Length")] public float groundCheckHeightE;
	[Tooltip("Rotate right before hitting the ground")] public float landingRotationMulE = 0f;
	[Tooltip("Static Y bounce wall")] public float bounceYWallE = 0f;
	[Tooltip("Static X bounce wall")] public float bounceXWallE = 0f;
	[Tooltip("Amount of jumps needed for special")] public float numOfJumpsE;
	[Tooltip("Max angle for special activation")] public float specialJumpAngleE;
	[Tooltip("Special jump force")] public float specialJumpForceE;
	[Tooltip("How many rocket ticks")] public float rocketTimeE;
	[Tooltip("Time between ticks")] public float rocketRepeatE;
	[Tooltip("Rocket maximum velocity")] public float maxVelRocketE;
	[Tooltip("Static addition to fall bonus")] public float fallBonusAddE;
	[Tooltip("Amount of jumps the momentum carries over to")] public int momentumCarryE = 0;

	[Tooltip("Can the player turn/autocorrect (don't touch)")] public bool canMove = true;
	[Tooltip("Static X on/off")] public bool staticX = true;
	[Tooltip("Static Y on/off")] public bool staticY = true;
	/// <summary>
	/// Update checks 2 and 4, and bTimer checks 1 and 3.
	/// </summary>
	[Tooltip("Pogo: 0 = default, 1 = superjump, 2 = doublejump, 3 = rocket, 4 = teleport")] public int pogo;
	public GameObject teleSprite;
	public GameObject sj;
	private bool bounceLeft = true;
	/// <summary>
	/// False during the cTimer window after a landing. It blocks trigger handling, DoubleJump and
	/// Teleport.
	/// </summary>
	private bool checkCol = true;
	/// <summary>
	/// Fall compares the heights of consecutive landing spots, and railFall can also set hitSpot.
	/// </summary>
	private Vector2 hitSpot = Vector2.zero;
	private Vector2 hitSpotPrev = Vector2.zero;
	private Vector2 playerVelocity;
	
	private bool rail;
	private bool bounceS;
	
	private bool facingLeft = true;
	public Vector2 PlayerVelocity {
		get { return playerVelocity; }
		set { playerVelocity = value; }
	}
	
	/// <summary>
	/// rocketTimes increments this, and Update cancels the repeat and zeroes it once it passes
	/// rocketTime.
	/// </summary>
	private float rocketTimesCount = 0;
	private bool doubleJump;
	
	/// <summary>
	/// SuperJump triggers raise this. The specials compare it with numOfJumps, and each special
	/// resets it to 0.
	/// </summary>
	private float jumpCount = 0;
	/// <summary>
	/// Counts consecutive bounces landed while cor was true. A bounce with cor false resets it to
	/// 0.
	/// </summary>
	private int noMove = 0;
	private bool bounce;
	private float rotationBeforeLanding;
	
	private float tarVel;
	private float newVel;
	private float curSpeed;
	private float fallBonus = 0f;
	
	
	//movement checking
	private bool rotated;
	/// <summary>
	/// True only once correctTime has passed since the last frame with an arrow key held. It
	/// enables auto-correction and the direction flips in Bounce.
	/// </summary>
	private bool cor = false;
	private bool isDead;
	private bool isWallJumpArea = false;

	//rotations
	private float rotationSpeedRight;
	/// <summary>
	/// The last speed computed by the lerp helpers. Rotate and AutoRotate read the opposite side's
	/// value to decide whether to brake first.
	/// </summary>
	private float rotvelocityRight = 0f;

	private float rotationSpeedLeft;
	private float rotvelocityLeft = 0f;

	/// <summary>
	/// Makes Rotate add speedStartSpeedE to the timer once, so turning starts above zero speed.
	/// ResetThings and the correction phase of AutoRotate clear it.
	/// </summary>
	private bool firstTimeLeft;
	private bool firstTimeRight;

	private Rigidbody2D rig;
	
	private GameObject GameGUI;
	private GameObject CheckPointsObject;
	private GameObject mainCamera;
	private GameObject PlayerBody;
	private GameObject rayCastPoint;
	private PauseMechanics pauseScript;
	private CheckpointSystem checkpointScript;
	private AngleIndicator aI;
	private GameObject head;
	private bool firsTimeToGround;
	public bool FirstTimeToGround {
		get { return firsTimeToGround; }
		set { firsTimeToGround = value; }
	}
	private Transform camFollow;
	public Transform CamFollow {
		get { return camFollow; }
		set { camFollow = value; }
	}

	private int checkPointsPassed = 0;
	
	public AnimationCurve myCurve;
	/// <summary>
	/// Interpolation parameters for Mathf.Lerp, which clamps to 0..1, so overshoot past 1 or below
	/// 0 gives full or zero speed.
	/// </summary>
	private float lerpTimeLeft;
	private float lerpTimeRight;

	public int CheckPointsPassed {
		get { return checkPointsPassed; }
		set { checkPointsPassed = value; }
	}

	// Use this for initialization
	void Awake() {
		// CheckRaycast moves this transform to the ground point below the player every frame.
		camFollow = GameObject.Find("RaycastHitpoint").transform;
	}

	/// <summary>
	/// Scene objects named RayCastPoint, GameGUICanvas, CheckPoints, Main Camera, AngleIndicator
	/// and Head must exist, or the lookups below fail.
	/// </summary>
	void Start () {
		correctTime = correctTimeE;
		rotMod = rotModE;
		autoRotMod = autoRotModE;
		rotRate = rotRateE;
		maxVel = maxVelE;
		minVel = minVelE;
		bounceUp = bounceUpE;
		bounceY = bounceYE;
		wTime = wTimeE;
		maxAngleWall = maxAngleWallE;
		maxAngle = maxAngleE;
		maxAngleSlopeDif = maxAngleSlopeDifE;
		groundAngleDifDivider = groundAngleDifDividerE;
		wallJumpMultiplier = wallJumpMultiplierE;
		idleJump = idleJumpE;
		yDivider = yDividerE;
		xDivider = xDividerE;
		groundCheckHeight = groundCheckHeightE;
		landingRotationMul = landingRotationMulE;
		bounceXWall = bounceXWallE;
		rotAccel = rotAccelE;
		autoRotAccel = autoRotAccelE;
		rotDecel = rotDecelE;
		cTime = cTimeE;

		rotAccelWall = rotAccelWallE;
		bounceYWall = bounceYWallE;
		momentumCarry = momentumCarryE;

		numOfJumps = numOfJumpsE;
		specialJumpForce = specialJumpForceE;
		specialJumpAngle = specialJumpAngleE;
		rocketTime = rocketTimeE;
		rocketRepeat = rocketRepeatE;
		maxVelRocket = maxVelRocketE;
		fallBonusAdd = fallBonusAddE;

	
		rayCastPoint = GameObject.Find("RayCastPoint");
		rig = GetComponent<Rigidbody2D>();
		GameGUI = GameObject.Find("GameGUICanvas");
		pauseScript = GameGUI.GetComponent<PauseMechanics>();
		CheckPointsObject = GameObject.Find("CheckPoints");
		checkpointScript = CheckPointsObject.GetComponent<CheckpointSystem>();
		mainCamera = GameObject.Find("Main Camera");
		aI = GameObject.Find("AngleIndicator").GetComponent<AngleIndicator>();
		head = GameObject.Find("Head");

		teleSprite.SetActive(false);
		ResetThings();
	}
	
	/// <summary>
	/// Restores a live state after a fail or restart: an enabled trigger collider, input on, base
	/// rotRate, and cleared counters, timers and first-press flags.
	/// </summary>
	public void ResetThings()
	{
		teleSprite.SetActive(false);
		PlayerBody = GameObject.Find("Player");
		PlayerBody.GetComponent<Player>().getC(false);
		rig.isKinematic = true;
		GetComponent<CircleCollider2D>().isTrigger = true;
		GetComponent<CircleCollider2D> ().enabled = true;
		canMove = true;
		rotRate = rotRateE;
		rig.isKinematic = false;
		isDead = false;
		isWallJumpArea = false;
		fallBonus = 0f;
		jumpCount = 0;
		lerpTimeLeft = 0f;
		lerpTimeRight = 0f;
		firstTimeLeft = false;
		firstTimeRight = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Strictly greater: with numOfJumps 2 the teleport preview appears after the third
		// SuperJump trigger, while bTimer's >= fires specials after the second.
		if (pogo == 4 && jumpCount > numOfJumps && !isDead)
		{
			teleSprite.SetActive(true);
			teleSprite.transform.position = rayCastTele();
		}
		
		//stop rocket force increase on bounce
		if (rocketTime < rocketTimesCount)
		{
			// The count rises after each tick, so with rocketTime 3 the repeat is cancelled once a
			// fourth tick raises the count to 4.
			CancelInvoke("rocketTimes");
			rocketTimesCount = 0;
		}
		
		if (Input.GetKey(KeyCode.Alpha6))
		{
			rayCast();
		}
		
		//sets pog velocity for other scripts
		playerVelocity = rig.velocity;
		CheckRaycast();
		
		//Turn to proper direction etc
		if (Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.RightArrow))
		{
			// Restarting on every frame an arrow key is held keeps cor false. It turns true only
			// correctTime after the last such frame; the string form lets StopCoroutine find it.
			StopCoroutine("corTimer");
			StartCoroutine("corTimer");
		}
		// canMove is false during the bTimer pause and after a fail or goal.
		if (canMove)
		{
			if (Input.GetKey(KeyCode.UpArrow))
			{
				if (pogo == 2)
				{
					DoubleJump();
				}
				if (pogo == 4)
				{
					Teleport();
				}
			}
			
			//Rotate Left
			if (Input.GetKey(KeyCode.LeftArrow))
			{
				Rotate(true);
			}
			else
			{
				// z in (180, 360) is a clockwise tilt. AutoRotate(true) turns it counter-clockwise
				// back toward 0.
				if (transform.eulerAngles.z < 360)
				{
					if (transform.eulerAngles.z > 180)
					{
						if (cor == true)
						{
							AutoRotate(true);
						}
					}
				}
			}
			
			//Rotate right
			if (Input.GetKey(KeyCode.RightArrow))
			{
				Rotate(false);
			}
			else
			{
				// z in (0, 180) is a counter-clockwise tilt, corrected clockwise. Exactly 0 is
				// left alone.
				if (transform.eulerAngles.z > 0)
				{
					if (transform.eulerAngles.z < 180)
					{
						if (cor == true)
						{
							AutoRotate(false);
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Left turns counter-clockwise (+z). If the opposite spin still has speed, the body first
	/// keeps turning that way while rotateLerp decays it at four times rotDecelE. Only at zero does
	/// it accelerate the new way, scaled by rotRate. For example, rotMod 50, rotRate 2 and a full
	/// timer give 100 degrees per second.
	/// </summary>
	public void Rotate(bool left)
	{
		if (left && canMove)
		{
			// counteracts rotAccelZero if this has been hit previously to cause logic problems
			rotAccelZeroLeft = false;

			if (!firstTimeLeft)
			{
				// For example, speedStartSpeedE 0.3 starts the turn at 0.3 × rotMod before
				// rotRate.
				lerpTimeLeft += speedStartSpeedE;
				firstTimeLeft = true;
			}

			// Refreshes rotationBeforeLanding, which the special jumps and normal bounces add to
			// their force.
			rotationCheck();
			if (transform.eulerAngles.z > 0)
			{
				if (transform.eulerAngles.z < 180)
				{
					if (facingLeft == false)
					{
						facingLeft = true;
					}
				}
			}
			
			if (rotationSpeedRight <= 0)
			{
				transform.Rotate(Vector3.forward * Time.deltaTime * (rotateLerp(true, true) * rotRate));

			}
			else
			{
				transform.Rotate(-Vector3.forward * Time.deltaTime * rotateLerp(false, false));
				// This stays at four times until AutoRotate's braking branch sets it back to
				// rotDecelE.
				rotDecel = rotDecelE * 4;
			}
		}
		else if (!left && canMove)
		{
			rotAccelZeroRight = false;

			if (!firstTimeRight)
			{
				lerpTimeRight += speedStartSpeedE;
				firstTimeRight = true;
			}

			rotationCheck();
			if (transform.eulerAngles.z < 360)
			{
				if (transform.eulerAngles.z > 180)
				{
					if (facingLeft == true)
					{
						facingLeft = false;
					}
				}
			}
			
			if (rotationSpeedLeft <= 0)
			{
				transform.Rotate(-Vector3.forward * Time.deltaTime * (rotateLerp(false, true) * rotRate));
			}
			else
			{
				transform.Rotate(Vector3.forward * Time.deltaTime * rotateLerp(true, false));
				rotDecel = rotDecelE * 4;
			}
		}
	}
	
	//automatically corrects angles
	private void AutoRotate(bool left)
	{
		if (left)
		{
			if (rotAccelZeroRight == true)
			{
				firstTimeLeft = false;
				rotAccelZeroLeft = false;
				transform.Rotate(Vector3.forward * Time.deltaTime * (autoRotateLerp(true) * rotRate));
				// Within 1.5 degrees of upright the timer is zeroed, so the next autoRotateLerp
				// call restarts at autoRotateStartSpeed instead of the built-up speed.
				if (transform.eulerAngles.z > 358.5)
				{
					lerpTimeLeft = 0;
				}
			}
			else
			{
				transform.Rotate(-Vector3.forward * Time.deltaTime * rotateLerp(false, false));
				lerpTimeLeft = autoRotateStartTimeE;
				rotDecel = rotDecelE;
			}
			
			// Set after this frame's rotation, so the switch to correcting takes effect on the
			// next frame.
			if (rotationSpeedRight <= 0)
			{
				rotAccelZeroRight = true;
			}
		}
		else
		{
			if (rotAccelZeroLeft == true)
			{
				firstTimeRight = false;
				rotAccelZeroRight = false;
				transform.Rotate(- Vector3.forward * Time.deltaTime * (autoRotateLerp(false) * rotRate));
				if (transform.eulerAngles.z < 1.5f)
				{
					lerpTimeRight = 0;
				}
			}
			else
			{
				transform.Rotate(Vector3.forward * Time.deltaTime * rotateLerp(true, false));
				lerpTimeRight = autoRotateStartTimeE;
				rotDecel = rotDecelE;
			}
			
			if (rotationSpeedLeft <= 0)
			{
				rotAccelZeroLeft = true;
			}
			
		}
	}
	
	//smoothes out manual rotation
	private float rotateLerp(bool left, bool accelerate)
	{
		if (left)
		{
			//timer incrementation for lerp
			if (accelerate)
			{
				//set the correct lerp time to the spot where lerping ended (to avoid jolts)
				lerpTimeRight = 0;
				
				if (lerpTimeLeft < 1)
				{
					lerpTimeLeft += Time.deltaTime * rotAccel;
				}
			}
			else
			{
				if (lerpTimeLeft > 0)
				{
					lerpTimeLeft -= Time.deltaTime * rotDecel;
				}
			}
			//curve calculation
			//apply curve to the start position (0), end position (rotMod), and time
			rotationSpeedLeft = Mathf.Lerp(0, rotMod, lerpTimeLeft);
			return rotationSpeedLeft;
		}
		else
		{
			//timer incrementation for lerp
			if (accelerate)
			{
				// if this run of code is accelerating, zero off the other time to avoid logic problems
				lerpTimeLeft = 0;
				
				if (lerpTimeRight < 1)
				{
					lerpTimeRight += Time.deltaTime * rotAccel;
				}
			}
			else
			{
				if (lerpTimeRight > 0)
				{
					lerpTimeRight -= Time.deltaTime * rotDecel;
				}
			}
			
			//curve calculation
			//apply curve to the start position (0), end position (rotMod), and time
			rotationSpeedRight = Mathf.Lerp(0, rotMod, lerpTimeRight);
			return rotationSpeedRight;
		}
	}
	
	//smoothes out automatic rotation
	private float autoRotateLerp(bool left)
	{
		if (left)
		{
			
			lerpTimeRight = 0;
			
			//timer incrementation for lerp
			if (lerpTimeLeft <= 0 || lerpTimeLeft >= autoRotateStartSpeed)
			{
				lerpTimeLeft += Time.deltaTime * autoRotAccel;
			}
			// set a minimum at which lerping is cut
			if (lerpTimeLeft > 0 && lerpTimeLeft < autoRotateStartSpeed)
			{
				lerpTimeLeft = autoRotateStartSpeed;
			}
			
			//curve calculation
			//apply curve to the start position(0), end position (autoRotMod) and time
			rotationSpeedLeft = Mathf.Lerp(0, autoRotMod, lerpTimeLeft);
			return rotationSpeedLeft;
		}
		else
		{
			
			lerpTimeLeft = 0;
			
			//timer incrementation for lerp
			if (lerpTimeRight <= 0 || lerpTimeRight >= autoRotateStartSpeed)
			{
				lerpTimeRight += Time.deltaTime * autoRotAccel;
			}
			// set a minimum at which lerping is cut
			if (lerpTimeRight > 0 && lerpTimeRight < autoRotateStartSpeed)
			{
				lerpTimeRight = autoRotateStartSpeed;
			}
			
			//curve calculation
			//apply curve to the start position(0), end position (autoRotMod) and time
			rotationSpeedRight = Mathf.Lerp(0, autoRotMod, lerpTimeRight);
			return rotationSpeedRight;
		}
	}
	
	//Shoots raycast down to find out the distance between the ground and the player
	public void CheckRaycast()
	{
		// The int 3 is a layer mask for layers 0 and 1. If nothing is hit, the camera point stays
		// with the player.
		RaycastHit2D hit = Physics2D.Raycast(transform.position, -Vector2.up, 1000f, 3);
		if (!hit) hit.point = transform.position;
		camFollow.position = hit.point;
	}

	/// <summary>
	/// Called every frame Up is held. Bounce re-arms doubleJump at each landing, so it fires once
	/// per airtime. Vertical velocity is zeroed first, so the force is not spent cancelling a fall.
	/// </summary>
	public void DoubleJump()
	{
		if (checkCol == true)
		{
			if (pogo == 2 && doubleJump == true && jumpCount > numOfJumps)
			{
				rig.velocity = new Vector2(rig.velocity.x, 0);
				rig.AddForce(transform.up * (specialJumpForce + (rotationBeforeLanding * landingRotationMul)));
				jumpCount = 0;
				doubleJump = false;
			}
		}
	}
	
	/// <summary>
	/// rayCastTele returns the player's own position when nothing is above, so the jump count is
	/// then spent without moving.
	/// </summary>
	public void Teleport()
	{
		if (checkCol == true)
		{
			if (pogo == 4 && jumpCount > numOfJumps)
			{
				transform.position = rayCastTele();
				teleSprite.SetActive(false);
				jumpCount = 0;
			}
			
		}
	}
	
	/// <summary>
	/// Flips direction, tracks hands-off bounces, measures the fall, then compares the body's tilt
	/// from the surface normal with maxAngle. A tilt inside the limit flashes the indicator, sets
	/// newVel and starts bTimer.
	/// </summary>
	private void Bounce (Vector2  angle, float groundAngleDif)
	{	
		doubleJump = true;
		//switch direction
		if (transform.eulerAngles.z == 0 || (cor == true && noMove > momentumCarry) )
		{
			if (!facingLeft)
			{
				facingLeft = true;
			}
			else
			{
				facingLeft = false;
			}
		}
		
		
		if (cor == false)
		{
			noMove = 0;
		}
		else
		{
			noMove = noMove + 1;
		}
		
		Fall();
		
		// When horizontal velocity is exactly zero, curSpeed keeps its previous value.
		if (rig.velocity.x > 0f || rig.velocity.x < 0f)
		{
			curSpeed = rig.velocity.x;
		}
		
		//calculate angle between player up and layer hit
		float angleDif = Vector2.Angle(transform.up, angle);
		
		if (angleDif < 0)
		{
			angleDif = -angleDif;
		}
		
		// The margin left before failing. For example, maxAngle 40 and a 25-degree tilt give 15,
		// which DetermineTargetVelocity caps at bounceUp 8, giving 1.
		float angleDifUse = maxAngle - angleDif;

		// Stored in the field because DetermineNewVelocity reads tarVel, so it must be set before
		// that call.
		tarVel = DetermineTargetVelocity(angleDifUse);
		
		//returns speed
		newVel = DetermineNewVelocity(angle);
		
		//restricts max angle fail
		if (angleDif > maxAngle)
		{
			Fail("Stability");
		}
		else
		{
			if (angleDifUse < 0)
			{
				angleDifUse = -angleDifUse;
				aI.Flash(angleDifUse);
				
			}
			else
			{
				aI.Flash(angleDifUse);
			}
			
			// For example, newVel 12, bounceUp 8 and fallBonus 3 give 99, and currentSpeed becomes
			// 12.375. bTimer reads newVel after its pause.
			newVel = (newVel * bounceUp) + fallBonus;
			currentSpeed = newVel/bounceUp;
			StartCoroutine("bTimer", angleDif);
			
		}
		
	}
	
	/// <summary>
	/// The next Fall measures the drop from this position.
	/// </summary>
	public void railFall()
	{
		hitSpot = transform.position;
	}
	
	//determines velocity change
	public float DetermineTargetVelocity (float angleDif)
	{
		if (angleDif > bounceUp)
		{
			angleDif = bounceUp;
		}
		
		return angleDif/bounceUp;
	}
	
	// determines the new speed
	public float DetermineNewVelocity (Vector2 angle)
	{
		
		float newVel = (curSpeed * angle.magnitude) + tarVel;
		
		if (newVel > maxVel)
		{
			newVel = maxVel;
		}
		
		if (newVel < minVel)
		{
			newVel = minVel;
		}
		
		return newVel;
	}
	
	/// <summary>
	/// Mirrors the parts back if needed, makes the collider solid so the body falls physically,
	/// locks input and marks death. It then reports the reason to the pause script and
	/// GameAnalytics with checkpoints passed, and hands the camera to the head for the death view.
	/// </summary>
	public void Fail(string reason)
	{
		teleSprite.SetActive(false);
		if (rotated)
		{
			PlayerBody.GetComponent<Player>().rotateParts();
		}
		
		switchFacing(false);
		
		GetComponent<CircleCollider2D>().isTrigger = false;
		PlayerBody.GetComponent<Player>().getC(true);
		canMove = false;
		isDead = true;
		
		pauseScript.PlayerFalls(reason);
		GameAnalytics.NewProgressionEvent(GA_Progression.GAProgressionStatus.GAProgressionStatusFail, "World: " + pauseScript.worldNum, "Level: " + pauseScript.lvlNum, reason, checkPointsPassed);
		
		mainCamera.GetComponent<CameraController> ().cameraTarget = head.transform;
		mainCamera.GetComponent<CameraController> ().CancelInvoke ("CountOffsetAndSpeedNormally");
		mainCamera.GetComponent<CameraController> ().CancelInvoke ("MoveWithPlayer");
		mainCamera.GetComponent<CameraController> ().CancelInvoke ("WallJumpCamera");
		mainCamera.GetComponent<CameraController>().Invoke("DeathCamera", 0f);
	}
	
	/// <summary>
	/// For example, a previous landing at y 5, this one at y 2 and fallBonusAdd 1 give a bonus of
	/// 4. Landing level or higher gives 1.
	/// </summary>
	private void Fall()
	{
		hitSpotPrev = hitSpot;
		hitSpot = transform.position;
		
		if (hitSpot.y < hitSpotPrev.y)
		{
			fallBonus = hitSpotPrev.y - hitSpot.y;
			fallBonus = fallBonus + fallBonusAdd;
		}
		else
		{
			fallBonus = 1;
		}
	}
	
	/// <summary>
	/// With maxAngleE 40, maxAngleSlopeDifE 10 and divider 8, a 16-degree slope gives 10 × 2 = 20,
	/// so maxAngle is 60. Flat ground keeps the reset value and gives 50, because the slope term is
	/// restored to maxAngleSlopeDifE at the end.
	/// </summary>
	private void DetermineMaxAngle(float groundAngleDif)
	{
		var absoluteSpeed = 0f;
		
		if (groundAngleDif > 0f)
		{
			maxAngleSlopeDif = maxAngleSlopeDifE * (groundAngleDif/groundAngleDifDivider);
		}

		if(curSpeed < 0)
		{
			absoluteSpeed = -curSpeed;
			Debug.Log("-curspeed: " + absoluteSpeed);
		}
		else
		{
			absoluteSpeed = curSpeed;
		}

		maxAngle = maxAngleE + maxAngleSlopeDif;

		maxAngleSlopeDif = maxAngleSlopeDifE;
	}
	
	/// <summary>
	/// transform.rotation.z is the quaternion component, not degrees. The result takes +z when
	/// ground lies within groundCheckHeight below rayCastPoint and -z otherwise.
	/// </summary>
	private void rotationCheck ()
	{
		
		float hitR = 0f;
		float hitL = 0f;
		RaycastHit2D hit = Physics2D.Raycast(rayCastPoint.transform.position, Vector3.down, groundCheckHeight, 3);
		if (hit)
		{
			hitR = transform.rotation.z;
		}
		
		else
		{
			hitL = transform.rotation.z;
		}
		rotationBeforeLanding = hitR - hitL;
	}
	
	//Used to draw up draw for the curves
	private Vector2 rayCast ()
	{
		
		RaycastHit2D hit = Physics2D.Raycast(rayCastPoint.transform.position, - transform.up, groundCheckHeight, 3);
		
		return hit.normal;
		
	}
	
	/// <summary>
	/// The ray runs along the body's up with no length limit, and the method also moves the preview
	/// sprite.
	/// </summary>
	private Vector2 rayCastTele()
	{
		// Without a hit above, both the sprite and the teleport target stay where the player is.
		RaycastHit2D hit = Physics2D.Raycast(rayCastPoint.transform.position, transform.up, Mathf.Infinity, 3);
		if (!hit) hit.point = transform.position;
		teleSprite.transform.position = hit.point;
		
		return hit.point;
	}
	
	/// <summary>
	/// Order matters on landing: resetValues runs before the wall branch, so wall values survive
	/// until bTimer. cTimer then blocks further triggers for cTime. The first landing starts camera
	/// following and the GUI timer.
	/// </summary>
	private void OnTriggerEnter2D (Collider2D col)
	{
		if (checkCol == true && !isDead)
		{
			//ground, os platform & falling platform
			if (col.tag == "Ground" || col.tag == "FallingPlatform" || col.tag == "OneSidePlatform")
			{
				SoundManager.PlaySFX(SoundManager.LoadFromGroup("PogoSounds"));
				resetValues();
				if (firsTimeToGround == false)
				{
					mainCamera.GetComponent<CameraController> ().Invoke ("MoveWithPlayer", 0f);
					GameGUI.GetComponent<Timer>().Invoke("ReduceSeconds", 0);
					firsTimeToGround = true;
				}
				mainCamera.GetComponent<CameraController> ().GoingDownTimer = 0;
				//lets player move around for a moment before hitting the ground
				StartCoroutine("cTimer");
				
				//Draw the ray during collision, used for angle and scaling calculations
				Vector2 ray = rayCast ();
				
				//Calculates distance between the ground object normal vector and the player up vector
				float angleDif = Vector2.Angle(ray, Vector2.up);
				
				//Calculates max angle for failure
				DetermineMaxAngle(angleDif);
				
				// For example, a slope that lifts maxAngle to 60 past a maxAngleWall of 55
				// switches to the wall rotation and bounce values until the next landing's
				// resetValues.
				if (maxAngle > maxAngleWall)
				{
					rotRate = rotRateE * wallJumpMultiplier;
					rotAccel = rotAccelWall;
					bounceX = bounceXWall;
					bounceY = bounceYWall;
				}
				//activate bounce
				
				bounceS = true;
				Bounce(ray, angleDif);
			}
			
			// Contact with this tag fails the run at once, whatever the tilt.
			if (col.tag == "KnockingGround")
			{
				Fail("Knocking Ground");
			}
			
			// A bounce pad marks bounce through getValues, so bTimer pushes sideways, and clears
			// bounceS so the superjump cannot fire from a pad.
			if (col.tag == "Bounce")
			{
				SoundManager.PlaySFX(SoundManager.LoadFromGroup("Ilmalentohuudot"));
				resetValues();
				StartCoroutine("cTimer");
				Vector2 ray = rayCast ();
				
				float angleDif = Vector2.Angle(ray, Vector2.up);
				
				DetermineMaxAngle(angleDif);
				
				getValues(col.gameObject);
				col.GetComponent<Animator>().Play(null);
				col.GetComponent<Animator>().Play("BouncePlatform");
				col.GetComponent<Animator>().Play("PlatformForce");
				
				bounceS = false;
				Bounce(rayCast (), angleDif);
			}
			
			// Each entry counts one pickup toward numOfJumps and shows the sj indicator.
			if (col.tag == "SuperJump")
			{
				jumpCount = jumpCount + 1;
				sj.SetActive(true);
			}
			if (isDead == false)
			{
				if(col.tag == "FacingTrigger")
				{
					Debug.Log("SwitchFacing");
					
					FacingTrigger f = col.transform.GetComponent<FacingTrigger>();
					switchFacing(f.facingLeft);
				}
				
				// Saves this checkpoint with the GUI timer values, and the count is later reported
				// by Fail's analytics event.
				if (col.tag == "CheckPoint")
				{
					SoundManager.PlaySFX("checkpoint_ph");
					col.GetComponent<Animator>().Play("Check");
					checkpointScript.SaveCheckPoint(col.transform, GameGUI.GetComponent<Timer>().GameTimer, GameGUI.GetComponent<Timer>().I);
					checkPointsPassed += 1;
					col.GetComponent<BoxCollider2D>().enabled = false;
				}
				
				// Reports completion, stops input and camera following, and submits the time in
				// tenths (12.34 s becomes 123). It then removes this component. Destroy takes
				// effect at the end of the frame, so the Player component destroyed earlier is
				// still reachable for getC below.
				if (col.tag == "Goal")
				{
					GameAnalytics.NewProgressionEvent
					(
						GA_Progression.GAProgressionStatus.GAProgressionStatusComplete,
						"World: " + pauseScript.worldNum,
						"Level: " + pauseScript.lvlNum,
						(int)GameGUI.GetComponent<Timer>().GameTimer
					);

					SoundManager.StopSFX();
					SoundManager.PlaySFX("levelend_ph1");
					Destroy(PlayerBody.GetComponent<Player>());
					gameObject.GetComponent<CircleCollider2D>().enabled = false;
					canMove = false;
					pauseScript.FinishedRun();
					teleSprite.SetActive(false);
					switchFacing(false);
					
					GetComponent<CircleCollider2D>().isTrigger = false;
					PlayerBody.GetComponent<Player>().getC(true);
					canMove = false;
					isDead = true;

					mainCamera.GetComponent<CameraController> ().cameraTarget = head.transform;
					mainCamera.GetComponent<CameraController> ().CancelInvoke ("CountOffsetAndSpeedNormally");
					mainCamera.GetComponent<CameraController> ().CancelInvoke ("MoveWithPlayer");
					mainCamera.GetComponent<CameraController> ().CancelInvoke ("WallJumpCamera");

					if(GSsimple.instance.runningChallenge && GSsimple.instance.loggedIn)
					{
						GSchallenge.instance.SendChallengeTime((int) (GameObject.Find("GameGUICanvas").GetComponent<Timer>().GameTimer * 10));
					}
					else if(GSsimple.instance.runningChallenged && GSsimple.instance.loggedIn)
					{
						GSchallenge.instance.AnswerChallengeTime((int) (GameObject.Find("GameGUICanvas").GetComponent<Timer>().GameTimer * 10));
					}
					else if(GSsimple.instance.loggedIn)
					{
						GSsimple.instance.AddLevelTime(GameObject.Find("GameGUICanvas").GetComponent<Timer>().GameTimer);
						GSsimple.instance.Experience(1000);
					}

					Destroy(gameObject.GetComponent<PlayerController>());
					
				}
			}
		}
		
	}
	//camera script
	private void OnTriggerStay2D (Collider2D col)
	{
		if (checkCol == true && !isDead)
		{
			if (isWallJumpArea == false)
			{
				if (col.tag == "WallJump")
				{
					mainCamera.GetComponent<CameraController>().cameraTarget = col.GetComponentInChildren<Transform>();
					mainCamera.GetComponent<CameraController>().CancelInvoke("MoveWithPlayer");
					mainCamera.GetComponent<CameraController>().CancelInvoke("CountOffsetAndSpeedNormally");
					mainCamera.GetComponent<CameraController>().Invoke("WallJumpCamera", 0f);
					isWallJumpArea = true;
					
				}
			}
			if (col.tag == "GravityChangeZone")
			{
				ChangeGravityScale(col.GetComponent<GravityScale>().gravityScale);
			}
			if (col.tag == "ZoomOut")
			{
				mainCamera.GetComponent<CameraController>().Zoomsize = 8f;
			}
		}
	}
	
	/// <summary>
	/// Not gated by checkCol, so leaving a zone during the landing window still restores camera,
	/// gravity 1 and zoom 5.
	/// </summary>
	private void OnTriggerExit2D(Collider2D col)
	{
		if (isDead == false)
		{
			if (col.tag == "WallJump")
			{
				mainCamera.GetComponent<CameraController>().cameraTarget = transform;
				mainCamera.GetComponent<CameraController>().CancelInvoke("WallJumpCamera");
				mainCamera.GetComponent<CameraController>().Invoke("CountOffsetAndSpeedNormally", 0f);
				mainCamera.GetComponent<CameraController>().Invoke("MoveWithPlayer", 0f);
				isWallJumpArea = false;
			}
			
			if (col.tag == "GravityChangeZone")
			{
				ChangeGravityScale(1f);
			}
			
			if (col.tag == "ZoomOut")
			{
				mainCamera.GetComponent<CameraController>().Zoomsize = 5f;
			}
		}
	}
	//camera script
	
	public void ChangeGravityScale(float change)
	{
		rig.gravityScale = change;
	}
	
	//values
	private void getValues(GameObject g)
	{
		bounce = true;
	}
	
	/// <summary>
	/// Restores the working values that the wall branch or earlier bounces changed. It runs on
	/// every ground and pad landing.
	/// </summary>
	private void resetValues()
	{
		rotRate = rotRateE;
		maxVel = maxVelE;
		minVel = minVelE;
		bounceUp = bounceUpE;
		bounceY = bounceYE;
		bounceX = bounceXE;
		wallJumpMultiplier = wallJumpMultiplierE;
		yDivider = yDividerE;
		xDivider = xDividerE;
		rotAccel = rotAccelE;
		bounce = false;
	}
	
	/// <summary>
	/// Uses a fixed x scale of ±0.1, and rotated records the mirror so Fail can call rotateParts.
	/// </summary>
	private void switchFacing (bool facingLeft)
	{
		if (facingLeft == true)
		{
			transform.localScale = new Vector3 (-0.1f, transform.localScale.y, transform.localScale.z);
			rotated = true;
		}
		else if (facingLeft == false)
		{
			transform.localScale = new Vector3 (0.1f, transform.localScale.y, transform.localScale.z);
			rotated = false;
		}
	}
	
	/// <summary>
	/// The pause freezes the body and input for wTime before the forces apply. For example, newVel
	/// 99, bounceY 0, curSpeed 6 and yDivider 0.1 give yStatic 1050 along the camera's up. The else
	/// pairs only with the rocket test, so a superjump adds its force on top of the normal bounce
	/// force.
	/// </summary>
	private IEnumerator bTimer(float angleDifference)
	{
		rig.Sleep();
		canMove = false;
		yield return new WaitForSeconds(wTime);
		
		rig.IsAwake();
		
		canMove = true;
		
		//entering bounce
		
		//idle magic
		if (facingLeft == true && cor == true && momentumCarry > 2)
		{
			rig.AddForce(-transform.right * idleJump);
		}
		else if (facingLeft == false && cor == true && momentumCarry > 2)
		{
			rig.AddForce(transform.right * idleJump);
		}
		
		//BounceStuff
		float yStatic = (newVel + bounceY + curSpeed)/yDivider;
		float xStatic = (newVel + bounceX + curSpeed)/xDivider;

		if (staticY == true)
		{
			rig.AddForce(Camera.main.transform.up * yStatic);
		}
		
		if (bounce == true)
		{
			if (bounceLeft)
			{
				rig.AddForce(-Camera.main.transform.right * xStatic);
			}
			else
			{
				rig.AddForce(Camera.main.transform.right * xStatic);
			}
		}
		else
		{
			if (staticX == true)
			{
				if (facingLeft)
				{
					if (transform.rotation.z != 0 && curSpeed < 0 && noMove < momentumCarry)
					{
						rig.AddForce(-Camera.main.transform.right * xStatic);
					}
				}
				if (facingLeft == false)
				{
					if (transform.rotation.z != 0 && curSpeed > 0 && noMove < momentumCarry)
					{
						rig.AddForce(Camera.main.transform.right * xStatic);
					}
				}
			}
		}
		
		
		if (jumpCount >= numOfJumps && angleDifference < specialJumpAngle && pogo == 1 && bounceS == true)
		{
			rig.AddForce(transform.up * (specialJumpForce + (rotationBeforeLanding * landingRotationMul)));
			sj.SetActive(false);
			jumpCount = 0;
		}
		if (jumpCount >= numOfJumps && angleDifference < specialJumpAngle && pogo == 3)
		{
			InvokeRepeating("rocketTimes", 0, rocketRepeat);
			jumpCount = 0;
		}
		else
		{
			rig.AddForce(transform.up * (newVel + (rotationBeforeLanding * landingRotationMul)));
		}
	}
	
	/// <summary>
	/// Landing triggers start this so the same contact is not handled again during cTime.
	/// </summary>
	private IEnumerator cTimer()
	{
		checkCol = false;
		yield return new WaitForSeconds(cTime);
		checkCol = true;
	}
	
	public IEnumerator corTimer()
	{
		cor = false;
		yield return new WaitForSeconds(correctTime);
		cor = true;
	}
	
	/// <summary>
	/// Adds force only while horizontal speed is within ±maxVelRocket and vertical speed is below
	/// it. The tick still counts when no force is added.
	/// </summary>
	private void rocketTimes()
	{
		if (rig.velocity.x < maxVelRocket && rig.velocity.x > -maxVelRocket && rig.velocity.y < maxVelRocket)
		{
			rig.AddForce(transform.up * specialJumpForce);
		}
		
		rocketTimesCount = rocketTimesCount + 1;
	}
}
