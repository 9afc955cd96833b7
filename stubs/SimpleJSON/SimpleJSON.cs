// Stand-in for SimpleJSON, which no registry serves: JSON.Parse and node["key"].Value, the parsing handed to System.Text.Json.
using System.Text.Json;

namespace SimpleJSON {

	public class JSONNode {
		JsonElement element;

		public JSONNode(JsonElement element) { this.element = element; }

		/// A missing key gives an empty node, whose Value is "".
		public JSONNode this[string key] => new JSONNode(element.ValueKind == JsonValueKind.Object && element.TryGetProperty(key, out JsonElement value) ? value : default);

		public string Value => element.ValueKind == JsonValueKind.String ? element.GetString() : element.ValueKind == JsonValueKind.Undefined ? "" : element.GetRawText();
	}

	public static class JSON {
		public static JSONNode Parse(string json) => new JSONNode(JsonDocument.Parse(json).RootElement);
	}
}
