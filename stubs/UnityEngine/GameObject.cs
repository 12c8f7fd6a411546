// Stand-in for UnityEngine.GameObject.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> comps = new List<Component>();
		internal Transform tr;
		internal bool self = true, keep, prefab;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			objName = name;
			tr = new Transform();
			tr.go = this;
			comps.Add(tr);
			EngineHost.objects.Add(this);
		}

		public Transform transform { get { return tr; } }
		public GameObject gameObject { get { return this; } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public bool activeSelf { get { return self; } }
		public bool activeInHierarchy { get { return self && !prefab && !destroyed && (tr.parentT == null || tr.parentT.go.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (self == value) return;
			List<GameObject> tree = new List<GameObject>();
			foreach (Component t in all(typeof(Transform), true)) tree.Add(t.go);
			bool[] was = tree.ConvertAll(g => g.activeInHierarchy).ToArray();
			self = value;
			for (int i = 0; i < tree.Count; i++)
				if (tree[i].activeInHierarchy != was[i]) EngineHost.setLive(tree[i], !was[i]);
		}


		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		internal Component AddComponent(Type t)
		{
			Component c = (Component)Activator.CreateInstance(t, true);
			c.go = this;
			comps.Add(c);
			Behaviour b = c as Behaviour;
			if (b != null && activeInHierarchy) EngineHost.wake(b);
			return c;
		}

		internal Component GetComponent(Type t) { return comps.Find(c => t.IsInstanceOfType(c)); }
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public T GetComponentInChildren<T>()
		{
			Component[] a = all(typeof(T), false);
			return a.Length > 0 ? (T)(object)a[0] : default(T);
		}
		public T[] GetComponentsInChildren<T>() { return Array.ConvertAll(all(typeof(T), false), c => (T)(object)c); }
		internal Component[] all(Type t, bool includeInactive)
		{
			List<Component> l = new List<Component>();
			collect(this, t, includeInactive, l);
			return l.ToArray();
		}
		static void collect(GameObject g, Type t, bool all, List<Component> l)
		{
			if (!all && !g.activeInHierarchy) return;
			l.AddRange(g.comps.FindAll(c => t.IsInstanceOfType(c)));
			foreach (Transform ch in g.tr.children) collect(ch.go, t, all, l);
		}
		public T GetComponentInParent<T>()
		{
			for (Transform p = tr; p != null; p = p.parentT) {
				Component c = p.go.activeInHierarchy ? p.go.GetComponent(typeof(T)) : null;
				if (c != null) return (T)(object)c;
			}
			return default(T);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!Messages.Send(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		public static GameObject FindGameObjectWithTag(string tag)
		{
			return EngineHost.objects.Find(g => g.tag == tag && g.activeInHierarchy);
		}
	}
}
