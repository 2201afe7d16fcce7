/*
 * Fills a rich-text UI label with one level's leaderboard each time the object is enabled.
 * GetAround asks for 20 entries around the player and falls back to the top 50 from GetLeaders
 * when that fails. Test mode goes straight to the top list and inserts a YOU line for
 * GSsimple.amb_testTime. Stored times are whole tenths of a second, shown as m:ss:t, with the
 * player's own row in bold silver.
 */
using UnityEngine;
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;
using UnityEngine.UI;
using SimpleJSON;


public class GSleaderboard : MonoBehaviour {

	public GameObject leaderObj;
	Vector2 leaderPos;
	public Text leaderText;
	string boardText;
	public bool onLoad;
	

	void Start () {
		
	}

	void OnEnable()
	{
		boardText = string.Empty;
		// Rich text must be on for the bold and color tags in the rows to render.
		leaderText.supportRichText = true;
		leaderPos = leaderObj.transform.localPosition;
		// Both lists are for GSsimple.instance.lvlNum. Test mode (onLoad with amb_test) shows the
		// top list; everything else shows the around-me list.
		if (onLoad && GSsimple.instance.amb_test)
		{
			GetLeaders (GSsimple.instance.lvlNum);
		}
		else
		{
			GetAround (GSsimple.instance.lvlNum);
		}
	}
	
	void Update () {
	
	}
	
	//Get leaderboard data for the entires around the logged in player
	public void GetAround (int _lvlnum)
	{
		boardText = "Getting leaderboard";
		new AroundMeLeaderboardRequest().SetLeaderboardShortCode("lb_lvl" + _lvlnum).SetEntryCount(20).Send((response) =>
		{
			if(response.HasErrors)
			{
				// On an error the top-50 list is requested instead, filling the same label.
				GetLeaders(_lvlnum);
			}
			else
			{
				// Records that the around-me board for level 1 or 2 loaded while amb_site is set.
				if(GSsimple.instance.amb_site && _lvlnum == 1)
				{
					GSsimple.instance.amb_siteLevel1 = true;
				}
				else if(GSsimple.instance.amb_site && _lvlnum == 2)
				{
					GSsimple.instance.amb_siteLevel2 = true;
				}
				
					boardText = string.Empty;
					Debug.LogWarning("Requesting Level " + _lvlnum + " Leaderboard stats");
					foreach(GameSparks.Api.Responses.AroundMeLeaderboardResponse._LeaderboardData data in response.Data)
					{
						float _time;
						int min, secs, mills;
						
						// Every entry must carry the level's time attribute, since a null value
						// makes .Value throw. For example, 1234 tenths gives 123.4 s: min 2, secs
						// 3 padded to 03, tenths 4, shown as 2:03:4.
						long? _t = data.GetNumberValue("Evnt_lvltime" + _lvlnum + "_time");
						_time = (_t.Value / 10.0f);
						min = (int)_time / 60;
						secs = (int)_time % 60;
						// The tenths digit is read from the stored whole tenths, which float
						// rounding cannot lower.
						mills = (int)(_t.Value % 10);
						string secString;
						// Seconds below 10 get a leading zero by hand; GetLeaders gets the same
						// result with ToString("00").
						if(secs < 10 && secs >= 0)
						{
							secString = "0" + secs.ToString();
						}
						else
						{
							secString = secs.ToString();
						}
						
						if(data.UserId == GSsimple.instance.playerID)
						{
								boardText += "<b><color=silver>#" + data.Rank.ToString() + "\t \t" + data.UserName.ToString() + "\t \t" + min.ToString() + ":" + secString + ":" + mills.ToString() + "</color></b> \n";
						}
						else
						{
								boardText += "#" + data.Rank.ToString() + "\t \t" + data.UserName.ToString() + "\t \t" + min.ToString() + ":" + secString + ":" + mills.ToString() + "\n";
						}
						
					}
					leaderText.text = boardText;
			}	
		});
	}
	
	//Get leaderboard top entries
	public void GetLeaders (int _lvlnum)
	{
		boardText = "Getting leaderboard";
		new LeaderboardDataRequest()
		.SetLeaderboardShortCode("lb_lvl" + _lvlnum).SetEntryCount(50)
		.Send((response) => 
		{
			if (response.HasErrors) 
			{
				// On failure only the error is logged, and the label keeps its previous text.
				Debug.LogError("Leaderboard top error: " + response.Errors);
			}
			else
			{
				boardText = string.Empty;
				Debug.LogWarning("Requesting Level " + _lvlnum + " Leaderboard stats");
                    bool _you = false;
					float t = 0.0f;
					// t stays 0 outside test mode, which turns off the YOU line.
					if(onLoad && GSsimple.instance.amb_test)
					{
						t = GSsimple.instance.amb_testTime;
					}
					
					foreach(LeaderboardDataResponse._LeaderboardData data in response.Data)
					{
						float _time;
						int min, secs, mills;
						
						long? _t = data.GetNumberValue("Evnt_lvltime" + _lvlnum + "_time");
						_time = (_t.Value / 10.0f);
						min = (int)_time / 60;
						secs = (int)_time % 60;
						mills = (int)(_t.Value % 10);
						
						// The YOU line is added once, just above the first row whose time is
						// greater than t; if no listed time is greater, no YOU line appears. For
						// example, t 65.37 renders as 1:05:3, with the tenths taken from the
						// fractional part.
						if(t > 0.0f && t < _time && !_you)
                        {
							int min1, secs1, mills1;
							min1 = (int)t / 60;
							secs1 = (int)t % 60;
							mills1 = (int)((t - (int)t) * 10);
							boardText += "<b><color=silver><---\t \tYOU\t \t" + min1.ToString() + ":" + secs1.ToString("00") + ":" + mills1.ToString()+ "</color></b> \n";
							_you = true;
                        }
						
						if(data.UserId == GSsimple.instance.playerID)
						{
								boardText += "<b><color=silver>#" + data.Rank.ToString() + "\t \t" + data.UserName.ToString() + "\t \t" + min.ToString() + ":" + secs.ToString("00") + ":" + mills.ToString() + "</color></b> \n";
						}
						else
						{
								boardText += "#" + data.Rank.ToString() + "\t \t" + data.UserName.ToString() + "\t \t" + min.ToString() + ":" + secs.ToString("00") + ":" + mills.ToString() + "\n";
						}
						
					}
					leaderText.text = boardText;
			}
		});
	}
}
