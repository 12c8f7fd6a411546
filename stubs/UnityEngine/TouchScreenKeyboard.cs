// Stand-in for Unity's on-screen keyboard: holds the opened text; nobody types on it here.
namespace UnityEngine
{
	public enum TouchScreenKeyboardType { Default = 0, EmailAddress = 7 }

	public class TouchScreenKeyboard
	{
		public bool active;

		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType = TouchScreenKeyboardType.Default)
		{
			return new TouchScreenKeyboard { active = true };
		}
	}
}
