using UnityEngine;

/// <summary>
/// Destroys its object once the assigned particle system has finished.
/// </summary>
public class ParticleAutoclear : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(!particle.IsAlive())
		{
			Destroy(gameObject);
		}
	}

	public ParticleSystem particle;
}
