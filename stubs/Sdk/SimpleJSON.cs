// Stand-in for the SimpleJSON library (old API: Childs, AsInt, lazy missing keys); parsing is done by System.Text.Json.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;

namespace SimpleJSON
{
	public static class JSON
	{
		static readonly JsonDocumentOptions options = new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip };

		public static JSONNode Parse(string text)
		{
			using (JsonDocument doc = JsonDocument.Parse(text, options))
				return new JSONNode(doc.RootElement.Clone());
		}
	}

	public class JSONNode
	{
		readonly JsonElement element;
		readonly bool missing;

		internal JSONNode(JsonElement element) { this.element = element; }
		JSONNode() { missing = true; }
		static readonly JSONNode Missing = new JSONNode();

		// A missing key (or a JSON null) reads as "" / 0 and compares == null as true, like SimpleJSON's lazy creator.
		bool IsNullLike { get { return missing || element.ValueKind == JsonValueKind.Null || element.ValueKind == JsonValueKind.Undefined; } }

		/// <summary>
		/// Nodes here are read-only: SimpleJSON's indexers and Value can be set, but these have no
		/// setters. An absent key here gives one shared Missing node. SimpleJSON instead returns a
		/// lazy creator that adds the key once it is assigned to.
		/// </summary>
		public JSONNode this[string key]
		{
			get
			{
				JsonElement child;
				if (!missing && element.ValueKind == JsonValueKind.Object && element.TryGetProperty(key, out child)) return new JSONNode(child);
				return Missing;
			}
		}

		public JSONNode this[int index]
		{
			get
			{
				if (index < 0 || index >= Count) return Missing;
				return Childs.ElementAt(index);
			}
		}

		public string Value
		{
			get
			{
				if (missing) return "";
				switch (element.ValueKind)
				{
					case JsonValueKind.String: return element.GetString();
					case JsonValueKind.Number: return element.GetRawText();
					case JsonValueKind.True: return "true";
					case JsonValueKind.False: return "false";
					case JsonValueKind.Null: return "null";
					default: return "";
				}
			}
		}

		public int AsInt { get { int v; return int.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : 0; } }

		public int Count
		{
			get
			{
				if (missing) return 0;
				if (element.ValueKind == JsonValueKind.Array) return element.GetArrayLength();
				if (element.ValueKind == JsonValueKind.Object) return element.EnumerateObject().Count();
				return 0;
			}
		}

		public IEnumerable<JSONNode> Childs
		{
			get
			{
				if (missing) yield break;
				if (element.ValueKind == JsonValueKind.Array)
					foreach (JsonElement e in element.EnumerateArray()) yield return new JSONNode(e);
				else if (element.ValueKind == JsonValueKind.Object)
					foreach (JsonProperty p in element.EnumerateObject()) yield return new JSONNode(p.Value);
			}
		}

		public static implicit operator string(JSONNode node) { return ReferenceEquals(node, null) ? null : node.Value; }

		public static bool operator ==(JSONNode a, object b)
		{
			if (b == null && !ReferenceEquals(a, null) && a.IsNullLike) return true;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(JSONNode a, object b) { return !(a == b); }
		public override bool Equals(object obj) { return this == obj; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return missing ? "" : element.GetRawText(); }
	}
}
