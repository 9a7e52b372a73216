// Stand-in for the SimpleJSON parser (JSON, JSONNode); the parsing is handed to System.Text.Json.
using System.Text.Json;

namespace SimpleJSON
{
	/// <summary>
	/// Parses JSON text into a JSONNode tree.
	/// </summary>
	public static class JSON
	{
		public static JSONNode Parse(string aJSON)
		{
			return new JSONNode(JsonDocument.Parse(aJSON).RootElement);
		}
	}

	/// <summary>
	/// One value of a parsed document. A missing key or index gives an empty node.
	/// </summary>
	public class JSONNode
	{
		JsonElement element;

		internal JSONNode(JsonElement element)
		{
			this.element = element;
		}

		public JSONNode this[string aKey]
		{
			get {
				JsonElement child;
				if (element.ValueKind == JsonValueKind.Object && element.TryGetProperty(aKey, out child)) {
					return new JSONNode(child);
				}
				return new JSONNode(default(JsonElement));
			}
		}

		public JSONNode this[int aIndex]
		{
			get {
				if (element.ValueKind == JsonValueKind.Array && aIndex >= 0 && aIndex < element.GetArrayLength()) {
					return new JSONNode(element[aIndex]);
				}
				return new JSONNode(default(JsonElement));
			}
		}

		/// <summary>
		/// The value as text: strings unquoted, numbers and literals as written; empty for a
		/// missing node, an object or an array.
		/// </summary>
		public string Value
		{
			get {
				switch (element.ValueKind) {
				case JsonValueKind.String:
					return element.GetString();
				case JsonValueKind.Number:
				case JsonValueKind.True:
				case JsonValueKind.False:
				case JsonValueKind.Null:
					return element.GetRawText();
				default:
					return string.Empty;
				}
			}
		}

		/// <summary>
		/// The node's JSON text; empty for a missing node.
		/// </summary>
		public override string ToString()
		{
			return element.ValueKind == JsonValueKind.Undefined ? string.Empty : element.GetRawText();
		}

		public static implicit operator string(JSONNode d)
		{
			return d == null ? null : d.Value;
		}
	}
}
