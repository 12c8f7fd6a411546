// Stand-in for UnityEngine.Screen: a fixed 800x480 screen.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
		public static float dpi { get { return 160f; } }
	}
}
