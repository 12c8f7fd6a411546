// Stand-in for UnityEngine.Input: a key pressed through EngineHost.PressKey is down for the next frame, up the frame after.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		internal static HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		public static bool multiTouchEnabled = true;

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }

		internal static void nextFrame()
		{
			up = down;
			down = pressed;
			pressed = new HashSet<KeyCode>();
		}

		internal static void reset()
		{
			pressed.Clear();
			down.Clear();
			up.Clear();
			multiTouchEnabled = true;
		}
	}
}
