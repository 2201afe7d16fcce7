/*
 * Shows elapsed game time as minutes and seconds. It also tracks which pair of entries in
 * targetTimers the time lies between, which TargetTimer1 and TargetTimer2 expose.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;

public class Timer : MonoBehaviour
{
	public GameObject guiTimer;
	private float targetTimer;
	private int i; // At what timer
	private float gameTimer;
	private float targetTimer1;
	private float targetTimer2;
	private int visibleMinutes;
	private float visibleSeconds;
	public List <float> targetTimers = new List<float>();


	// Use this for initialization
	void Start ()
	{
		// Start needs at least two targets, because it reads index i + 1.
		targetTimer = targetTimers[i];
		visibleSeconds = targetTimer;
		targetTimer1 = targetTimers[i];
		targetTimer2 = targetTimers[i + 1];
		ConvertToRightForm();

	}

	void Update()
	{

	}

	public int I{
		get{
			return i;
		}
		set{
			i = value;
		}
	}
	
	public float GameTimer{
		get{
			return gameTimer;
		}
		set{
			gameTimer = value;
		}
	}

	public float TargetTimer1{
		get{
			return targetTimer1;
		}
		set{
			targetTimer1 = value;
		}
	}

	public float TargetTimer2{
		get{
			return targetTimer2;
		}
		set{
			targetTimer2 = value;
		}
	}

	/// <summary>
	/// The loop reschedules itself each frame. Example with targets [30, 60]: once gameTimer passes
	/// 30, the value 70 is appended, i becomes 1 and the pair becomes 30 and 60. One entry is added
	/// per step, which keeps i + 1 valid.
	/// </summary>
	public void ReduceSeconds()
	{
		gameTimer += Time.deltaTime;
		Invoke("ReduceSeconds",Time.deltaTime);
		
		if(gameTimer > targetTimer){
			targetTimers.Add(targetTimers[i + 1] + 10f);
			i ++;
			targetTimer1 = targetTimers[i - 1];
			targetTimer2 = targetTimers[i];
			targetTimer = targetTimers[i];
		}
		ConvertToRightForm();
		
	}

	/// <summary>
	/// Picks the first target above gameTimer, and First throws if none is larger. When gameTimer
	/// or i is 0, the pair is reset to the first two targets.
	/// </summary>
	public void ResetToCorrectTargetTimer()
		{
		targetTimer = targetTimers.SkipWhile(p => p <= gameTimer).First();

		if(gameTimer == 0 || i == 0){
			i = 0;
			targetTimer1 = targetTimers[i];
			targetTimer2 = targetTimers[i + 1];
		}
		else{
			targetTimer1 = targetTimers[i - 1];
			targetTimer2 = targetTimers[i];
		}
		ConvertToRightForm();
	}

	public void ConvertToRightForm()
	{
		// Example: 65.2 s gives "1:05.2". The padding test rounds first, so 9.96 s prints
		// "0:10.0".
		visibleMinutes = (int)(gameTimer/60f);
		visibleSeconds = gameTimer - (visibleMinutes*60);
				if(System.Math.Round(visibleSeconds, 1) < 10 && visibleSeconds >= 0){
				guiTimer.GetComponent<Text>().text = visibleMinutes.ToString() + ":" + "0" + visibleSeconds.ToString("F1");
		}
		else{
			guiTimer.GetComponent<Text>().text = visibleMinutes.ToString() + ":" +  visibleSeconds.ToString("F1");
		}
	}


}
