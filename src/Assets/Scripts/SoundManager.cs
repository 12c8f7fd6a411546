using UnityEngine;

public class SoundManager : MonoBehaviour {

	public enum Sound { MENU_BG, PANIC, SILLYLAUGH, WALKSOUND }

	public static SoundManager INSTANCE;

	public AudioSource[] sounds;

	void Awake ()
	{
		INSTANCE = this;
	}

	public static SoundManager GetInstance ()
	{
		return INSTANCE;
	}

	public void Play (Sound sound)
	{
		Methods.playSound (sounds [(int)sound]);
	}

	public void StopSound (Sound sound)
	{
		Methods.stopSound (sounds [(int)sound]);
	}

	public void StopAllSounds ()
	{
		foreach (AudioSource sound in sounds)
			Methods.stopSound (sound);
	}
}
