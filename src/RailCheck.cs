/*
 * Snaps a player onto tagged rail colliders and carries it along them. While riding, each Update
 * turns off both circle colliders and runs checkHit, which raycasts down from this probe. checkHit
 * tilts the probe to the rail normal, moves it along the rail at a speed from railLerp, and eases
 * the player toward it. While not riding, the probe follows pointPosition. OnTriggerEnter2D starts
 * a ride only under maxAngle and seeds lerpTime via CreateRailSpeeds. A RailOff hit, or a rail
 * farther than 1.5 units, ends the ride, applies an exit push and hands the camera back to its
 * normal invokes.
 */
using UnityEngine;

public class RailCheck : MonoBehaviour
{
    public bool rail;
    public float offsetY;
    public float railOffY;
    public float railOffX;
    public float railSpeed;
    public float railSmooth;

    public float groundCheckHeight;

    public float maxAngle;

    private Vector2 curVelocity = new Vector2(0, 0);

    public float accFactor;
    public float decFactor;

    public float startSpeedFactor;

    private Rigidbody2D rig;
    public GameObject playerC;
    public GameObject pointPosition;
    private PhysicsTEST phys;
    private CircleCollider2D ci;
    private CircleCollider2D playerci;
    public bool canMove = true;
    /// <summary>
    /// X component of the latest ray normal; its sign tells railLerp whether to speed up or slow
    /// down.
    /// </summary>
    private float hitNormal;
    private bool death;

    public AnimationCurve speedCurveX;
    public AnimationCurve speedCurveY;

    public AnimationCurve railCurve;

    /// <summary>
    /// Extra tilt applied on top of the rail-aligned rotation; Update sets it to 3 degrees while
    /// LeftArrow is held, and checkHit resets it to identity when the key is up.
    /// </summary>
    public Quaternion handleRotatation = Quaternion.identity;

    /// <summary>
    /// Makes the camera switch to RailCamera happen once per ride; checkHit clears it when the ride
    /// ends.
    /// </summary>
    private bool firstRailCheck;

    public float minSpeed;
    public float maxSpeed;
    /// <summary>
    /// Blend factor between minSpeed and maxSpeed, kept in 0..1 by railLerp.
    /// </summary>
    float lerpTime;

    CameraController cameraScript;

    void Start()
    {
        cameraScript = Camera.main.GetComponent<CameraController>();

        rig = playerC.GetComponent<Rigidbody2D>();
        playerci = playerC.GetComponent<CircleCollider2D>();
        ci = GetComponent<CircleCollider2D>();
        phys = playerC.GetComponent<PhysicsTEST>();
    }

    void Update()
    {
        if (rail && !death)
        {
            playerci.enabled = false;
            ci.enabled = false;
            checkHit();

            // Cancels the normal camera invokes and starts RailCamera only on the first frame of a
            // ride.
            if (!firstRailCheck)
            {
                cameraScript.CancelInvoke("CountOffsetAndSpeedNormally");
                cameraScript.CancelInvoke("MoveWithPlayer");
                cameraScript.CancelInvoke("WallJumpCamera");

                cameraScript.Invoke("RailCamera", 0);
                firstRailCheck = true;
            }
        }
        else
        {
            playerci.enabled = true;
            ci.enabled = true;
            canMove = true;

            // Off the rail the probe tracks pointPosition, so the next Rail trigger is detected
            // where the player is.
            transform.position = new Vector2(pointPosition.transform.position.x, pointPosition.transform.position.y);
        }

        // This runs in both states, so holding LeftArrow always sets the 3 degree tilt.
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            handleRotatation = Quaternion.Euler(0, 0, 3);
        }
    }

    void checkHit()
    {
        RaycastHit2D hit = Physics2D.Raycast(transform.position, -transform.up, groundCheckHeight, 3);
        hitNormal = hit.normal.x;

        if (hit.collider != null)
        {
            if (hit.collider.tag == "Rail" && Vector2.Distance(hit.point, transform.position) <= 1.5)
            {
                canMove = false;
                rig.isKinematic = true;
                Quaternion playerRotation = playerC.transform.rotation;
                // Turns the probe's up axis onto the rail normal, composed with its current
                // rotation, so the probe matches the slope.
                Quaternion railRotation = Quaternion.FromToRotation(transform.up, hit.normal) * transform.rotation;

                transform.rotation = railRotation;
                if (Input.GetKey(KeyCode.LeftArrow))
                {

                }
                else
                {
                    handleRotatation = Quaternion.identity;
                }
                // railSmooth is a fixed Slerp fraction per frame; with 0.2 the player covers a
                // fifth of the remaining angle each frame.
                playerC.transform.rotation = Quaternion.Slerp(playerRotation, transform.rotation * handleRotatation, railSmooth);

                // GROUND SNAP
                transform.position = hit.point + hit.normal * offsetY;

                // Runs after the snap, so this frame's movement along the rail's right axis is not
                // overwritten; speed is railLerp units per second.
                transform.Translate(hit.transform.right * railLerp() * Time.deltaTime);

                // curVelocity carries over between frames so SmoothDamp stays continuous while the
                // player trails the probe.
                playerC.transform.position = Vector2.SmoothDamp(playerC.transform.position, transform.position, ref curVelocity, railSmooth);
            }
            // && binds tighter than ||, so this reads as (Rail and farther than 1.5) or RailOff.
            if (hit.collider.tag == "Rail" && Vector2.Distance(hit.point, transform.position) > 1.5 || hit.collider.tag == "RailOff")
            {
                rig.isKinematic = false;
                // canMove is false only while a ride is under way, so the exit push and the camera
                // switch happen once.
                if (canMove == false)
                {
                    firstRailCheck = false;

                    rig.AddForce(transform.up * railOffY);
                    rig.AddForce(transform.right * railOffX);
                    playerC.GetComponent<PhysicsTEST>().railFall();


                    canMove = true;
                    rail = false;
                    ci.enabled = true;
                    playerci.enabled = true;

                    if(hit.collider.tag == "RailOff")
                    {
                        // Turns off this RailOff marker's collider so it cannot end a later ride.
                        hit.collider.transform.GetComponent<CircleCollider2D>().enabled = false;
                    }

                    cameraScript.CancelInvoke("RailCamera");

                    cameraScript.Invoke("CountOffsetAndSpeedNormally", 0);

                    cameraScript.Invoke("MoveWithPlayer", 0);

                }

            }

            if(hit.collider.tag == "ShutRailCollider")
            {
                // Turns off the parent's edge collider and this marker's circle collider.
                hit.collider.transform.parent.GetComponent<EdgeCollider2D>().enabled = false;
                hit.collider.GetComponent<CircleCollider2D>().enabled = false;
            }
        }
    }

    float railLerp()
    {
        // A normal x of 0 or more, flat rail included, accelerates. Example: accFactor 2, curve
        // value 0.5 and deltaTime 0.02 raise lerpTime by 0.02 per frame.
        if (hitNormal >= 0)
        {
            if (lerpTime < 1)
            {
                lerpTime += railCurve.Evaluate(Mathf.Abs(hitNormal)) * Time.deltaTime * accFactor;
            }

            if (lerpTime > 1)
            {
                lerpTime = 1;
            }
        }

        if (hitNormal < 0)
        {
            // A negative normal decelerates; Mathf.Lerp clamps t, so a step just below 0 still
            // gives minSpeed before the next frame sets 0.
            if (lerpTime > 0)
            {
                lerpTime -= railCurve.Evaluate(Mathf.Abs(hitNormal)) * Time.deltaTime * decFactor;
            }
            else if (lerpTime <= 0)
            {
                lerpTime = 0;
            }
        }

        // Example: minSpeed 2, maxSpeed 10, lerpTime 0.25 gives 4.
        railSpeed = Mathf.Lerp(minSpeed, maxSpeed, lerpTime);

        return railSpeed;
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        // canMove is true only while not riding, so a trigger during a ride is ignored.
        if (col.tag == "Rail" && canMove)
        {
            RaycastHit2D hit = Physics2D.Raycast(transform.position, -transform.up, groundCheckHeight, 3);

            float angleBetween = Vector2.Angle(hit.normal, playerC.transform.up);
            // Example: with maxAngle 45, a 30 degree gap between the normal and the player's up
            // starts the ride; 50 calls Fail instead.
            if (angleBetween < maxAngle)
            {
                death = false;
                rail = true;

                CreateRailSpeeds();
            }
            else
            {
                death = true;
                phys.Fail("Rail");
            }
        }
    }

    private void CreateRailSpeeds()
    {
        Vector2 currentPlayerSpeed = phys.CurrentSpeed;

        // X is the player's x speed scaled by phys.Speed and speedCurveX. Y is the y speed scaled
        // by phys.Height, speedCurveY and startSpeedFactor.
        Vector2 newRailPlayerSpeed = new Vector2(speedCurveX.Evaluate(currentPlayerSpeed.x) * (currentPlayerSpeed.x*phys.Speed), speedCurveY.Evaluate(phys.returnPlayerVelocity()) * (currentPlayerSpeed.y * phys.Height)*startSpeedFactor);

        // Example: a magnitude of 5 with maxSpeed 10 gives 0.5. Values above 1 are clamped by
        // railLerp or by Lerp.
        lerpTime = newRailPlayerSpeed.magnitude / maxSpeed;
    }

}
