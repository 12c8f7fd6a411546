// Stand-in for Unity's immediate-mode GUI and GUITexture: nothing is drawn, each call is recorded in GUI.Drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ScaleMode { StretchToFill = 0 }
	public enum TextAnchor { MiddleCenter = 4 }

	public class GUIStyle
	{
		public int fontSize;
		public TextAnchor alignment;
	}

	public class GUISkin
	{
		public GUIStyle textField = new GUIStyle();
	}

	public static class GUI
	{
		public static List<string> Drawn = new List<string>();
		public static GUISkin skin = new GUISkin();

		static string at(Rect r) { return " (" + r.x + "," + r.y + "," + r.width + "," + r.height + ")"; }

		public static void DrawTexture(Rect position, Texture image)
		{
			Drawn.Add("DrawTexture " + image.name + at(position));
		}
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { DrawTexture(position, image); }

		public static string TextField(Rect position, string text)
		{
			Drawn.Add("TextField " + text + at(position));
			return text;
		}
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
	}
}
