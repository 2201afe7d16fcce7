/*
 * Keeps a probe offsetCol below the player, and once a Rail trigger is entered, places the player
 * directly on the rail each frame. It moves the player along the rail at a speed smoothed toward a
 * target from the slope. The ride ends on a RailOff hit or a rail farther than 0.8 units. Ending
 * restores physics, pushes the player off and calls PlayerController.railFall.
 */
using UnityEngine;

public class RailTEST : MonoBehaviour
{
    public bool rail;
    public float offsetY;
    public float railOffY;
    public float railOffX;
    public float railSpeed;
    public float railMaxSpeed;
    public float speedSmooth;
    public float railSmooth;

    public float groundCheckHeight;

    private Rigidbody2D rig;

    /// <summary>
    /// SmoothDamp velocity for railSpeed, carried across frames.
    /// </summary>
    private float curVelocity;

    public GameObject playerC;
    private CircleCollider2D ci;
    private CircleCollider2D playerci;
    public float offsetCol;
    public bool canMove = true;

    private float hitNormal;

    // Use this for initialization
    void Start()
    {
        rig = playerC.GetComponent<Rigidbody2D>();
        playerci = playerC.GetComponent<CircleCollider2D>();
        ci = GetComponent<CircleCollider2D>();
    }

    // Update is called once per frame
    void Update()
    {
        if (rail)
        {
            playerci.enabled = false;
            ci.enabled = false;
            checkHit();
        }
        else
        {
            playerci.enabled = true;
            ci.enabled = true;
            canMove = true;
        }

        // Runs after checkHit, so the probe re-centres under the player wherever checkHit moved
        // it.
        transform.position = new Vector2(playerC.transform.position.x, playerC.transform.position.y - offsetCol);
    }

    void checkHit()
    {
        Vector2 probePosition = new Vector2(transform.position.x, transform.position.y);
        Debug.DrawRay(probePosition, -transform.up * groundCheckHeight, Color.green);

        RaycastHit2D hit = Physics2D.Raycast(probePosition, -transform.up, groundCheckHeight, 3);

        Debug.Log("Normal: "+hit.normal+", Point: "+hit.point);
        hitNormal = hit.normal.x;

        if (hit.collider != null)
        {
            // Only a rail hit within 0.8 units keeps the ride; farther ones fall to the exit
            // branch below.
            if(hit.collider.tag == "Rail" && Vector2.Distance(hit.point, transform.position) <= 0.8)
            {
                canMove = false;
                rig.isKinematic = true;
                Quaternion playerRotation = playerC.transform.rotation;
                Quaternion railRotation = Quaternion.FromToRotation(transform.up, hit.normal) * transform.rotation;

                // Puts the player offsetY along the normal above the hit point; the Translate
                // below then moves it along the rail.
                playerC.transform.position = hit.point + hit.normal * offsetY;
                transform.rotation = railRotation;
                playerC.transform.rotation = Quaternion.Slerp(playerRotation, railRotation, railSmooth);

                playerC.transform.Translate(hit.transform.right * railLerp() * Time.deltaTime);
            }
            if (hit.collider.tag == "Rail" && Vector2.Distance(hit.point, transform.position) > 0.8 || hit.collider.tag == "RailOff")
            {
                Debug.Log("Rail off");
                rig.isKinematic = false;
                // canMove is false only after a riding frame, so the push and railFall happen once
                // per ride.
                if (canMove == false)
                {
                    rig.AddForce(transform.up * railOffY);
                    rig.AddForce(transform.right * railOffX);
                    playerC.GetComponent<PlayerController>().railFall();
                    canMove = true;
                    rail = false;
                    ci.enabled = true;
                    playerci.enabled = true;
                }

            }

        }
    }

    float railLerp()
    {
        float t = 0;
        // Example: railMaxSpeed 4 and x -0.5 flip to 0.5 and give a target of 8; x 0.5 gives 2; x
        // 0 leaves the target at 0.
        if (hitNormal<0)
        {
            // Changes the field itself, which checkHit resets from the next ray before the next
            // call.
            hitNormal = hitNormal * -1;
            t = railMaxSpeed / hitNormal;
        }

        // A normal made positive above keeps its divided target.
        else if (hitNormal > 0)
        {
            t = railMaxSpeed * hitNormal;
        }

        // The target t is also passed as SmoothDamp's maximum rate of change.
        railSpeed = Mathf.SmoothDamp(railSpeed, t, ref curVelocity, speedSmooth,t);
        return railSpeed;
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Rail")
        {
            if (canMove)
            {
                Debug.Log("Rail on");
                rail = true;
            }
        }
    }
}
