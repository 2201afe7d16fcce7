using UnityEngine;

public class ObjectToParallax : MonoBehaviour {
    public GameObject parallaxHandler; // The object that is in control of parallax.
    public Transform Parent; // The objects parent.

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// On first contact with Player, reparents this object's parent under the object named Null,
    /// then disables the trigger so it happens only once.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Player")
        {
            parallaxHandler = GameObject.Find("Null");
            Parent = gameObject.transform.parent;

            Parent.transform.parent = parallaxHandler.transform;
            Debug.Log("moi");
            GetComponent<BoxCollider2D>().enabled = false;
            
        }

    }

}
