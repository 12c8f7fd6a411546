// Stand-in for UnityEngine.MonoBehaviour: coroutines and Invoke, run by EngineHost.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return start(routine, null); }
		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = Messages.find(GetType(), methodName);
			if (m != null) return start((IEnumerator)m.Invoke(this, null), methodName);
			Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
			return null;
		}

		Coroutine start(IEnumerator routine, string method)
		{
			if (!go.activeInHierarchy) {
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = this, method = method };
			c.stack.Push(routine);
			EngineHost.coroutines.Add(c);
			EngineHost.advance(c);
			return c;
		}

		public void StopCoroutine(string methodName) { stop(methodName); }
		internal void stop(string methodName)
		{
			foreach (Coroutine c in EngineHost.coroutines)
				if (c.owner == this && (methodName == null || c.method == methodName)) c.done = true;
		}

		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			EngineHost.invokes.Add(new EngineHost.Invocation { owner = this, method = methodName, due = Time.time + time, rate = repeatRate });
		}
		public void CancelInvoke(string methodName) { EngineHost.invokes.RemoveAll(i => i.owner == this && i.method == methodName); }

		public static void print(object message) { Debug.Log(message); }
	}
}
