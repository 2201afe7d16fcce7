using UnityEngine;

/// <summary>
/// The goal trigger's component. PhysicsTEST calls Goal once when the player reaches it, and the
/// goal reacts as a checkpoint does when it is passed.
/// </summary>
public class levelEnd : MonoBehaviour {

	public void Goal()
	{
		GetComponent<Animator>().Play("Check");
	}
}
