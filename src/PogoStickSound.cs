/*
 * Plays a landing sound when the physics-driven pogo stick hits one of four tagged surfaces.
 */
using UnityEngine;

public class PogoStickSound : MonoBehaviour {

	void OnCollisionEnter2D (Collision2D col)
	{
		if (col.transform.tag == "Bounce" || col.transform.tag == "Ground" || col.transform.tag == "FallingPlatform" || col.transform.tag == "OneSidePlatform") {
			// Kinematic bodies are skipped, so no sound plays while the stick is not under physics
			// control.
			if (this.GetComponent<Rigidbody2D> ().isKinematic == false) {
				// The 0.2 threshold stops resting contacts from retriggering the sound.
				if (this.GetComponent<Rigidbody2D> ().velocity.magnitude > 0.2f) {
					SoundManager.PlaySFX (SoundManager.LoadFromGroup ("DeadPogoToGround"));
				}
			}
		}
	}

}
