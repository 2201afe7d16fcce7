/*
 * Writes the fixed label "Upgrade" into the first child Text while active.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeTimer : MonoBehaviour
{

	void UpdateTimer()
	{
		if(gameObject.activeSelf){
			GetComponentInChildren<Text>().text = "Upgrade";
		}
	}
}
