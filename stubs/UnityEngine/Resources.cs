// Stand-in for Unity's ScriptableObject, Resources and SerializeField: assets are JSON files under <app>/Resources.
using System;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute {}

	public class ScriptableObject : Object {}

	public static class Resources
	{
		static JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true, Converters = { new JsonStringEnumConverter() } };

		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if (!File.Exists(file)) return null;
			string json = File.ReadAllText(file);
			string script = JsonDocument.Parse(json).RootElement.GetProperty("m_Script").GetString();
			foreach (var a in AppDomain.CurrentDomain.GetAssemblies()) {
				Type t = a.GetType(script);
				if (t != null && typeof(ScriptableObject).IsAssignableFrom(t)) return (Object)JsonSerializer.Deserialize(json, t, options);
			}
			return null;
		}
	}
}
