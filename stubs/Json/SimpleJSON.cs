// Stand-in for SimpleJSON: the JSON objects the game builds as custom-code bodies, and JObject, the custom-code answer.
using System.Collections.Generic;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace SimpleJSON
{
	/// <summary>A JSON value; ToString() gives its JSON text.</summary>
	public abstract class JSONNode
	{
		public static implicit operator JSONNode(string value) { return new JSONString(value); }

		internal static string Quote(string s)
		{
			return "\"" + JsonEncodedText.Encode(s, JavaScriptEncoder.UnsafeRelaxedJsonEscaping).ToString() + "\"";
		}
	}

	internal class JSONString : JSONNode
	{
		readonly string value;
		public JSONString(string value) { this.value = value; }
		public override string ToString() { return value == null ? "null" : Quote(value); }
	}

	/// <summary>A JSON object whose keys keep the order they were added in.</summary>
	public class JSONClass : JSONNode
	{
		readonly Dictionary<string, JSONNode> items = new Dictionary<string, JSONNode>();

		public void Add(string key, JSONNode value) { items[key] = value; }

		/// <summary>The value under key, or null when there is none.</summary>
		public JSONNode this[string key]
		{
			get { JSONNode node; return items.TryGetValue(key, out node) ? node : null; }
			set { items[key] = value; }
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder("{");
			foreach (KeyValuePair<string, JSONNode> item in items)
			{
				if (sb.Length > 1) sb.Append(',');
				sb.Append(Quote(item.Key)).Append(':').Append(item.Value == null ? "null" : item.Value.ToString());
			}
			return sb.Append('}').ToString();
		}
	}

	/// <summary>The object a custom-code script answers with.</summary>
	public class JObject : JSONClass
	{
	}
}
