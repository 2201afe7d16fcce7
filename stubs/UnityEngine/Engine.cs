// Stand-in for the Unity engine's static services (Time, Input, Application, Debug, PlayerPrefs,
// SystemInfo, Resources) and its state-only components (SpriteRenderer, Camera, AudioSource,
// Animator, ParticleSystem). Nothing is drawn or played; each holds the state the scripts read.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)UnityHost.time; } }
		public static float realtimeSinceStartup { get { return (float)UnityHost.realtime; } }
		public static float fixedDeltaTime = 0.02f;
	}

	public enum KeyCode { None, LeftArrow, RightArrow, UpArrow, Alpha1, Alpha3, Alpha4, Alpha5, Alpha6, Escape, I, K, Y }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum RuntimePlatform { WindowsEditor, OSXEditor, LinuxPlayer, Android, IPhonePlayer, WebGLPlayer }
	public enum LogType { Error, Assert, Warning, Log, Exception }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
		static bool touching;
		static TouchPhase? pendingPhase;
		static Touch touch;

		internal static void Reset() { held.Clear(); down.Clear(); pressed.Clear(); touching = false; pendingPhase = null; }
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		/// <summary>
		/// At most one touch exists at a time, and its fingerId is never set, so it stays 0; Unity
		/// reports one Touch for each finger on the screen.
		/// </summary>
		public static Touch[] touches { get { return touching ? new[] { touch } : new Touch[0]; } }

		// Host side: a key pressed now is down in the next frame only; a touch event shows in the
		// next frame, and a second event for the same finger waits for a frame of its own.
		public static void PressKey(KeyCode key) { if (held.Add(key)) pressed.Add(key); }
		public static void ReleaseKey(KeyCode key) { held.Remove(key); }
		public static void TouchEvent(TouchPhase phase, Vector2 position)
		{
			if (pendingPhase != null) UnityHost.Frame();
			pendingPhase = phase;
			touch.position = position;
		}
		internal static void BeginFrame()
		{
			down.Clear();
			down.UnionWith(pressed);
			pressed.Clear();
			if (pendingPhase != null)
			{
				touching = true;
				touch.phase = pendingPhase.Value;
				pendingPhase = null;
			}
			else if (touching) touch.phase = TouchPhase.Stationary;
		}
		internal static void EndFrame()
		{
			if (touching && touch.phase == TouchPhase.Ended) touching = false;
		}
	}

	public delegate void LogCallback(string condition, string stackTrace, LogType type);

	public static class Application
	{
		public static RuntimePlatform platform { get { return UnityHost.Platform; } }
		public static int loadedLevel { get; internal set; }
		public static bool isLoadingLevel { get { return UnityHost.Loading; } }
		public static event LogCallback logMessageReceived;
		internal static void ClearLogHandlers() { logMessageReceived = null; }
		internal static void Raise(string message, string trace, LogType type) { logMessageReceived?.Invoke(message, trace, type); }
		public static void LoadLevel(int index) { UnityHost.RequestLoad(index); }
		public static AsyncOperation LoadLevelAsync(int index) { return UnityHost.RequestLoad(index); }
		// Unity writes PlayerPrefs when the application quits.
		public static void Quit() { UnityHost.QuitRequested = true; PlayerPrefs.Save(); }
	}

	public static class Debug
	{
		static void Write(object message, LogType type, string trace)
		{
			string text = message == null ? "Null" : Convert.ToString(message, CultureInfo.InvariantCulture);
			UnityHost.Log.Add(text);
			UnityHost.Output?.WriteLine(text);
			Application.Raise(text, trace, type);
		}
		public static void Log(object message) { Write(message, LogType.Log, ""); }
		public static void LogWarning(object message) { Write(message, LogType.Warning, ""); }
		public static void LogError(object message) { Write(message, LogType.Error, ""); }
		public static void LogException(Exception ex) { Write(ex.GetType().Name + ": " + ex.Message + "\n" + ex.StackTrace, LogType.Exception, ex.StackTrace ?? ""); }
		/// <summary>
		/// Nothing is drawn here; Unity draws the ray as a debug line.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static Dictionary<string, string> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, string>();
				if (File.Exists(UnityHost.PlayerPrefsPath))
					foreach (var line in File.ReadAllLines(UnityHost.PlayerPrefsPath))
					{
						int tab = line.IndexOf('\t');
						if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
					}
				return values;
			}
		}
		internal static void Reset() { values = null; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out var v) && int.TryParse(v, out int i) ? i : defaultValue; }
		public static void SetInt(string key, int value) { Values[key] = value.ToString(CultureInfo.InvariantCulture); }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static string GetString(string key) { return Values.TryGetValue(key, out var v) ? v : ""; }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static void Save() { File.WriteAllLines(UnityHost.PlayerPrefsPath, Values.Select(p => p.Key + "\t" + p.Value)); }
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier { get { return UnityHost.DeviceId; } }
	}

	public static class Resources
	{
		// A sprite is had when Resources/name.png exists beside the program.
		public static T Load<T>(string path) where T : Object
		{
			// Only sprites load here: any other type, or a missing file, gives null, whereas Unity
			// loads any asset type kept under a Resources folder.
			if (typeof(T) != typeof(Sprite) || !File.Exists(Path.Combine(UnityHost.ResourcesPath, path + ".png"))) return null;
			return (T)(Object)new Sprite { name = path };
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }
	public abstract class PropertyAttribute : Attribute { }

	public static class Gizmos
	{
		/// <summary>
		/// An empty body here; Unity draws a gizmo line in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 from, Vector3 to) { }
	}

	public class Sprite : Object { }
	public class RuntimeAnimatorController : Object { }

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
		public int sortingOrder;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public static Camera main
		{
			get { return UnityHost.Objects.Where(g => g.activeInHierarchy && g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
		}
	}

	public class AudioSource : Behaviour { }

	public struct AnimatorStateInfo
	{
		public float normalizedTime;
	}

	// Each state lasts one second of scaled time; the default state restarts when the object is activated.
	public class Animator : Behaviour
	{
		public RuntimeAnimatorController runtimeAnimatorController;
		public string defaultState = "Default";
		[NonSerialized] public string state;
		double stateStart;
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		internal override void OnActivated() { Play(defaultState); }
		public void Play(string stateName)
		{
			state = stateName;
			stateStart = UnityHost.time;
		}
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.TryGetValue(name, out bool b) && b; }
		/// <summary>
		/// The layer argument is ignored here; Unity reads the state of the layer given.
		/// </summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer)
		{
			return new AnimatorStateInfo { normalizedTime = state == null ? 0f : (float)(UnityHost.time - stateStart) };
		}
	}

	// Alive for one second after its object is activated.
	public class ParticleSystem : Component
	{
		public float startSize = 1f;
		public float emissionRate = 10f;
		public bool enableEmission = true;
		double activatedAt;
		internal override void OnActivated() { activatedAt = UnityHost.time; }
		public bool IsAlive() { return UnityHost.time - activatedAt < 1.0; }
	}
}
