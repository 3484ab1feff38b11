/*
 * Sets the game up from the Launch scene's start object. Awake keeps that object across scene
 * loads, routes the SDK logger to Unity's log, and reads the build config and quality level. It
 * then stores the six data tables from Resources Data and loads the account. Start opens the main
 * menu, and Update polls AppClient.
 */
using ClientSDK.Renrevel;
using ClientSDK.Utils;
using UnityEngine;

/// <summary>
/// The start, held by the Launch scene.
/// </summary>
public class AppController : MonoBehaviour
{
	public static BuildConfig BuildSettings { get; private set; }
	public static AppClient AppClient { get; private set; }

	private void Awake()
	{
		DontDestroyOnLoad(gameObject);
		ClientSDK.Utils.Logger.AssignLogger(Debug.Log, Debug.LogWarning, Debug.LogError, Debug.LogException);

		BuildConfig.ActiveConfig = Json.GetObjectFromJson<BuildConfig>(Resources.Load<TextAsset>("Settings/BuildConfig").text);
		BuildSettings = BuildConfig.ActiveConfig;
		AppClient = new AppClient();
		QualitySettings.SetQualityLevel((int)Quality.Level);

		Store<Hero>("Heroes");
		Store<Zombien>("Zombiens");
		Store<WeaponSpec>("Weapons");
		Store<AchievementSpec>("Achievements");
		Store<PromoCodes>("Promos");
		Store<Product>("Products");

		// This must run after the Store calls, because LoadLocal reads the achievement specs from
		// DataCache to add any missing records.
		AccountManager.LoadLocal();
	}

	private void Start()
	{
		SceneTransition.LoadScene(Scenes.MainMenu);
	}

	/// <summary>
	/// The server's answers arrive here, one frame after the request.
	/// </summary>
	private void Update()
	{
		AppClient.Poll();
	}

	private static void Store<T>(string file) where T : class, DataObject
	{
		DataCache.Store(Json.GetObjectFromJson<T[]>(Resources.Load<TextAsset>("Data/" + file).text));
	}
}
