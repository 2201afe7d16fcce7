// Stand-in for Unity's Behaviour and MonoBehaviour: enabled state, Invoke by name on scaled time,
// and coroutines (null, WaitForSeconds, nested coroutines). UnityHost runs them each frame.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Behaviour : Component
	{
		[NonSerialized] internal bool awoken;
		[NonSerialized] internal bool started;
		bool isEnabled = true;
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (awoken && !destroyed && gameObject.activeInHierarchy)
					UnityHost.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) { UnityHost.AddInvoke(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { UnityHost.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke(string methodName) { UnityHost.CancelInvokes(this, methodName); }
		public void CancelInvoke() { UnityHost.CancelInvokes(this, null); }
		public bool IsInvoking(string methodName) { return UnityHost.IsInvoking(this, methodName); }

		public Coroutine StartCoroutine(IEnumerator routine) { return UnityHost.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			var routine = UnityHost.CallForResult(this, methodName, value, value != null) as IEnumerator;
			return routine == null ? null : UnityHost.StartCoroutine(this, routine, methodName);
		}
		public void StopCoroutine(string methodName) { UnityHost.StopCoroutines(this, methodName); }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string name;
		internal IEnumerator routine;
		internal int resumeFrame;
		internal double resumeTime;
		internal Coroutine waitingFor;
		internal bool done;
	}

	public class AsyncOperation : YieldInstruction
	{
		internal int scene;
		public bool allowSceneActivation = true;
		public bool isDone { get; internal set; }
	}
}
