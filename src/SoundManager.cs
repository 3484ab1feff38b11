using UnityEngine;

/// <summary>
/// Plays the clips of Resources "Sounds/&lt;name&gt;" on the "Sound Manager" object's effects source;
/// its second source is the music's.
/// </summary>
public static class SoundManager
{
	private static GameObject s_speaker;

	private static AudioSource Source(int index)
	{
		if (!s_speaker)
		{
			s_speaker = new GameObject("Sound Manager");
			Object.DontDestroyOnLoad(s_speaker);
			s_speaker.AddComponent<AudioSource>().mute = PlayerPrefs.GetInt("zombiensSoundFxOn", 1) == 0;
			var music = s_speaker.AddComponent<AudioSource>();
			music.loop = true;
			music.mute = PlayerPrefs.GetInt("zombiensMusicOn", 1) == 0;
		}
		return s_speaker.GetComponents<AudioSource>()[index];
	}

	public static void PlaySFX(string name)
	{
		if (!Source(0).mute) Source(0).PlayOneShot(Resources.Load<AudioClip>("Sounds/" + name));
	}

	public static void MuteSFX(bool mute)
	{
		Source(0).mute = mute;
	}

	public static void MuteMusic(bool mute)
	{
		Source(1).mute = mute;
	}
}
