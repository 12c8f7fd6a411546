// Stand-in for UnityEngine.Application: a desktop player; LoadLevel happens at the end of the frame.
namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static RuntimePlatform platform { get { return RuntimePlatform.WindowsPlayer; } }

		public static void LoadLevel(string name) { EngineHost.pendingLevel = name; }
		public static void OpenURL(string url) { EngineHost.OpenedUrls.Add(url); }
		public static void CaptureScreenshot(string filename) { EngineHost.Screenshots.Add(filename); }
	}
}
