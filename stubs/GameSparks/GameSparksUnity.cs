// Stand-in for the GameSparks SDK's scene component: it says the service is available when it
// starts and hands out the server's replies, one frame after the requests were sent.
using UnityEngine;

public class GameSparksUnity : MonoBehaviour
{
	void Start()
	{
		Debug.Log("GS: Available");
	}

	void Update()
	{
		GameSparks.Core.GS.Deliver();
	}
}
