/*
 * Drives level 1 through a shared Play session and checks its effects through scene objects,
 * components, on-screen text and logged lines: the intro, tilting and bouncing, grades, failures,
 * checkpoints, rewinds, the goal, camera, pause, platforms, rails, the tutorials, the background
 * and the older PlayerController. Most tests start from Landed, so the player is already on the
 * ground before anything else is dropped. Play calls chain: Do takes a list of steps, Drop places
 * the player at a spot and Until polls a condition against a time limit. Later steps in a test
 * build on the state left by earlier ones.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Level 1, reached from the map as a player does.
public class LevelTests
{
	// In level 1 with the tutorial off, after the player's first landing.
	static Play Landed()
	{
		// StartGame is sent right after ToLevel, so the intro crate launch runs just as it does in
		// a real start.
		var p = new Play().ToLevel().Do("send GameGUICanvas StartGame");
		// Until must succeed, or the test fails here. This keeps later drops from landing on a
		// player that is still in the intro.
		Assert.True(p.Until(() => p.Physics.FirstTimeToGround));
		// The extra 0.3 seconds let the first landing settle before the caller's first Drop.
		return p.Do("wait 0.3");
	}

	[Fact]
	public void IntroLaunchesTheCrateAndThePlayerFollowsIt()
	{
		// At 0.8 seconds the crate is still held kinematic in the Launch state, and the player is
		// not active yet.
		var p = new Play().ToLevel().Do("send GameGUICanvas StartGame", "wait 0.8");
		Assert.Equal("Launch", p.Get<Animator>("CharacterBox").state);
		Assert.True(p.Get<Rigidbody2D>("crate").isKinematic);
		Assert.False(p.Find("PlayerControllerTEST").activeSelf);
		// By 1.5 seconds in all, the crate has been released and is flying right.
		p.Do("wait 0.7");
		Assert.False(p.Get<Rigidbody2D>("crate").isKinematic);
		Assert.True(p.Get<Rigidbody2D>("crate").velocity.x > 0);
		// About 1.5 seconds later, the crate has burst, the explosion shows and the player appears
		// crying.
		p.Do("wait 1.5");
		Assert.True(p.Get<boxCol>("crate").splode);
		Assert.True(p.Find("Explosion").activeSelf);
		var player = p.Find("PlayerControllerTEST");
		Assert.True(player.activeSelf);
		Assert.True(p.Logged("PlayerStartCry"));
		// After the crate is destroyed, the camera must be within 4 units of the player on x.
		p.Do("wait 1.5");
		Assert.Null(p.Find("crate"));
		Assert.InRange(p.Pos("Main Camera").x, player.transform.position.x - 4, player.transform.position.x + 4);
		p.Clean();
	}

	[Fact]
	public void ArrowsTiltThePogoAndLandingsBounce()
	{
		var p = Landed();
		Assert.True(p.Logged("music GameMusic"));
		Assert.NotEqual("0:00.0", p.Text("TimerText"));
		// eulerAngles.z runs from 0 to 360, so 270 to 355 means a clockwise tilt of 5 to 90
		// degrees while RightArrow is held.
		p.Drop(10, 3).Do("key RightArrow", "wait 0.5");
		float z = p.Find("PlayerControllerTEST").transform.eulerAngles.z;
		Assert.InRange(z, 270, 355);
		// Once the key is released the angle must hold to two decimals for 0.2 seconds, and only
		// the automatic straightening brings it back later.
		p.Do("keyup RightArrow", "wait 0.2");
		Assert.Equal(z, p.Find("PlayerControllerTEST").transform.eulerAngles.z, 2);
		p.Do("wait 1.8");
		z = p.Find("PlayerControllerTEST").transform.eulerAngles.z;
		// A z near 0 or near 360 both count as upright, because the angle wraps.
		Assert.True(z < 2 || z > 358, "straightened to " + z);
		Assert.True(p.Count("BOUNCE-") >= 2);

		// Dropping at x 50 lands on the bounce pad. The pad must play its sound and animation and
		// send the player upward faster than 11.
		p.Drop(50, 2).Do("wait 1");
		Assert.True(p.Logged("sfx BouncePlatform"));
		Assert.Equal("PlatformForce", p.Get<Animator>("BouncePad").state);
		Assert.True(p.Get<Rigidbody2D>("PlayerControllerTEST").velocity.y > 11);

		// The same tilted landing on flat ground and on the slope: the slope adds its ground angle
		// term along the bounce.
		p.Do("set PlayerControllerTEST PhysicsTEST.autoRotateEnable false");
		float flat = p.Drop(30, 3, -20).Land().BounceX();
		float slope = p.Drop(258, 4, -20).Land().BounceX();
		Assert.True(slope > flat + 0.1f, flat + " then " + slope);

		// A drop at x 60 is expected to leave the controller's x scale at -0.1, to three decimals.
		p.Drop(60, 3).Do("wait 0.1");
		Assert.Equal(-0.1f, p.Find("PlayerControllerTEST").transform.localScale.x, 3);
		p.Clean();
	}

	[Fact]
	public void DoubleJumpFiresAfterEnoughLandings()
	{
		// With pogo set to 2, JumpCount counts down over the landings until the double jump is
		// ready.
		var p = Landed().Do("set PlayerControllerTEST PhysicsTEST.pogo 2");
		Assert.True(p.Until(() => p.Physics.JumpCount <= 0, 15));
		// When ready, the special bar is 0.3 full and the front glow is on.
		Assert.Equal(0.3f, p.Get<Image>("SpecialFill").fillAmount, 2);
		Assert.True(p.Get<SpriteRenderer>("GlowFront").enabled);
		// The jump is pressed while falling faster than 2, so a velocity of 6 to 9 upward can only
		// come from the double jump and not from a bounce. JumpCount is then back at 3.
		p.Until(() => p.Get<Rigidbody2D>("PlayerControllerTEST").velocity.y < -2);
		p.Do("key UpArrow", "wait 0.05", "keyup UpArrow");
		Assert.InRange(p.Get<Rigidbody2D>("PlayerControllerTEST").velocity.y, 6, 9);
		Assert.Equal(3, p.Physics.JumpCount);
		p.Clean();
	}

	[Fact]
	public void TeleportMovesToWhereTheRayHitsAfterASpecialPickup()
	{
		// Pogo 3 selects the teleport special.
		var p = Landed().Do("set PlayerControllerTEST PhysicsTEST.pogo 3");
		// Tilted past level, nothing lies along the ray, and the player stays where it is.
		p.Drop(70, 2.5f).Do("wait 0.1").Drop(20, 10, 95).Do("send PlayerControllerTEST DoSpecialJump");
		// With nothing hit by the ray, JumpCount stays at 3 and the position stays exactly where
		// Drop put it, at 20, 10.
		Assert.Equal(3, p.Physics.JumpCount);
		Assert.Equal(new Vector3(20, 10, 0), p.Pos("PlayerControllerTEST"));

		// Landing at x 70 shows the teleport target at height 59.5. The special jump moves the
		// player there, within 59 to 60, and hides the marker.
		p.Do("wait 0.1").Drop(70, 2.5f).Do("wait 0.1");
		Assert.Equal(59.5f, p.Pos("TeleSprite").y, 1);
		p.Do("send PlayerControllerTEST DoSpecialJump");
		Assert.InRange(p.Pos("PlayerControllerTEST").y, 59, 60);
		Assert.False(p.Find("TeleSprite").activeSelf);
		p.Clean();
	}

	[Fact]
	public void LandingAnglesGiveTheirGrades()
	{
		// Auto-rotation is off so that each tilt below reaches the ground as given.
		var p = Landed().Do("set PlayerControllerTEST PhysicsTEST.autoRotateEnable false");
		// A tilt of -30 grades Perfect: a popup child, a mad head and the perfect sound. The popup
		// is destroyed within 1.5 seconds.
		p.Drop(30, 2, -30).Land();
		var popup = p.Find("AngleEffect(Clone)");
		Assert.True(popup.transform.Find("PerfectPopup").gameObject.activeSelf);
		Assert.True(p.Get<Animator>("Head").GetBool("mad"));
		Assert.True(p.Logged("PerfectSoundNew_"));
		p.Do("wait 1.5");
		Assert.Null(p.Find("AngleEffect(Clone)"));

		// A tilt of -10 grades only Good, with a glad head.
		p.Drop(40, 2, -10).Land();
		Assert.True(p.Find("AngleEffect(Clone)").transform.Find("GoodPopup").gameObject.activeSelf);
		Assert.True(p.Get<Animator>("Head").GetBool("glad"));

		// A tilt of -50 is past the limit: annoyed head, glowing angle indicator, stun particles
		// and the rewind button popping out.
		p.Drop(45, 2, -50).Land();
		Assert.True(p.Get<Animator>("Head").GetBool("annoyed"));
		Assert.True(p.Get<AngleIndicator>("AngleIndicator").overGlow);
		Assert.True(p.Get<ParticleSystem>("Stunned").enableEmission);
		Assert.Equal("Pop out", p.Get<Animator>("RewindButton").state);

		// This landing has no assertion after it, so it only checks that landing at this spot runs
		// through.
		p.Drop(92.2f, 4.5f).Land();
		p.Clean();
	}

	[Fact]
	public void BodyHittingTheGroundFailsWithHit()
	{
		var p = Landed().Do("set PlayerControllerTEST PhysicsTEST.autoRotateEnable false");
		// At 100 degrees of tilt the body, not the pogo, meets the ground. The expected result is
		// the Hit reason, the fall screen, and the Player body detached from the controller.
		p.Drop(30, 4, 100).Do("wait 1");
		Assert.Equal(0, p.Get<ParticleSystem>("OverEffect").emissionRate);
		Assert.Equal("Hit", p.Text("ReasonText"));
		Assert.True(p.Find("PlayerFellGUI").activeSelf);
		Assert.Null(p.Find("Player").transform.parent);
		Assert.True(p.Get<Animator>("Head").GetBool("hurt"));
		// The fail is reported with score 0 for world 1, level 1.
		Assert.True(p.Logged("GAProgressionStatusFail World: 1 Level: 1 Hit score 0"));
		Assert.True(p.Find("HitEffect(Clone)").activeSelf);
		// Each body part's spin must stay within 200 times the fixed step. For example, with a
		// 0.02 step that is -4 to 4.
		Assert.All(p.Find("Player").GetComponentsInChildren<Rigidbody2D>(), b => Assert.InRange(b.angularVelocity, -200 * Time.fixedDeltaTime, 200 * Time.fixedDeltaTime));
		// The death blast shows after 2 seconds and the crying sound after 2 more.
		p.Do("wait 2");
		Assert.True(p.Find("DeathBlast").activeSelf);
		p.Do("wait 2");
		Assert.True(p.Logged("sfx CharacterCrying"));
		p.Clean();
	}

	[Fact]
	public void CheckpointsRespawnAndRewind()
	{
		var p = Landed();
		p.Drop(20, 3);
		// Passing x 20 must hit the checkpoint within half a second. Its collider is then turned
		// off, so it cannot fire again.
		Assert.True(p.Until(() => p.Logged("sfx CheckPoint"), 0.5f));
		Assert.False(p.Get<BoxCollider2D>("CheckPoint1").enabled);
		float saved = p.Get<Timer>("GameGUICanvas").GameTimer;
		// Key 3 respawns at the checkpoint's x of 20, but the timer keeps the time spent since, so
		// it must be more than 1 second past the saved value.
		p.Drop(30, 3).Do("wait 2", "key 3", "wait 0.05", "keyup 3");
		Assert.Equal(20, p.Pos("PlayerControllerTEST").x, 1);
		Assert.True(p.Get<Timer>("GameGUICanvas").GameTimer > saved + 1);

		// The rewind costs 50 coins. Confirming it sets the timer back to the checkpoint's saved
		// time, allowing up to 0.02 less, and closes the pop-up.
		p.Do("send GameGUICanvas CheckIfEnoughMoneyForRewind");
		Assert.Equal("Use 50 coins", p.Text("ConfirmCost"));
		p.Do("send GameGUICanvas SpecialRewindConfirmation true");
		Assert.InRange(p.Get<Timer>("GameGUICanvas").GameTimer, saved - 0.02f, saved);
		Assert.False(p.Find("RewindPopUp").activeSelf);

		// Pressing and releasing the reset button also respawns at x 20.
		p.Drop(30, 3).Do("wait 0.5", "send GameGUICanvas resetPressed", "wait 0.1", "send GameGUICanvas resetNotpressed", "wait 0.05");
		Assert.Equal(20, p.Pos("PlayerControllerTEST").x, 1);

		p.Do("set PlayerControllerTEST PhysicsTEST.autoRotateEnable false");
		p.Drop(30, 4, 100).Do("wait 1");
		Assert.True(p.Find("PlayerFellGUI").activeSelf);
		// After a fall, an upward swipe from y 100 to 400 closes the fall screen. It respawns at
		// the checkpoint with the body re-parented under the controller.
		p.Do("send GameGUICanvas PressSwipe", "wait 0.1", "touch 100 100", "move 100 200", "lift 100 400", "wait 0.1");
		Assert.False(p.Find("PlayerFellGUI").activeSelf);
		Assert.Equal(20, p.Pos("PlayerControllerTEST").x, 1);
		Assert.Same(p.Find("PlayerControllerTEST").transform, p.Find("Player").transform.parent);

		// ResetToStart goes back to x 0, clears the timer and turns the checkpoint's collider back
		// on.
		p.Do("send GameGUICanvas ResetToStart", "wait 0.05");
		Assert.Equal(0, p.Pos("PlayerControllerTEST").x, 1);
		Assert.Equal(0, p.Get<Timer>("GameGUICanvas").GameTimer);
		Assert.True(p.Get<BoxCollider2D>("CheckPoint1").enabled);
		p.Clean();
	}

	[Fact]
	public void GoalShowsTheFinalTimeAndSendsIt()
	{
		var p = Landed().Do("wait 1");
		// x 200 is the goal. 0.1 seconds after reaching it, the goal animator is in Check and the
		// final time is shown.
		p.Drop(200, 3).Do("wait 0.1");
		float time = p.Get<Timer>("GameGUICanvas").GameTimer;
		Assert.Equal("Check", p.Get<Animator>("Goal").state);
		// The "0:0" prefix with F1 fits only a run under 10 seconds. For example, 5.3 gives
		// "0:05.3".
		Assert.Equal($"0:0{time:F1}", p.Text("FinalTime"));
		Assert.Equal("0:30.0", p.Text("TargetTime1"));
		Assert.Equal(new Vector2(0.5f, 0.8f), p.Find("FinalTime").GetComponent<RectTransform>().anchorMin);
		Assert.True(p.Logged("GAProgressionStatusComplete World: 1 Level: 1"));
		p.Do("wait 0.5");
		// The logged time is in tenths of a second. For "0:05.3", Substring(2) gives "05.3", which
		// becomes 53.
		Assert.True(p.Logged("\"Evnt_lvltime1_time\":" + (int)(float.Parse(p.Text("FinalTime").Substring(2)) * 10)));
		// The experience award must be logged exactly once for the finish.
		Assert.Equal(1, p.Count("\"Evnt_exp_amount\":1000"));
		p.Do("wait 2");
		// After the goal, the camera has zoomed out to a size of 8 to 10.
		Assert.InRange(p.Get<Camera>("Main Camera").orthographicSize, 8, 10);
		// Restart reloads scene 1 back at the start button.
		p.Do("click Restart", "wait 0.1");
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(p.Find("StartButton").activeSelf);
		p.Clean();
	}

	[Fact]
	public void CameraFollowsZoomsAndResets()
	{
		var p = Landed();
		// Far from the start, the camera's x follows the player to within 4 units of x 10.
		p.Drop(10, 3).Do("wait 1.5");
		Assert.InRange(p.Pos("Main Camera").x, 6, 14);
		// At x 35 the camera settles at size 8, with the sky scaled to 1.6. Back at x 10 it
		// returns to size 5.
		p.Drop(35, 3).Do("wait 2");
		Assert.Equal(8, p.Get<Camera>("Main Camera").orthographicSize, 1);
		Assert.Equal(1.6f, p.Find("Sky").transform.localScale.x, 1);
		p.Drop(10, 3).Do("wait 2");
		Assert.Equal(5, p.Get<Camera>("Main Camera").orthographicSize, 1);
		p.Do("set PlayerControllerTEST PhysicsTEST.autoRotateEnable false");
		// After a fall the camera follows the Head body part. A key 3 respawn puts it back on the
		// controller's x.
		p.Drop(25, 4, 100).Do("wait 3");
		Assert.InRange(p.Pos("Main Camera").x, p.Pos("Head").x - 1, p.Pos("Head").x + 1);
		p.Do("key 3", "wait 0.05");
		Assert.Equal(p.Pos("PlayerControllerTEST").x, p.Pos("Main Camera").x, 0);
		p.Clean();
	}

	[Fact]
	public void PauseStopsTimeAndBlocksButtons()
	{
		// Key 4 toggles pause. While paused, time scale is 0, both corner buttons are off and the
		// player does not move for 1 second.
		var p = Landed().Do("key 4", "wait 0.1", "keyup 4");
		Assert.Equal(0, Time.timeScale);
		Assert.True(p.Find("PauseUI").activeSelf);
		Assert.False(p.Get<Button>("LeftButton").enabled);
		Assert.False(p.Get<UnityEngine.EventSystems.EventTrigger>("RightButton").enabled);
		var at = p.Pos("PlayerControllerTEST");
		p.Do("wait 1");
		Assert.Equal(at, p.Pos("PlayerControllerTEST"));
		// Pressing key 4 again restores time scale 1 and the buttons.
		p.Do("key 4", "wait 0.1", "keyup 4");
		Assert.Equal(1, Time.timeScale);
		Assert.False(p.Find("PauseUI").activeSelf);
		Assert.True(p.Get<Button>("LeftButton").enabled);
		p.Clean();
	}

	[Fact]
	public void PlatformsAndZonesDoTheirPart()
	{
		var p = Landed();
		// Until's result is not asserted here, so the test goes on even if the wind has not
		// started within 3 seconds.
		p.Until(() => p.Get<Wind>("WindZone").canBlow, 3);
		// Dropped high into the wind zone, the player is pushed right faster than 1.
		p.Drop(135, 8).Do("wait 0.5");
		Assert.True(p.Get<Rigidbody2D>("PlayerControllerTEST").velocity.x > 1);

		// Two landings make the falling platform dynamic. It is gone 2.5 seconds later, and a key
		// 3 respawn brings it back at height 3.
		p.Drop(90, 4.5f).Land().Land();
		Assert.False(p.Get<Rigidbody2D>("FallingPlatform").isKinematic);
		p.Do("wait 2.5");
		Assert.False(p.Find("FallingPlatform").activeSelf);
		p.Do("key 3", "wait 0.05");
		Assert.True(p.Find("FallingPlatform").activeSelf);
		Assert.Equal(3, p.Pos("FallingPlatform").y, 2);

		// Near x 100 the closing wall door has moved to a height of 3.
		p.Drop(100, 3).Do("wait 1.5");
		Assert.Equal(3, p.Pos("ClosingWallDoor").y, 1);

		// Landing on the elevating platform raises it above height 1 within a second.
		p.Drop(120, 2).Land().Do("wait 1");
		Assert.True(p.Pos("ElevatingPlatform").y > 1);

		// The one-sided platform's collider is off while the player is below it, at 1.5, and on
		// while the player is above it, at 4.5.
		p.Drop(80, 1.5f).Do("wait 0.05");
		Assert.False(p.Get<BoxCollider2D>("OneSidePlatform").enabled);
		p.Drop(80, 4.5f).Do("wait 0.05");
		Assert.True(p.Get<BoxCollider2D>("OneSidePlatform").enabled);

		p.Do("set PlayerControllerTEST PhysicsTEST.autoRotateEnable false");
		// A sideways drop right on the platform's edge must leave the body at the controller's
		// origin.
		p.Drop(80, 3.35f, 90).Do("wait 0.1");
		Assert.Equal(Vector3.zero, p.Find("Player").transform.localPosition);
		p.Do("set PlayerControllerTEST PhysicsTEST.autoRotateEnable true");

		p.Drop(50, 3).Do("wait 1.5");
		Assert.True(p.Get<AudioSource>("BouncePad").enabled);
		Assert.True(p.Logged("sfx loop BounceHumming"));

		// Beyond x 180 the parallax group is expected under an object named Null.
		p.Drop(180, 3).Do("wait 0.1");
		Assert.Equal("Null", p.Find("ParallaxGroup").transform.parent.name);
		p.Clean();
	}

	[Fact]
	public void PathGoesBackAndForthOverItsPoints()
	{
		// This test reads the path's enumerator directly, without starting the game.
		var p = new Play().ToLevel();
		var path = p.Get<PathDefinition>("Path");
		var walk = path.GetPathsEnumerator();
		// Six steps show the path turning back at each end: A, B, C, then B, A and B again.
		var names = Enumerable.Range(0, 6).Select(i => { walk.MoveNext(); return walk.Current.name; }).ToArray();
		Assert.Equal(new[] { "PathA", "PathB", "PathC", "PathB", "PathA", "PathB" }, names);
		Assert.False(path.CheckIsEdge());
	}

	[Fact]
	public void RailGrindsAndLetsGoAtTheEnd()
	{
		var p = Landed();
		// Landing on the rail at x 152 starts a grind. The controller becomes kinematic and moves
		// right by more than 0.5 in half a second.
		p.Drop(152, 3).Do("wait 0.6");
		Assert.True(p.Get<RailCheck>("RailCheck").rail);
		Assert.True(p.Get<Rigidbody2D>("PlayerControllerTEST").isKinematic);
		float x = p.Pos("PlayerControllerTEST").x;
		p.Do("wait 0.5");
		Assert.True(p.Pos("PlayerControllerTEST").x > x + 0.5f);
		// The grind must end within 6 seconds past x 165, giving back physics and an upward
		// velocity.
		Assert.True(p.Until(() => !p.Get<RailCheck>("RailCheck").rail, 6));
		Assert.True(p.Pos("PlayerControllerTEST").x > 165);
		Assert.False(p.Get<Rigidbody2D>("PlayerControllerTEST").isKinematic);
		Assert.True(p.Get<Rigidbody2D>("PlayerControllerTEST").velocity.y > 0);
		// After leaving the rail, more bounces must follow with no fail.
		int bounces = p.Count("BOUNCE-");
		p.Do("wait 2");
		Assert.False(p.Logged("GAProgressionStatusFail"));
		Assert.True(p.Count("BOUNCE-") > bounces);

		// The next grind follows with the rail camera again: level with the player, ahead of it.
		p.Drop(152, 3).Do("wait 1.2");
		Assert.True(p.Get<RailCheck>("RailCheck").rail);
		Assert.InRange(p.Pos("Main Camera").y, p.Pos("PlayerControllerTEST").y - 0.3f, p.Pos("PlayerControllerTEST").y + 0.3f);
		Assert.True(p.Pos("Main Camera").x > p.Pos("PlayerControllerTEST").x);
		p.Clean();
	}

	[Fact]
	public void SteepRailLandingFails()
	{
		var p = Landed().Do("set PlayerControllerTEST PhysicsTEST.autoRotateEnable false");
		// A -45 tilt onto the rail fails with the Rail reason, and only one fail is reported.
		p.Drop(152, 3, -45).Do("wait 0.6");
		Assert.Equal("Rail", p.Text("ReasonText"));
		Assert.True(p.Find("PlayerFellGUI").activeSelf);
		Assert.Equal(1, p.Count("GAProgressionStatusFail"));
	}

	[Fact]
	public void TutorialDarkensAndEndsAtTheFirstLanding()
	{
		// tutorial: true keeps the tutorial on, so the first landing is reached only through its
		// steps.
		var p = new Play().ToLevel(tutorial: true).Do("send GameGUICanvas StartGame");
		Assert.True(p.Until(() => p.Get<boxCol>("crate").splode, 4));
		p.Do("wait 0.5");
		// Half a second after the crate bursts, the black overlay is on, time is slowed and the
		// overlay is more than 0.1 opaque.
		Assert.True(p.Find("SmoothBlack").activeSelf);
		Assert.True(p.Get<SmoothBlack>("SmoothBlack").tutorial);
		Assert.True(Time.timeScale < 1);
		Assert.True(p.Get<Image>("SmoothBlack").color.a > 0.1f);
		// Time then nearly stops until the right corner is held. Holding it must turn the hint to
		// "Release!" before the release is sent.
		Assert.True(p.Until(() => Time.timeScale < 0.01f, 5));
		Assert.True(p.Find("HoldRight").activeSelf);
		p.Do("send GameGUICanvas rightPressed");
		Assert.True(p.Until(() => p.Text("HoldRight") == "Release!", 15));
		p.Do("send GameGUICanvas rightNotpressed");
		// The tutorial switches itself off. After the first landing, the overlay is gone and time
		// scale is back at 1.
		Assert.True(p.Until(() => !p.Get<Tutorial>("Tutorial").enabled, 15));
		Assert.True(p.Until(() => p.Physics.FirstTimeToGround, 10));
		p.Do("wait 0.1");
		Assert.False(p.Find("SmoothBlack").activeSelf);
		Assert.Equal(1, Time.timeScale);
		p.Clean();
	}

	[Fact]
	public void SecondTutorialDarkensFullyForTheLeftTurn()
	{
		// Setting the tutorial number to 2 before StartGame runs the second tutorial instead of
		// the first.
		var p = new Play().ToLevel(tutorial: true).Do("set Tutorial Tutorial.tutorial 2", "send GameGUICanvas StartGame");
		Assert.True(p.Until(() => p.Get<boxCol>("crate").splode, 4));
		Assert.True(p.Until(() => Time.timeScale < 0.01f, 5));
		p.Do("send GameGUICanvas rightPressed");
		Assert.True(p.Until(() => p.Text("HoldRight") == "Release!", 15));
		p.Do("send GameGUICanvas rightNotpressed");
		var black = p.Get<SmoothBlack>("SmoothBlack");
		// After the right turn, disabled3 is set and the left-hold hint shows, with time stopped
		// again.
		Assert.True(p.Until(() => black.disabled3, 5));
		Assert.True(p.Find("HoldLeft").activeSelf);
		Assert.True(p.Until(() => Time.timeScale < 0.01f, 5));
		p.Do("wait 1");
		// LerpTime reaching 0.6 is how this overlay darkens fully.
		Assert.Equal(0.6f, black.LerpTime, 3);
		p.Clean();
	}

	[Fact]
	public void HardHitsLeaveDustThatClearsItself()
	{
		var p = Landed().Do("set PlayerControllerTEST PhysicsTEST.autoRotateEnable false");
		// A fall from height 20 with a 100 degree tilt must spawn objects tagged DustHit and log
		// the dead pogo hitting the ground. All are gone 3 seconds later.
		p.Drop(25, 20, 100).Do("wait 2.5");
		Assert.NotEmpty(GameObject.FindGameObjectsWithTag("DustHit"));
		Assert.True(p.Logged("DeadPogoToGround"));
		p.Do("wait 3");
		Assert.Empty(GameObject.FindGameObjectsWithTag("DustHit"));
		p.Clean();
	}

	[Fact]
	public void BackgroundIsDayOrNightThroughout()
	{
		var p = new Play().ToLevel();
		// Day or night is read from the sky sprite. Each other layer must match it: moon or sun,
		// stars or small clouds, and the hills' prefix.
		bool night = p.Get<SpriteRenderer>("Sky").sprite.name == "sky_night";
		Assert.Equal(night ? "moon" : "sun", p.Get<SpriteRenderer>("SkyObject").sprite.name);
		Assert.Equal(night, p.Find("Stars").activeSelf);
		Assert.Equal(!night, p.Find("SmallClouds").activeSelf);
		string hills = p.Get<SpriteRenderer>("Hills").sprite.name;
		Assert.StartsWith(night ? "hills_night" : "hills_day", hills);
		// The last character of the hills sprite name is a digit, stored as rndExceptBg1. For
		// example, "hills_day3" gives 3.
		Assert.Equal(hills.Last() - '0', PlayerPrefs.GetInt("rndExceptBg1"));
		p.Clean();
	}

	[Fact]
	public void CornerButtonsTiltAndSwipe()
	{
		var p = Landed();
		// The right corner button tilts just as RightArrow does, giving the same 270 to 355 range.
		p.Drop(10, 3).Do("send GameGUICanvas rightPressed", "wait 0.5");
		Assert.InRange(p.Find("PlayerControllerTEST").transform.eulerAngles.z, 270, 355);
		// A downward drag from y 500 to 300 after rightSwipePressed must log the right swipe and
		// clear the fourth button attribute.
		p.Do("send GameGUICanvas rightNotpressed", "send GameGUICanvas rightSwipePressed", "wait 0.1", "touch 100 500", "move 100 400", "lift 100 300", "wait 0.05");
		Assert.True(p.Logged("rightSwipe"));
		Assert.False(p.Get<CornerButtons>("GameGUICanvas").ButtonAttributes[3]);
		p.Clean();
	}

	[Fact]
	public void OlderControllerBouncesAndFails()
	{
		// Enabling PlayerController and disabling PhysicsTEST, with RailTEST on, runs the level on
		// the older controller.
		var p = new Play().ToLevel().Do("set PlayerControllerTEST PlayerController.enabled true", "set PlayerControllerTEST PhysicsTEST.enabled false",
			"set RailTEST RailTEST.enabled true", "send GameGUICanvas StartGame");
		var old = p.Get<PlayerController>("PlayerControllerTEST");
		Assert.True(p.Until(() => old.FirstTimeToGround, 8));
		p.Do("wait 0.2");
		// Once 0.2 seconds past the first landing, the player is bouncing upward faster than 3.
		Assert.True(p.Get<Rigidbody2D>("PlayerControllerTEST").velocity.y > 3);
		p.Do("wait 1");
		// The checkpoint at x 20 counts as passed, x 235 sets gravity scale to 0.5, and a low drop
		// at x 215 fails with "Knocking Ground".
		p.Drop(20, 3).Do("wait 0.2");
		Assert.Equal(1, old.CheckPointsPassed);
		p.Drop(235, 3).Do("wait 0.1");
		Assert.Equal(0.5f, p.Get<Rigidbody2D>("PlayerControllerTEST").gravityScale);
		p.Drop(215, 1).Do("wait 0.3");
		Assert.Equal("Knocking Ground", p.Text("ReasonText"));
		p.Clean();
	}

	[Fact]
	public void OlderControllerPausesItsCorrectionAndSpeedsUpOnWalls()
	{
		var p = new Play().ToLevel().Do("set PlayerControllerTEST PlayerController.enabled true", "set PlayerControllerTEST PhysicsTEST.enabled false", "send GameGUICanvas StartGame");
		Assert.True(p.Until(() => p.Get<PlayerController>("PlayerControllerTEST").FirstTimeToGround, 8));
		var player = p.Find("PlayerControllerTEST").transform;
		// Dropped sideways at a wall, holding LeftArrow for 0.25 seconds must turn the controller
		// past 105 degrees.
		p.Do("wait 0.5").Drop(101.2f, 9, 90).Do("wait 0.1", "key LeftArrow", "wait 0.25", "keyup LeftArrow");
		Assert.True(player.eulerAngles.z > 105, "turned to " + player.eulerAngles.z);
		// After RightArrow is released, the angle must hold to two decimals for 0.2 seconds.
		p.Drop(10, 8).Do("key RightArrow", "wait 0.4", "keyup RightArrow");
		float z = player.eulerAngles.z;
		p.Do("wait 0.2");
		Assert.Equal(z, player.eulerAngles.z, 2);
		p.Clean();
	}

	[Fact]
	public void OlderControllerFailsPastTheMaxAngle()
	{
		var p = new Play().ToLevel().Do("set PlayerControllerTEST PlayerController.enabled true", "set PlayerControllerTEST PhysicsTEST.enabled false", "send GameGUICanvas StartGame");
		Assert.True(p.Until(() => p.Get<PlayerController>("PlayerControllerTEST").FirstTimeToGround, 8));
		// A -60 tilt is past the older controller's maximum angle and fails with the Stability
		// reason.
		p.Do("wait 0.5").Drop(30, 2, -60).Do("wait 1");
		Assert.Equal("Stability", p.Text("ReasonText"));
	}
}
