// Scene builders: each gives the scripts the objects and values the Inspector would.
// Missing art is a blank placeholder object.
using System;
using UnityEngine;

public static partial class Scenes
{
	public static void RegisterAll()
	{
		RegisterBoot();
		RegisterMenu();
		RegisterGameplay();
		RegisterScripted();
		RegisterSmall();
	}

	// a press as the game's tk2d buttons send it: a message to the scene's objects, or a key for a frame
	public static void Press(string press)
	{
		float seconds;
		KeyCode key;
		if (float.TryParse(press, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds))
			EngineHost.Run(seconds);
		else if (Enum.TryParse(press, out key))
			EngineHost.PressKey(key);
		else
		{
			string[] parts = press.Split(new char[] { '=' }, 2);
			foreach (GameObject go in UnityEngine.Object.FindObjectsOfType<GameObject>())
			{
				if (parts.Length > 1)
					go.SendMessage(parts[0], parts[1], SendMessageOptions.DontRequireReceiver);
				else
					go.SendMessage(parts[0], SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	// a blank placeholder object, optionally under a parent
	public static GameObject Blank(string name, Transform parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent;
		return go;
	}

	public static T Add<T>(string name, Transform parent = null) where T : Component
	{
		return Blank(name, parent).AddComponent<T>();
	}
}
