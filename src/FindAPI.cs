/*
 * Controls one level-select button. Once GiveActionsToButton has built its delegates, Update
 * re-wires the button's click listeners whenever the player's situation changes, reading login,
 * experience, ticket and challenge state from GSsimple and GSchallenge. The current wiring is
 * remembered in onClick, so listeners are swapped only when that state changes. A permitted click
 * sets the level, loads the scene and reports analytics, spending tickets only when logged in. A
 * refused click shows one of three messages, which Update hides again after three seconds.
 */
using UnityEngine;
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;
using UnityEngine.UI;
using SimpleJSON;
using GameSparks.Api.Messages;



public class FindAPI : MonoBehaviour {

	public UnityEngine.UI.Button buutton;
	public UnityEngine.UI.Text errorMsg;
	public GameObject error;
	public int lvlnum;
	public int sceneNum;
	public int worldNum;
	public int minLvl;
	public int minTicket;
	private LoadingScreen loadLevel;
	/// <summary>
	/// Seconds left on the shown error message. The error methods set it to 3 and Update counts it
	/// down, then parks it at -1 once the message is hidden, so the hide step runs only once.
	/// </summary>
	private float timer;
	/// <summary>
	/// Which listener set is attached: 1 logged out, 2 allowed, 3 too few tickets, 4 level too low,
	/// 6 wrong challenge level. Each Update branch skips itself when this already holds its value.
	/// </summary>
	public int onClick;
	private bool errorMsgON;
	/// <summary>
	/// Delegates are kept in fields because RemoveListener only detaches the same instance that was
	/// added. Each is created once in GiveActionsToButton and reused by every Update branch.
	/// </summary>
	private UnityEngine.Events.UnityAction action, action2, action3, action4, action5, action6, action7;


	void Start () {	
		
	}

	/// <summary>
	/// Update adds these delegates to the button, so this has to run first. Resetting lvlNum to 0
	/// also counts as a level change for the running-challenge check in GSchallenge.Update.
	/// </summary>
	public void GiveActionsToButton () {
		loadLevel = GameObject.Find("Splash Screen Holder").GetComponent<LoadingScreen>();
		
		GSsimple.instance.lvlNum = 0;
		
		action = () =>
		{
			errorMsg.text = string.Empty;
			errorMsg.enabled = false;
			// Uses minTicket pogoTicket goods through GSsimple before the level is set. This
			// delegate is only wired in the allowed state 2.
			GSsimple.instance.VirtualGoods("pogoTicket", minTicket, "use", "true");
			GSsimple.instance.ChangeLevel(lvlnum);
		};
		action2 = () =>
		{
			loadLevel.StartLoadLevel(sceneNum);
		};
		action3 = () =>
		{
			ExpError();
		};
		action4 = () =>
		{
			TicketError();
		};
		action5 = () =>
		{
			errorMsg.text = string.Empty;
			errorMsg.enabled = false;
			GSsimple.instance.ChangeLevel(lvlnum);
		};
		action6 = () =>
		{
			ChallengeError();
		};
		action7 = () =>
		{
			LevelStartAnalytics();
		};
	
		error = GameObject.Find("Error!");
		errorMsg = error.GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
		// Recovers the message object and its text by name whenever the reference is null, and
		// starts with the text hidden.
		if(error == null)
		{
			error = GameObject.Find("Error!");
			errorMsg = error.GetComponent<Text>();
			errorMsg.enabled = false;
		}
		//for disappearing error msgs

		if(timer > 0)
		{
			timer -= Time.deltaTime;
		}

		// While time remains, the message is kept visible unless the Error! object itself is
		// active. The default timer of 0 takes the else branch on the first frame, hiding the text
		// at start.
		if(timer > 0 && !error.activeSelf)
		{
			errorMsg.enabled = true;
		}
		else if(timer != -1 && timer <= 0) //initial start
		{
			errorMsg.enabled = false;
			timer = -1;
		}
		//if the player is not logged in, loading of the levels is allowed
		if(!GSsimple.instance.loggedIn && onClick != 1)
		{
			// Logged-out players may play any level: the level is set, the scene loaded and
			// analytics sent, but no ticket is spent.
			onClick = 1;
			errorMsgON = false;
			buutton.onClick.AddListener(action5);
			buutton.onClick.AddListener(action2);
			buutton.onClick.AddListener(action7);
			//turn off error msgs
			buutton.onClick.RemoveListener(action3);
			buutton.onClick.RemoveListener(action4);
			buutton.onClick.RemoveListener(action);
				
		}
		else if(GSsimple.instance.challenged && GSchallenge.instance.receivedLevel != lvlnum && onClick != 6 && GSsimple.instance.loggedIn) 
		{
			// A received challenge for a different level replaces every listener with the
			// challenge message.
			onClick = 6;
			buutton.onClick.AddListener(action6);
			buutton.onClick.RemoveListener(action3);
			buutton.onClick.RemoveListener(action4);
			buutton.onClick.RemoveListener(action);
			buutton.onClick.RemoveListener(action2);
			buutton.onClick.RemoveListener(action7);
			buutton.onClick.RemoveListener(action5);
		}
		//if the required ammount of levels is reached, ticket is subtracted and map is loaded
		else if((minLvl <= GSsimple.instance.expLvl && onClick != 2 && minTicket <= GSsimple.instance.virtualGoods[0]) && (!GSsimple.instance.challenged || GSchallenge.instance.receivedLevel == lvlnum) && !GSsimple.instance.challenge && GSsimple.instance.loggedIn)
		{
			// Reached only if both branches above failed. It needs enough level and tickets, no
			// outgoing challenge flag, and either no received challenge or this button's lvlnum
			// matching it.
			onClick = 2;
			errorMsgON = false;
			//taken off first, so a listener from the logged-out state is not left or added twice
			buutton.onClick.RemoveListener(action2);
			buutton.onClick.RemoveListener(action5);
			buutton.onClick.RemoveListener(action7);
			// Listeners fire in the order added, so tickets are spent and the level set before
			// action2 starts loading and action7 reports.
			buutton.onClick.AddListener(action);
			buutton.onClick.AddListener(action2);
			//turn off if active
			buutton.onClick.RemoveListener(action3);
			buutton.onClick.RemoveListener(action4);
			buutton.onClick.RemoveListener(action6);
			//analytics track start level resource
			buutton.onClick.AddListener(action7);
		}
		//if there's not enough tickets, no transaction happens and a message appears
		else if((GSsimple.instance.loggedIn && minTicket > GSsimple.instance.virtualGoods[0] && onClick != 3 && minLvl <= GSsimple.instance.expLvl) 
			|| (GSsimple.instance.loggedIn && minTicket > GSsimple.instance.virtualGoods[0] && !errorMsgON && minLvl <= GSsimple.instance.expLvl)) 
		{
			// virtualGoods[0] is compared as the ticket count. A click here only shows the ticket
			// message and leaves the level and scene untouched.
			onClick = 3;
			errorMsgON = true;
			buutton.onClick.RemoveListener(action);
			buutton.onClick.RemoveListener(action2);
			//turn off if active
			buutton.onClick.RemoveListener(action3);
			buutton.onClick.RemoveListener(action5);
			buutton.onClick.RemoveListener(action6);

			buutton.onClick.RemoveListener(action7);
			buutton.onClick.AddListener(action4);
		}
		//if the required EXP is not reached, no map is loaded and a message appears
		else if((GSsimple.instance.loggedIn && minLvl > GSsimple.instance.expLvl && onClick != 4) 
			|| (GSsimple.instance.loggedIn && minLvl > GSsimple.instance.expLvl && !errorMsgON && onClick != 4)) 
		{
			// Also chosen when both level and tickets are short, because the ticket branch
			// requires minLvl <= expLvl. For example, minLvl 5, expLvl 3, minTicket 2 and 0
			// tickets lands here.
			onClick = 4;
			errorMsgON = true;
			buutton.onClick.RemoveListener(action);
			buutton.onClick.RemoveListener(action2);
			//turn off if active
			buutton.onClick.RemoveListener(action4);
			buutton.onClick.RemoveListener(action5);
			buutton.onClick.RemoveListener(action6);

			buutton.onClick.RemoveListener(action7);
			buutton.onClick.AddListener(action3);

		}
	}

	void ExpError () {
		errorMsg.enabled = true;
		errorMsg.text = "Not enought levels! You need to be level " + minLvl + " to play this map";
		// Gives three seconds of Update countdown before the message is hidden.
		timer = 3;
	}
	void TicketError () {
		errorMsg.enabled = true;
		errorMsg.text = "Not enought tickets! You need " + minTicket + " tickets to play this map";
		timer = 3;
	}
	
	void ChallengeError () 
	{
		errorMsg.enabled = true;
		// Shows the level stored by GSchallenge.Challenged.
		errorMsg.text = "Wrong level, your challenge map is " + GSchallenge.instance.receivedLevel;
		timer = 3;
	}
	
	void LevelStartAnalytics()
	{
		// Records a sink of minTicket Energy, tagged with the world and level numbers, on clicks
		// in both the logged-out and the allowed states.
		GameAnalyticsSDK.GameAnalytics.NewResourceEvent (GameAnalyticsSDK.GA_Resource.GAResourceFlowType.GAResourceFlowTypeSink, "Energy", minTicket, "startLevel", "World: " + worldNum + " Level: " + lvlnum);

	}
}
