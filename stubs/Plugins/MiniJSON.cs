// Stand-in for the MiniJSON decoder; the parsing is handed to System.Text.Json.
using System.Collections;
using System.Text.Json;

/// <summary>
/// Decodes JSON text into Hashtable objects, ArrayList arrays, strings, doubles, bools and nulls.
/// </summary>
public static class MiniJSON
{
	/// <summary>
	/// The decoded value, or null when the text is not JSON.
	/// </summary>
	public static object jsonDecode(string json)
	{
		try {
			using (JsonDocument document = JsonDocument.Parse(json)) {
				return toValue(document.RootElement);
			}
		} catch (JsonException) {
			return null;
		}
	}

	static object toValue(JsonElement element)
	{
		switch (element.ValueKind) {
		case JsonValueKind.Object:
			Hashtable table = new Hashtable();
			foreach (JsonProperty property in element.EnumerateObject()) {
				table[property.Name] = toValue(property.Value);
			}
			return table;
		case JsonValueKind.Array:
			ArrayList list = new ArrayList();
			foreach (JsonElement item in element.EnumerateArray()) {
				list.Add(toValue(item));
			}
			return list;
		case JsonValueKind.String:
			return element.GetString();
		case JsonValueKind.Number:
			return element.GetDouble();
		case JsonValueKind.True:
			return true;
		case JsonValueKind.False:
			return false;
		default:
			return null;
		}
	}
}
