/*
 * Pushes the player sideways while it stays in this trigger. The wind is off for howOften seconds,
 * then on until longTimer passes howLong, and then both timers restart.
 */
using UnityEngine;

public class Wind : MonoBehaviour {
	public bool windLeft;
	public float windAmount;
	private Rigidbody2D rig;
	private float oftenTimer;
	private float longTimer;
	public float howOften;
	public float howLong;
	public bool canBlow;

	void Start () {
		rig = GameObject.Find("PlayerControllerTEST").GetComponent<Rigidbody2D>();
	}
	
	
	void Update () {
		oftenTimer += Time.deltaTime;
		if(oftenTimer >= howOften){
			canBlow = true;
			longTimer += Time.deltaTime;
			if(longTimer>howLong){
				canBlow = false;
				longTimer = 0;
				oftenTimer = 0;
			}
		}

	}


	/// <summary>
	/// The force goes to the rigidbody found in Start, not to the colliding object, and windLeft
	/// sets its direction.
	/// </summary>
	void OnTriggerStay2D (Collider2D col) {
	
		if(col.tag == "Player"){
			if(canBlow){
				if(windLeft){
					rig.AddForce(-Vector2.right*windAmount*Time.deltaTime);
				}
				if(!windLeft){
					rig.AddForce(Vector2.right*windAmount*Time.deltaTime);
				}
			}
		}
	}
}
