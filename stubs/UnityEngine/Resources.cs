// Stand-in for Unity's ScriptableObject, Resources and SerializeField: assets are JSON files under <app>/Resources,
// loaded by their path there without the extension.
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
			string dir = Path.GetDirectoryName(Path.Combine(AppContext.BaseDirectory, "Resources", path));
			string file = Directory.Exists(dir) ? Array.Find(Directory.GetFiles(dir), f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path)) : null;
			if (file == null) return null;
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
