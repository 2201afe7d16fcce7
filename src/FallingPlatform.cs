/*
 * Drops a platform once the player has entered its trigger bCountE times, then hides it two
 * seconds later in its starting state.
 */
using UnityEngine;

public class FallingPlatform : MonoBehaviour
{
    private Rigidbody2D rig;
    private BoxCollider2D box;
    private float bCount;
    private bool destroy;
    public float Bcount { get { return bCount; } set { bCount = value; } }
    public float bCountE;
    public float destroyTime = 2f;
    private Vector2 startPosition;

    void Start()
    {
        rig = gameObject.GetComponent<Rigidbody2D>();
        box = gameObject.GetComponent<BoxCollider2D>();
        rig.isKinematic = true;
        box.enabled = true;
        bCount = bCountE;
        startPosition = transform.position;
    }

    void Update()
    {
        if (destroy == true)
        {
            destroyTime -= Time.deltaTime;
        }
        // After the countdown, the platform returns to its start as kinematic, with a full count
        // and a 2 s timer, then deactivates. Update stops until something reactivates it.
        if (destroyTime <= 0)
        {
            rig.isKinematic = true;
            box.enabled = true;
            transform.position = startPosition;
            bCount = bCountE;
            destroyTime = 2f;
            destroy = false;
            gameObject.SetActive(false);
        }
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag == "Player")
        {
            // Example: with bCountE at 2, the second entry makes the body dynamic so it falls, and
            // turns the collider off.
            bCount--;
            if (bCount <= 0)
            {
                rig.isKinematic = false;
                box.enabled = false;
                destroy = true;
            }
        }
    }
}
