/*
 * Exercises the generated GameSparks request and response classes against the running example
 * game. Each test starts a Play, waits for sign-in, and sends typed requests whose callbacks store
 * reply fields in locals. It then runs game time with a wait command before asserting, because the
 * locals are only filled after that. The first test logs events and reads them back through
 * leaderboards; the second uses two devices to create, post to and list a challenge. Both end by
 * checking the log for exceptions.
 */
using System.Linq;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;
using GameSparks.Core;
using Xunit;

// The generated requests send their fields and their typed replies read the entries back.
public class TypedRequestTests
{
	[Fact]
	public void GeneratedEventsAndLeaderboardsRoundTrip()
	{
		var p = new Play().Do("wait 1");
		GSData exp = null, pogo = null, vg = null;
		// Only callbacks that feed an assertion are kept; the other requests pass null and are
		// checked through the log or the later leaderboard reads.
		new LogEventRequest_Evnt_exp().Set_Evnt_exp_amount(250).Send(r => exp = r.ScriptData);
		new LogEventRequest_Evnt_totalexp().Set_Evnt_totalexp_amount(900).Send(null);
		new LogEventRequest_Evnt_explvl().Set_Evnt_explvl_amount(3).Send(null);
		new LogEventRequest_Evnt_lvltime3().Set_Evnt_lvltime3_time(420).Send(null);
		new LogEventRequest_Evnt_lvltime4().Set_Evnt_lvltime4_time(77).Send(null);
		new LogEventRequest_Evnt_pogo().Set_Evnt_pogo_item("pogo3").Set_Evnt_pogo_lvl(2).Set_Evnt_pogo_point(6).Set_Evnt_pogo_att1(1).Set_Evnt_pogo_att9(9).Send(r => pogo = r.ScriptData);
		new LogEventRequest_Evnt_vg().Set_Evnt_vg_name("pogoTicket").Set_Evnt_vg_amount(5).Set_Evnt_vg_function("add").Set_Evnt_vg_level("false").Send(r => vg = r.ScriptData);
		new LogEventRequest_Evnt_energyCap().Set_Evnt_energyCap_amount(25).Send(null);
		new LogEventRequest_Evnt_unlocklvl().Set_Evnt_unlocklvl_world(2).Set_Evnt_unlocklvl_amount(1).Send(null);
		new LogEventRequest_Evnt_pogoup().Set_Evnt_pogoup_num(3).Send(null);
		new LogEventRequest_Evnt_test_min().Send(null);
		new LogEventRequest_reset_current().Set_reset_current_yes("yes").Set_reset_current_confirm(1).Send(null);
		new LogEventRequest_reset_all().Set_reset_all_yes("yes").Set_reset_all_confirm(1).Send(null);
		p.Do("wait 0.1");
		Assert.Equal(250, exp.GetNumber("Exp"));
		// The setters and reply keys differ in name: lvl comes back as level and point as points.
		Assert.Equal(new long?[] { 2, 6, 1, 9 }, new[] { pogo.GetNumber("level"), pogo.GetNumber("points"), pogo.GetNumber("att1"), pogo.GetNumber("att9") });
		// The reply holds the whole goods object after the add, so it shows the resulting totals
		// rather than the 5 that was sent.
		Assert.Equal("{\"goods\":{\"pogoTicket\":20,\"pogoCoin\":0}}", vg.JSON);
		// These requests have no reply to inspect, so the logged request JSON shows that each
		// setter wrote its attribute under the expected key.
		Assert.True(p.Logged("\"Evnt_energyCap_amount\":25"));
		Assert.True(p.Logged("\"eventKey\":\"reset_all\",\"reset_all_yes\":\"yes\",\"reset_all_confirm\":1"));

		long? total = null, level = null, expc = null, lvl3 = null, first3 = null, lvl4 = null;
		// Single throws unless exactly one entry comes back, so these reads also check that each
		// board holds only this player's entry.
		new AroundMeLeaderboardRequest_lb_exp().SetEntryCount(5).Send(r => total = r.Data_lb_exp.Single().Evnt_totalexp_amount);
		new LeaderboardDataRequest_lb_explvl().SetEntryCount(5).Send(r => level = r.Data_lb_explvl.Single().Evnt_explvl_amount);
		new LeaderboardDataRequest_lb_expc().SetEntryCount(5).SetOffset(0).Send(r => expc = r.Data_lb_expc.Single().Evnt_exp_amount);
		new AroundMeLeaderboardRequest_lb_lvl3().SetEntryCount(5).Send(r => lvl3 = r.Data_lb_lvl3.Single().Evnt_lvltime3_time);
		new LeaderboardDataRequest_lb_lvl3().SetEntryCount(5).SetIncludeFirst(1).Send(r => first3 = r.First_lb_lvl3.Single().Evnt_lvltime3_time);
		new LeaderboardDataRequest_lb_lvl4().SetEntryCount(1).SetIncludeLast(1).Send(r => lvl4 = r.Last_lb_lvl4.Single().Evnt_lvltime4_time);
		p.Do("wait 0.1");
		// 420 appears twice: once from the around-me read and once from the first-entry list that
		// SetIncludeFirst requested.
		Assert.Equal(new long?[] { 900, 3, 250, 420, 420, 77 }, new[] { total, level, expc, lvl3, first3, lvl4 });
		p.Clean();
	}

	[Fact]
	public void ChallengeFormsNeedARunningChallenge()
	{
		// Bob is named first on his own device so that Alice, logged in on a second device, can
		// look him up by that name.
		var p = new Play(device: "bob").Do("wait 1", "send GameSparks NameChange Bob", "wait 0.2", "device alice", "send GameSparks Login", "wait 0.5");
		LogChallengeEventResponse refused = null, first = null;
		// The id names no challenge, so this reply must carry errors.
		new LogChallengeEventRequest_Evnt_lvltime2().SetChallengeInstanceId("none").Set_Evnt_lvltime2_time(50).Send(r => refused = r);
		string id = null;
		// The challenge is created inside the lookup callback because it needs Bob's userID from
		// that reply; id stays null until the wait below.
		new LogEventRequest().SetEventKey("Evnt_otherID").SetEventAttribute("Evnt_otherID_user", "Bob").Send(r =>
			new CreateChallengeRequest().SetChallengeShortCode("chall_lvl2").SetUsersToChallenge(new System.Collections.Generic.List<string> { r.ScriptData.GetString("userID") })
				.SetEndTime(System.DateTime.Today.AddDays(1)).SetChallengeMessage("beat this").SetMaxAttempts(1).Send(c => id = c.ChallengeInstanceId));
		p.Do("wait 0.1");
		new LogChallengeEventRequest_Evnt_lvltime2().SetChallengeInstanceId(id).Set_Evnt_lvltime2_time(50).Send(r => first = r);
		new LogChallengeEventRequest_Evnt_exp().SetChallengeInstanceId(id).Set_Evnt_exp_amount(5).Send(null);
		p.Do("wait 0.1");
		Assert.True(refused.HasErrors);
		Assert.False(first.HasErrors);
		// The exp event has no reply to inspect, so the log shows the challenge id sent along with
		// its attribute.
		Assert.True(p.Logged("\"challengeInstanceId\":\"" + id + "\",\"Evnt_exp_amount\":5"));
		ListChallengeResponse._Challenge running = null;
		p.Do("device bob", "send GameSparks Login", "wait 0.5");
		// Bob logs in again so that the list shows the challenge from his side, where he is the
		// next player.
		new ListChallengeRequest().SetShortCode("chall_lvl2").SetState("RUNNING").SetEntryCount(5).Send(r => running = r.ChallengeInstances.Single());
		p.Do("wait 0.1");
		Assert.Equal("beat this", running.ChallengeMessage);
		Assert.Equal(GSsimple.instance.playerID, running.NextPlayer);
		// The script data holds Alice's time of 50 under player1.
		Assert.Equal("{\"player1\":50,\"level\":2}", running.ScriptData.JSON);
		p.Clean();
	}
}
