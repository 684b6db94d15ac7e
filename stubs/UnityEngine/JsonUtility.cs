// Stand-in for Unity's JsonUtility: like Unity's serializer it writes no top-level list or array,
// reads none, and skips fields whose type is not [Serializable].
using System.Collections;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;
namespace UnityEngine;
public static class JsonUtility
{
	/// <summary>
	/// Writes public settable properties too; Unity's JsonUtility writes fields only.
	/// </summary>
	static JsonSerializerOptions options = new() { IncludeFields = true, IgnoreReadOnlyProperties = true, TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { skipUnserializable } } }, prettyOptions = new(options) { WriteIndented = true };
	public static string ToJson(object obj, bool pretty = false) => obj is IEnumerable ? "{}" : JsonSerializer.Serialize(obj, obj.GetType(), pretty ? prettyOptions : options);
	public static T FromJson<T>(string json) => typeof(IEnumerable).IsAssignableFrom(typeof(T)) ? throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + typeof(T).Name + ".'") : JsonSerializer.Deserialize<T>(json, options);
	static void skipUnserializable(JsonTypeInfo info)
	{
		foreach (var field in info.Properties.Where(f => !f.PropertyType.IsEnum && !f.PropertyType.IsDefined(typeof(SerializableAttribute), false)).ToList())
			info.Properties.Remove(field);
	}
}
