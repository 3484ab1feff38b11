/// <summary>
/// Build settings read from JSON at start; ActiveConfig is the loaded copy.
/// </summary>
public class BuildConfig {
	public static BuildConfig ActiveConfig { get; set; }

	public bool AdminFlags;
	public string BuildVersion;
}
