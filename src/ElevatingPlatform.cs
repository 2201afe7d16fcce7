/*
 * Raises a platform toward endPoint's height for a timed window after the player touches it, then
 * lets it sink back to where it started. The trigger starts mTimer, which waits waitTime, sets
 * move for duration seconds, then clears it. Update makes the platform rise while move is set and
 * it is below endPoint; otherwise it descends until it is back at origPos.
 */
using UnityEngine;
using System.Collections;

public class ElevatingPlatform : MonoBehaviour
{
    public float moveAmount;
    public float smoothTime;
    public float waitTime;
    public float duration;
    private bool move;
    private Vector2 origPos;
    public GameObject endPoint;
    private Vector3 curVelocity = Vector3.zero;

    void Start()
    {
        origPos = transform.position;
    }

    void Update()
    {
        if (move)
        {
            if (transform.position.y < endPoint.transform.position.y)
            {
                movePlatform();
            }
        }
        else
        {
            if (transform.position.y > origPos.y)
            {
                // The target is moveAmount below the current position but not below the start, so
                // the platform chases a target that moves every frame and stops at its start.
                transform.position = Vector3.SmoothDamp(transform.position, new Vector3(transform.position.x, Mathf.Max(transform.position.y - moveAmount, origPos.y), transform.position.z), ref curVelocity, smoothTime * Time.deltaTime);
            }
        }
    }

    void movePlatform()
    {
        // The target is always moveAmount above the current position, so the platform keeps
        // climbing until Update sees it at endPoint's height. The smooth time is scaled by the
        // frame time.
        transform.position = Vector3.SmoothDamp(transform.position, new Vector3(transform.position.x, transform.position.y + moveAmount, transform.position.z), ref curVelocity, smoothTime * Time.deltaTime);
    }

    public void resetPos()
    {
        transform.position = origPos;
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Player")
        {
            StartCoroutine("mTimer");
        }
    }

    IEnumerator mTimer()
    {
        yield return new WaitForSeconds(waitTime);
        move = true;
        yield return new WaitForSeconds(duration);
        move = false;
    }
}
