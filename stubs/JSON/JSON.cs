// Stand-in for the classic JSON.cs helper (global JSON.JsonDecode/JsonEncode); the parsing and escaping are System.Text.Json's.
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using CodeStage.AntiCheat.ObscuredTypes;

public static class JSON
{
	/// <summary>
	/// Objects become Hashtable, arrays ArrayList, every number double; strings, bools and null as
	/// they are. Empty or invalid text gives null.
	/// </summary>
	public static object JsonDecode(string json)
	{
		if (string.IsNullOrEmpty(json)) {
			return null;
		}
		try {
			using (JsonDocument doc = JsonDocument.Parse(json)) {
				return Decode(doc.RootElement);
			}
		} catch (JsonException) {
			return null;
		}
	}

	static object Decode(JsonElement e)
	{
		switch (e.ValueKind) {
		case JsonValueKind.Object:
			Hashtable table = new Hashtable();
			foreach (JsonProperty p in e.EnumerateObject()) {
				table[p.Name] = Decode(p.Value);
			}
			return table;
		case JsonValueKind.Array:
			ArrayList list = new ArrayList();
			foreach (JsonElement item in e.EnumerateArray()) {
				list.Add(Decode(item));
			}
			return list;
		case JsonValueKind.String:
			return e.GetString();
		case JsonValueKind.Number:
			return e.GetDouble();
		case JsonValueKind.True:
			return true;
		case JsonValueKind.False:
			return false;
		default:
			return null;
		}
	}

	/// <summary>
	/// Writes dictionaries, lists, strings, bools, null and numbers (any convertible value type or
	/// ObscuredInt, as a double). A value of another kind makes the result null, as in the classic helper.
	/// </summary>
	public static string JsonEncode(object json)
	{
		MemoryStream stream = new MemoryStream();
		using (Utf8JsonWriter writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping })) {
			if (!Encode(writer, json)) {
				return null;
			}
		}
		return Encoding.UTF8.GetString(stream.ToArray());
	}

	static bool Encode(Utf8JsonWriter writer, object value)
	{
		if (value == null) {
			writer.WriteNullValue();
		} else if (value is string) {
			writer.WriteStringValue((string)value);
		} else if (value is bool) {
			writer.WriteBooleanValue((bool)value);
		} else if (value is IDictionary) {
			writer.WriteStartObject();
			foreach (DictionaryEntry entry in (IDictionary)value) {
				writer.WritePropertyName(entry.Key.ToString());
				if (!Encode(writer, entry.Value)) {
					return false;
				}
			}
			writer.WriteEndObject();
		} else if (value is IList) {
			writer.WriteStartArray();
			foreach (object item in (IList)value) {
				if (!Encode(writer, item)) {
					return false;
				}
			}
			writer.WriteEndArray();
		} else if (value is ObscuredInt) {
			writer.WriteNumberValue((double)(int)(ObscuredInt)value);
		} else if (value is ValueType && value is IConvertible) {
			writer.WriteNumberValue(Convert.ToDouble(value));
		} else {
			return false;
		}
		return true;
	}
}
