using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Jobs 1 to 16: level 1, reached from the map as a player does.
public class LevelTests
{
	static Play Launched(bool tutorial = false)
	{
		return new Play().ToLevel(tutorial).Do("send GameGUICanvas StartGame", "wait 2.5");
	}

	[Fact]
	public void IntroLaunchesTheCrateAndThePlayerFollowsIt()
	{
		var p = new Play().ToLevel().Do("send GameGUICanvas StartGame", "wait 0.8");
		Assert.Equal("Launch", p.Get<Animator>("CharacterBox").state);
		Assert.True(p.Get<Rigidbody2D>("crate").isKinematic);
		Assert.False(p.Find("PlayerControllerTEST").activeSelf);
		p.Do("wait 0.7");
		Assert.False(p.Get<Rigidbody2D>("crate").isKinematic);
		Assert.True(p.Get<Rigidbody2D>("crate").velocity.x > 0);
		p.Do("wait 1.5");
		Assert.True(p.Get<boxCol>("crate").splode);
		Assert.True(p.Find("Explosion").activeSelf);
		var player = p.Find("PlayerControllerTEST");
		Assert.True(player.activeSelf);
		Assert.True(p.Logged("PlayerStartCry"));
		p.Do("wait 1.5");
		Assert.Null(p.Find("crate"));
		Assert.InRange(p.Pos("Main Camera").x, player.transform.position.x - 4, player.transform.position.x + 4);
		p.Clean();
	}
}
