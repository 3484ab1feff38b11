using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class SceneTransition : BaseScript {
	/// <summary>
	/// Returns true if a Scene Transition is already active. If not, 
	/// CommandCenter.LoadScene can be called to start one.
	/// </summary>
	private static bool s_transitioning = false;
	public static bool InTransition {
		get { return s_transitioning; }
	}

	/// <summary>
	/// The scene that was loaded before the current one.
	/// </summary>
	public static Scenes LastScene {
		get;
		private set;
	}

	/// <summary>
	/// The name of the level the Scene Transition loads.
	/// </summary>
	public string Level {
		get;
		set;
	}
	/// <summary>
	/// If true, the scene that has been loaded will be left up until the
	/// caller disposes of it.
	/// 
	/// If false, the loaded scene will be automatically cleared next frame.
	/// </summary>
	public bool WaitForDispose {
		get;
		set;
	}

	/// <summary>
	/// If true, the scene transition will sync the account with the server before loading 
	/// the new level.
	/// </summary>
	public bool SyncAccount {
		get;
		set;
	}

	/// <summary>
	/// The scene the Scene Transition loads will change this
	/// value to true when it's loaded and ready for dispose.
	/// </summary>
	public bool WaitingForLevel {
		get;
		set;
	}

	/// <summary>
	/// Transitions to the given scene.
	/// </summary>
	public static void LoadScene( Scenes scene, bool wait = false, bool syncAccount = false ) {
		// Scenes.None and calls made while a transition is running are ignored. The flag is set
		// before instantiating, so a second call in the same frame is also rejected. Only Clear
		// resets it.
		if (scene == Scenes.None || s_transitioning) return;

		s_transitioning = true;
		GameObject prefab = (GameObject) Resources.Load( "Prefabs/Scene Transition", typeof( GameObject ) );
		GameObject instance = (GameObject) Instantiate( prefab );
		// Dispose finds the object by this name, so the two must match.
		instance.name = "Scene Transition";
		SceneTransition transition = instance.GetComponent<SceneTransition>();
		transition.Level = scene.ToString();
		transition.WaitForDispose = wait;
		transition.SyncAccount = syncAccount;
	}

	/// <summary>
	/// Clears the current scene.
	/// </summary>
	public static void Dispose() {
		GameObject instance = GameObject.Find( "Scene Transition" );
		if (instance != null) {
			SceneTransition transition = instance.GetComponent<SceneTransition>();
			// Does nothing when no transition object exists.
			transition.StartCoroutine( transition.Clear() );
		}
	}

	/// <summary>
	/// List of all possible hints to be displayed during scene transitions.
	/// </summary>
	private List<string> Hints = new List<string>
	{
		"When all else fails, you can resort to straight-up melee combat with the Zombiens.",
		"A Cage Trap will grab anything, bring it up, and squish it. Anything. Even a Brute.",
		"Explore and open as many orange doors as you can to find Crimson Fang cast members.",
		"Tap on a party member to select them. You can also tap on their face in the party panel on the right side of the screen.",
		"Tap on a member's face in the party panel to select them. Double tap to jump to their position. Press and hold to view info about them.",
		"Weapon dispensers can be found throughout the office and offer a variety of awesomeness.",
		"Press and hold near resources on the ground to collect them automatically.",
		"Press and hold on an item in your Crafting backpack to see information about it.",
		"You can drag to look around the studio, pinch to zoom, and two-finger drag to rotate your view.",
		"The deeper you go into the studio, the better weapons you'll have access to.",
		"Open doors to find additional Crimson Fang members to join your party.",
		"Make sure you craft traps and defenses as you accumulate resources.",
		"Don't pet a burning dog.",
		"Some of Jordan's VO didn't make it into the game, which is a real shame.",
		"One of the cut VO lines in the game just said the word: semen.",
		"The Crimson Fang studio represented here is very accurate, minus the Zombien menace. We hope.",
		"You can adjust the quality settings for the game in the settings menu. It's accessible from the home screen.",
	};
	public SpriteText HintText;
	public Camera TransitionCamera;
	
	public void Awake() {
		// Keeps this object and its Start coroutine alive across both level loads below.
		DontDestroyOnLoad( gameObject );
	}
	
	// Use this for initialization
	public IEnumerator Start () {
		if (HintText != null && Hints.Count > 0) {
			// The upper bound is exclusive, so with 17 hints the index runs from 0 to 16.
			HintText.Text = Hints[new System.Random().Next(0, Hints.Count)];
		}

		Analytics.FlushEvents(1);

		// Restores normal game speed in case the previous scene changed it.
		Time.timeScale = 1;
		// Record what scene we're loading from
		Scenes current = Scenes.None;
		// A loaded level whose name is not a Scenes member leaves LastScene as None.
		if (Enum.IsDefined(typeof(Scenes), Application.loadedLevelName)) {
			current = (Scenes) Enum.Parse(typeof(Scenes), Application.loadedLevelName);
		}
		LastScene = current;

		// Start loading the Scene Transition
		AsyncOperation loader = Application.LoadLevelAsync( "Transition" );

		// Wait for the Transition to load
		yield return loader;
		
		// Clean up the old scene's assets and remove the Scene Controller
		yield return Resources.UnloadUnusedAssets();
		// Runs while only the Transition scene is loaded, so the old scene's memory is released
		// before the next one loads.
		System.GC.Collect();
		if (SyncAccount) {
			// Called before the next level starts loading.
			AccountManager.SaveAccountServerImmediate();
		}

		// Start loading the next scene
		loader = Application.LoadLevelAsync(Level);
		yield return loader;
		
		// Unless the caller disposes of the Scene Transition,
		// destroy ourselves now that the next scene is loaded
		if (!WaitForDispose) {
			yield return StartAndWaitFor( Clear() );
		}
	}

	public IEnumerator Clear() {
		// Waits one frame before resetting the flag and destroying the object.
		yield return null;

		s_transitioning = false;
		Destroy( gameObject );
	}

}
