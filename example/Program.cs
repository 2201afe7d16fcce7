// The start: a console program that does the Unity player's part. It builds the game's scenes,
// runs frames of 1/60 s and passes on a player's commands read from standard input.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Game.Start and Game.Command do the work; Main only chooses the first scene, feeds input lines
/// through, and saves preferences once the loop ends.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		// The optional first argument is a scene index parsed with the invariant culture; it has
		// to be one of the indices Game.Start registers (0 for the map, 1 for level 1), and with
		// no argument the map loads.
		int scene = args.Length > 0 ? int.Parse(args[0], CultureInfo.InvariantCulture) : 0;
		Game.Start(scene);
		string line;
		// The quit flag is tested before each read, so a command that asks to quit ends the loop
		// without waiting for another input line; end of input ends it too.
		while (!UnityHost.QuitRequested && (line = Console.ReadLine()) != null)
			Game.Command(line);
		// Saving happens only after the loop, so preferences changed during the run are written
		// once, on either kind of exit.
		PlayerPrefs.Save();
	}
}

public static class Game
{
	/// <summary>Starts a fresh game in the given scene, with the server and the engine reset.</summary>
	public static void Start(int scene)
	{
		// The host and the server are reset before any scene is registered or loaded, so a
		// restarted game starts from a blank state instead of objects from a previous run.
		UnityHost.Reset();
		GameSparks.Core.GSServer.Reset();
		// Both builders must be registered before LoadScene, which picks the builder by index.
		UnityHost.RegisterScene(0, Scenes.Map);
		UnityHost.RegisterScene(1, Scenes.Level1);
		// Objects on the player layer ignore one another: the controller, its ragdoll parts, the
		// angle indicator and both rail feet built in Scenes.Level1.
		Physics2D.IgnoreLayerCollision(Scenes.PlayerLayer, Scenes.PlayerLayer);
		UnityHost.LoadScene(scene);
	}

	public static void Command(string line)
	{
		line = line.Trim();
		// Blank lines and lines starting with '#' are comments in a command script and are
		// skipped.
		if (line.Length == 0 || line.StartsWith("#")) return;
		string[] w = Words(line);
		switch (w[0])
		{
			// wait takes seconds as a float, e.g. "wait 0.5".
			case "wait": UnityHost.Run(Float(w[1])); break;
			// "key 1" becomes KeyCode.Alpha1 and "key space" becomes KeyCode.Space; see Key.
			case "key": Input.PressKey(Key(w[1])); break;
			case "keyup": Input.ReleaseKey(Key(w[1])); break;
			// touch, move and lift give the Began, Moved and Ended phases of one touch at screen
			// position x y.
			case "touch": Input.TouchEvent(TouchPhase.Began, new Vector2(Float(w[1]), Float(w[2]))); break;
			case "move": Input.TouchEvent(TouchPhase.Moved, new Vector2(Float(w[1]), Float(w[2]))); break;
			case "lift": Input.TouchEvent(TouchPhase.Ended, new Vector2(Float(w[1]), Float(w[2]))); break;
			// The rest of the line is joined with single spaces, so a name with single spaces also
			// works without quotes.
			case "click": Click(string.Join(" ", w.Skip(1))); break;
			case "send": Send(w[1], w[2], w.Length > 3 ? string.Join(" ", w.Skip(3)) : null); break;
			// Example: "set PlayerControllerTEST PhysicsTEST.maxVel 25". With no value the member
			// gets "", which only a string member accepts.
			case "set": Set(w[1], w[2], w.Length > 3 ? string.Join(" ", w.Skip(3)) : ""); break;
			case "device": UnityHost.DeviceId = w[1]; break;
			case "screen": Screen(); break;
			case "show": Show(string.Join(" ", w.Skip(1))); break;
			default: Print("Unknown command: " + line); break;
		}
	}

	// Words split at spaces; a name with spaces is written in double quotes.
	static string[] Words(string line)
	{
		var words = new System.Collections.Generic.List<string>();
		for (int i = 0; i < line.Length; i++)
		{
			if (line[i] == ' ') continue;
			// A quoted word ends at the next double quote and any other word at the next space; an
			// unclosed quote runs to the end of the line.
			int end = line[i] == '"' ? line.IndexOf('"', i + 1) : line.IndexOf(' ', i);
			if (end < 0) end = line.Length;
			// The quote itself is left out of the word: for `click "Map Level"` the words are
			// click and Map Level.
			words.Add(line.Substring(line[i] == '"' ? i + 1 : i, end - (line[i] == '"' ? i + 1 : i)));
			// Jumping to end makes the loop's i++ step past the closing quote or the space.
			i = end;
		}
		return words.ToArray();
	}

	/// <summary>
	/// The line is always added to UnityHost.Log, so it is kept even when no output writer is set.
	/// </summary>
	static void Print(string s) { UnityHost.Output?.WriteLine(s); UnityHost.Log.Add(s); }
	static float Float(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
	/// <summary>
	/// A leading digit picks the number row: "3" parses as Alpha3. Other names parse
	/// case-insensitively.
	/// </summary>
	static KeyCode Key(string s) { return char.IsDigit(s[0]) ? (KeyCode)Enum.Parse(typeof(KeyCode), "Alpha" + s) : (KeyCode)Enum.Parse(typeof(KeyCode), s, true); }

	public static GameObject Find(string name)
	{
		// GameObject.Find only sees active objects, so the fallback through AllObjects reaches
		// inactive ones, such as LeaderBoardsPanel or AMB TestBox, which Scenes creates inactive.
		return GameObject.Find(name) ?? UnityHost.AllObjects.FirstOrDefault(g => g.name == name);
	}

	static void Click(string name)
	{
		// Unlike Send, Set and Show, a click uses GameObject.Find alone, so a hidden object can't
		// be clicked.
		var g = GameObject.Find(name);
		if (g == null) { Print("No active object " + name); return; }
		var toggle = g.GetComponent<Toggle>();
		// A Toggle is tried first. Flipping isOn raises its onValueChanged, which runs listeners
		// such as the mute handlers in Scenes.Store. A disabled or non-interactable toggle falls
		// through to the Button check.
		if (toggle != null && toggle.enabled && toggle.interactable) { toggle.isOn = !toggle.isOn; return; }
		var button = g.GetComponent<Button>();
		if (button != null && button.enabled && button.interactable) button.onClick.Invoke();
		else Print("Not clickable: " + name);
	}

	// What a UI event wired in the scene would call: ARG is an int, float, bool, an object or text.
	static void Send(string name, string method, string arg)
	{
		var g = Find(name);
		if (g == null) { Print("No object " + name); return; }
		// With no argument the message is sent without a value.
		if (arg == null) { g.SendMessage(method); return; }
		object value = arg;
		// The argument type is chosen in this order: int, float, bool, object name, text. For
		// example "3" becomes int 3, "3.5" a float, "true" a bool, and "Main Camera" that object
		// if found. A numeric argument can therefore never be sent as text.
		if (int.TryParse(arg, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) value = i;
		else if (float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) value = f;
		else if (bool.TryParse(arg, out bool b)) value = b;
		else if (Find(arg) is GameObject g2) value = g2;
		g.SendMessage(method, value);
	}

	// The inspector: sets a field or property of a component on the named object.
	static void Set(string name, string member, string value)
	{
		var g = Find(name);
		// The member is written Component.member. The part before the first dot is matched against
		// the type name of each component, or the name of any of its base types.
		int dot = member.IndexOf('.');
		var c = g == null ? null : g.GetComponents<Component>().FirstOrDefault(x => Is(x.GetType(), member.Substring(0, dot)));
		if (c == null) { Print("No component " + member + " on " + name); return; }
		string field = member.Substring(dot + 1);
		var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		FieldInfo fi = null; PropertyInfo pi = null;
		// The search walks from the concrete type up through its base types with DeclaredOnly, so
		// private members declared on a base class are found. It stops at the first type that
		// declares the name, and a field there wins over a property.
		for (Type t = c.GetType(); t != null && fi == null && pi == null; t = t.BaseType)
		{
			fi = t.GetField(field, flags | BindingFlags.DeclaredOnly);
			pi = fi == null ? t.GetProperty(field, flags | BindingFlags.DeclaredOnly) : null;
		}
		Type type = fi?.FieldType ?? pi?.PropertyType;
		if (type == null) { Print("No member " + member); return; }
		// Parse throws for a type it can't handle before anything is written, so the member keeps
		// its old value.
		object v = Parse(value, type);
		if (fi != null) fi.SetValue(c, v); else pi.SetValue(c, v);
	}

	/// <summary>
	/// The check follows the base-type chain recursively: "Selectable" matches a Button, because
	/// Button derives from Selectable.
	/// </summary>
	static bool Is(Type t, string name) { return t != null && (t.Name == name || Is(t.BaseType, name)); }

	static object Parse(string s, Type t)
	{
		if (t == typeof(string)) return s;
		if (t == typeof(bool)) return bool.Parse(s);
		if (t == typeof(int)) return int.Parse(s, CultureInfo.InvariantCulture);
		if (t == typeof(float)) return Float(s);
		if (t.IsEnum) return Enum.Parse(t, s, true);
		if (t == typeof(GameObject)) return Find(s);
		// Vectors are comma-separated, as in "1,2" for a Vector2. "1,2" for a Vector3 gives (1, 2,
		// 0), because a missing z defaults to 0.
		float[] n = s.Split(',').Select(Float).ToArray();
		if (t == typeof(Vector2)) return new Vector2(n[0], n[1]);
		if (t == typeof(Vector3)) return new Vector3(n[0], n[1], n.Length > 2 ? n[2] : 0);
		throw new ArgumentException("Cannot set a " + t.Name);
	}

	static void Screen()
	{
		// Only enabled Text components on objects active in the hierarchy are listed, and newlines
		// print as " | " so each text fits on one output line.
		foreach (var g in UnityHost.AllObjects.Where(g => g.activeInHierarchy))
			foreach (var t in g.GetComponents<Component>().OfType<Text>())
				if (t.enabled) Print(g.name + ": " + t.text.Replace("\n", " | "));
	}

	static void Show(string name)
	{
		var g = Find(name);
		if (g == null) { Print("No object " + name); return; }
		// Only the z Euler angle is shown, to one decimal, since rotation in this 2D game is about
		// z.
		string s = name + ": pos " + g.transform.position + " rot " + g.transform.eulerAngles.z.ToString("F1", CultureInfo.InvariantCulture) + " active " + g.activeInHierarchy;
		var rb = g.GetComponent<Rigidbody2D>();
		if (rb != null) s += " vel " + rb.velocity + (rb.isKinematic ? " kinematic" : "");
		foreach (var c in g.GetComponents<Component>())
		{
			if (c is Text t) s += " text \"" + t.text.Replace("\n", " | ") + "\"" + (t.enabled ? "" : " (hidden)");
			if (c is SpriteRenderer sr) s += " sprite " + (sr.sprite == null ? "none" : sr.sprite.name) + (sr.enabled ? "" : " (hidden)");
			if (c is Image im) s += " image " + (im.sprite == null ? "none" : im.sprite.name) + " fill " + im.fillAmount.ToString("F2", CultureInfo.InvariantCulture);
			if (c is Animator a) s += " anim " + (a.state ?? "none");
			if (c is Camera cam) s += " size " + cam.orthographicSize.ToString("F2", CultureInfo.InvariantCulture);
		}
		Print(s);
	}
}
