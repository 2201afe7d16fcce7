using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One game played through the example's commands, quietly, with PlayerPrefs in a temp file.
public class Play
{
	public Play(int scene = 0, string device = "device-1", string prefs = null)
	{
		UnityHost.Output = null;
		UnityHost.PlayerPrefsPath = prefs ?? Path.GetTempFileName();
		UnityHost.DeviceId = device;
		Game.Start(scene);
	}

	public Play Do(params string[] lines)
	{
		foreach (var line in lines) Game.Command(line);
		return this;
	}

	/// <summary>Runs the lines as another install would, with a password of its own.</summary>
	public Play AsOtherInstall(params string[] lines)
	{
		string password = PlayerPrefs.GetString("password");
		PlayerPrefs.SetString("password", "another install");
		Do(lines);
		PlayerPrefs.SetString("password", password);
		return this;
	}

	/// <summary>From the map, signed in, opens level 1's entry and plays it.</summary>
	public Play ToLevel(bool tutorial = false)
	{
		Do("wait 1", "send Level1 OpenLeaderBoards", "wait 0.1", "click PlayButton", "wait 1");
		if (!tutorial) Do("set Tutorial Tutorial.enabled false");
		return this;
	}

	/// <summary>Runs frames until the condition holds, at most the given seconds; true if it held.</summary>
	public bool Until(System.Func<bool> condition, float seconds = 10)
	{
		for (int i = 0; i < seconds * 60 && !condition(); i++) UnityHost.Frame();
		return condition();
	}

	/// <summary>Puts the player at x, y at rest, upright unless a tilt (degrees) is given.</summary>
	public Play Drop(float x, float y, float tilt = 0)
	{
		var player = Find("PlayerControllerTEST");
		player.transform.position = new Vector3(x, y, 0);
		player.transform.rotation = Quaternion.Euler(0, 0, tilt);
		player.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
		return this;
	}

	/// <summary>Runs until the player's next landing and its bounce have happened.</summary>
	public Play Land()
	{
		int bounces = Count("BOUNCE-");
		Assert.True(Until(() => Count("BOUNCE-") > bounces, 3), "no landing");
		return Do("wait 0.2");
	}

	/// <summary>The x of the last bounce's target velocity, before momentum and pump.</summary>
	public float BounceX()
	{
		string line = UnityHost.Log.Last(l => l.Contains("BOUNCE- newVelocity: "));
		return float.Parse(line.Split('(', ',')[1], System.Globalization.CultureInfo.InvariantCulture);
	}

	public PhysicsTEST Physics { get { return Get<PhysicsTEST>("PlayerControllerTEST"); } }

	public bool Logged(string text) { return UnityHost.Log.Any(l => l.Contains(text)); }
	public int Count(string text) { return UnityHost.Log.Count(l => l.Contains(text)); }
	public GameObject Find(string name) { return Game.Find(name); }
	public T Get<T>(string name) { return Game.Find(name).GetComponent<T>(); }
	public string Text(string name) { return Get<UnityEngine.UI.Text>(name).text; }
	public Vector3 Pos(string name) { return Find(name).transform.position; }
	public void Clean() { Assert.DoesNotContain(UnityHost.Log, l => l.Contains("Exception:")); }
}
