// Stand-in for the SimpleJSON library: parsing is handed on to System.Text.Json; a node reads
// children by key, gives its Value ("" when missing) and its JSON text.
using System.Text.Json;

namespace SimpleJSON
{
	public class JSONNode
	{
		readonly JsonElement? element;
		JSONNode(JsonElement? element) { this.element = element; }

		public static JSONNode Parse(string text) { return new JSONNode(JsonDocument.Parse(text).RootElement.Clone()); }

		public JSONNode this[string key]
		{
			get
			{
				if (element.HasValue && element.Value.ValueKind == JsonValueKind.Object && element.Value.TryGetProperty(key, out var child))
					return new JSONNode(child);
				return new JSONNode(null);
			}
		}

		public string Value
		{
			get
			{
				if (!element.HasValue) return "";
				switch (element.Value.ValueKind)
				{
					case JsonValueKind.String: return element.Value.GetString();
					case JsonValueKind.Number: case JsonValueKind.True: case JsonValueKind.False: return element.Value.GetRawText();
					default: return "";
				}
			}
		}

		bool Empty { get { return !element.HasValue || element.Value.ValueKind == JsonValueKind.Null; } }

		public override string ToString() { return element.HasValue ? element.Value.GetRawText() : ""; }

		// A node equals only itself; compared with null it is equal when it holds nothing.
		public static bool operator ==(JSONNode a, object b)
		{
			if (b == null) return ReferenceEquals(a, null) || a.Empty;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(JSONNode a, object b) { return !(a == b); }
		public override bool Equals(object obj) { return this == obj; }
		public override int GetHashCode() { return base.GetHashCode(); }
	}

	public static class JSON
	{
		public static JSONNode Parse(string text) { return JSONNode.Parse(text); }
	}
}
