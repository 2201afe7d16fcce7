/*
 * Keeps one persistent object that logs the player in to the GameSparks backend and mirrors the
 * player's server-side state in public fields that the rest of the game reads: currencies, virtual
 * goods, experience, unlocked worlds and four pogo records. Login starts when Unity's log stream
 * reports the SDK as available, and a successful login runs a full refresh. After that, Update
 * watches clocks and asks for currency and pogo data again when their countdowns end. Each change
 * method sends a LogEventRequest and writes the answer back only inside the response callback, so
 * fields change after the call returns. Two other modes, amb_site and amb_test, replace the device
 * login with sign-in by name and time submission.
 */
using UnityEngine;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;
using GameSparks.Core;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using SimpleJSON;

/// <summary>
/// The static instance is set in Awake and again on every Update, so it points at the copy that
/// last ran. Most public fields are written by response callbacks and read by UI code.
/// </summary>
public class GSsimple : MonoBehaviour
{

    private static Action<LogEventResponse> tb;
    /// <summary>
    /// When true, the first copy survives scene loads. When false, each new copy resets the found
    /// copy's level number and destroys itself in Awake.
    /// </summary>
    public bool keepOnLoad = true;
    public bool recordTimes;
    public bool loggedIn;
    /// <summary>
    /// Set only on the copy kept by DontDestroyOnLoad. Awake reads it on later copies to see that a
    /// persistent one already exists.
    /// </summary>
    public bool active;
    public string playerID = string.Empty;
    public string user;
    public int lvlNum;
    /// <summary>
    /// Start assigns the virtualGoods array itself here, so both names refer to one array and a
    /// write through either name shows in the other.
    /// </summary>
    public int[] virtualGoodsToChange;
    public int energyCap;
    public int exp;
	public int tempExp;
    public int oldMilestone;
    /// <summary>
    /// Filled from Currency1 to Currency6 of the account details, in that order. GetCurrency reads
    /// indices 0 to 3 by name.
    /// </summary>
    public int[] currency = new int[6];
    public int[] virtualGoods = new int[2]; //0 = ticket, 1 = key
    /// <summary>
    /// Experience needed for each level step. ExpCheck walks these in order, so the level can reach
    /// at most this array's length.
    /// </summary>
    public int[] expMilestones = new int[59];
    public int expLvl = 1;
    public int oldExpLvL = 1;
    /// <summary>
    /// World n is stored at index n - 1 and is read from the "world" + n keys of the script data.
    /// </summary>
    public int[] levelsUnlocked = new int[20];
    /// <summary>
    /// Twelve values per pogo, in the order level, points, att1 to att10. Index 11 also sets that
    /// pogo's downtime in minutes (see UpdatePogo).
    /// </summary>
    public int[] pogo1 = new int[12];
    public int[] pogo2 = new int[12];
    public int[] pogo3 = new int[12];
    public int[] pogo4 = new int[12];
    /// <summary>
    /// Four slots per pogo for the days, hours, minutes and seconds left. Pogo 1 uses 0 to 3, pogo
    /// 2 uses 4 to 7, pogo 3 uses 8 to 11 and pogo 4 uses 12 to 15.
    /// </summary>
    public int[] pogoTimers = new int[16];
    private DateTime nextPogoUpdate1;
    /// <summary>
    /// Countdown state read by Update: 1 while a downtime is running, 0 once the refresh for it has
    /// been sent, 3 when the server reported no downtime. pogoupdate2 to pogoupdate4 use the same
    /// values.
    /// </summary>
    public int pogoupdate1;
    private DateTime nextPogoUpdate2;
    public int pogoupdate2;
    private DateTime nextPogoUpdate3;
    public int pogoupdate3;
    private DateTime nextPogoUpdate4;
    public int pogoupdate4;

    /// <summary>
    /// These characters are stripped from both ends of a JSON node's text before int.Parse, so a
    /// quoted value such as "12" becomes 12.
    /// </summary>
    public char[] removeChars = new char[]{ '"', '{', '}', '[', ']' };

    public static GSsimple instance;
    public Text usernameHolder;
    public GameObject Submitted;
    public Text submitted;
    public MapCanvas menuUI;
    public string menuUiName;
    public float updateTimer;
    private float updateTime;
    /// <summary>
    /// Seconds left before the Submitted panel is hidden. AddLevelTime sets it to 2 and Update
    /// counts it down.
    /// </summary>
    private float timer = 0f;
    /// <summary>
    /// Time of the next timed currency refresh. Update sends it once DateTime.Now passes this value
    /// while loggedIn and updated are both true.
    /// </summary>
    private DateTime nextUpdate;
    /// <summary>
    /// Cleared when a timed refresh is sent and set again when a currency response brings an
    /// updateMin, so only one timed refresh is waiting at a time.
    /// </summary>
    public bool updated;
    /// <summary>
    /// The raw updateMin from the server. The full refresh treats it as minutes from now; the
    /// currency refresh treats it as a minute of the hour.
    /// </summary>
    public int nextUpdatee;
    /// <summary>
    /// The minute and second parts of the wait until nextUpdate, recomputed every frame for
    /// display.
    /// </summary>
    public float toUpdateM;
    public float toUpdateS;
    public bool challenge;
    public bool runningChallenge;
    public bool challenged;
    public bool runningChallenged;

    public bool gcmRegistered;

    /// <summary>
    /// HandleLog appends every log line that contains "GCM". Update shows at most the first 100.
    /// </summary>
    public List<string> logs;
    public Text GCMlogging;
    public string _text;
    public int maxDust;

	public bool amb_site;
	public bool amb_test;
	/// <summary>
	/// 0 before any sign-in attempt, 2 once the availability log has started AMB_Signin, 1 after
	/// any AMB login succeeds. HandleLog starts a sign-in only at 0.
	/// </summary>
	public int amb_status;
	public GameObject amb_start;
	public Text amb_signin;
    public GameObject amb_testBox;
    public GameObject amb_testBox2;
    public GameObject amb_testTextObj;
    public Text amb_testText;
    public float amb_testTime;
	/// <summary>
	/// Prefix put in front of the device identifier to build the AMB user name in AMB_Login and
	/// AMB_Signin.
	/// </summary>
	public string amb_testingS;
	public bool amb_siteLevel1;
	public bool amb_siteLevel2;

	/// <summary>
	/// GameObject.Find returns the first object with this name, which is the older persistent copy
	/// when one exists. If that copy is active, it gets its level number reset, this new copy hides
	/// its own test boxes, and this copy destroys itself. Otherwise a copy with keepOnLoad survives
	/// scene loads and marks itself active. instance is set before any destroy, and Update on the
	/// survivor sets it back.
	/// </summary>
	void Awake () //Singleton-ish
    {
        instance = this;
        
        recordTimes = true;
        if(GameObject.Find(gameObject.name).GetComponent<GSsimple>().active)
        {
            GameObject.Find(gameObject.name).GetComponent<GSsimple>().lvlNum = 0;
            amb_testBox.SetActive(false);
            amb_testBox2.SetActive(false);
            amb_testTextObj.SetActive(false);
            Destroy(this.gameObject);
        }
        else if (keepOnLoad)
        {
            DontDestroyOnLoad(gameObject);
            active = true;
        }
        else
        {
            GameObject.Find(gameObject.name).GetComponent<GSsimple>().lvlNum = 0;
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// Subscribing here and unsubscribing in OnDisable means HandleLog is not called on a disabled
    /// or destroyed copy.
    /// </summary>
    void OnEnable()
    {
        Application.logMessageReceived += HandleLog;
    }

    void OnDisable()
    {
        Application.logMessageReceived -= HandleLog;
    }

    /// <summary>
    /// Reads every message Unity logs, including the SDK's own. This lets login wait for the SDK's
    /// availability message instead of starting from Start.
    /// </summary>
    void HandleLog(string logString, string stackTrace, LogType type) //Used for reading from Debug.Log def runs automatic logging and logging to GCMlog
    {
        if(logString.Contains("GCM"))
        {
            logs.Add(logString);
        }

        // Normal mode logs in on every availability message. AMB site mode signs in only while
        // amb_status is 0 and then moves it to 2, so later messages don't start another sign-in.
        // AMB test mode does neither and waits for AMB_TestSubmit.
        if(logString.Contains("GS: Available"))
        {           
    		if (!amb_site && !amb_test)
			{
				Login();
			}
			else if (amb_site && amb_status == 0)
			{
				AMB_Signin();	
				amb_status = 2;
			}
        }
    }

    /// <summary>
    /// Hides the AMB panels that don't apply to the current mode and finds the menu canvas by name.
    /// It seeds nextUpdate with the start of the current minute (10:15:00 at 10:15:42) until a
    /// server response replaces it.
    /// </summary>
    void Start () //Standard setup for level starting/loading
    {

		amb_testTextObj.SetActive(false);

		if (!amb_site)
		{
			amb_start.SetActive(false);
		}
		if (!amb_test)
		{
			amb_testBox.SetActive(false);
		}

		loggedIn = false;
        // GetComponent is called directly on the Find result, so an object named menuUiName must
        // exist in the starting scene.
        menuUI = GameObject.Find(menuUiName).GetComponent<MapCanvas>();

        // expMilestones needs at least one entry, both here and in ExpCheck.
        oldMilestone = expMilestones[0];
        updateTime = updateTimer;
        nextUpdate = DateTime.Now.AddSeconds(-DateTime.Now.Second);
        virtualGoodsToChange = virtualGoods;

        // Default used until the account details' script data supplies energyCap.
        energyCap = 15;

        challenge = false;

        // Push notification callbacks are set up only outside the AMB modes. Each callback shows a
        // toast and writes its event into _text; the message callback lists every key=value pair
        // on its own line.
        if (!(amb_site || amb_test))
        {
            GCM.Initialize();
            GCM.SetErrorCallback((string errorId) => {
                Debug.Log("Error!!! " + errorId);
                GCM.ShowToast("Error!!!");
                _text = "Error: " + errorId;
            });
            GCM.SetMessageCallback((Dictionary<string, object> table) => {
                Debug.Log("Message!!!");
                GCM.ShowToast("Message!!!");
                _text = "Message: " + Environment.NewLine;
                foreach (var pair in table.Keys)
                {
                    _text += pair + "=" + table[pair] + Environment.NewLine;
                }
            });
            GCM.SetRegisteredCallback((string registrationId) => {
                Debug.Log("Registered!!! " + registrationId);
                GCM.ShowToast("Registered!!!");
                _text = "Register: " + registrationId;
            });
            GCM.SetUnregisteredCallback((string registrationId) => {
                Debug.Log("Unregistered!!! " + registrationId);
                GCM.ShowToast("Unregistered!!!");
                _text = "Unregister: " + registrationId;
            });
            GCM.SetDeleteMessagesCallback((int total) => {
                Debug.Log("DeleteMessages!!! " + total);
                GCM.ShowToast("DeleteMessaged!!!");
                _text = "DeleteMessages: " + total;
            });
        }
    }

    /// <summary>
    /// Each frame this rebuilds the log text, finds the menu canvas again after a scene change,
    /// runs the Submitted countdown, and sends timed refreshes whose responses reset their own
    /// clocks.
    /// </summary>
    void Update () //Controls showing logs as well as updating timed updates and getting timed updates. 
    {

        instance = this;

        if(!amb_site && !amb_test) //as these are not supported for non mobile platforms
        {
            
            // The display text is rebuilt from scratch every frame, so it always matches the first
            // entries of logs.
            if (GCMlogging != null)
            {
                
                GCMlogging.text = String.Empty;
            }
            for(int s = 0; s < logs.Count; s++) //if there are over 100 logs displayed the game gets laggy
            {
                if(GCMlogging != null)
                {
                    GCMlogging.text += logs[s]+"\n";
                }
                // Stops after index 99, so at most 100 lines are shown however many logs there
                // are.
                if(s == 99)
                {
                    break;
                }
            }
        }

        // After a scene load the old canvas reference compares equal to null. Finding the new
        // canvas and redrawing the XP bar keeps the menu in step with the stored experience.
        if(menuUI == null && GameObject.Find(menuUiName) != null)
        {
            menuUI = GameObject.Find(menuUiName).GetComponent<MapCanvas>();
            menuUI.Invoke("ChangeXPBarAndText", 0);
        }

        // timer counts down from 2 after a time submission, and once it drops below zero the
        // Submitted panel is hidden every frame. If Submitted is missing, timer is set back to 0
        // and the next frame pushes it below zero again.
        if (timer >= 0f)
        {
            timer -= Time.deltaTime;
        }
        else if(timer < 0f && Submitted != null)
        {
            Submitted.SetActive(false);
        }
        else
        {
            timer = 0f;
        }

        // Timed refresh: when the clock passes nextUpdate, one currency request is sent and
        // updated is cleared. This branch cannot fire again until the response sets a new
        // nextUpdate. Until then the remaining minutes and seconds are kept for display.
        if(DateTime.Now >= nextUpdate && loggedIn && updated) //Timed updates which occur at the start of a new minute after the initial update
        { 
            Debug.Log(nextUpdate);
            Debug.LogWarning("Request update by timed update at " + DateTime.Now.ToString());
            RequestUpdate("currency");
            updated = false;
        }
        else if (loggedIn && updated)
        {
            // TimeSpan.Minutes and Seconds are parts, not totals: a wait of 1 hour 5 minutes 30
            // seconds gives 5 and 30.
            toUpdateM = (nextUpdate - DateTime.Now).Minutes;
            toUpdateS = (nextUpdate - DateTime.Now).Seconds;
        }

        #region Pogo Updates
        // Same pattern for each pogo. When its downtime ends, one pogo refresh is sent and the
        // flag drops to 0. Otherwise the remaining days, hours, minutes and seconds go into that
        // pogo's four pogoTimers slots. A refresh asks for all four pogos, and UpdatePogo sets
        // each flag back to 1 or 3.
        if (DateTime.Now >= nextPogoUpdate1 && loggedIn && pogoupdate1 == 1)
        {
            RequestUpdate("pogo");
            pogoupdate1 = 0;
        }
        else if (loggedIn && pogoupdate1 == 1)
        {
            int sec = (nextPogoUpdate1 - DateTime.Now).Seconds;
            int min = (nextPogoUpdate1 - DateTime.Now).Minutes;
            int hour = (nextPogoUpdate1 - DateTime.Now).Hours;
            int day = (nextPogoUpdate1 - DateTime.Now).Days;
            pogoTimers[0] = day;
            pogoTimers[1] = hour;
            pogoTimers[2] = min;
            pogoTimers[3] = sec;
            pogoupdate1 = 1;
        }

        if (DateTime.Now >= nextPogoUpdate2 && loggedIn && pogoupdate2 == 1)
        {
            RequestUpdate("pogo");
            pogoupdate2 = 0;
        }
        else if (loggedIn && pogoupdate2 == 1)
        {
            int sec = (nextPogoUpdate2 - DateTime.Now).Seconds;
            int min = (nextPogoUpdate2 - DateTime.Now).Minutes;
            int hour = (nextPogoUpdate2 - DateTime.Now).Hours;
            int day = (nextPogoUpdate2 - DateTime.Now).Days;
            pogoTimers[4] = day;
            pogoTimers[5] = hour;
            pogoTimers[6] = min;
            pogoTimers[7] = sec;
            pogoupdate2 = 1;
        }

        if(DateTime.Now >= nextPogoUpdate3 && loggedIn && pogoupdate3 == 1)
        {
            RequestUpdate("pogo");
            pogoupdate3 = 0;
        }
        else if (loggedIn && pogoupdate3 == 1)
        {
            int sec = (nextPogoUpdate3 - DateTime.Now).Seconds;
            int min = (nextPogoUpdate3 - DateTime.Now).Minutes;
            int hour = (nextPogoUpdate3 - DateTime.Now).Hours;
            int day = (nextPogoUpdate3 - DateTime.Now).Days;
            pogoTimers[8] = day;
            pogoTimers[9] = hour;
            pogoTimers[10] = min;
            pogoTimers[11] = sec;
            pogoupdate3 = 1;
        }

        if(DateTime.Now >= nextPogoUpdate4 && loggedIn && pogoupdate4 == 1)
        {
            RequestUpdate("pogo");
            pogoupdate4 = 0;
        }
        else if (loggedIn && pogoupdate4 == 1)
        {
            int sec = (nextPogoUpdate4 - DateTime.Now).Seconds;
            int min = (nextPogoUpdate4 - DateTime.Now).Minutes;
            int hour = (nextPogoUpdate4 - DateTime.Now).Hours;
            int day = (nextPogoUpdate4 - DateTime.Now).Days;
            pogoTimers[12] = day;
            pogoTimers[13] = hour;
            pogoTimers[14] = min;
            pogoTimers[15] = sec;
            pogoupdate4 = 1;
        }
        #endregion

        if (Input.GetKeyDown(KeyCode.I))
        {
            RequestUpdate("currency");
        }

        // Clears the stored player ID every frame while logged out, so a player ID is kept only
        // while logged in.
        if (!loggedIn)
        {
            playerID = String.Empty;
        }

    }

    /// <summary>
    /// When run as a coroutine this only waits two seconds and produces nothing.
    /// </summary>
    IEnumerator WaitForResponse() //Waits two seconds
    {
        yield return new WaitForSeconds(2f);
    }

    /// <summary>
    /// Maps key to 1, coin to 2 and gems to 3 for the currency event. Any other name logs an error
    /// and returns -1, which AddCurrency still sends. These codes are not the array indices that
    /// GetCurrency uses.
    /// </summary>
    int currToNum(string _currency) //Because of the limitations in cloud code (can only pass numbers) we need to convert the currency name to a number if logged in
    {
        if(_currency == "key")
        {
            return 1;
        }
        else if (_currency == "coin")
        {
            return 2;
        }
        else if (_currency == "gems")
        {
            return 3;
        }
        Debug.LogError("Invalid currency! " + _currency);
        return -1;
    }

    //Requests currencies, experience, unlocked worlds and pogo stats
    //Should be called if it's unclear what changed (i.e. something unknown added pogo item/new player info)
    public void RequestUpdate() //Over-kill update, usually unneeded unless it's unclear what has happened
    {
        // Asks for account details, experience and all four pogos. The callbacks run when the
        // server answers, so the log lines between the requests mark when each was sent, not when
        // its reply arrived.
        Debug.LogWarning("GSsimple update requested");
        new AccountDetailsRequest().Send((response) => //First ask for currency, unlocked levels, and virtualGoods
        {

            if (response.HasErrors)
            {
                Debug.LogWarning("Error updating currencies! " + response.Errors);
            }
            else
            {
                // Each server currency value is cast to int, and the six slots follow Currency1 to
                // Currency6.
                currency[0] = (int)response.Currency1.Value;
                currency[1] = (int)response.Currency2.Value;
                currency[2] = (int)response.Currency3.Value;
                currency[3] = (int)response.Currency4.Value;
                currency[4] = (int)response.Currency5.Value;
                currency[5] = (int)response.Currency6.Value;
                playerID = response.UserId;
                user = response.DisplayName;
                usernameHolder.text = "Logged in as " + response.DisplayName;

                // Script data carries the timer, the energy cap and world unlocks. A key whose
                // Value is empty is treated as absent and leaves its field unchanged.
                JSONNode info = JSONNode.Parse(response.ScriptData.JSON);

                if(info["updateMin"].Value != string.Empty)
                {
                    nextUpdatee = int.Parse(info["updateMin"].ToString().TrimEnd(removeChars).TrimStart(removeChars));
                    // Here updateMin counts minutes from now, and the time lands two seconds past
                    // the minute: at 10:15:40 with updateMin 3, the next refresh is at 10:18:02.
                    nextUpdate = DateTime.Now.AddMinutes(nextUpdatee).AddSeconds(-DateTime.Now.Second + 2);
                    Debug.Log("Next update at " + nextUpdate.Hour + ":" + nextUpdate.Minute + ":" + nextUpdate.Second);
                    updated = true;
                }
                if (info["energyCap"].Value != string.Empty)
                {
                    energyCap = int.Parse(info["energyCap"].ToString().TrimEnd(removeChars).TrimStart(removeChars));
                    Debug.LogWarning("Players energy cap is " + energyCap);
                }



                Debug.LogWarning("Checking levels | " + info.ToString());

                // Reads world1, world2 and so on up to levelsUnlocked.Length, and stops at the
                // first missing world, so later entries keep their old values.
                for (int i = 1; i <= levelsUnlocked.Length; i++)
                {

                    if (info["world" + i].Value != string.Empty)
                    {
                        levelsUnlocked[i - 1] = int.Parse((info["world" + i].ToString()).TrimEnd(removeChars).TrimStart(removeChars));
                    }
                    else
                    {
                        break;
                    }
                }

                Debug.LogWarning("Level checking done!");

                // Goods missing from the list are set to 0 rather than left as they were, so a
                // good the player has used up reads as zero.
                JSONNode vg = JSONNode.Parse(response.VirtualGoods.JSON);
                Debug.LogWarning("VG JSON: " + vg.Value);

                if (vg["pogoTicket"].Value != string.Empty)
                {
                    virtualGoods[0] = int.Parse(vg["pogoTicket"].ToString().TrimEnd(removeChars).TrimStart(removeChars));
                }
                else
                {
                    Debug.LogWarning("No pogoTickets");
                    virtualGoods[0] = 0;
                }

                if(vg["pogoKey"].Value != string.Empty)
                {
                    virtualGoods[1] = int.Parse(vg["pogoKey"].ToString().TrimEnd(removeChars).TrimStart(removeChars));
                }
                else
                {
                    Debug.LogWarning("No pogoKeys");
                    virtualGoods[1] = 0;
                }
            }

        });
        Debug.LogWarning("Currencies updated!");
        // Sends the experience event with amount 0 and takes Exp from the reply. ExpCheck then
        // works out the level from that total.
        new LogEventRequest().SetEventKey("Evnt_exp").SetEventAttribute("Evnt_exp_amount", 0).Send((response) => //Then ask for experience points and experience levels
        {
            if(response.HasErrors)
            {
                Debug.LogWarning("Error getting players exp! " + response.Errors);
            }
            else
            {
                JSONNode expInfo = JSONNode.Parse(response.ScriptData.JSON);
                if(expInfo["Exp"].Value != string.Empty)
                {
                    exp = int.Parse((expInfo["Exp"].ToString()).TrimEnd(removeChars).TrimStart(removeChars));
                }

                Debug.LogWarning("Players expe = " + exp);
                ExpCheck();
            }
        });
        Debug.LogWarning("Exp updated!");

        // Each pogo is requested separately, and UpdatePogo handles each reply on its own as it
        // arrives.
        PogoStats(1);
        PogoStats(2);
        PogoStats(3);
        PogoStats(4);
        Debug.LogWarning("PogoStat updates requested");

        Debug.LogWarning("UpdateRequest finish!");
    }

    /// <summary>
    /// Partial refresh chosen by name: "currency", "exp", "explvl" or "pogo". Any other value only
    /// logs the request line.
    /// </summary>
    public void RequestUpdate(string _toDo)
    {
        Debug.LogWarning("GSsimple update requested");
        
        if(_toDo == "currency")
        {
            new AccountDetailsRequest().Send((response) => //Same as before but won't ask for pogo or exp information
            {
                if (response.HasErrors)
                {
                    Debug.LogWarning("Error updating currencies! " + response.Errors);
                }
                else
                {
                    
                    JSONNode info = JSONNode.Parse(response.ScriptData.JSON);

                    if(info["updateMin"].Value != string.Empty)
                    {
                        nextUpdatee = int.Parse(info["updateMin"].ToString().TrimEnd(removeChars).TrimStart(removeChars));
                        // Here updateMin is a minute of the hour. If that minute has passed, or it
                        // is the current minute and already two seconds in, the refresh moves to
                        // the next hour. For updateMin 5, 10:50:30 gives 11:05:02 and 10:03:10
                        // gives 10:05:02.
                        if(nextUpdatee < DateTime.Now.Minute || nextUpdatee == DateTime.Now.Minute && DateTime.Now.Second >= 2)
                        {
                            nextUpdate = DateTime.Now.AddHours(1).AddMinutes(-DateTime.Now.Minute + nextUpdatee).AddSeconds(-DateTime.Now.Second + 2);
                        }
                        else
                        {
                            nextUpdate = DateTime.Now.AddMinutes(nextUpdatee - DateTime.Now.Minute).AddSeconds(-DateTime.Now.Second + 2);
                        }
                        Debug.Log("Next update at " + nextUpdate.Hour + ":" + nextUpdate.Minute + ":" + nextUpdate.Second);
                        updated = true;
                    }
                    // Worlds are read only when a "levels" key is present. Missing worlds are
                    // skipped without stopping, unlike in the full refresh.
                    if(info["levels"].Value != string.Empty)
                    {
                        Debug.LogWarning("Checking levels");

                        for (int i = 1; i <= levelsUnlocked.Length; i++)
                        {

                            if (info["world" + i].Value != string.Empty)
                            {
                                levelsUnlocked[i - 1] = int.Parse((info["world" + i].ToString()).TrimEnd(removeChars).TrimStart(removeChars));
                            }
                        }

                        Debug.LogWarning("Level checking done!");
                    }

                    currency[0] = (int)response.Currency1.Value;
                    currency[1] = (int)response.Currency2.Value;
                    currency[2] = (int)response.Currency3.Value;
                    currency[3] = (int)response.Currency4.Value;
                    currency[4] = (int)response.Currency5.Value;
                    currency[5] = (int)response.Currency6.Value;
                    playerID = response.UserId;
                    user = response.DisplayName;
                    usernameHolder.text = "Logged in as " + response.DisplayName;
                    JSONNode vg = JSONNode.Parse(response.VirtualGoods.JSON);

                    if (vg["pogoTicket"].Value != string.Empty)
                    {
                        virtualGoods[0] = int.Parse(vg["pogoTicket"].ToString().TrimEnd(removeChars).TrimStart(removeChars));
                    }
                    else
                    {
                        Debug.LogWarning("No pogoTickets");
                        virtualGoods[0] = 0;
                    }

                    if (vg["pogoKey"].Value != string.Empty)
                    {
                        virtualGoods[1] = int.Parse(vg["pogoKey"].ToString().TrimEnd(removeChars).TrimStart(removeChars));
                    }
                    else
                    {
                        Debug.LogWarning("No pogoKeys");
                        virtualGoods[1] = 0;
                    }
                }
            });
        }
        else if(_toDo == "exp")
        {
            // Recomputes the level from the exp already stored, without asking the server.
            ExpCheck();
        }
        else if(_toDo == "explvl")
        {
            // Reads the server's stored level into expLvl. The next ExpCheck recomputes expLvl
            // from exp and replaces this value.
            new LogEventRequest().SetEventKey("Evnt_explvl").SetEventAttribute("Evnt_explvl_amount", 0).Send((response) =>
            {
                if (response.HasErrors)
                {
                    Debug.LogWarning("Error getting players exp! " + response.Errors);
                }
                else
                {
                    JSONNode expInfo = JSONNode.Parse(response.ScriptData.JSON);
                    if (expInfo["expLvl"].Value != string.Empty)
                    {
                        expLvl = int.Parse((expInfo["expLvl"].ToString()).TrimEnd(removeChars).TrimStart(removeChars));
                    }
                }
            });
        }
        else if(_toDo == "pogo")
        {
            PogoStats(1);
            PogoStats(2);
            PogoStats(3);
            PogoStats(4);
            Debug.LogWarning("PogoStat updates requested");
        }


    }

    /// <summary>
    /// AddLevelTime(float) builds its event key from this number, so set it before sending a time
    /// for the current level.
    /// </summary>
    public void ChangeLevel(int _lvlnum) //What level should be loaded next, just an int that is used as an index
    {
        lvlNum = _lvlnum;
    }

    /// <summary>
    /// Names are compared in lower case: key, gold, coin and ticket map to slots 0 to 3, and
    /// anything else logs an error and returns -1. The value is only as fresh as the last currency
    /// response.
    /// </summary>
    public int GetCurrency(string _currency) //Used to get the amount of a currency the player has. Has no connection to the cloud
    {
        Debug.LogWarning("GSsimple currency requested");
        _currency = _currency.ToLower(); 
        if (_currency == "key")
        {
            return currency[0];
        }
        else if (_currency == "gold")
        {
            return currency[1];
        }
        else if (_currency == "coin")
        {
            return currency[2];
        }
        else if(_currency == "ticket")
        {
            return currency[3];
        }

        Debug.LogError("Invalid currency look-up: " + _currency);
        return -1;
    }

    /// <summary>
    /// Each world present in the reply is written into levelsUnlocked; worlds missing from it keep
    /// their values.
    /// </summary>
    public void UnlockLevel(int _world, int _amount) //Unlocks the amount of levels in world
    {

        new LogEventRequest().SetEventKey("Evnt_unlocklvl").SetEventAttribute("Evnt_unlocklvl_world", _world).SetEventAttribute("Evnt_unlocklvl_amount", _amount).Send((response) =>
        {
            if (response.HasErrors)
            {
                Debug.LogWarning("Error changing unlocked levels! " + response.Errors.JSON);
            }
            else
            {
                JSONNode info = JSONNode.Parse(response.ScriptData.JSON);

                for (int i = 1; i <= levelsUnlocked.Length; i++)
                {

                    if (info["world" + i].Value != string.Empty)
                    {
                        levelsUnlocked[i - 1] = int.Parse((info["world" + i].ToString()).TrimEnd(removeChars).TrimStart(removeChars));
                    }
                }

                Debug.LogWarning("Unlocked levels changed!");
            }
        });
    }

    /// <summary>
    /// The name is lowercased and turned into a code by currToNum, and _toDo goes to the server
    /// unchanged. A successful reply starts a currency refresh, so the local totals come from the
    /// server, not from local arithmetic.
    /// </summary>
    public void AddCurrency(string _currency, int _amount, string _toDo) //Used for (Buying/Changing) currency
    {

        _currency = _currency.ToLower();
        int c = currToNum(_currency);
        Debug.Log("Calling Currency ... ");

        new LogEventRequest().SetEventKey("Evnt_currency")
            .SetEventAttribute("Evnt_currency_curr", c)
            .SetEventAttribute("Evnt_currency_amount", _amount)
            .SetEventAttribute("Evnt_currency_function", _toDo).Send((response) =>
            {
                if (response.HasErrors)
                {
                    Debug.Log("Currency modification failed! " + _toDo + " " + _currency + " : " + _amount);
                }
                else
                {
                    Debug.Log("Currency modified correctly. " + _toDo + " " + _currency + " : " + _amount);
                    Debug.LogWarning("Request update by AddCurrency()");
                    RequestUpdate("currency");
                }
            });
    }

    /// <summary>
    /// Times are sent as whole tenths of a second, so 12.34 s becomes 123. For level 3 the event
    /// key is "Evnt_lvltime3" with attribute "Evnt_lvltime3_time". On success outside test mode the
    /// Submitted panel is hidden at once; on failure it stays up showing the error.
    /// </summary>
    public void AddLevelTime(int _level, float _time) //Records a time for the given level
    {
        Submitted.SetActive(true);
        _time *= 10f;
        int convert = (int)_time;
        new LogEventRequest().SetEventKey("Evnt_lvltime" + _level).SetEventAttribute("Evnt_lvltime" + _level + "_time", convert).Send((response) =>
        {
            if (response.HasErrors)
            {
                Debug.LogError("Error adding level time!");
                submitted.text = "Failed to submit time! " + response.Errors;
            }
            else if (!amb_test)
            {
                Debug.Log("Level time recorded");
                submitted.text = "Time submitted!";
                Submitted.SetActive(false);
            }
            else if (amb_test)
            {
                amb_testTextObj.SetActive(true);
                amb_testText.text = "Time submitted!";
                amb_testBox.SetActive(false);
            }
        });
    }

    public void AddLevelTime(float _time) //Records a time for the current level
    {
        // Awake sets recordTimes to true, so times are sent unless something turns it off later.
        if (recordTimes)
        {
            
            Submitted.SetActive(true);

            // The cast truncates rather than rounds: 9.99 becomes 99.9 and then 99.
            _time *= 10f; //timers display in seconds.tens seconds

            int convert = (int)_time;
            // Uses the stored lvlNum, so the time goes to whichever level ChangeLevel last set.
            new LogEventRequest().SetEventKey("Evnt_lvltime" + lvlNum).SetEventAttribute("Evnt_lvltime" + lvlNum + "_time", convert).Send((response) =>
            {
            if (response.HasErrors)
            {
                Debug.LogError("Error adding level time!");
                submitted.text = "Failed to submit time! " + response.Errors;
            }
            else if (!amb_test)
            {
                Debug.Log("Level time recorded");

                submitted.text = "Time submitted!";
                // Leaves "Time submitted!" showing for two seconds. Update hides the panel once
                // timer goes below zero.
                timer = 2f;
            }
            else if (amb_test)
            {
                // In AMB test mode the result appears in the test text and the input box closes
                // instead.
                amb_testTextObj.SetActive(true);
                amb_testText.text = "Time submitted!";
                amb_testBox.SetActive(false);
            }
        });
        }
    }

    /// <summary>
    /// The server returns the new total, which replaces exp, and ExpCheck turns it into a level, so
    /// level-up handling follows every experience gain.
    /// </summary>
    public void Experience(int _amount) //Adds experience
    {
        new LogEventRequest().SetEventKey("Evnt_exp").SetEventAttribute("Evnt_exp_amount", _amount).Send((response) =>
        {
            if (response.HasErrors)
            {
                Debug.LogWarning("Error changing players exp! " + response.Errors);
            }
            else
            {
                JSONNode expInfo = JSONNode.Parse(response.ScriptData.JSON);
                if (expInfo["Exp"].Value != string.Empty)
                {
                    exp = int.Parse((expInfo["Exp"].ToString()).TrimEnd(removeChars).TrimStart(removeChars));
                }
                Debug.LogWarning("Players expe = " + exp);
                ExpCheck();
            }
        });
    }

    /// <summary>
    /// The level the server confirms becomes oldExpLvL, the baseline ExpCheck compares against.
    /// </summary>
    public void ExpLevel(int _amount) //Sends the reached experience level to the server
    {
        new LogEventRequest().SetEventKey("Evnt_explvl").SetEventAttribute("Evnt_explvl_amount", _amount).Send((response) =>
        {
            if (response.HasErrors)
            {
                Debug.LogWarning("Error changing players exp! " + response.Errors);
            }
            else
            {
                Debug.Log("Exp level changed! New total: " + response.ScriptData.JSON);
                JSONNode expInfo = JSONNode.Parse(response.ScriptData.JSON);
                if (expInfo["expLvl"].Value != string.Empty)
                {
                    oldExpLvL = int.Parse((expInfo["expLvl"].ToString()).TrimEnd(removeChars).TrimStart(removeChars));
                }
            }
        });
    }

    /// <summary>
    /// Rebuilds the level from scratch each time: it starts at level 1 and subtracts each milestone
    /// while enough experience remains. With milestones 100, 200, 300 and exp 350: 350 - 100 = 250,
    /// level 2; 250 - 200 = 50, level 3; 50 is under 300, so the result is level 3. tempExp ends as
    /// the progress into the current level.
    /// </summary>
    void ExpCheck() //Check what level we are based on amount of experience
    {
        Debug.LogWarning("Player level: " + expLvl + " | exp: " + exp);
		expLvl = 1;
		tempExp = exp;
        int milestone = expMilestones[expLvl - 1];
        int i = expLvl - 1;
        // The index bound stops at the last milestone, so expLvl never exceeds
        // expMilestones.Length: 59 entries give a top level of 59.
        while(tempExp >= milestone && i < expMilestones.Length - 1)
        {
            tempExp -= milestone;
            if(tempExp >= 0)
            {
                i++;
                expLvl += 1;
                milestone = expMilestones[i];
                Debug.LogWarning("Temp exp: " + tempExp + " | Next goal: " + milestone);
            }
            else
            {
                tempExp += milestone;
                break;
            }
        }

        Debug.LogWarning("Checked level: " + expLvl + " | exp: " + tempExp);

        // Only a rise above the last known level is sent to the server. oldExpLvL and oldMilestone
        // move up at once, so the same gain isn't sent again before the reply.
        if(expLvl > oldExpLvL)
        {
            int gainedLevels = expLvl - oldExpLvL;
            ExpLevel(expLvl);
            oldExpLvL = expLvl;
            oldMilestone = expMilestones[oldExpLvL - 1];
            Debug.LogWarning("Gained " + gainedLevels + " levels");
        }
        // Calls the canvas method by name through Unity's Invoke. menuUI must be set here, which
        // Start and Update handle once the canvas exists.
        menuUI.Invoke("ChangeXPBarAndText", 0);
    }

    /// <summary>
    /// Parses one pogo's reply into its twelve-slot array, then uses slot 11 as a downtime in
    /// minutes. The four branches differ only in the array, date field, flag and pogoTimers slots
    /// they use. Any field that does not trim to an integer makes int.Parse throw and stops the
    /// update partway.
    /// </summary>
    void UpdatePogo(int _num, string _response) //Used to parse and update player pogo sticks, stats, and downtime
    {

        JSONNode pogoInfo = JSONNode.Parse(_response);

        if (_num == 1)
        {
            pogo1[0] = int.Parse((pogoInfo["level"].ToString()).TrimEnd(removeChars).TrimStart(removeChars));
            pogo1[1] = int.Parse((pogoInfo["points"].ToString()).TrimEnd(removeChars).TrimStart(removeChars));
            pogo1[2] = int.Parse((pogoInfo["att1"].ToString()).TrimEnd(removeChars).TrimStart(removeChars));
            pogo1[3] = int.Parse((pogoInfo["att2"].ToString()).TrimEnd(removeChars).TrimStart(removeChars));
            pogo1[4] = int.Parse((pogoInfo["att3"].ToString()).TrimEnd(removeChars).TrimStart(removeChars));
            pogo1[5] = int.Parse((pogoInfo["att4"].ToString()).TrimEnd(removeChars).TrimStart(removeChars));
            pogo1[6] = int.Parse((pogoInfo["att5"].ToString()).TrimEnd(removeChars).TrimStart(removeChars));
            pogo1[7] = int.Parse((pogoInfo["att6"].ToString()).TrimEnd(removeChars).TrimStart(removeChars));
            pogo1[8] = int.Parse((pogoInfo["att7"].ToString()).TrimEnd(removeChars).TrimStart(removeChars));
            pogo1[9] = int.Parse((pogoInfo["att8"].ToString()).TrimEnd(removeChars).TrimStart(removeChars));
            pogo1[10] = int.Parse((pogoInfo["att9"].ToString()).TrimEnd(removeChars).TrimStart(removeChars));
            pogo1[11] = int.Parse((pogoInfo["att10"].ToString()).TrimEnd(removeChars).TrimStart(removeChars));
            // With a downtime, the end time lands two seconds past the minute: 90 minutes at
            // 14:20:45 ends at 15:50:02, shown as 0 days, 1 hour, 29 minutes, 17 seconds. A
            // downtime of zero or less sets the flag to 3, so Update neither counts down nor
            // refreshes.
            if (pogo1[11] > 0)
            {
                nextPogoUpdate1 = DateTime.Now.AddSeconds(-DateTime.Now.Second + 2).AddMinutes(pogo1[11]);
                int sec = (nextPogoUpdate1 - DateTime.Now).Seconds;
                int min = (nextPogoUpdate1 - DateTime.Now).Minutes;
                int hour = (nextPogoUpdate1 - DateTime.Now).Hours;
                int day = (nextPogoUpdate1 - DateTime.Now).Days;
                pogoTimers[0] = day;
                pogoTimers[1] = hour;
                pogoTimers[2] = min;
                pogoTimers[3] = sec;
                pogoupdate1 = 1;
            }
            else
            {
                pogoupdate1 = 3;
            }
            Debug.LogWarning("Pogo" + _num + " info updated");
        }
        else if (_num == 2)
        {
            pogo2[0] = int.Parse((pogoInfo["level"].ToString()).TrimEnd(removeChars).TrimStart(removeChars));
            pogo2[1] = int.Parse((pogoInfo["points"].ToString()).TrimEnd(removeChars).TrimStart(removeChars));
            pogo2[2] = int.Parse((pogoInfo["att1"].ToString()).TrimEnd(removeChars).TrimStart(removeChars));
            pogo2[3] = int.Parse((pogoInfo["att2"].ToString()).TrimEnd(removeChars).TrimStart(removeChars));
            pogo2[4] = int.Parse((pogoInfo["att3"].ToString()).TrimEnd(removeChars).TrimStart(removeChars));
            pogo2[5] = int.Parse((pogoInfo["att4"].ToString()).TrimEnd(removeChars).TrimStart(removeChars));
            pogo2[6] = int.Parse((pogoInfo["att5"].ToString()).TrimEnd(removeChars).TrimStart(removeChars));
            pogo2[7] = int.Parse((pogoInfo["att6"].ToString()).TrimEnd(removeChars).TrimStart(removeChars));
            pogo2[8] = int.Parse((pogoInfo["att7"].ToString()).TrimEnd(removeChars).TrimStart(removeChars));
            pogo2[9] = int.Parse((pogoInfo["att8"].ToString()).TrimEnd(removeChars).TrimStart(removeChars));
            pogo2[10] = int.Parse((pogoInfo["att9"].ToString()).TrimEnd(removeChars).TrimStart(removeChars));
            pogo2[11] = int.Parse((pogoInfo["att10"].ToString()).TrimEnd(removeChars).TrimStart(removeChars));
            if (pogo2[11] > 0)
            {
                nextPogoUpdate2 = DateTime.Now.AddSeconds(-DateTime.Now.Second + 2).AddMinutes(pogo2[11]);
                int sec = (nextPogoUpdate2 - DateTime.Now).Seconds;
                int min = (nextPogoUpdate2 - DateTime.Now).Minutes;
                int hour = (nextPogoUpdate2 - DateTime.Now).Hours;
                int day = (nextPogoUpdate2 - DateTime.Now).Days;
                pogoTimers[4] = day;
                pogoTimers[5] = hour;
                pogoTimers[6] = min;
                pogoTimers[7] = sec;
                pogoupdate2 = 1;
            }
            else
            {
                pogoupdate2 = 3;
            }
            Debug.LogWarning("Pogo" + _num + " info updated");
        }
        else if (_num == 3)
        {
            pogo3[0] = int.Parse((pogoInfo["level"].ToString()).TrimEnd(removeChars).TrimStart(removeChars));
            pogo3[1] = int.Parse((pogoInfo["points"].ToString()).TrimEnd(removeChars).TrimStart(removeChars));
            pogo3[2] = int.Parse((pogoInfo["att1"].ToString()).TrimEnd(removeChars).TrimStart(removeChars));
            pogo3[3] = int.Parse((pogoInfo["att2"].ToString()).TrimEnd(removeChars).TrimStart(removeChars));
            pogo3[4] = int.Parse((pogoInfo["att3"].ToString()).TrimEnd(removeChars).TrimStart(removeChars));
            pogo3[5] = int.Parse((pogoInfo["att4"].ToString()).TrimEnd(removeChars).TrimStart(removeChars));
            pogo3[6] = int.Parse((pogoInfo["att5"].ToString()).TrimEnd(removeChars).TrimStart(removeChars));
            pogo3[7] = int.Parse((pogoInfo["att6"].ToString()).TrimEnd(removeChars).TrimStart(removeChars));
            pogo3[8] = int.Parse((pogoInfo["att7"].ToString()).TrimEnd(removeChars).TrimStart(removeChars));
            pogo3[9] = int.Parse((pogoInfo["att8"].ToString()).TrimEnd(removeChars).TrimStart(removeChars));
            pogo3[10] = int.Parse((pogoInfo["att9"].ToString()).TrimEnd(removeChars).TrimStart(removeChars));
            pogo3[11] = int.Parse((pogoInfo["att10"].ToString()).TrimEnd(removeChars).TrimStart(removeChars));
            if (pogo3[11] > 0)
            {
                nextPogoUpdate3 = DateTime.Now.AddSeconds(-DateTime.Now.Second + 2).AddMinutes(pogo3[11]);
                int sec = (nextPogoUpdate3 - DateTime.Now).Seconds;
                int min = (nextPogoUpdate3 - DateTime.Now).Minutes;
                int hour = (nextPogoUpdate3 - DateTime.Now).Hours;
                int day = (nextPogoUpdate3 - DateTime.Now).Days;
                pogoTimers[8] = day;
                pogoTimers[9] = hour;
                pogoTimers[10] = min;
                pogoTimers[11] = sec;
                pogoupdate3 = 1;
            }
            else
            {
                pogoupdate3 = 3;
            }
            Debug.LogWarning("Pogo" + _num + " info updated");
        }
        else if (_num == 4)
        {
            pogo4[0] = int.Parse((pogoInfo["level"].ToString()).TrimEnd(removeChars).TrimStart(removeChars));
            pogo4[1] = int.Parse((pogoInfo["points"].ToString()).TrimEnd(removeChars).TrimStart(removeChars));
            pogo4[2] = int.Parse((pogoInfo["att1"].ToString()).TrimEnd(removeChars).TrimStart(removeChars));
            pogo4[3] = int.Parse((pogoInfo["att2"].ToString()).TrimEnd(removeChars).TrimStart(removeChars));
            pogo4[4] = int.Parse((pogoInfo["att3"].ToString()).TrimEnd(removeChars).TrimStart(removeChars));
            pogo4[5] = int.Parse((pogoInfo["att4"].ToString()).TrimEnd(removeChars).TrimStart(removeChars));
            pogo4[6] = int.Parse((pogoInfo["att5"].ToString()).TrimEnd(removeChars).TrimStart(removeChars));
            pogo4[7] = int.Parse((pogoInfo["att6"].ToString()).TrimEnd(removeChars).TrimStart(removeChars));
            pogo4[8] = int.Parse((pogoInfo["att7"].ToString()).TrimEnd(removeChars).TrimStart(removeChars));
            pogo4[9] = int.Parse((pogoInfo["att8"].ToString()).TrimEnd(removeChars).TrimStart(removeChars));
            pogo4[10] = int.Parse((pogoInfo["att9"].ToString()).TrimEnd(removeChars).TrimStart(removeChars));
            pogo4[11] = int.Parse((pogoInfo["att10"].ToString()).TrimEnd(removeChars).TrimStart(removeChars));
            if (pogo4[11] > 0)
            {
                nextPogoUpdate4 = DateTime.Now.AddSeconds(-DateTime.Now.Second + 2).AddMinutes(pogo4[11]);
                int sec = (nextPogoUpdate4 - DateTime.Now).Seconds;
                int min = (nextPogoUpdate4 - DateTime.Now).Minutes;
                int hour = (nextPogoUpdate4 - DateTime.Now).Hours;
                int day = (nextPogoUpdate4 - DateTime.Now).Days;
                pogoTimers[12] = day;
                pogoTimers[13] = hour;
                pogoTimers[14] = min;
                pogoTimers[15] = sec;
                pogoupdate4 = 1;
            }
            else
            {
                pogoupdate4 = 3;
            }
            Debug.LogWarning("Pogo" + _num + " info updated");
        }
        else
        {
            // A number outside 1 to 4 only logs a warning, and the parsed reply is dropped.
            Debug.LogWarning("UpdatePogo received invalid _num");
        }
    }

    /// <summary>
    /// Sends a goods change and takes the new ticket count from the reply instead of asking for a
    /// refresh. pogoCoin is only logged.
    /// </summary>
    public void VirtualGoods(string _good, int _amount, string _todo) //Used for refreshing energy, converting gold to a temp item or key etc
    {
        new LogEventRequest().SetEventKey("Evnt_vg").SetEventAttribute("Evnt_vg_name", _good).SetEventAttribute("Evnt_vg_amount", _amount).SetEventAttribute("Evnt_vg_function", _todo)
            .Send((response) =>
                 {
                     if (response.HasErrors)
                     {
                         Debug.LogError("Error handling virtual goods! " + _todo + " " + _good + " : " + _amount);
                     }
                     else
                     {
                         Debug.Log("Handeled Virtualgoods" + _todo + " " + _good + " : " + _amount);
                         Debug.LogWarning("Request update by VirtualGoods()");
                         // Drops the reply text's first nine characters and its last one before
                         // parsing. A reply shorter than ten characters makes Substring throw.
                         JSONNode response_node = JSONNode.Parse(response.ScriptData.JSON.Substring(9, response.ScriptData.JSON.Length - 10));

                         if (response_node["pogoTicket"].Value != string.Empty)
                         {
                             Debug.LogWarning("ticket: " + response_node["pogoTicket"].ToString());
                             // Value gives the bare text, so no quote trimming is needed here.
                             virtualGoods[0] = int.Parse(response_node["pogoTicket"].Value);
                         }
                         else
                         {
                             Debug.LogWarning("VirtualGoods found no tickets!");
                             virtualGoods[0] = 0;
                         }

                         if(response_node["pogoCoin"].Value != string.Empty)
                         {
                             Debug.LogWarning("coin: " + response_node["pogoCoin"].ToString());
                         }
                     }
                 });
    }

    /// <summary>
    /// Works like the three-argument overload, but also tells the server whether this level start
    /// counts for the bonus.
    /// </summary>
    public void VirtualGoods(string _good, int _amount, string _todo, string _startedlvl) //Used with level starting to count energy use
    {

        // The bonus flag is kept only when tickets exactly equal the energy cap; with 14 tickets
        // and a cap of 15 it is forced to "false".
        if (virtualGoods[0] != energyCap) //if start of level with not max energy = bonus off
        {
            _startedlvl = "false";
        }

        new LogEventRequest().SetEventKey("Evnt_vg").SetEventAttribute("Evnt_vg_name", _good).SetEventAttribute("Evnt_vg_amount", _amount).SetEventAttribute("Evnt_vg_function", _todo).SetEventAttribute("Evnt_vg_level", _startedlvl)
            .Send((response) =>
            {
                if (response.HasErrors)
                {
                    Debug.LogError("Error handling virtual goods! " + _todo + " " + _good + " : " + _amount);
                }
                else
                {
                    Debug.Log("Handeled Virtualgoods" + _todo + " " + _good + " : " + _amount);
                    Debug.LogWarning("Request update by VirtualGoods()");
                    // A bonus start moves the next timed refresh to four minutes ahead, two
                    // seconds past the minute: 10:15:40 becomes 10:19:02.
                    if(_startedlvl == "true")
                    {
                        nextUpdate = DateTime.Now.AddSeconds(-DateTime.Now.Second + 2).AddMinutes(4); 
                    }
                    JSONNode response_node = JSONNode.Parse(response.ScriptData.JSON.Substring(9, response.ScriptData.JSON.Length - 10));

                    if (response_node["pogoTicket"].Value != string.Empty)
                    {
                        Debug.LogWarning("ticket: " + response_node["pogoTicket"].ToString());
                        virtualGoods[0] = int.Parse(response_node["pogoTicket"].Value);
                    }
                    else
                    {
                        Debug.LogWarning("VirtualGoods found no tickets!");
                        virtualGoods[0] = 0;
                    }

                    if (response_node["pogoCoin"].Value != string.Empty)
                    {
                        Debug.LogWarning("coin: " + response_node["pogoCoin"].ToString());
                    }
                }
            });
    }

    /// <summary>
    /// Does nothing while logged out. On success all four pogos are refreshed, not only the
    /// upgraded one.
    /// </summary>
    public void PogoUpgrade(int _num) //used to upgrade pogo
    {
        if (loggedIn)
        {
            new LogEventRequest().SetEventKey("Evnt_pogoup").SetEventAttribute("Evnt_pogoup_num", _num)
                .Send((response) =>
                {
                    if (response.HasErrors)
                    {
                        Debug.LogWarning("Error upgrading pogo!");
                    }
                    else
                    {
                        RequestUpdate("pogo");
                        Debug.LogWarning("Pogo upgrade queued");
                    }
                });
        }
    }

    /// <summary>
    /// The name sent is "pogo" plus the number, for example "pogo2", and the reply goes straight to
    /// UpdatePogo with the same number.
    /// </summary>
    public void PogoStats(int _pogoNum) //Used when there is a need to update pogo stats (due to level end, upgrade, creation of new stuff)
    {
        new LogEventRequest().SetEventKey("Evnt_pogo").SetEventAttribute("Evnt_pogo_item", "pogo" + _pogoNum)
            .Send((response) =>
            {
                if (response.HasErrors)
                {
                    Debug.Log("PogoStats(update) error! " + response.Errors);
                }
                else
                {
                    UpdatePogo(_pogoNum, response.ScriptData.JSON);
                    Debug.LogWarning("PogoStats update done!");
                }
            });
    }

    /// <summary>
    /// Sends either a level or a points amount for one pogo, chosen by _toDo. Any other value sends
    /// nothing and logs a warning.
    /// </summary>
    public void PogoStats(int _pogoNum, string _toDo, int _amount) //Used when we want to update amounts of points, or levels
    {
        if (_toDo == "level")
        {
            new LogEventRequest().SetEventKey("Evnt_pogo").SetEventAttribute("Evnt_pogo_item", "pogo" + _pogoNum).SetEventAttribute("Evnt_pogo_lvl", _amount)
                .Send((response) =>
                {
                    if (response.HasErrors)
                    {
                        Debug.Log("PogoStats(level) error! " + response.Errors);
                    }
                    else
                    {
                        UpdatePogo(_pogoNum, response.ScriptData.JSON);
                        Debug.LogWarning("PogoStats lvldone!");
                    }
                });
        }
        else if (_toDo == "points")
        {
            new LogEventRequest().SetEventKey("Evnt_pogo").SetEventAttribute("Evnt_pogo_item", "pogo" + _pogoNum).SetEventAttribute("Evnt_pogo_point", _amount)
                .Send((response) =>
                {
                    if (response.HasErrors)
                    {
                        Debug.Log("PogoStats(points) error! " + response.Errors);
                    }
                    else
                    {
                        UpdatePogo(_pogoNum, response.ScriptData.JSON);
                        Debug.LogWarning("PogoStats points done!");
                    }
                });
        }
        else
        {
            Debug.LogWarning("PogoStats(lvl/points) got invalid _toDo!");
        }
    }

    /// <summary>
    /// Sends level, points and att1 to att5 together; att6 to att10 are not part of this request.
    /// The reply then overwrites all twelve slots.
    /// </summary>
    public void PogoStats(int _pogoNum, int _lvl, int _points, int _att1, int _att2, int _att3, int _att4, int _att5) //Used to update all the stats at once
    {
        new LogEventRequest().SetEventKey("Evnt_pogo")
            .SetEventAttribute("Evnt_pogo_item","pogo" + _pogoNum)
            .SetEventAttribute("Evnt_pogo_lvl", _lvl)
            .SetEventAttribute("Evnt_pogo_point", _points)
            .SetEventAttribute("Evnt_pogo_att1", _att1)
            .SetEventAttribute("Evnt_pogo_att2", _att2)
            .SetEventAttribute("Evnt_pogo_att3", _att3)
            .SetEventAttribute("Evnt_pogo_att4", _att4)
            .SetEventAttribute("Evnt_pogo_att5", _att5)
            .Send((response) =>
            {
                if (response.HasErrors)
                {
                    Debug.Log("PogoStats(1-5) error! " + response.Errors);
                }
                else
                {
                    UpdatePogo(_pogoNum, response.ScriptData.JSON);
                    Debug.LogWarning("PogoStats(1-5) done!");
                }
            });
    }

    /// <summary>
    /// The local cap changes only after the server accepts; on error it keeps its old value.
    /// </summary>
    public void EnergyCap(int _amount) //Used to change energy cap based on what multipliers the player currently has
    {
        new LogEventRequest().SetEventKey("Evnt_energyCap").SetEventAttribute("Evnt_energyCap_amount", _amount)
            .Send((response) =>
            {
                if (response.HasErrors)
                {
                    Debug.LogError("Error changing energy cap! " + response.Errors);
                }
                else
                {
                    Debug.LogWarning("Energy cap changed to " + _amount);
                    energyCap = _amount;
                }
            });
    }

    /// <summary>
    /// Registers with GCM only when no registration is stored, then sends the backend this device's
    /// push id with the OS set to ANDROID. It runs after each successful normal login.
    /// </summary>
    void GCMstart() //Registers the device for GCM push notifications
    {
        Debug.LogWarning("next is GCM");

        string[] senderIds = { "YOUR_GCM_SENDER_ID" };
        if (GCM.IsRegistered()) //to prevent having to get a new token on each Unity start-up
        {
            if (!GCM.IsRegisteredOnServer())
            {
                GCM.SetRegisteredOnServer(true);
            }
        }
        else
        {
            GCM.Register(senderIds);
            GCM.SetRegisteredOnServer(true);
        }

        // Reads the registration id right after the registration step and sends it in the same
        // call.
        new LogEventRequest().SetEventKey("PushRegistrationRequest")
            .SetEventAttribute("deviceOS", "ANDROID")
            .SetEventAttribute("pushId", GCM.GetRegistrationId()).Send((responseee) =>
        {
            if (responseee.HasErrors)
            {
                Debug.LogWarning("GCM error " + responseee.Errors.JSON);
            }
            else
            {
                Debug.LogWarning("GCM pushnotification registered for " + GCM.GetRegistrationId());
            }
        });
    }

    string Password() //Made at random once for this install and kept in PlayerPrefs, so knowing a device id or a name is not enough to log in
    {
        if (!PlayerPrefs.HasKey("password"))
        {
            PlayerPrefs.SetString("password", Guid.NewGuid().ToString("N"));
            PlayerPrefs.Save();
        }
        return PlayerPrefs.GetString("password");
    }

    /// <summary>
    /// Uses the device identifier as the user name, with the stored password. A failed login is
    /// treated as a new device: it registers with an empty display name and logs in again. Either
    /// success path runs the full refresh, sets loggedIn and registers for push. An empty device
    /// identifier does nothing.
    /// </summary>
    public void Login() //Login based on unique device identifier, backup is to register that and login if not found
    {
        user = SystemInfo.deviceUniqueIdentifier;
        if (user != string.Empty)
        {
            Debug.Log("Logging in...");
            new AuthenticationRequest().SetUserName(user).SetPassword(Password()).Send((response) =>
            {
                if (response.HasErrors)
                {
                    // The account starts with an empty display name, which NameChange can set
                    // later.
                    new RegistrationRequest().SetDisplayName("").SetUserName(user).SetPassword(Password()).Send((responsee) =>
                    {
                        if (responsee.HasErrors)
                        {
                            Debug.LogError("Error logging in! " + user);
                        }
                        else
                        {
                            Debug.LogWarning("Registered username " + user);
                            new AuthenticationRequest().SetUserName(SystemInfo.deviceUniqueIdentifier).SetPassword(Password()).Send((responseee) =>
                            {
                                if (!responseee.HasErrors)
                                {
                                    Debug.LogWarning("Logged in as " + user);
                                    Debug.LogWarning("Request update by Login()");
                                    RequestUpdate();
                                    usernameHolder.text = "Logged in as " + responseee.DisplayName;
                                    loggedIn = true;
                                    GCMstart();
                                }
                            });

                        }
                    });
                }
                else
                {
                    Debug.LogWarning("Logged in as " + user);
                    Debug.LogWarning("Request update by Login()");
                    RequestUpdate();
                    usernameHolder.text = "Logged in as " + response.DisplayName;
                    loggedIn = true;

                    GCMstart();
                }
            });
        }
    }

    /// <summary>
    /// Ignored while logged out. On success, a currency refresh reads the new display name back
    /// into user and the username label.
    /// </summary>
    public void NameChange(string _newname) //Used to set username
    {
        if(loggedIn)
        {
            new ChangeUserDetailsRequest().SetDisplayName(_newname).Send((response) =>
            {
                if(response.HasErrors)
                {
                    Debug.LogError("Name change error: " + response.Errors);
                }
                else
                {
                    Debug.LogWarning("Name change successful");
                    RequestUpdate("currency");
                }
            });
        } 
    }

    /// <summary>
    /// The account name is the amb_testingS prefix plus the device identifier, and _user is used
    /// only as the display name at registration. After a new registration the full refresh is
    /// requested. A login to an existing account does no refresh; it only sets the login state and
    /// amb_status to 1.
    /// </summary>
    public void AMB_Login(string _user)//For AMB login, using inputed name as display name
    {
        user = amb_testingS + SystemInfo.deviceUniqueIdentifier;
        if (user != string.Empty)
        {
            new AuthenticationRequest().SetUserName(user).SetPassword(Password()).Send((response) =>
            {
                if (response.HasErrors)
                {
                    // amb_signin shows progress and errors to the player at each step.
                    amb_signin.text = "Creating a new account...";
                    new RegistrationRequest().SetDisplayName(_user).SetUserName(user).SetPassword(Password()).Send((responsee) =>
                    {
                        if (responsee.HasErrors)
                        {
                            Debug.LogError("Error logging in! " + user);
                            amb_signin.text = "Error making a new account! Try again";
                        }
                        else
                        {
                            Debug.LogWarning("Registered username " + user);
                            new AuthenticationRequest().SetUserName(user).SetPassword(Password()).Send((responseee) =>
                            {
                                if (responseee.HasErrors)
                                {
                                    Debug.LogError(responseee.Errors);
                                }
                                else if (!responseee.HasErrors)
                                {
                                    Debug.LogWarning("Logged in as " + _user);
                                    Debug.LogWarning("Request update by AMB_Login()");
                                    RequestUpdate();
                                    usernameHolder.text = "Logged in as " + responseee.DisplayName;
                                    user = responseee.DisplayName;
                                    amb_start.SetActive(false);
                                    amb_status = 1;
                                    loggedIn = true;
                                    playerID = responseee.UserId;
                                }
                            });

                        }
                    });
                }
                else
                {
                    amb_signin.text = "Logged in";
                    Debug.LogWarning("Logged in as " + user);
                    usernameHolder.text = "Logged in as " + response.DisplayName;
                    user = response.DisplayName;
                    amb_start.SetActive(false);
                    amb_status = 1;
                    loggedIn = true;
                    playerID = response.UserId;
                }
            });
        }
    }

    /// <summary>
    /// The typed name serves as both user name and display name, with this install's password. Once
    /// logged in, the stored amb_testTime is submitted through AddLevelTime for the current lvlNum.
    /// This path does not set loggedIn.
    /// </summary>
    public void AMB_TestSubmit(string _user) //used when the player inputs during AMB test mode
    {
        if (_user != string.Empty)
        {
            new AuthenticationRequest().SetUserName(_user).SetPassword(Password()).Send((response) =>
            {
                if (response.HasErrors)
                {
                    new RegistrationRequest().SetDisplayName(_user).SetUserName(_user).SetPassword(Password()).Send((responsee) =>
                    {
                        if (responsee.HasErrors)
                        {
                            // The message object is switched on first because Start hides it.
                            amb_testTextObj.SetActive(true);
                            Debug.LogError("Error logging in! " + _user);
                            amb_testText.text = "Error making a new account! Try again";
                        }
                        else
                        {
                            Debug.LogWarning("Registered username " + _user);
                            new AuthenticationRequest().SetUserName(_user).SetPassword(Password()).Send((responseee) =>
                            {
                                if (!responseee.HasErrors)
                                {
                                    AddLevelTime(amb_testTime);
                                    user = _user;
                                }
                            });
                        }
                    });
                }
                else
                {
                    AddLevelTime(amb_testTime);
                    user = _user;
                }
            });

        }
    }

    /// <summary>
    /// Tries the same prefixed device account as AMB_Login, without a display name. If it fails,
    /// the start panel is shown so the player can enter a name. If it succeeds, the full refresh
    /// runs and the panel is hidden.
    /// </summary>
    public void AMB_Signin() //Used incase of player returning to the site after finish
    {
        user = amb_testingS + SystemInfo.deviceUniqueIdentifier;
        new AuthenticationRequest().SetUserName(user).SetPassword(Password()).Send((response) =>
        {
            if (response.HasErrors)
            {
                amb_start.SetActive(true);
            }
            else
            {
                Debug.LogWarning("Logged in as " + response.DisplayName);
                Debug.LogWarning("Request update by Login()");
                RequestUpdate();
                usernameHolder.text = "Logged in as " + response.DisplayName;
                loggedIn = true;
                amb_status = 1;
                amb_start.SetActive(false);
                playerID = response.UserId;
            }
        });
    }

    
}
