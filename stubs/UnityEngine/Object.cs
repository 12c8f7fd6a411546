// Stand-in for UnityEngine.Object: lifetime (destroyed reads as null), Destroy, Instantiate, FindObjectsOfType.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int lastId;
		int id = ++lastId;
		internal bool destroyed;
		internal string objName = "";

		public string name
		{
			get { Component c = this as Component; return c != null ? c.go.objName : objName; }
			set { Component c = this as Component; if (c != null) c.go.objName = value; else objName = value; }
		}

		public int GetInstanceID() { return id; }

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool an = !a, bn = !b;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o) || o == null && destroyed; }
		public override int GetHashCode() { return id; }
		public override string ToString() { return destroyed ? "null" : name + " (" + GetType().FullName + ")"; }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (obj) EngineHost.pendingDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).go;
			go.keep = true;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject src = original as GameObject ?? ((Component)original).go;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			EngineHost.building++;
			GameObject copy = copyTree(src, null, map);
			copy.objName = src.objName + "(Clone)";
			copy.tr.pos = position;
			copy.tr.rot = rotation;
			foreach (KeyValuePair<Object, Object> p in map) {
				Behaviour b = p.Key as Behaviour;
				if (b != null) ((Behaviour)p.Value).on = b.on;
				if (p.Key is Component && !(p.Key is Transform)) copyFields(p.Key, p.Value, map);
			}
			EngineHost.building--;
			EngineHost.wakeTree(copy);
			return map[original];
		}

		static GameObject copyTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.objName);
			go.tag = src.tag;
			go.self = src.self;
			map[src] = go;
			map[src.tr] = go.tr;
			go.tr.parentT = parent;
			if (parent != null) parent.children.Add(go.tr);
			go.tr.pos = src.tr.pos;
			go.tr.rot = src.tr.rot;
			go.tr.scale = src.tr.scale;
			foreach (Component c in src.comps)
				if (!(c is Transform)) map[c] = go.AddComponent(c.GetType());
			foreach (Transform t in src.tr.children) copyTree(t.go, go.tr, map);
			return go;
		}

		static void copyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			bool engine = from.GetType().Assembly == typeof(Object).Assembly;
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (engine || (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !typeof(Delegate).IsAssignableFrom(f.FieldType))
						f.SetValue(to, remap(f.GetValue(from), map));
		}

		static object remap(object v, Dictionary<Object, Object> map)
		{
			Object o = v as Object;
			Object m;
			if (o != null) return map.TryGetValue(o, out m) ? m : o;
			Array a = v as Array;
			if (a != null) {
				a = (Array)a.Clone();
				for (int i = 0; i < a.Length; i++) a.SetValue(remap(a.GetValue(i), map), i);
				return a;
			}
			if (v == null || !v.GetType().IsGenericType) return v;
			Type g = v.GetType().GetGenericTypeDefinition();
			if (g != typeof(List<>) && g != typeof(Dictionary<,>)) return v;
			object n = Activator.CreateInstance(v.GetType(), v);
			IList l = n as IList;
			if (l != null) for (int i = 0; i < l.Count; i++) l[i] = remap(l[i], map);
			return n;
		}

		public static Object FindObjectOfType(Type type)
		{
			List<Object> l = EngineHost.find(type);
			return l.Count > 0 ? l[0] : null;
		}
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static T[] FindObjectsOfType<T>() where T : Object { return EngineHost.find(typeof(T)).ConvertAll(o => (T)o).ToArray(); }
	}
}
