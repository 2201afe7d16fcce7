/*
 * Moves the parent object to targetYPosition once the player enters this trigger, and lets a
 * respawn put it back. Entering the trigger disables this collider and starts MoveToTarget, which
 * reschedules itself each frame while SmoothDamp moves the parent. ResetPosition cancels that loop
 * first.
 */
using UnityEngine;

public class ClosingWall : MonoBehaviour
{
    private float baseYPosition;
    public float targetYPosition;
    private Vector3 targetPosition;
    public float time;
    public GameObject NextCheckPoint;
    private Vector3 velocity = new Vector3(0f, 0f, 0f);

    private void Start()
    {
        baseYPosition = transform.parent.position.y;
    }

    public void ResetPosition()
    {
        CancelInvoke("MoveToTarget");
        // Only a wall whose NextCheckPoint collider is still enabled returns to baseYPosition with
        // its trigger armed again.
        if (NextCheckPoint.GetComponent<BoxCollider2D>().enabled == true)
        {
            GetComponent<BoxCollider2D>().enabled = true;
            transform.parent.position = new Vector3(transform.parent.position.x, baseYPosition, 0);
        }
    }

    private void MoveToTarget()
    {
        if (transform.parent.position != targetPosition)
        {
            Invoke("MoveToTarget", Time.deltaTime);
        }
        targetPosition = new Vector3(transform.parent.position.x, targetYPosition, 0);
        transform.parent.position = Vector3.SmoothDamp(transform.parent.position, targetPosition, ref velocity, time);
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Player")
        {
            Invoke("MoveToTarget", 0);
            GetComponent<BoxCollider2D>().enabled = false;
        }
    }
}
