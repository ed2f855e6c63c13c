// Replacement for LitJson (not served by NuGet here): JsonData and JsonMapper, with the parsing and
// writing handed on to System.Text.Json.
using System.Text.Json;
using System.Text.Json.Nodes;

namespace LitJson
{
	public class JsonData
	{
		readonly JsonNode node;

		public JsonData() : this(new JsonObject()) {}
		internal JsonData(JsonNode node) { this.node = node; }

		static JsonData wrap(JsonNode node) => node == null ? null : new JsonData(node);

		public JsonData this[string key]
		{
			// A missing key gives null in this stub, unlike LitJson, which throws
			// KeyNotFoundException.
			get => wrap(((JsonObject)node)[key]);
			set => ((JsonObject)node)[key] = value?.node.Parent == null ? value?.node : value.node.DeepClone();
		}

		public JsonData this[int index] => wrap(((JsonArray)node)[index]);

		public bool IsArray => node is JsonArray;
		public int Count => ((JsonArray)node).Count;

		public static implicit operator JsonData(int value) => new JsonData(JsonValue.Create(value));
		public static explicit operator int(JsonData data) => data.node.GetValue<int>();

		public string ToJson() => node.ToJsonString();
	}

	public static class JsonMapper
	{
		public static JsonData ToObject(string json) => new JsonData(JsonNode.Parse(json));
		public static string ToJson(object obj) => obj is JsonData data ? data.ToJson() : JsonSerializer.Serialize(obj);
	}
}
