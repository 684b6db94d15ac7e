// Stand-in for Unity's JsonUtility.
using System.Text.Json;
namespace UnityEngine;
public static class JsonUtility
{
	static JsonSerializerOptions o = new() { IncludeFields = true, IgnoreReadOnlyProperties = true }, p = new(o) { WriteIndented = true };
	public static string ToJson(object obj, bool pretty = false) => JsonSerializer.Serialize(obj, obj.GetType(), pretty ? p : o);
	public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, o);
}
