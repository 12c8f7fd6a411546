// The start: plays Unity's part. It registers each scene's builder (what the .unity scene files
// would hold), loads the first scene, runs frames, delivers presses in a frame's Update phase and
// prints the log, each scene load and what each press changed.
//   [SNIPER_PLAYER_PREFS=Key=n;...] dotnet run --project example [Scene] [Button | Button=arg | Key | seconds]...
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	static string level;

	public static int Main(string[] args)
	{
		Scenes.RegisterAll();
		level = args.Length > 0 ? args[0] : "Splash";
		// a returning player's saved PlayerPrefs (whole numbers), e.g. SNIPER_PLAYER_PREFS=SNIPER3D_GAMEPLAY_TUTORIAL=1;PlayerCash=500
		foreach (string pref in (Environment.GetEnvironmentVariable("SNIPER_PLAYER_PREFS") ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
			PlayerPrefs.SetInt(pref.Split('=')[0], int.Parse(pref.Split('=')[1]));
		Console.WriteLine("== scene " + level);
		Scenes.Start(level, () => Step(null));
		Dictionary<string, string> before = Snap(), after = null;
		if (args.Length < 2)
		{
			Run(5f);
			Changes(before, Snap());
		}
		for (int i = 1; i < args.Length; i++)
		{
			string press = args[i];
			float seconds;
			Console.WriteLine("== " + press);
			if (float.TryParse(press, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
			{
				after = Snap();
				Run(seconds);
			}
			else
			{
				Step(() => { before = Snap(); Scenes.Press(press); Changes(before, after = Snap()); });
				Run(3f - 0.02f);
			}
			Changes(after, Snap());
		}
		Console.WriteLine("== now in scene " + Application.loadedLevelName);
		return 0;
	}

	static void Run(float seconds)
	{
		for (int n = (int)Math.Ceiling(seconds / 0.02f - 0.001f); n > 0; n--)
			Step(null);
	}

	static void Step(Action duringUpdate)
	{
		EngineHost.Step(0.02f, duringUpdate);
		if (Application.loadedLevelName != level)
			Console.WriteLine("== loaded " + (level = Application.loadedLevelName));
	}

	// what the player could see: the scene, saved prefs, active objects, texts, screens sliding in or out
	static Dictionary<string, string> Snap()
	{
		Dictionary<string, string> s = new Dictionary<string, string>();
		s["scene"] = Application.loadedLevelName;
		foreach (KeyValuePair<string, object> p in EngineHost.Prefs)
			s["pref " + p.Key] = "" + p.Value;
		s["gang"] = Constants.GangName;
		if (STATCONSTANTS.gunNames != null)
			s["weapons"] = STATCONSTANTS.gunNames.Length + (Constants.discountedWeaponInfo == null ? "" : ", on sale " + Constants.discountedWeaponInfo.name);
		foreach (GameObject go in UnityEngine.Object.FindObjectsOfType<GameObject>())
		{
			if (!go.name.StartsWith("~"))
				s["object " + go.name] = "shown";
			TextMesh t = go.GetComponent<TextMesh>();
			if (t != null)
				s["text " + go.name] = t.text;
		}
		foreach (AnimateTweenUsingPositionArray a in UnityEngine.Object.FindObjectsOfType<AnimateTweenUsingPositionArray>())
			s["screen " + a.name] = Place(a.transform.localPosition);
		foreach (object d in (IList)Hidden(typeof(LeanTween), null, "tweens"))
		{
			GameObject go = (GameObject)Hidden(d.GetType(), d, "obj");
			if (go && go.GetComponent<AnimateTweenUsingPositionArray>() != null)
				s["screen " + go.name] = Place((Vector3)Hidden(d.GetType(), d, "to"));
		}
		return s;
	}

	// the scenes' sliding screens are shown at their parent's origin
	static string Place(Vector3 p)
	{
		return p == Vector3.zero ? "shown" : "hidden";
	}

	static object Hidden(Type type, object obj, string field)
	{
		return type.GetField(field, BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance).GetValue(obj);
	}

	// the game's own state always; the scene's objects only while it stays loaded
	static void Changes(Dictionary<string, string> a, Dictionary<string, string> b)
	{
		bool same = a["scene"] == b["scene"];
		foreach (string k in a.Keys.Union(b.Keys).OrderBy(k => k))
		{
			string x, y, none = k.StartsWith("object ") ? "hidden" : "-";
			a.TryGetValue(k, out x);
			b.TryGetValue(k, out y);
			if (x != y && (same || !k.StartsWith("object ") && !k.StartsWith("text ") && !k.StartsWith("screen ")))
				Console.WriteLine("   " + k + ": " + (x ?? none) + " -> " + (y ?? none));
		}
	}
}
