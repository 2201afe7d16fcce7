/*
 * Runs one level's on-screen flow in a Unity scene: the start prompt, pause, the fall screen with
 * its swipe and paid-rewind paths, and the finish table. It works by switching UI GameObjects on
 * and off and setting the global Time.timeScale. Start finds scene objects by name, so they must
 * exist before the first frame. Every way of retrying a checkpoint (a short reset tap, key 3, a
 * swipe, a confirmed rewind) goes through ResetToLastCheckPoint, which undoes what PauseGame and
 * PlayerFalls set up. FinishedRun stops the Timer countdown and fills and orders the end table.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;
using GameAnalyticsSDK;

public class PauseMechanics : MonoBehaviour
{
	/// <summary>
	/// Reset-button state written by the EventTrigger handlers and read in Update to time how long
	/// the button was held.
	/// </summary>
	private bool resetButtonHeld;
	private bool resetButtonWasHeld;
	private float resetButtonPressTime;

	public GameObject PauseUI;

	public GameObject InGameUI;

	public GameObject StartButton;

	public GameObject GameButtons;

	public GameObject PlayerFellGUI;

	public GameObject ReasonText;

	public GameObject SwipeText;
		
	public GameObject SpecialRewindButton;

	public GameObject CostText;

	public GameObject FinishGameGUI;

	public GameObject EndGameTable;

	public GameObject FinalTime;

	public GameObject TargetTime1;

	public GameObject TargetTime2;

	public GameObject RestartButton;

	public GameObject BoostRestartButton;

	public GameObject ClaimRewardsButton;

	public GameObject ConfirmationTable;

	public GameObject YesButton;

	public GameObject BuyButton;

	public GameObject CancelButton;

	public GameObject RewindPopUp;

	public GameObject confirmCost;

	public GameObject[] ButtonsToBlock;

	GameObject BuyCoinsObject;

	GameObject Player;

	GameObject CheckPoints;

	CheckpointSystem checkpointScript;

	/// <summary>
	/// Counter that GetSwipe raises by 0.01 per call; the resets set it back to 0 so the swipe text
	/// starts hidden again.
	/// </summary>
	float swipeTextAppearTimer;

	/// <summary>
	/// Gates the swipe check in Update: PressSwipe sets it, and the resets, PlayerFalls and short
	/// swipes clear it.
	/// </summary>
	bool swipe;

	LevelStart lvl;

	LoadingScreen loadLevel;

	GameObject SplashScreen;

	public Touch touch;
	/// <summary>
	/// Compared with touch.position, so it is in screen pixels.
	/// </summary>
	public float minSwipeDist;
	private Vector2 startPos;	

	public int worldNum;

	public int lvlNum;

	/// <summary>
	/// timeScale is global and survives scene loads, so it is set back to 1 here in case the scene
	/// was reloaded while PauseGame had it at 0.
	/// </summary>
	void Start()
	{
		SplashScreen = GameObject.Find("Splash Screen Holder");
		if (SplashScreen != null) {
			loadLevel = SplashScreen.GetComponent<LoadingScreen> ();
		}
		// Find returns null when no object has this name, and the GetComponent call then throws.
		lvl = GameObject.Find ("LevelStart").GetComponent<LevelStart>();
		PauseUI.SetActive(false);
		InGameUI.SetActive(false);
		FinishGameGUI.SetActive(false);
		PlayerFellGUI.SetActive(false);
		SwipeText.SetActive(false);
		RewindPopUp.SetActive(false);
		StartButton.SetActive(true);
		Time.timeScale = 1;
		swipeTextAppearTimer = 0;
		BuyCoinsObject = GameObject.Find ("BuyCoinsCanvas");
		CheckPoints = GameObject.Find ("CheckPoints");
		checkpointScript = CheckPoints.GetComponent<CheckpointSystem>();
		this.Player = GameObject.Find ("PlayerControllerTEST");
		// The coroutine is started by name, so renaming dT breaks it without a compile error.
		StartCoroutine("dT");
    }
	
	public void resetPressed(BaseEventData eventData)
	{
		resetButtonHeld = true;
	}
	
	/// <summary>
	/// Setting WasHeld lets Update handle the release exactly once and then clear both flags.
	/// </summary>
	public void resetNotpressed(BaseEventData eventData)
	{
		resetButtonHeld = false;
		resetButtonWasHeld = true;
	}
	
	void Update()
	{
		// Uses scaled deltaTime, so no hold time builds up while paused.
		if(resetButtonHeld)
		{
			resetButtonPressTime += Time.deltaTime;
		}
		
		if(resetButtonHeld == false && resetButtonWasHeld == true)
		{
			// A release after more than 0.5 s does nothing; a shorter tap, such as 0.3 s, resets
			// to the last checkpoint.
			if(resetButtonPressTime > 0.5f)
			{
			}
			
			else
			{
				ResetToLastCheckPoint(false);
			}
			
			resetButtonPressTime = 0f;
			resetButtonWasHeld = false;
		}

		// Keyboard shortcuts: 1 finishes the run, 3 resets to the checkpoint, 4 toggles pause by
		// reading timeScale, 5 starts, and Escape reloads the current scene.
		if(Input.GetKeyDown(KeyCode.Alpha1))
		{
			FinishedRun();
		}
		
		if(Input.GetKeyDown(KeyCode.Alpha3))
		{
			ResetToLastCheckPoint(false);
		}
		
		if(Input.GetKeyDown(KeyCode.Alpha4))
		{
			if (Time.timeScale == 0)
			{
				Resume();

			}
			else
			{
				PauseGame();

			}
		}

		if(Input.GetKeyDown(KeyCode.Alpha5))
		{
			StartGame();
		}
		
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel(Application.loadedLevel);
		}

		if(swipe == true && SwipeAnywhere() == true)
		{
			ResetToLastCheckPoint(false);
		}
	}

	public void PressSwipe(BaseEventData eventData)
	{
		swipe = true;
	}

	/// <summary>
	/// Re-invokes itself after one frame's scaled delta, so it keeps looping until
	/// CancelInvoke("GetSwipe"). The first call already lifts the counter above 0 and shows the
	/// swipe text.
	/// </summary>
	public void GetSwipe()
	{
		Invoke("GetSwipe", Time.deltaTime);
		swipeTextAppearTimer += 0.01f;
		if(swipeTextAppearTimer >0)
		{
			SwipeText.SetActive(true);
		}
	}

	public void StartGame()
	{
		GetComponentInChildren<Animator>().Play("StartTextExit");
		// ShutStartButton runs 0.32 s later in scaled time. Setting timeScale to 1 lets that delay
		// pass even if the game was paused.
		Invoke ("ShutStartButton", 0.32f);
		Time.timeScale = 1;
	}

	void ShutStartButton()
	{
		lvl.levelStart();
		InGameUI.SetActive(true);
		StartButton.SetActive(false);
	}

	public void PauseGame()
	{
		Debug.Log("Pause Game");
		Time.timeScale = 0;
		PauseUI.SetActive(true);
		// Each entry must carry a Button, or GetComponent returns null and this throws; an
		// EventTrigger is optional. Resume reverses these steps.
		for(int i = 0; i < ButtonsToBlock.Length; i++)
		{
			ButtonsToBlock[i].GetComponent<Button>().enabled = false;
			if(ButtonsToBlock[i].GetComponent<EventTrigger>() != null)
				ButtonsToBlock[i].GetComponent<EventTrigger>().enabled = false;
		}

		SpecialRewindButton.GetComponent<Button>().enabled = false;
	}

	public void QuitGame()
	{
		Debug.Log ("Quit");
	}

	public void Resume()
	{
		Debug.Log ("Resume");
		Time.timeScale = 1;
		PauseUI.SetActive(false);
		for(int i = 0; i < ButtonsToBlock.Length; i++)
		{
			ButtonsToBlock[i].GetComponent<Button>().enabled = true;
			if(ButtonsToBlock[i].GetComponent<EventTrigger>() != null)
				ButtonsToBlock[i].GetComponent<EventTrigger>().enabled = true;
		}

		SpecialRewindButton.GetComponent<Button>().enabled = true;
	}

	/// <summary>
	/// Stops the Timer's pending ReduceSeconds invoke, starts the swipe-prompt loop, clears every
	/// CornerButtons flag, and hides the game buttons. swipe stays false until PressSwipe arms it.
	/// </summary>
	public void PlayerFalls(string reason)
	{
		GetComponent<Timer>().CancelInvoke ("ReduceSeconds");
		Invoke("GetSwipe", 0);
		swipe = false;
		for(int i = 0; i < GetComponent<CornerButtons>().ButtonAttributes.Length; i++)
		{
			GetComponent<CornerButtons>().ButtonAttributes[i] = false;
		}
		GameButtons.SetActive(false);
		swipe = false;
		
		ReasonText.GetComponent<Text>().text = reason;
		PlayerFellGUI.SetActive(true);
	}

	/// <summary>
	/// Logs one "Energy" sink to GameAnalytics, then does the same cleanup as ResetToLastCheckPoint
	/// but respawns at the start.
	/// </summary>
	public void ResetToStart()
	{
		GameAnalytics.NewResourceEvent(GA_Resource.GAResourceFlowType.GAResourceFlowTypeSink, "Energy", 1, "restartLevel", "World:" + worldNum + "Level: " + lvlNum);
		GetComponent<Timer>().CancelInvoke ("ReduceSeconds");
		Player.GetComponent<PhysicsTEST>().FirstTimeToGround = false;
		CancelInvoke("GetSwipe");
		Time.timeScale = 1;
		Debug.Log("To Start");
		
		swipeTextAppearTimer = 0;
		SwipeText.SetActive(false);
		PlayerFellGUI.SetActive(false);
		checkpointScript.SpawnToStart();
		swipe = false;
		GameButtons.SetActive(true);
	}

	/// <summary>
	/// Undoes the fall state (countdown invoke, swipe loop, prompt, popups, timeScale) before
	/// respawning. Only a paid rewind (isRewind true) also calls ResetToCorrectTargetTimer on the
	/// Timer.
	/// </summary>
	public void ResetToLastCheckPoint(bool isRewind)
	{
		GetComponent<Timer>().CancelInvoke ("ReduceSeconds");
		Player.GetComponent<PhysicsTEST>().FirstTimeToGround = false;
		CancelInvoke("GetSwipe");
		Time.timeScale = 1;
		
		swipeTextAppearTimer = 0;
		SwipeText.SetActive(false);
		RewindPopUp.SetActive(false);
		PlayerFellGUI.SetActive(false);
		swipe = false;
		if(isRewind == true)
		{
			checkpointScript.SpawnToCheckPoint(true);
			GetComponent<Timer>().ResetToCorrectTargetTimer();
		}
		
		else
			checkpointScript.SpawnToCheckPoint(false);
		GameButtons.SetActive(true);
	}

	public void CheckIfEnoughMoneyForRewind()
	{
		// Passes true, so this path opens the rewind confirmation popup and stops the swipe-prompt
		// loop.
		SpecialRewindPopUp(true);
		CancelInvoke("GetSwipe");
	}

	public void SpecialRewindPopUp(bool enoughMoney)
	{
		if (enoughMoney == true)
		{
			// Built from the cost label's current text; for example "15" gives "Use 15 coins".
			confirmCost.GetComponent<Text>().text = "Use " + CostText.GetComponent<Text>().text + " coins";
			RewindPopUp.SetActive(true);
		}
		else
		{
			BuyCoinsObject.GetComponent<BuyCoins>().SetBuyCoinsPopUp();
		}
	}

	public void SpecialRewindConfirmation(bool isYes)
	{
		if (isYes == true)
		{
			ResetToLastCheckPoint(true);
		}
		else
		{
			// Declining hides the popup and restarts the prompt loop. The counter was not reset,
			// so the swipe text shows at once, and swipe must be re-armed with PressSwipe.
			RewindPopUp.SetActive(false);
			Invoke("GetSwipe", 0);
			swipe = false;
		}
	}

	public void FinishedRun()
	{
		GetComponent<Timer>().CancelInvoke ("ReduceSeconds");
		InGameUI.SetActive(false);
		ShowFinalTimes();
		if (GSsimple.instance.amb_test)
		{
			GSsimple.instance.amb_testBox.SetActive(true);
		}
		if (GSsimple.instance.amb_site)
		{
			GSsimple.instance.amb_testBox2.SetActive(true);
		}

		// A run faster than targetTimers[0] hides the boost-restart option.
		if(GetComponent<Timer>().GameTimer < GetComponent<Timer>().targetTimers[0])
			BoostRestartButton.SetActive(false);

		ConfirmationTable.SetActive(false);
	}

	public void ClaimRewards()
	{
		// Uses the splash screen's LoadingScreen when Start found one; otherwise it loads scene
		// index 0 directly.
		if(loadLevel != null)
			loadLevel.StartLoadLevel(0);
		else
			Application.LoadLevel(0);
	}
	
	public void Restart()
	{
		GameAnalytics.NewResourceEvent(GA_Resource.GAResourceFlowType.GAResourceFlowTypeSink, "Energy", 1, "restartLevel", "World:" + worldNum + "Level: " + lvlNum);
		// Hides the three GSsimple boxes before reloading the current scene.
		GSsimple.instance.amb_testTextObj.SetActive(false);
		GSsimple.instance.amb_testBox.SetActive(false);
		GSsimple.instance.amb_testBox2.SetActive(false);
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void BoostRestart()
	{
		GameAnalytics.NewResourceEvent(GA_Resource.GAResourceFlowType.GAResourceFlowTypeSink, "Energy", 1, "restartLevel", "World:" + worldNum + "Level: " + lvlNum);

		Application.LoadLevel(Application.loadedLevel);
	}

	public void InvokeConfirmation(bool boost)
	{
		Debug.Log ("moi");
		ConfirmationTable.SetActive(true);
		// A boost confirmation shows the Buy button instead of Yes.
		if(boost == true)
		{
			YesButton.SetActive(false);
			BuyButton.SetActive(true);
		}
		else
		{
			YesButton.SetActive(true);
			BuyButton.SetActive(false);
		}
	}

	public void CancelConfirmation()
	{
		ConfirmationTable.SetActive(false);
	}

	void ShowFinalTimes()
	{

		TimersToCorrect times = new TimersToCorrect();
		TimersToCorrect times2 = new TimersToCorrect();
		TimersToCorrect times3 = new TimersToCorrect();

		// Whole minutes come from truncating the fractional minutes, and the seconds are what is
		// left. For example, 125.0 s gives 2 and 5.0 and shows "2:05.0".
		times.visibleMinutes = (int)ChangeToMinutes(GetComponent<Timer>().GameTimer);
		times.visibleSeconds = ChangeToSeconds(GetComponent<Timer>().GameTimer, times.visibleMinutes);
		// Seconds that round to below 10 get a leading zero so 65.3 s shows as "1:05.3"; the -0.1
		// floor lets a tiny negative remainder from float rounding still be padded.
		if(System.Math.Round(times.visibleSeconds, 1) < 10 && times.visibleSeconds >= -0.1f)
			FinalTime.GetComponent<Text>().text = times.visibleMinutes + ":0" + times.visibleSeconds.ToString("F1");
		else
			FinalTime.GetComponent<Text>().text = times.visibleMinutes + ":" + times.visibleSeconds.ToString("F1");

		times2.visibleMinutes = (int)ChangeToMinutes(GetComponent<Timer>().TargetTimer1);
		times2.visibleSeconds = ChangeToSeconds(GetComponent<Timer>().TargetTimer1, times2.visibleMinutes);
		if(System.Math.Round(times2.visibleSeconds, 1) < 10 && times2.visibleSeconds >= -0.1f)
			TargetTime1.GetComponent<Text>().text = times2.visibleMinutes + ":0" + times2.visibleSeconds.ToString("F1");
		else
			TargetTime1.GetComponent<Text>().text = times2.visibleMinutes + ":" + times2.visibleSeconds.ToString("F1");
		times3.visibleMinutes = (int)ChangeToMinutes(GetComponent<Timer>().TargetTimer2);
		times3.visibleSeconds = ChangeToSeconds(GetComponent<Timer>().TargetTimer2, times3.visibleMinutes);
		if(System.Math.Round(times3.visibleSeconds, 1) < 10 && times3.visibleSeconds >= -0.1f)
			TargetTime2.GetComponent<Text>().text = times3.visibleMinutes + ":0" + times3.visibleSeconds.ToString("F1");
		else
			TargetTime2.GetComponent<Text>().text = times3.visibleMinutes + ":" + times3.visibleSeconds.ToString("F1");

		// Anchor y grows upward, so Count3 is the top row. A final time below TargetTimer1 takes
		// the top row; otherwise TargetTimer1 is on top and the final time is in the middle.
		// TargetTimer2 always stays at the bottom.
		Vector2 Count1 = new Vector2(0.5f, 0.12f);
		Vector2 Count2 = new Vector2(0.5f, 0.45f);		
		Vector2 Count3 = new Vector2(0.5f, 0.8f);
		if(GetComponent<Timer>().GameTimer < GetComponent<Timer>().TargetTimer1)
		{
			FinalTime.GetComponent<RectTransform>().anchorMax = Count3;
			TargetTime1.GetComponent<RectTransform>().anchorMax = Count2;
			TargetTime2.GetComponent<RectTransform>().anchorMax = Count1;
			FinalTime.GetComponent<RectTransform>().anchorMin = Count3;
			TargetTime1.GetComponent<RectTransform>().anchorMin = Count2;
			TargetTime2.GetComponent<RectTransform>().anchorMin = Count1;
		}
		else
		{
			FinalTime.GetComponent<RectTransform>().anchorMax = Count2;
			TargetTime1.GetComponent<RectTransform>().anchorMax = Count3;
			TargetTime2.GetComponent<RectTransform>().anchorMax = Count1;
			FinalTime.GetComponent<RectTransform>().anchorMin = Count2;
			TargetTime1.GetComponent<RectTransform>().anchorMin = Count3;
			TargetTime2.GetComponent<RectTransform>().anchorMin = Count1;
		}
	}

	/// <summary>
	/// Returns fractional minutes (90 s gives 1.5); the caller truncates the result.
	/// </summary>
	float ChangeToMinutes(float time)
	{
		time/=60;
		return time;
	}
	
	/// <summary>
	/// Subtracts the whole minutes, so 90 s with 1 minute leaves 30.
	/// </summary>
	float ChangeToSeconds(float time, float minutes)
	{
		time -= (minutes * 60);
		return time;
	}

	public bool SwipeAnywhere()
	{
		// On mobile this reads the first touch on every frame, and waits while no finger is down.
		// On other platforms the public touch field is used as it is.
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			if (Input.touches.Length == 0) return (false);
			touch = Input.touches[0];
		}

		// Began stores the start point and Ended measures the straight-line distance. With
		// minSwipeDist 50, a swipe from (100,200) to (100,300) is 100 px long and returns true. A
		// shorter swipe clears swipe, and other phases return false.
		switch (touch.phase)
		{
			case TouchPhase.Began:
				startPos = touch.position;
				break;

			case TouchPhase.Ended:
				float swipeDistance = (touch.position - startPos).magnitude;

				if (swipeDistance > minSwipeDist)
				{
					return (true);
				}
				else
					swipe = false;
				break;
		}
		return (false);

	}

	/// <summary>
	/// WaitForSeconds uses scaled time, so the player is deactivated 0.1 s of game time after
	/// Start.
	/// </summary>
	IEnumerator dT()
	{
		yield return new WaitForSeconds(0.1f);
		Player.SetActive (false);
	}
}

/// <summary>
/// Holds a time split into whole minutes and the remaining seconds for display in ShowFinalTimes.
/// </summary>
public class TimersToCorrect
{
	public int visibleMinutes;
	public float visibleSeconds;
}
