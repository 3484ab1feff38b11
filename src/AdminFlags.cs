/*
 * Keeps one scene-persistent list of string flags that other code queries by name through the
 * static IsSet. IsSet finds the instance itself when Awake has not yet stored one, and reports
 * false when there is no instance.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

public class AdminFlags : MonoBehaviour {
	[System.Serializable]
	public class DevFlagHash
	{
		public string Id;
		public string[] Flags = new string[]{};
	}
	[HideInInspector]
	public List<DevFlagHash> DevMap;

	public string[] Flags = new string[]{};
	
	public const string RESET_PLAYER_STATE = "resetPlayerState";
	public const string USE_LOCAL_DATA_ONLY = "useLocalDataOnly";
	public const string VERBOSE_LOGGING = "adminFlagVerboseLogging";
	public const string DISABLE_AUDIO_IN_EDITOR = "disableAudioInEditor";
	public const string SLOW_CONNECTION = "slowConnection";
	public const string TIMEOUT_CONNECTION = "timeoutConnection";
	public const string UNLOCK_HEROES = "unlockHeroes";
	public const string FREE_ROOM_UNLOCKS = "freeRoomUnlocks";
	public const string FREE_RESOURCES = "freeResources";
	public const string FREE_WEAPONS = "freeWeapons";
	public const string FULL_PARTY = "fullParty";
	public const string FREE_IAP = "freeIAP";
	
	private static AdminFlags s_instance;
	
	public void Awake() {
		if (s_instance != null && s_instance != this) {
			// Only this duplicate component is removed; its game object stays, and the first
			// instance keeps serving IsSet.
			Destroy(this);
			return;
		}
		
		s_instance = this;
		DontDestroyOnLoad(gameObject);
	}
	
	public static bool IsSet( string flag ) {
		if (s_instance == null) s_instance = FindObjectOfType<AdminFlags>();
		// Flags are ignored unless the active build config exists and enables AdminFlags, so they
		// have no effect in builds that turn this off.
		if (s_instance == null || BuildConfig.ActiveConfig == null || !BuildConfig.ActiveConfig.AdminFlags ) return false;

		// Contains uses exact, case-sensitive string matching against the constants above.
		return s_instance.Flags != null && s_instance.Flags.Contains( flag );
	}
}
