/*
 * Checks the map scene and its account and backend through GSsimple: sign-in per device and
 * install, experience levels, ticket checks on level entry, leaderboards, challenges, currency and
 * goods, store panels, pogo bolts, and the AMB site and test builds. Tests switch devices with
 * "device" steps and then log in again, so one session can act as several accounts in turn.
 * Several tests pass one temporary prefs file to successive Play instances, and later instances
 * must find what earlier ones saved. FinishLevel is the shared way to play level 1 to the goal and
 * come back with its results.
 */
using System.Linq;
using GameSparks.Core;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The map, the account and the backend.
public class MapTests
{
	/// <summary>
	/// A shortcut to the GSsimple singleton, read again on each access, so it reflects the instance
	/// current after each scene change.
	/// </summary>
	static GSsimple GS { get { return GSsimple.instance; } }

	// Finishes level 1 from the map, signed in, then goes back to the map.
	static void FinishLevel(Play p, float seconds = 1)
	{
		// The level is loaded only from the map. A caller already in level 1, as after Restart,
		// plays it again in place.
		if (Application.loadedLevel == 0) p.ToLevel();
		// The tutorial is turned off before StartGame, so the run reaches the ground without the
		// tutorial's steps.
		p.Do("set Tutorial Tutorial.enabled false", "send GameGUICanvas StartGame");
		Assert.True(p.Until(() => p.Physics.FirstTimeToGround));
		// seconds sets how long the player waits before the drop at x 200, and so the time
		// recorded. The test build's check for more than 3 depends on this.
		p.Do("wait " + seconds).Drop(200, 3).Do("wait 0.5");
	}

	[Fact]
	public void NewDeviceRegistersSignsInAndSyncs()
	{
		// After one second a new device is signed in with 15 tickets, a cap of 15, one unlocked
		// level and experience level 1, and its push registration has been sent.
		var p = new Play().Do("wait 1");
		Assert.True(GS.loggedIn);
		Assert.StartsWith("Logged in as", p.Text("Username"));
		Assert.Equal(15, GS.virtualGoods[0]);
		Assert.Equal(15, GS.energyCap);
		Assert.Equal(1, GS.levelsUnlocked[0]);
		Assert.Equal(1, GS.expLvl);
		Assert.True(p.Logged("\"eventKey\":\"PushRegistrationRequest\",\"deviceOS\":\"ANDROID\",\"pushId\":\"gcm-device-1\""));
		Assert.True(GS.updated);
		p.Do("send StoreCanvas ShutPanel XpPanel", "wait 0.1");
		Assert.Equal("15/15", p.Text("TicketsText"));

		p.Do("send GameSparks NameChange Alice", "wait 0.5");
		Assert.Equal("Logged in as Alice", p.Text("Username"));
		// The first login on a new device registers a second username. Going back to device-1
		// registers nothing more and keeps the changed name.
		p.Do("device other", "send GameSparks Login", "wait 0.5");
		Assert.Equal(2, p.Count("Registered username"));
		p.Do("device device-1", "send GameSparks Login", "wait 0.5");
		Assert.Equal(2, p.Count("Registered username"));
		Assert.Equal("Logged in as Alice", p.Text("Username"));

		// Another install knows the device id, but not this install's password.
		p.AsOtherInstall("send GameSparks Login", "wait 0.5");
		Assert.True(p.Logged("Error logging in! device-1"));

		// Back on the map from a level, the map's second GameSparks object is gone and no longer logs in.
		p.Do("send MapGUICanvas LoadScene 1", "wait 1", "click Map", "wait 1");
		int logins = p.Count("Logging in...");
		Debug.Log("GS: Available");
		Assert.Equal(logins + 1, p.Count("Logging in..."));
		p.Clean();
	}

	[Fact]
	public void ExperienceGivesLevelsByMilestones()
	{
		// 1000 experience reaches level 2 with 500 left over toward the next 1000. That gives the
		// "500/1000" text and a fill of 0.5.
		var p = new Play().Do("wait 1", "send GameSparks Experience 1000", "wait 1");
		Assert.Equal(1000, GS.exp);
		Assert.Equal(2, GS.expLvl);
		Assert.Equal(500, GS.tempExp);
		Assert.True(p.Logged("\"eventKey\":\"Evnt_explvl\",\"Evnt_explvl_amount\":2"));
		Assert.Equal("2", p.Text("XpLevel"));
		Assert.Equal("500/1000", p.Text("XpText"));
		Assert.Equal(0.5f, p.Get<Image>("XpBar").fillAmount, 2);
		p.Do("send GameSparks Experience 1000", "wait 1");
		Assert.Equal(3, GS.expLvl);
		Assert.Equal(500, GS.tempExp);
		// Experience beyond the last milestone stops at a level equal to the number of milestones.
		p.Do("send GameSparks Experience 900000", "wait 1");
		Assert.Equal(GS.expMilestones.Length, GS.expLvl);
		p.Clean();
	}

	[Fact]
	public void LevelEntryChecksAndSpendsTickets()
	{
		var p = new Play().Do("wait 1", "send Level2 OpenLeaderBoards", "wait 0.1");
		Assert.Equal("LEVEL 2", p.Text("LeaderBoardsTitle"));
		// Level 2 is refused below experience level 2. The error text hides itself within 3
		// seconds.
		p.Do("click PlayButton", "wait 0.5");
		Assert.Equal("Not enought levels! You need to be level 2 to play this map", p.Text("Error!"));
		Assert.True(p.Get<Text>("Error!").enabled);
		p.Do("wait 3");
		Assert.False(p.Get<Text>("Error!").enabled);
		// Level 3 is refused for lack of 20 tickets, and the scene stays on the map.
		p.Do("send Level3 OpenLeaderBoards", "wait 0.1", "click PlayButton", "wait 0.1");
		Assert.Equal("Not enought tickets! You need 20 tickets to play this map", p.Text("Error!"));
		Assert.Equal(0, Application.loadedLevel);

		// Entering level 1 shows the loading image, logs one ticket spent and loads scene 1,
		// leaving 15 - 1 = 14 tickets.
		p.Do("send Level1 OpenLeaderBoards", "wait 0.1", "click PlayButton");
		Assert.True(p.Find("LoadingImage").activeSelf);
		Assert.Equal(1, GS.lvlNum);
		Assert.True(p.Logged("GA resource GAResourceFlowTypeSink Energy 1 startLevel World: 1 Level: 1"));
		p.Do("wait 1");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(14, GS.virtualGoods[0]);
		Assert.False(p.Find("LoadingImage").activeSelf);
		p.Clean();

		// A free level opened before the sign-in: one click plays it once.
		p = new Play().Do("set Level1 OpenLevelStart.minTicket 0", "send Level1 OpenLeaderBoards", "wait 1", "click PlayButton", "wait 1");
		Assert.Equal(1, p.Count("startLevel World: 1 Level: 1"));
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void LeaderboardMarksThePlayersRow()
	{
		var p = new Play().Do("wait 1", "send GameSparks NameChange Alice", "wait 0.2");
		// Times are shown as minutes:seconds:tenths. For example, 83.5 gives 1:23:5 and 65.7 gives
		// 1:05:7.
		GS.AddLevelTime(1, 83.5f);
		p.Do("device bob", "send GameSparks Login", "wait 0.5", "send GameSparks NameChange Bob", "wait 0.2");
		GS.AddLevelTime(1, 65.7f);
		p.ToLevel().Do("wait 1", "key 4", "wait 0.5", "keyup 4");
		string board = p.Text("PauseLeaderboard");
		// The signed-in player's own row is wrapped in bold silver. Rows are ranked fastest first.
		Assert.Contains("<b><color=silver>#1\t \tBob\t \t1:05:7</color></b>", board);
		Assert.Contains("#2\t \tAlice\t \t1:23:5", board);

		// A third device that has no time sees the same rows with none marked.
		p.Do("device carol", "send GameSparks Login", "wait 0.5", "key 4", "wait 0.1", "keyup 4", "key 4", "wait 0.5");
		board = p.Text("PauseLeaderboard");
		Assert.StartsWith("#1\t \tBob\t \t1:05:7\n#2\t \tAlice", board);
		p.Clean();
	}

	[Fact]
	public void ChallengeIsSentAndAnswered()
	{
		var p = new Play(device: "bob").Do("wait 1", "send GameSparks NameChange Bob", "wait 0.2");
		// The first device's player ID is kept to check the challenge's target later.
		string bob = GS.playerID;
		p.Do("device alice", "send GameSparks Login", "wait 0.5", "send Level1 OpenLeaderBoards", "wait 0.1");
		p.Do("send GameSparks ChallengedUser Bob", "send GameSparks StartChallenge", "wait 0.2");
		// The challenge names exactly one user, the first device's player ID.
		Assert.True(GS.challenge);
		Assert.Equal(bob, GSchallenge.instance.user_id.Single());
		p.Do("click PlayButton", "wait 1");
		Assert.True(GS.runningChallenge);
		FinishLevel(p);
		Assert.True(p.Logged("\"challengeShortCode\":\"chall_lvl1\""));
		Assert.True(p.Logged("Challenge time send to Bob!"));

		// Back on the first device, key Y fetches the challenge, which is for level 1 with a time
		// above 0.
		p.Do("click Map", "wait 1.5", "device bob", "send GameSparks Login", "wait 0.5");
		p.Do("key Y", "wait 0.1", "keyup Y", "wait 0.3");
		Assert.True(GS.challenged);
		Assert.Equal(1, GSchallenge.instance.receivedLevel);
		Assert.True(GSchallenge.instance.receivedTime > 0);
		// Any other level is refused while the challenge is open. Finishing level 1 completes it
		// and clears challenged.
		p.Do("send Level4 OpenLeaderBoards", "wait 0.1", "click PlayButton", "wait 0.5");
		Assert.Equal("Wrong level, your challenge map is 1", p.Text("Error!"));
		Assert.Equal(0, Application.loadedLevel);
		p.Do("send Level1 OpenLeaderBoards", "wait 0.1", "click PlayButton", "wait 1");
		Assert.True(GS.runningChallenged);
		FinishLevel(p);
		Assert.True(p.Logged("Challenge completed!"));
		Assert.False(GS.challenged);

		// A user name with no match resets the challenge.
		p.Do("send GameSparks ChallengedUser Nobody", "send GameSparks StartChallenge", "wait 0.2");
		Assert.True(p.Logged("challenge reset, invalid user search data"));
		p.Clean();
	}

	[Fact]
	public void ChallengeOnALaterLevelIsFoundAmongThePlayersOthers()
	{
		var p = new Play(device: "carol").Do("wait 1", "send GameSparks NameChange Carol", "wait 0.2");
		p.Do("device bob", "send GameSparks Login", "wait 0.5", "send GameSparks NameChange Bob", "wait 0.2");
		// Two challengers each send a time for level 2, so the expected result must be picked out
		// from among several challenges.
		foreach (var (user, time) in new[] { ("Carol", 700), ("Bob", 650) })
		{
			p.Do("send GameSparks ChallengedUser " + user, "send GameSparks StartChallenge", "wait 0.2");
			// ChangeLevel(2) is set before the time is sent, so the challenge is recorded for
			// level 2. It is set back to 0 afterwards.
			GS.ChangeLevel(2);
			p.Do("wait 0.1", "send GameSparks SendChallengeTime " + time, "wait 0.3");
			Assert.True(p.Logged("Challenge time send to " + user + "!"));
			GS.ChangeLevel(0);
			p.Do("wait 0.1", "device alice", "send GameSparks Login", "wait 0.5");
		}
		p.Do("device bob", "send GameSparks Login", "wait 0.5", "key Y", "wait 0.1", "keyup Y", "wait 0.5");
		Assert.True(GS.challenged);
		// The received challenge must be level 2 with the time 650 from the second pass, not 700
		// from the first.
		Assert.Equal(2, GSchallenge.instance.receivedLevel);
		Assert.Equal(650, GSchallenge.instance.receivedTime);
		p.Clean();
	}

	[Fact]
	public void CurrencyAndGoodsChangeOnTheServer()
	{
		// After key K and GetCurrency, coins, at index 2, read 4 and no tickets are shown.
		var p = new Play().Do("wait 1", "key K", "wait 0.3", "keyup K", "send Currency GetCurrency", "wait 0.2");
		Assert.Equal(4, GS.currency[2]);
		Assert.Equal("Coins: 4", p.Text("CoinText"));
		Assert.Equal("Tickets: 0", p.Text("TicketText"));
		// Adding 10 gems and then using 25 is expected to leave 0 gems. Using 2 tickets leaves 13,
		// and unlocking 2 more levels from 1 gives 3.
		GS.AddCurrency("gems", 10, "add");
		GS.AddCurrency("gems", 25, "use");
		GS.VirtualGoods("pogoTicket", 2, "use");
		GS.UnlockLevel(1, 2);
		GS.EnergyCap(20);
		p.Do("wait 0.5");
		Assert.Equal(0, GS.currency[1]);
		Assert.Equal(13, GS.virtualGoods[0]);
		Assert.Equal(3, GS.levelsUnlocked[0]);
		Assert.Equal(20, GS.energyCap);
		// The first argument 2 selects pogo2, which receives the seven values after it in order.
		// PogoUpgrade(2) then sets index 11 and pogoupdate2 to 1.
		GS.PogoStats(2, 3, 5, 1, 2, 3, 4, 5);
		GS.PogoUpgrade(2);
		p.Do("wait 0.5");
		Assert.Equal(new[] { 3, 5, 1, 2, 3, 4, 5 }, GS.pogo2.Take(7));
		Assert.Equal(1, GS.pogo2[11]);
		Assert.Equal(1, GS.pogoupdate2);
		p.Clean();
	}

	[Fact]
	public void MapScreenShowsItsPanelsAndTilts()
	{
		var p = new Play().Do("wait 1");
		// The ticket refill timer shows only while tickets are below the cap.
		Assert.True(p.Find("TicketsTime").activeSelf == GS.virtualGoods[0] < GS.energyCap);
		p.Do("send MapGUICanvas OpenPanel ShopPanel", "send MapGUICanvas ShieldTextAndTime", "wait 0.1");
		Assert.True(p.Find("ShopPanel").activeSelf);
		Assert.Equal("Shield Active", p.Text("ShieldText"));
		Assert.Equal("2h 47m", p.Text("ShieldTimeText"));
		p.Do("send MapGUICanvas ExitPanel ShopPanel");
		Assert.False(p.Find("ShopPanel").activeSelf);
		GS.AddCurrency("gems", 10, "add");
		GS.AddCurrency("coin", 4, "add");
		p.Do("wait 0.5", "send StoreCanvas ShutPanel ShopPanel", "wait 1");
		Assert.Equal("10", p.Text("DiamondsText"));
		Assert.Equal("4", p.Text("CoinsText"));

		// Dragging the map tilts it. After release it returns to no rotation within 3 seconds.
		p.Do("send Map SwipePress", "touch 100 100", "move 300 150", "wait 0.2");
		Assert.NotEqual(Quaternion.identity, p.Find("Map").transform.rotation);
		p.Do("lift 300 150", "wait 3");
		Assert.Equal(Quaternion.identity, p.Find("Map").transform.rotation);
		Assert.Null(p.Find("World2(Clone)"));
		// A leftward swipe brings World2 in from the right until it sits at the origin, and World1
		// is removed.
		p.Do("send Map SwipePress", "touch 300 100", "move 100 100", "lift 100 100", "wait 0.3");
		Assert.True(p.Pos("World2(Clone)").x > 0);
		p.Do("wait 3");
		Assert.True(p.Pos("World2(Clone)").magnitude < 0.05f);
		Assert.Null(p.Find("World1(Clone)"));

		Assert.NotEqual("Default", p.Get<Animator>("whole_crate").state);
		p.Do("send PlayLabel MovedPosition");
		Assert.Equal(24, p.Get<Text>("Text").fontSize);
		p.Do("send MapGUICanvas OpenPanel SettingsPanel", "wait 0.1");
		Assert.Equal("ON", p.Text("MusicToggleValue"));
		// Going to a level and back, QuitGame must set QuitRequested.
		p.Do("send MapGUICanvas LoadScene 1", "wait 1");
		Assert.Equal(1, Application.loadedLevel);
		p.Do("click Map", "wait 1", "send MapGUICanvas QuitGame");
		Assert.True(UnityHost.QuitRequested);
		p.Clean();
	}

	[Fact]
	public void StoreConfirmsPricesAndKeepsSoundSettings()
	{
		// One temporary prefs file is passed to each Play below, so choices made in one run must
		// be read back by the next.
		string prefs = System.IO.Path.GetTempFileName();
		var p = new Play(prefs: prefs).Do("wait 0.5");
		Assert.False(p.Find("RefillConfirm").activeSelf);
		// Refilling costs 100 diamonds. A 2.5x XP boost costs 150. Seven shields are priced 200.
		p.Do("send MapGUICanvas OpenPanel RefillConfirm", "send StoreCanvas SetValuesInTicketShop", "send StoreCanvas SetValuesForTicketRefill");
		Assert.Equal("Are you sure you want to refill tickets with 100 diamonds?", p.Text("RefillText"));
		p.Do("click RefillButton");
		Assert.False(p.Find("RefillConfirm").activeSelf);
		Assert.True(p.Logged("GA resource GAResourceFlowTypeSink Diamonds 100 tickets ticketsRefill"));
		p.Do("send MapGUICanvas OpenPanel XpConfirm", "send MapGUICanvas OpenPanel ShieldConfirm", "send StoreCanvas SetValuesForBoostConfirm 2.5");
		Assert.Equal("Are you sure you want to buy 2.5x XP boost for 1 day with 150 diamonds?", p.Text("XpBoostText"));
		p.Do("send StoreCanvas SetValuesForBuyShieldsConfirm 7");
		Assert.Equal("200", p.Text("BuyShieldButtonText"));
		p.Do("send MapGUICanvas OpenPanel PogoUpgradePanel", "wait 1");
		// The upgrade timer reads 2 days 3 hours, and skipping it with diamonds shows it
		// completed.
		Assert.Equal("Time left:\n2d 3h", p.Text("PogoUpgradeTimer"));
		p.Do("send StoreCanvas SkipTimerWithDiamonds", "wait 1");
		Assert.Equal("Upgrade Completed", p.Text("PogoUpgradeTimer"));
		// The chosen and equipped pogo2 is saved before quitting, and the next run must show it
		// chosen.
		p.Do("send Pogo2Button MakeButtonChosen", "send StoreCanvas EquipPogo", "send MapGUICanvas QuitGame");
		p = new Play(prefs: prefs).Do("wait 0.5", "send Pogo2Button StartWhenClicked");
		Assert.True(p.Get<PogoAttributesGUI>("Pogo2Button").isChosen);
		p.Do("send BuyCoinsCanvas SetBuyCoinsPopUp");
		Assert.True(p.Find("BuyCoinsPopUp").activeSelf);
		p.Do("send BuyCoinsCanvas IsBuyingCoins false");
		Assert.False(p.Find("BuyCoinsPopUp").activeSelf);

		// Music turned off must still be off, toggle and label alike, in the next run using the
		// same prefs file.
		p.Do("send MapGUICanvas OpenPanel SettingsPanel", "wait 0.1", "click MusicToggle");
		Assert.Equal("OFF", p.Text("MusicToggleValue"));
		Assert.True(p.Logged("music muted True"));
		p = new Play(prefs: prefs).Do("wait 0.5", "send MapGUICanvas OpenPanel SettingsPanel", "wait 0.1");
		Assert.False(p.Get<Toggle>("MusicToggle").isOn);
		Assert.Equal("OFF", p.Text("MusicToggleValue"));

		// In a level, closing the buy-coins pop-up brings back the fall screen's swipe.
		p.ToLevel().Do("send GameGUICanvas SpecialRewindPopUp false");
		Assert.True(p.Find("BuyCoinsPopUp").activeSelf);
		Assert.False(p.Find("SwipeText").activeSelf);
		p.Do("send BuyCoinsCanvas IsBuyingCoins false", "wait 0.6");
		Assert.True(p.Find("SwipeText").activeSelf);
		p.Clean();
	}

	[Fact]
	public void PogoBoltsMoveWithinTheCapsAndAreKept()
	{
		string prefs = System.IO.Path.GetTempFileName();
		// The first pogo starts with 4 free bolts.
		var p = new Play(prefs: prefs).Do("wait 0.5", "send MapGUICanvas OpenPanel PogoUpgradePanel", "send Pogo1Button MakeButtonChosen");
		Assert.Equal("Super Pogo", p.Text("PogoName"));
		Assert.Equal("BOLTS AVAILABLE \n4/4", p.Text("AvailablePoints"));
		// Holding add for 1 second puts 1 bolt in speed. Stability then takes the other 3, which
		// is also its cap of 3, leaving 0/4.
		p.Do("send SpeedPanel AddPressing", "wait 1", "send SpeedPanel PressingStopped");
		Assert.Equal("1", p.Text("SpeedPoints"));
		p.Do("send StabilityPanel AddPressing", "wait 1", "send StabilityPanel PressingStopped");
		Assert.Equal("3", p.Text("StabilityPoints"));
		Assert.Equal("BOLTS AVAILABLE \n0/4", p.Text("AvailablePoints"));
		// A short remove takes stability to 2. Saving keeps 2 in stability and 4 - 1 - 2 = 1 bolt
		// usable.
		p.Do("send StabilityPanel RemovePressing", "wait 0.3", "send StabilityPanel PressingStopped");
		Assert.Equal("2", p.Text("StabilityPoints"));
		p.Do("send StoreCanvas SavePogoPoints");
		Assert.Equal(2, PlayerPrefs.GetInt("Super Pogo_stability"));
		Assert.Equal(1, PlayerPrefs.GetInt("Super Pogo_usablePoints"));
		p = new Play(prefs: prefs).Do("wait 0.5", "send MapGUICanvas OpenPanel PogoUpgradePanel", "send Pogo1Button MakeButtonChosen");
		Assert.Equal("2", p.Text("StabilityPoints"));
		Assert.Equal("/3", p.Text("StabilityMax"));

		// A level-up's four more bolts are still there after a new start.
		var save = PogoAttributesSave._instance;
		// Changing the level and saving adds four bolts to the 1 saved, which must read 5 after a
		// new start.
		save.ChangeLevel(save.SuperPogo);
		save.SavePogoAtributes(save.SuperPogo);
		p = new Play(prefs: prefs).Do("wait 0.5", "send MapGUICanvas OpenPanel PogoUpgradePanel", "send Pogo1Button MakeButtonChosen");
		Assert.Equal(5, PogoAttributesSave._instance.SuperPogo.usablePoints);
		p.Clean();
	}

	[Fact]
	public void SiteBuildSignsInWithATypedName()
	{
		// amb_site shows the AMB start panel and skips the automatic sign-in.
		var p = new Play().Do("set GameSparks GSsimple.amb_site true", "wait 0.5");
		Assert.True(p.Find("AMB Start").activeSelf);
		Assert.False(GS.loggedIn);
		// Signing in with a typed name gives the usual 15 tickets. Finishing a level shows the
		// time as minutes:seconds:tenths and logs it.
		p.Do("send GameSparks AMB_Login Alice", "wait 0.5");
		Assert.True(GS.loggedIn);
		Assert.Equal("Logged in as Alice", p.Text("Username"));
		Assert.False(p.Find("AMB Start").activeSelf);
		Assert.Equal(15, GS.virtualGoods[0]);
		FinishLevel(p);
		Assert.True(p.Find("AMB TestBox2").activeSelf);
		Assert.Matches(@"^0:\d+:\d$", p.Text("AMB LevelTime"));
		Assert.True(p.Logged("\"eventKey\":\"Evnt_lvltime1\""));
		// AMB_Signin is expected to set amb_status to 1.
		p.Do("send GameSparks AMB_Signin", "wait 0.3");
		Assert.Equal(1, GS.amb_status);
		p.Clean();
	}

	[Fact]
	public void TestBuildSubmitsUnderATypedNameAndShowsYou()
	{
		// amb_test plays without signing in. The time recorded must exceed the 3 seconds
		// FinishLevel waited.
		var p = new Play().Do("set GameSparks GSsimple.amb_test true", "wait 0.5");
		Assert.False(GS.loggedIn);
		FinishLevel(p, 3);
		Assert.True(p.Find("AMB TestBox").activeSelf);
		Assert.True(GS.amb_testTime > 3);
		p.Do("send GameSparks AMB_TestSubmit Zed", "wait 0.5");
		Assert.Equal("Time submitted!", p.Text("AMB TestText"));

		// A name taken on another install is refused here.
		p.AsOtherInstall("send GameSparks AMB_TestSubmit Mia", "wait 0.5").Do("send GameSparks AMB_TestSubmit Mia", "wait 0.5");
		Assert.Equal("Error making a new account! Try again", p.Text("AMB TestText"));
		p.Do("click Restart", "wait 0.1");
		// On a second finish the top list marks this run's row as YOU and still lists the name
		// submitted earlier.
		FinishLevel(p, 1);
		Assert.Contains("<b><color=silver><---\t \tYOU\t \t0:", p.Text("AMB TopList"));
		Assert.Contains("Zed", p.Text("AMB TopList"));
		p.Clean();
	}
}
