// Stand-in for UnityEngine.Debug: log lines go to the console and to EngineHost.Log.
namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { write("", message); }
		public static void LogError(object message) { write("Error: ", message); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }

		static void write(string kind, object message)
		{
			string s = kind + (message == null ? "Null" : message.ToString());
			System.Console.WriteLine(s);
			EngineHost.Log.Add(s);
		}
	}
}
