// Stand-in for the GameSparks SDK's core types: GSData and its request form, typed requests and
// responses, and the connection (GS) that hands each request to the in-memory server (GSServer)
// and answers it on a later frame through the GameSparksUnity component.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;

namespace GameSparks.Core
{
	public class GSData
	{
		internal readonly Dictionary<string, object> data;
		public GSData() { data = new Dictionary<string, object>(); }
		public GSData(IDictionary<string, object> values) { data = new Dictionary<string, object>(values); }

		public object this[string key] { get { return data.TryGetValue(key, out var v) ? v : null; } set { data[key] = value; } }
		public bool ContainsKey(string key) { return data.ContainsKey(key); }
		public long? GetNumber(string key)
		{
			var v = this[key];
			if (v is long l) return l;
			if (v is int i) return i;
			if (v is double d) return (long)d;
			return null;
		}
		public string GetString(string key) { return this[key] as string; }
		public DateTime? GetDate(string key) { return this[key] is string s && DateTime.TryParse(s, out var d) ? d : (DateTime?)null; }
		public GSData GetGSData(string key) { return this[key] as GSData; }
		public List<GSData> GetObjectList(string key) { return (this[key] as IEnumerable)?.OfType<GSData>().ToList(); }
		public List<string> GetStringList(string key) { return (this[key] as IEnumerable)?.OfType<string>().ToList(); }

		public string JSON
		{
			get
			{
				var stream = new MemoryStream();
				using (var w = new Utf8JsonWriter(stream)) Write(w, this);
				return Encoding.UTF8.GetString(stream.ToArray());
			}
		}
		static void Write(Utf8JsonWriter w, object v)
		{
			switch (v)
			{
				case null: w.WriteNullValue(); break;
				case string s: w.WriteStringValue(s); break;
				case bool b: w.WriteBooleanValue(b); break;
				case long l: w.WriteNumberValue(l); break;
				case int i: w.WriteNumberValue(i); break;
				case double d: w.WriteNumberValue(d); break;
				case GSData g:
					w.WriteStartObject();
					foreach (var p in g.data) { w.WritePropertyName(p.Key); Write(w, p.Value); }
					w.WriteEndObject();
					break;
				case IEnumerable e:
					w.WriteStartArray();
					foreach (var x in e) Write(w, x);
					w.WriteEndArray();
					break;
				default: w.WriteStringValue(v.ToString()); break;
			}
		}
		public override string ToString() { return JSON; }
	}

	public class GSObject : GSData
	{
		public GSObject() { }
		public GSObject(IDictionary<string, object> values) : base(values) { }
	}

	public class GSRequestData : GSData
	{
		public GSRequestData AddString(string key, string value) { data[key] = value; return this; }
		public GSRequestData AddNumber(string key, long value) { data[key] = value; return this; }
		public GSRequestData AddNumber(string key, double value) { data[key] = value; return this; }
		public GSRequestData AddBoolean(string key, bool value) { data[key] = value; return this; }
		public GSRequestData AddStringList(string key, List<string> value) { data[key] = value == null ? null : new List<string>(value); return this; }
		public GSRequestData AddDate(string key, DateTime value) { data[key] = value.ToString("o"); return this; }
	}

	public class GSEnumerable<T> : IEnumerable<T>
	{
		readonly IEnumerable<GSData> items;
		readonly Func<GSData, T> make;
		public GSEnumerable(IEnumerable<GSData> items, Func<GSData, T> make) { this.items = items ?? new List<GSData>(); this.make = make; }
		public IEnumerator<T> GetEnumerator() { return items.Select(make).GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	public class GSTypedResponse
	{
		protected GSData response;
		public GSTypedResponse(GSData response) { this.response = response ?? new GSData(); }
		public bool HasErrors { get { return response.ContainsKey("error"); } }
		public GSData Errors { get { return response.GetGSData("error"); } }
		public GSData ScriptData { get { return response.GetGSData("scriptData"); } }
	}

	public abstract class GSTypedRequest<TRequest, TResponse> where TResponse : GSTypedResponse
	{
		protected GSRequestData request = new GSRequestData();
		protected GSTypedRequest(string requestType) { request.AddString("@class", "." + requestType); }
		protected virtual GSTypedResponse BuildResponse(GSObject response)
		{
			return (GSTypedResponse)Activator.CreateInstance(typeof(TResponse), response);
		}
		/// <summary>
		/// Besides this overload, the SDK offers Send with separate success and error callbacks;
		/// this stub has only this one. Error replies come to the same callback, so callers have to
		/// check HasErrors.
		/// </summary>
		public void Send(Action<TResponse> callback)
		{
			GS.Send(request, reply => callback?.Invoke((TResponse)BuildResponse(reply)));
		}
	}

	/// <summary>The connection: requests wait in order for the next frame of GameSparksUnity.</summary>
	public static class GS
	{
		static readonly List<KeyValuePair<GSRequestData, Action<GSObject>>> queue = new List<KeyValuePair<GSRequestData, Action<GSObject>>>();
		/// <summary>
		/// Unlike the SDK, which sends the request over its connection to the GameSparks service,
		/// this stub only queues it. GSServer builds the reply when Deliver runs, so the callback
		/// never runs inside Send itself.
		/// </summary>
		internal static void Send(GSRequestData request, Action<GSObject> callback)
		{
			queue.Add(new KeyValuePair<GSRequestData, Action<GSObject>>(request, callback));
		}
		public static void Reset() { queue.Clear(); }
		internal static void Deliver()
		{
			var now = queue.ToList();
			queue.Clear();
			foreach (var item in now)
			{
				GSObject reply = GSServer.Handle(item.Key);
				try { item.Value(reply); }
				catch (Exception ex) { UnityEngine.Debug.LogException(ex); }
			}
		}
	}
}

namespace GameSparks.Api.Messages { }
