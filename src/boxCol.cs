/*
 * A crate that holds its pieces still until it is hit, then bursts. It places the player above
 * itself with a start force, switches the camera to follow the player, and sets splode, which
 * Tutorial reads. The crate is destroyed dTime seconds later.
 */
using UnityEngine;

public class boxCol : MonoBehaviour
{
	public GameObject explosion;
	private GameObject playerC;
	private Rigidbody2D[] children;
	public float dTime;
	private CameraController cameraScript;
	public Vector2 startForce;
	public float playerRot;
	public bool splode;

	// Use this for initialization
	void Start ()
	{
		playerC = GameObject.Find ("PlayerControllerTEST");
		cameraScript = Camera.main.GetComponent<CameraController> ();
		explosion.SetActive (false);

		// GetComponentsInChildren also returns this object's own Rigidbody2D, so the crate body is
		// in the array.
		children = this.gameObject.GetComponentsInChildren<Rigidbody2D>();

		for(int i = 0; i < children.Length; i++)
		{
			children[i].isKinematic = true;
		}

		GetComponent<BoxCollider2D>().enabled = true;

	}

	void Update()
	{

	}

	void OnCollisionEnter2D(Collision2D col)
	{
		if (col.transform.tag != null) {
			explosion.SetActive (true);
			this.gameObject.transform.parent = null;
		
			// Each piece gets a push with x between -1000 and 1000 and y between 100 and 1000, so
			// the pieces fly upward and spin.
			for(int i = 0; i < children.Length; i++){
			children[i].isKinematic = false;
			children[i].AddForce(new Vector2(Random.Range(-1000f,1000f),Random.Range(100f,1000f)));
			children[i].AddTorque(Random.Range(-1000f,1000f));
	
			children[i].GetComponent<BoxCollider2D>().enabled = true;
			}

			// These lines must come after the loop, which also unfroze the crate body and enabled
			// its collider.
			GetComponent<BoxCollider2D>().enabled = false;
			GetComponent<Rigidbody2D>().isKinematic = true;

			playerC.SetActive (true);
			playerC.transform.Rotate (new Vector3(0,0,playerRot));
			playerC.transform.position = new Vector3 (this.gameObject.transform.position.x, this.gameObject.transform.position.y + 0.2f,0); 
			playerC.GetComponent<PhysicsTEST>().startForce(startForce);
			// MoveWithPlayer is invoked by name, so renaming it on CameraController breaks this at
			// runtime.
			cameraScript.CancelInvoke("MoveWithBox");
			cameraScript.Invoke("MoveWithPlayer",0f);
			splode = true;
			Destroy (this.gameObject, dTime);
			}

	}

	public void destr()
	{
		Destroy (this.gameObject);
	
	}



}
