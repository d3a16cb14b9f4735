// Stand-in for the EJie SDK's SFJSONObject: parses the JSON object text it is given.
using System.Text.Json;

public class SFJSONObject
{
	readonly JsonElement mRoot;

	public SFJSONObject(string json) { mRoot = JsonDocument.Parse(json).RootElement; }

	/// <summary>A string value as a string, any other value as its JSON text, a missing key as null.</summary>
	public object get(string key)
	{
		if (!mRoot.TryGetProperty(key, out JsonElement value)) return null;
		return value.ValueKind == JsonValueKind.String ? value.GetString() : value.GetRawText();
	}
}
