// Stand-in for Unity's enums KeyCode, RuntimePlatform, Space and SendMessageOptions.
namespace UnityEngine
{
	public enum KeyCode { Escape = 27, Space = 32, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Menu = 319 }
	public enum RuntimePlatform { WindowsPlayer = 2, Android = 11 }
	public enum Space { World = 0, Self = 1 }
	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }
}
