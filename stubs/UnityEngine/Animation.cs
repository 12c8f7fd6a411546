// Stand-in for Unity's Animator and legacy Animation: parameters and timing only, no clips exist.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		public float speed = 1f;
		Dictionary<string, int> ints = new Dictionary<string, int>();
		Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetInteger(string name, int value) { ints[name] = value; }
		public int GetInteger(string name) { int v; ints.TryGetValue(name, out v); return v; }
		public void SetBool(string name, bool value) { bools[name] = value; }

		public Vector3 deltaPosition
		{
			get { return enabled && GetInteger("State") != 0 ? transform.forward * (1.5f * speed * Time.deltaTime) : Vector3.zero; }
		}
	}

	public class AnimationClip : Object {}

	public class AnimationState
	{
		public float speed = 1f;
		internal float time;
		internal bool playing;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get { AnimationState s; if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState(); return s; }
		}

		public bool isPlaying { get { foreach (AnimationState s in states.Values) if (s.playing) return true; return false; } }

		public bool Play(string name)
		{
			foreach (AnimationState s in states.Values) s.playing = false;
			AnimationState p = this[name];
			p.time = 0f;
			p.playing = true;
			return true;
		}

		public void Stop(string name) { this[name].playing = false; }

		void Update()
		{
			foreach (AnimationState s in states.Values)
				if (s.playing && (s.time += Time.deltaTime * s.speed) >= 1f) s.playing = false;
		}
	}
}
