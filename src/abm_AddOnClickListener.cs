/*
 * Wires its Button by GameObject name: "Restart" restarts, "Map" claims rewards, and any other
 * name gets no listener.
 */
using UnityEngine;
using UnityEngine.UI;

public class abm_AddOnClickListener : MonoBehaviour
{
	PauseMechanics UIScript;
    void Start()
    {
		UIScript = GameObject.Find("GameGUICanvas").GetComponent<PauseMechanics>();

	
	if (this.gameObject.name == ("Restart"))
	{
		GetComponent<Button>().onClick.AddListener(() => UIScript.Restart());
		
	}
	if (this.gameObject.name == ("Map"))
	{
		GetComponent<Button>().onClick.AddListener(() => UIScript.ClaimRewards());

	}
}
}
