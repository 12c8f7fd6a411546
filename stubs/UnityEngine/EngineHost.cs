// Stand-in for the Unity engine's player loop (not a Unity API): headless, deterministic, single-threaded.
// The example and the tests drive it: register scene builders, load scenes, step frames, press keys, read the saved prefs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		public static List<string> Log = new List<string>();
		public static List<string> OpenedUrls = new List<string>();
		public static List<string> Screenshots = new List<string>();
		public static IReadOnlyDictionary<string, object> Prefs { get { return PlayerPrefs.prefs; } }

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();
		internal static string pendingLevel;
		internal static int building;
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();

		internal class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float due, rate;
		}

		public static void RegisterScene(string name, Action build)
		{
			scenes[name] = build;
		}

		public static void LoadScene(string name)
		{
			Action build;
			if (!scenes.TryGetValue(name, out build)) {
				Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject go in objects.ToArray())
				if (go.tr.parentT == null && !go.keep) destroyNow(go, true);
			Application.loadedLevelName = name;
			building++;
			try { build(); } finally { building--; }
			foreach (GameObject go in objects.ToArray()) if (go.tr.parentT == null) wakeTree(go);
		}

		public static GameObject Prefab(GameObject go)
		{
			foreach (Component t in go.all(typeof(Transform), true)) {
				t.go.prefab = true;
				objects.Remove(t.go);
			}
			return go;
		}

		public static void Step(float deltaTime = 0.02f, Action duringUpdate = null)
		{
			Time.frameCount++;
			Time.realtimeSinceStartup += deltaTime;
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.nextFrame();
			foreach (Behaviour b in live()) if (b.live && !b.started) startNow(b);
			Physics.Simulate(Time.deltaTime);
			resume(1);
			foreach (Behaviour b in live()) {
				if (!b.started && b.live) startNow(b);
				if (b.live) call(b, "Update", null);
			}
			if (duringUpdate != null) duringUpdate();
			resume(0);
			foreach (Invocation i in invokes.ToArray()) {
				if (!invokes.Contains(i) || !due(i.due)) continue;
				if (i.rate < 0f || !i.owner) invokes.Remove(i);
				else i.due += i.rate;
				if (i.owner && !Messages.Call(i.owner, i.method, null)) Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
			}
			each("LateUpdate");
			each("OnGUI");
			resume(2);
			if (pendingLevel != null) {
				string l = pendingLevel;
				pendingLevel = null;
				LoadScene(l);
			}
			foreach (KeyValuePair<Object, float> p in pendingDestroys.ToArray())
				if (due(p.Value)) {
					pendingDestroys.Remove(p);
					destroyNow(p.Key, true);
				}
		}

		public static void Run(float seconds, float deltaTime = 0.02f)
		{
			for (int n = (int)Math.Ceiling(seconds / deltaTime - 0.001f); n > 0; n--) Step(deltaTime);
		}

		public static void PressKey(KeyCode key) { Input.pressed.Add(key); }

		public static void Pause(bool paused) { toAll("OnApplicationPause", paused); }

		public static void Quit() { toAll("OnApplicationQuit", null); }

		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) destroyNow(go, false);
			objects.Clear();
			coroutines.Clear();
			invokes.Clear();
			pendingDestroys.Clear();
			pendingLevel = null;
			building = 0;
			PlayerPrefs.prefs.Clear();
			Time.reset();
			Input.reset();
			Random.reset();
			Application.loadedLevelName = "";
			Log.Clear();
			OpenedUrls.Clear();
			Screenshots.Clear();
			EngineResets.ResetAll();
		}

		static void toAll(string message, object arg)
		{
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy) Messages.Send(go, message, arg);
		}

		static List<Behaviour> live()
		{
			List<Behaviour> l = new List<Behaviour>();
			foreach (GameObject go in objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.comps)
						if (c is Behaviour && ((Behaviour)c).live) l.Add((Behaviour)c);
			return l;
		}

		static void each(string message)
		{
			foreach (Behaviour b in live()) if (b.live && b.started) call(b, message, null);
		}

		static bool call(Behaviour b, string message, object arg)
		{
			return Messages.Call(b, message, arg);
		}

		static bool due(float t) { return Time.time + 1E-04f >= t; }

		static void startNow(Behaviour b)
		{
			b.started = true;
			call(b, "Start", null);
		}

		internal static void wake(Behaviour b)
		{
			if (building > 0 || b.awoken || b.destroyed) return;
			b.awoken = true;
			call(b, "Awake", null);
			if (b.on && !b.live && !b.destroyed && b.go.activeInHierarchy) {
				b.live = true;
				call(b, "OnEnable", null);
			}
		}

		internal static void wakeTree(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			foreach (Component c in go.comps.ToArray()) if (c is Behaviour) wake((Behaviour)c);
			foreach (Transform t in go.tr.children.ToArray()) wakeTree(t.go);
		}

		internal static void setLive(GameObject go, bool on)
		{
			foreach (Component c in go.comps.ToArray()) {
				Behaviour b = c as Behaviour;
				if (b == null) continue;
				if (on && !b.awoken) wake(b);
				else if (b.on && b.awoken) setLive(b, on);
			}
		}

		internal static void setLive(Behaviour b, bool on)
		{
			if (b.live == on || on && !b.go.activeInHierarchy) return;
			b.live = on;
			if (!on && b is MonoBehaviour && !b.go.activeInHierarchy) ((MonoBehaviour)b).stop(null);
			call(b, on ? "OnEnable" : "OnDisable", null);
		}

		internal static void destroyNow(Object o, bool messages)
		{
			if (!o) return;
			GameObject go = o as GameObject;
			if (go == null) {
				destroyComponent((Component)o, messages);
				((Component)o).go.comps.Remove((Component)o);
				return;
			}
			foreach (Transform t in go.tr.children.ToArray()) destroyNow(t.go, messages);
			foreach (Component c in go.comps.ToArray()) destroyComponent(c, messages);
			go.destroyed = true;
			if (go.tr.parentT != null) go.tr.parentT.children.Remove(go.tr);
			objects.Remove(go);
		}

		static void destroyComponent(Component c, bool messages)
		{
			Behaviour b = c as Behaviour;
			if (b != null) {
				if (b is MonoBehaviour) {
					((MonoBehaviour)b).stop(null);
					invokes.RemoveAll(i => i.owner == b);
				}
				if (b.live) {
					b.live = false;
					if (messages) call(b, "OnDisable", null);
				}
				if (b.awoken && messages) call(b, "OnDestroy", null);
			}
			c.destroyed = true;
		}

		internal static List<Object> find(Type type)
		{
			List<Object> l = new List<Object>();
			foreach (GameObject go in objects) {
				if (!go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) l.Add(go);
				foreach (Component c in go.comps) if (type.IsInstanceOfType(c)) l.Add(c);
			}
			return l;
		}

		internal static void advance(Coroutine c)
		{
			while (!c.done) {
				if (c.stack.Count == 0) {
					c.done = true;
					foreach (Coroutine w in coroutines.ToArray()) if (w.wait == c && !w.done) advance(w);
					return;
				}
				IEnumerator top = c.stack.Peek();
				bool more;
				try {
					more = top.MoveNext();
				} catch (Exception e) {
					Messages.LogException(e);
					c.done = true;
					return;
				}
				if (c.done) return;
				if (!more) {
					c.stack.Pop();
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator) {
					c.stack.Push((IEnumerator)y);
					continue;
				}
				if (y is Coroutine && ((Coroutine)y).done) continue;
				c.wait = y;
				c.frame = Time.frameCount;
				if (y is WaitForSeconds) c.until = Time.time + ((WaitForSeconds)y).seconds;
				return;
			}
		}

		static void resume(int phase)
		{
			foreach (Coroutine c in coroutines.ToArray()) {
				if (c.done) continue;
				object w = c.wait;
				bool next = c.frame < Time.frameCount, ready;
				if (w is WaitForEndOfFrame) ready = phase == 2;
				else if (w is WaitForFixedUpdate) ready = phase == 1 && next;
				else if (phase != 0) ready = false;
				else if (w is Coroutine) ready = ((Coroutine)w).done;
				else if (w is WaitForSeconds) ready = next && due(c.until);
				else ready = next;
				if (ready) advance(c);
			}
			coroutines.RemoveAll(c => c.done);
		}
	}

	internal static class Messages
	{
		static Dictionary<Type, Dictionary<string, MethodInfo>> cache = new Dictionary<Type, Dictionary<string, MethodInfo>>();

		// with an argument the one-parameter overload is preferred, without one the parameterless one
		internal static MethodInfo find(Type type, string name, bool withArg = false)
		{
			Dictionary<string, MethodInfo> d;
			if (!cache.TryGetValue(type, out d)) cache[type] = d = new Dictionary<string, MethodInfo>();
			MethodInfo m;
			string key = withArg ? name + "(arg)" : name;
			if (d.TryGetValue(key, out m)) return m;
			int want = withArg ? 1 : 0;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				foreach (MethodInfo c in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (c.Name == name && c.GetParameters().Length <= 1 && (m == null || c.GetParameters().Length == want)) m = c;
			return d[key] = m;
		}

		internal static bool Call(Behaviour b, string name, object arg)
		{
			MethodInfo m = find(b.GetType(), name, arg != null);
			if (m == null) return false;
			try {
				IEnumerator e = m.Invoke(b, m.GetParameters().Length == 1 ? new object[] { arg } : null) as IEnumerator;
				if (e != null && b is MonoBehaviour) ((MonoBehaviour)b).StartCoroutine(e);
			} catch (Exception e) {
				LogException(e is TargetInvocationException ? e.InnerException : e);
			}
			return true;
		}

		internal static bool Send(GameObject go, string method, object arg)
		{
			bool got = false;
			if (!go.activeInHierarchy) return false;
			foreach (Component c in go.comps.ToArray())
				if (c is Behaviour && !c.destroyed) got |= Call((Behaviour)c, method, arg);
			return got;
		}

		internal static void LogException(Exception e)
		{
			string st = e.StackTrace ?? "";
			int nl = st.IndexOf('\n');
			Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + (nl < 0 ? st : st.Substring(0, nl)).Trim());
		}
	}
}
