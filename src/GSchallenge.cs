/*
 * Keeps one player's challenge state in two directions, sharing flags with GSsimple. Sending: the
 * name, level and message setters fill the outgoing fields, and StartChallenge resolves the name
 * to a user ID and raises GSsimple.challenge. Update then locks challengedLevel to the level the
 * player enters, and SendChallengeTime creates the challenge and logs the time. Receiving:
 * Challenged searches running challenges for one where this player moves next and stores its ID,
 * level and opponent time, and AnswerChallengeTime logs the player's own time against it. Leaving
 * the locked level, or a failed user lookup, calls ChallengeReset.
 */
using UnityEngine;
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;
using UnityEngine.UI;
using SimpleJSON;
using GameSparks.Api.Messages;
using System.Collections.Generic;
using Prime31;

public class GSchallenge : MonoBehaviour {
	
	/// <summary>
	/// Reassigned in Awake and again every frame in Update, so it points at whichever component
	/// last ran.
	/// </summary>
	public static GSchallenge instance;
	public GameObject challengeUI;
	/// <summary>
	/// The received fields describe the incoming challenge filled by Challenged; the challenged
	/// fields describe the outgoing one. Update also writes challengedLevel when it locks a level
	/// for either direction.
	/// </summary>
	public int receivedLevel, receivedTime, challengedLevel, challengedTime;
	/// <summary>
	/// GameSparks user IDs to challenge. StartChallenge fills the list and ChallengeReset empties
	/// it.
	/// </summary>
	public List<string> user_id;
	public string receivedID = string.Empty;
	public string receivedName = string.Empty;
	public string receivedMsg = string.Empty;
	public string receivedDate = string.Empty;
	public string challengedUser = string.Empty;
	public string challengedMessage = string.Empty;
	

	void Awake()
	{
		instance = this;
	}
	
	void Update()
	{
		instance = this;
		// Pressing Y runs the incoming-challenge search at once.
		if(Input.GetKeyDown(KeyCode.Y))
		{
			Challenged();
		}
		// Locks the level once a challenge is active and a level is chosen (lvlNum > 0). For
		// example, with challenge set, lvlNum 2 sets runningChallenge and challengedLevel to 2. If
		// lvlNum later reads 3, or 0 as GiveActionsToButton sets it, the else branch resets
		// everything.
		if(GSsimple.instance.challenge && GSsimple.instance.lvlNum > 0 && !GSsimple.instance.runningChallenge)
		{
			GSsimple.instance.runningChallenge = true;
			challengedLevel = GSsimple.instance.lvlNum;
		}
		else if(GSsimple.instance.runningChallenge && GSsimple.instance.lvlNum != challengedLevel)
		{
			Debug.Log("challenge reset, invalid level selected");
			ChallengeReset();
		}
		// Applies the same lock for a received challenge. It also writes challengedLevel, which
		// its else branch compares against.
		if(GSsimple.instance.challenged && GSsimple.instance.lvlNum > 0 && !GSsimple.instance.runningChallenged)
		{
			GSsimple.instance.runningChallenged = true;
			challengedLevel = GSsimple.instance.lvlNum;
		}
		else if(GSsimple.instance.runningChallenged && GSsimple.instance.lvlNum != challengedLevel)
		{
			Debug.Log("challenge reset, invalid level selected");
			ChallengeReset();
		}

	}

	/// <summary>
	/// Clears the outgoing fields, the user ID list and all four GSsimple challenge flags, ending
	/// both directions at once. The received fields are kept.
	/// </summary>
	void ChallengeReset()
	{
		challengedLevel = 0;
		challengedMessage = string.Empty;
		challengedTime = 0;
		challengedUser = string.Empty;
		GSsimple.instance.challenge = false;
		GSsimple.instance.runningChallenge = false;
		GSsimple.instance.challenged = false;
		GSsimple.instance.runningChallenged = false;
		user_id.Clear();
		Debug.LogWarning("Challenge stats resetted!");
		
	}
	
	public void ChallengedUser (string _name) 
	{
		challengedUser = _name;
	}
	
	public void ChallengedLevel (string _level) 
	{
		// int.Parse throws a FormatException for text that is not a whole number, leaving
		// challengedLevel unchanged.
		challengedLevel = int.Parse(_level);
	}
	
	public void ChallengedMessage (string _msg) 
	{
		challengedMessage = _msg;
	}
	
	public void StartChallenge()
	{

		Debug.LogWarning("Finding ID...");
		// Proceeds only when logged in, no outgoing challenge is already active and a name is set;
		// otherwise the state is reset.
		if(GSsimple.instance.loggedIn && !GSsimple.instance.challenge && challengedUser != string.Empty)
		{
			// Sends the name as an event attribute and expects script data holding result and
			// userID. The reply arrives later in the callback, so challenge stays false until
			// then.
			new LogEventRequest().SetEventKey("Evnt_otherID").SetEventAttribute("Evnt_otherID_user", challengedUser).Send((response) =>
		    {
				if (response.HasErrors) 
				{
					Debug.LogWarning("Challenge() couldn't find user!");
					Debug.Log("challenge reset, invalid user");
					ChallengeReset();
				} 
				else 
				{
					JSONNode jsonParse = JSON.Parse(response.ScriptData.JSON);
						
					// SimpleJSON's ToString output is trimmed of GSsimple.instance.removeChars at
					// both ends before it is compared with Found.
					if(jsonParse["result"].ToString().TrimStart(GSsimple.instance.removeChars).TrimEnd(GSsimple.instance.removeChars) == "Found")
					{
						// The ID is appended rather than replacing earlier entries. Raising
						// challenge here is what lets Update lock a level.
						user_id.Add(jsonParse["userID"].ToString().TrimStart(GSsimple.instance.removeChars).TrimEnd(GSsimple.instance.removeChars));
						Debug.LogWarning("User found, proceed to record time!");
						GSsimple.instance.challenge = true;
					}
					else
					{
						Debug.LogWarning("User search scriptdata: " + jsonParse["result"].ToString().TrimStart(GSsimple.instance.removeChars).TrimEnd(GSsimple.instance.removeChars));
						Debug.Log("challenge reset, invalid user search data");
						ChallengeReset();
					}
				}
		  });
	  }
	  else
	  {
		Debug.Log("challenge reset, search id not logged in");
		ChallengeReset();
	  }
	}
		
	public void SendChallengeTime (int _time) 
	{
		challengedTime = _time;
		// Needs a locked level (runningChallenge) as well as an active challenge; otherwise the
		// state is reset and nothing is sent.
		if(GSsimple.instance.loggedIn && GSsimple.instance.challenge && GSsimple.instance.runningChallenge)
		{
			// Names depend on the level: for challengedLevel 3 the short code is chall_lvl3, the
			// event key Evnt_lvltime3 and the time attribute Evnt_lvltime3_time. The challenge
			// ends at local midnight after today and allows one attempt.
			new CreateChallengeRequest().SetChallengeShortCode("chall_lvl" + challengedLevel).SetUsersToChallenge(user_id)
			.SetEndTime(System.DateTime.Today.AddDays(1))
			.SetChallengeMessage(challengedMessage)
			.SetMaxAttempts(1).Send((responsee) =>
		    {
				if (responsee.HasErrors) 
				{
					Debug.LogWarning("Error sending challenge! " + challengedUser + " " + responsee.Errors.JSON);
				} 
				else 
				{
					JSONNode jsonParse = JSON.Parse(responsee.ScriptData.JSON);
					
					// The new instance ID from the script data is needed before the time can be
					// logged, so the second request runs inside the first callback.
					string _id = jsonParse["challengeID"].ToString().TrimStart(GSsimple.instance.removeChars).TrimEnd(GSsimple.instance.removeChars);
					
					new LogChallengeEventRequest().SetChallengeInstanceId(_id)
					.SetEventKey("Evnt_lvltime" + challengedLevel)
					.SetEventAttribute("Evnt_lvltime" + challengedLevel + "_time", challengedTime)
					.Send((responseee) =>
					{
						if (responseee.HasErrors) 
						{
							Debug.LogWarning("Error sending challenge time! " + responseee.Errors);
						} 
						else 
						{
							Debug.LogWarning("Challenge time send to " + challengedUser + "!");
						}
					});
				}
			});
		}
		else
		{
			Debug.Log("challenge reset, sendchallenge not logged in");
			ChallengeReset();
		}
	}
	
	public void Challenged()
	{
		// Searches chall_lvl1 to chall_lvl4 in that order, and no other short codes. Each request
		// is sent from the previous callback and only while GSsimple.challenged is still false, so
		// the search stops at the first level holding a running challenge where this player is
		// NextPlayer. An error response sets challenged to false and ends the chain.
		Debug.LogWarning("Requesting challenge...");
			// Each level's query asks for up to 100 running instances.
			new ListChallengeRequest().SetShortCode("chall_lvl1").SetState("RUNNING").SetEntryCount(100).Send((response) =>
			{
				if (response.HasErrors) 
				{
					Debug.Log ("Error getting challenges");
					GSsimple.instance.challenged = false;
				} 
				else 
				{
					// The first matching instance wins; break stops the scan of that result list.
					foreach(ListChallengeResponse._Challenge challenge_ in response.ChallengeInstances)
					{
						if(challenge_.NextPlayer == GSsimple.instance.playerID)
						{
							receivedID 		= challenge_.ChallengeId;
							receivedName 	= challenge_.Challenger.Name;
							receivedMsg 	= challenge_.ChallengeMessage;
							receivedDate 	= challenge_.EndDate.ToString();
							
							

							GSsimple.instance.challenged = true;
							
							// The script data gives the opponent's time under player1 and the
							// level under level. int.Parse throws if either is not a whole number
							// after trimming.
							JSONNode jsonParse = JSON.Parse(challenge_.ScriptData.JSON);
							
							if(jsonParse != string.Empty)
							{
								Debug.LogWarning(jsonParse["player1"].ToString().TrimStart(GSsimple.instance.removeChars).TrimEnd(GSsimple.instance.removeChars));
								receivedTime = int.Parse(jsonParse["player1"].ToString().TrimStart(GSsimple.instance.removeChars).TrimEnd(GSsimple.instance.removeChars));
								receivedLevel = int.Parse(jsonParse["level"].ToString().TrimStart(GSsimple.instance.removeChars).TrimEnd(GSsimple.instance.removeChars));	
							}
							
							break;
						}
							
					}
				
					// Later levels are queried only when this result list had no match.
					if(!GSsimple.instance.challenged)
					{
						// Each nested block repeats the level 1 matching and parsing with the next
						// short code.
						new ListChallengeRequest().SetShortCode("chall_lvl2").SetState("RUNNING").SetEntryCount(100).Send((responsee) =>
						{
							if (responsee.HasErrors) 
							{
								Debug.Log ("Error getting challenges");
								GSsimple.instance.challenged = false;
							} 
							else 
							{
									foreach(ListChallengeResponse._Challenge challenge_ in responsee.ChallengeInstances)
									{
										if(challenge_.NextPlayer == GSsimple.instance.playerID)
										{
											receivedID 		= challenge_.ChallengeId;
											receivedName 	= challenge_.Challenger.Name;
											receivedMsg 	= challenge_.ChallengeMessage;
											receivedDate 	= challenge_.EndDate.ToString();
											
											GSsimple.instance.challenged = true;
											
											JSONNode jsonParse = JSON.Parse(challenge_.ScriptData.JSON);
											
											if(jsonParse != string.Empty)
											{
												Debug.LogWarning(jsonParse["player1"].ToString().TrimStart(GSsimple.instance.removeChars).TrimEnd(GSsimple.instance.removeChars));
												receivedTime = int.Parse(jsonParse["player1"].ToString().TrimStart(GSsimple.instance.removeChars).TrimEnd(GSsimple.instance.removeChars));	
												receivedLevel = int.Parse(jsonParse["level"].ToString().TrimStart(GSsimple.instance.removeChars).TrimEnd(GSsimple.instance.removeChars));
											}
											
											break;
										}
											
									}
									if(!GSsimple.instance.challenged)
									{
										new ListChallengeRequest().SetShortCode("chall_lvl3").SetState("RUNNING").SetEntryCount(100).Send((responseee) =>
										{
											if (responseee.HasErrors) 
											{
												Debug.Log ("Error getting challenges");
												GSsimple.instance.challenged = false;
											} 
											else 
											{
													foreach(ListChallengeResponse._Challenge challenge_ in responseee.ChallengeInstances)
													{
														if(challenge_.NextPlayer == GSsimple.instance.playerID)
														{
															receivedID 		= challenge_.ChallengeId;
															receivedName 	= challenge_.Challenger.Name;
															receivedMsg 	= challenge_.ChallengeMessage;
															receivedDate 	= challenge_.EndDate.ToString();
															
															GSsimple.instance.challenged = true;
															
															JSONNode jsonParse = JSON.Parse(challenge_.ScriptData.JSON);
															
															if(jsonParse != string.Empty)
															{
																Debug.LogWarning(jsonParse["player1"].ToString().TrimStart(GSsimple.instance.removeChars).TrimEnd(GSsimple.instance.removeChars));
																receivedTime = int.Parse(jsonParse["player1"].ToString().TrimStart(GSsimple.instance.removeChars).TrimEnd(GSsimple.instance.removeChars));	
																receivedLevel = int.Parse(jsonParse["level"].ToString().TrimStart(GSsimple.instance.removeChars).TrimEnd(GSsimple.instance.removeChars));
															}
															
															break;
														}
															
													}
													if(!GSsimple.instance.challenged)
													{
														new ListChallengeRequest().SetShortCode("chall_lvl4").SetState("RUNNING").SetEntryCount(100).Send((responseeee) =>
														{
															if (responseeee.HasErrors) 
															{
																Debug.Log ("Error getting challenges");
																GSsimple.instance.challenged = false;
															} 
															else 
															{
																	foreach(ListChallengeResponse._Challenge challenge_ in responseeee.ChallengeInstances)
																	{
																		if(challenge_.NextPlayer == GSsimple.instance.playerID)
																		{
																			receivedID 		= challenge_.ChallengeId;
																			receivedName 	= challenge_.Challenger.Name;
																			receivedMsg 	= challenge_.ChallengeMessage;
																			receivedDate 	= challenge_.EndDate.ToString();
																			
																			GSsimple.instance.challenged = true;
																			
																			JSONNode jsonParse = JSON.Parse(challenge_.ScriptData.JSON);
																			
																			if(jsonParse != string.Empty)
																			{
																				Debug.LogWarning(jsonParse["player1"].ToString().TrimStart(GSsimple.instance.removeChars).TrimEnd(GSsimple.instance.removeChars));
																				receivedTime = int.Parse(jsonParse["player1"].ToString().TrimStart(GSsimple.instance.removeChars).TrimEnd(GSsimple.instance.removeChars));	
																				receivedLevel = int.Parse(jsonParse["level"].ToString().TrimStart(GSsimple.instance.removeChars).TrimEnd(GSsimple.instance.removeChars));
																			}
																			
																			break;
																		}
																			
																	}
															}
														});
													}
											}
										});
									}
							}
						});
					}
				}
			});
	}
	
	public void AnswerChallenge() 
	{
		if(GSsimple.instance.loggedIn)
		{
			Challenged();
			// Challenged only sends the first request. GSsimple.challenged changes later inside
			// its callbacks, so this check reads the flag as it stood before the search.
			if(GSsimple.instance.challenged)
			{
				GSsimple.instance.challenged = true;
			}
		}
	}
	
	public void AnswerChallengeTime (int _time)
	{
			// Sends only after Update has locked a level for the received challenge. The time is
			// logged on receivedID under the event key for receivedLevel, and success resets all
			// challenge state.
			if(GSsimple.instance.runningChallenged)
			{
				new LogChallengeEventRequest().SetChallengeInstanceId(receivedID).SetEventKey("Evnt_lvltime" + receivedLevel)
				.SetEventAttribute("Evnt_lvltime" + receivedLevel + "_time", _time)
				.Send((response) =>
				{
					if (response.HasErrors) 
					{
						Debug.LogWarning("Error sending challenged time! " + response.Errors.JSON);
					} 
					else 
					{
						Debug.LogWarning("Challenge completed!");
						ChallengeReset();
					}
										
				});					
			}
	}
		
}
