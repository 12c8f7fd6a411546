// Stand-in for the LeanTween tweening package: linear tweens of a GameObject's transform, advanced each frame by a hidden runner.
using System;
using System.Collections.Generic;
using UnityEngine;

public class LTDescr
{
	internal GameObject obj;
	internal Vector3 from, to;
	internal float time, passed;
	internal int loop;
	internal bool useEstimatedTime;
	internal Action<Transform, Vector3> set;
	internal Action onComplete;

	public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }
	public LTDescr setLoopPingPong() { loop = 2; return this; }
	public LTDescr setLoopClamp() { loop = 1; return this; }
	public LTDescr setUseEstimatedTime(bool useEstimatedTime) { this.useEstimatedTime = useEstimatedTime; return this; }
}

public class LeanTween
{
	class Runner : MonoBehaviour
	{
		float last;
		void Awake() { last = Time.realtimeSinceStartup; }
		void Update()
		{
			float now = Time.realtimeSinceStartup;
			update(Time.deltaTime, now - last);
			last = now;
		}
	}

	static List<LTDescr> tweens = new List<LTDescr>();
	static Runner runner;

	static LTDescr add(GameObject gameObject, Vector3 from, Vector3 to, float time, Action<Transform, Vector3> set)
	{
		if (!runner)
		{
			GameObject go = new GameObject("~LeanTween");
			UnityEngine.Object.DontDestroyOnLoad(go);
			runner = go.AddComponent<Runner>();
		}
		LTDescr d = new LTDescr { obj = gameObject, from = from, to = to, time = time, set = set };
		tweens.Add(d);
		return d;
	}

	static void update(float dt, float unscaledDt)
	{
		foreach (LTDescr d in tweens.ToArray())
		{
			if (!tweens.Contains(d))
				continue;
			if (!d.obj)
			{
				tweens.Remove(d);
				continue;
			}
			d.passed += d.useEstimatedTime ? unscaledDt : dt;
			float r = d.passed / d.time;
			if (d.loop == 0 && r >= 1f)
			{
				tweens.Remove(d);
				d.set(d.obj.transform, d.to);
				if (d.onComplete != null)
					d.onComplete();
				continue;
			}
			r %= d.loop == 2 ? 2f : 1f;
			if (r > 1f)
				r = 2f - r;
			d.set(d.obj.transform, Vector3.Lerp(d.from, d.to, r));
		}
	}

	static Vector3 axis(float v) { return new Vector3(v, v, v); }

	static float closestRot(float from, float to)
	{
		return from + ((to - from) % 360f + 540f) % 360f - 180f;
	}

	public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
	{
		return add(gameObject, gameObject.transform.localScale, to, time, (t, v) => t.localScale = v);
	}

	public static LTDescr move(GameObject gameObject, Vector3 to, float time)
	{
		return add(gameObject, gameObject.transform.position, to, time, (t, v) => t.position = v);
	}

	public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time)
	{
		return add(gameObject, gameObject.transform.localPosition, to, time, (t, v) => t.localPosition = v);
	}

	public static LTDescr moveLocalX(GameObject gameObject, float to, float time)
	{
		Vector3 p = gameObject.transform.localPosition;
		return add(gameObject, axis(p.x), axis(to), time, (t, v) => { Vector3 q = t.localPosition; q.x = v.x; t.localPosition = q; });
	}

	public static LTDescr moveLocalY(GameObject gameObject, float to, float time)
	{
		Vector3 p = gameObject.transform.localPosition;
		return add(gameObject, axis(p.y), axis(to), time, (t, v) => { Vector3 q = t.localPosition; q.y = v.x; t.localPosition = q; });
	}

	public static LTDescr moveLocalZ(GameObject gameObject, float to, float time)
	{
		Vector3 p = gameObject.transform.localPosition;
		return add(gameObject, axis(p.z), axis(to), time, (t, v) => { Vector3 q = t.localPosition; q.z = v.x; t.localPosition = q; });
	}

	public static LTDescr rotateLocal(GameObject gameObject, Vector3 to, float time)
	{
		Vector3 e = gameObject.transform.localEulerAngles;
		to = new Vector3(closestRot(e.x, to.x), closestRot(e.y, to.y), closestRot(e.z, to.z));
		return add(gameObject, e, to, time, (t, v) => t.localEulerAngles = v);
	}

	public static LTDescr rotateX(GameObject gameObject, float to, float time)
	{
		return add(gameObject, axis(gameObject.transform.eulerAngles.x), axis(to), time, (t, v) => { Vector3 e = t.eulerAngles; e.x = v.x; t.eulerAngles = e; });
	}

	public static LTDescr rotateY(GameObject gameObject, float to, float time)
	{
		return add(gameObject, axis(gameObject.transform.eulerAngles.y), axis(to), time, (t, v) => { Vector3 e = t.eulerAngles; e.y = v.x; t.eulerAngles = e; });
	}

	public static LTDescr rotateZ(GameObject gameObject, float to, float time)
	{
		return add(gameObject, axis(gameObject.transform.eulerAngles.z), axis(to), time, (t, v) => { Vector3 e = t.eulerAngles; e.z = v.x; t.eulerAngles = e; });
	}

	public static void cancel(GameObject gameObject)
	{
		tweens.RemoveAll(d => d.obj == gameObject);
	}
}
