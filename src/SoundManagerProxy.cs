/// <summary>
/// Passes a sound effect name on to SoundManager.PlaySFX for playing.
/// </summary>
public static class SoundManagerProxy {
	public static void PlaySFX(string name, bool flag) {
		SoundManager.PlaySFX(name);
	}
}
