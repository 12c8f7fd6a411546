// Stand-in for Unity's audio (AudioSource, AudioListener, AudioClip): silent, keeps play state and time only.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length = 1f;
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		bool playing;
		float time;

		public bool isPlaying { get { return playing; } }

		public void Play()
		{
			playing = clip != null;
			time = 0f;
		}

		public void Stop() { playing = false; }

		void Update()
		{
			if (playing && (time += Time.deltaTime) >= clip.length) playing = false;
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			GameObject go = new GameObject("One shot audio");
			go.transform.position = position;
			AudioSource s = go.AddComponent<AudioSource>();
			s.clip = clip;
			s.Play();
			Destroy(go, clip.length);
		}
	}
}
