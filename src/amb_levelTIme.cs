/*
 * Shows GSsimple.instance.amb_testTime as minutes, whole seconds and tenths.
 */
using UnityEngine;
using UnityEngine.UI;

public class amb_levelTIme : MonoBehaviour
{
	public Text LogTime;

	// Use this for initialization
	void Start ()
	{
		float minSeconds = GSsimple.instance.amb_testTime;
		int gameSeconds;
		int visibleMinutes;

		// Example: 125.37 gives "2:5:3", because seconds are not zero-padded.
		visibleMinutes = (int)(minSeconds/60f);
		gameSeconds = (int)(minSeconds%60f);
		int gameDashSeconds = (int)((minSeconds - (int)(minSeconds))*10);
		LogTime.text = visibleMinutes.ToString() + ":" + gameSeconds.ToString() + ":" + gameDashSeconds.ToString();
	
	}

	void Update()
	{
		float minSeconds = GSsimple.instance.amb_testTime;
		int gameSeconds;
		int visibleMinutes;
		
		visibleMinutes = (int)(minSeconds/60f);
		gameSeconds = (int)(minSeconds%60f);
		int gameDashSeconds = (int)((minSeconds - (int)(minSeconds))*10);
		LogTime.text = visibleMinutes.ToString() + ":" + gameSeconds.ToString() + ":" + gameDashSeconds.ToString();
	}

}
