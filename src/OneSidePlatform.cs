/*
 * Each frame, this object's BoxCollider2D is enabled only while the AngleIndicator object is at
 * least at the platform's y minus offset. For example, with offset 0.5 and the platform at y 2,
 * the collider turns off when the indicator's y is below 1.5.
 */
using UnityEngine;

public class OneSidePlatform : MonoBehaviour {

    BoxCollider2D edge;

    GameObject angleIndicator;

    public float offset;
	// Use this for initialization
	void Start () {
        angleIndicator = GameObject.Find("AngleIndicator");
        edge = gameObject.GetComponent<BoxCollider2D>();
	}
	
	// Update is called once per frame
	void Update () {
        if (angleIndicator.transform.position.y < transform.position.y - offset)
            edge.enabled = false;
        else
        {
            edge.enabled = true;
        }
	}
}
