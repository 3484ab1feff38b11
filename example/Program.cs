/*
 * Runs a scripted pass through the game from launch. It builds the Launch scene's camera and start
 * objects, then waits for the main menu scene. Next it opens the survival selection dialog, prints
 * its labels, and taps Studio, Next and Select. Finally it waits for the studio scene. Tap and
 * PrintScreen act on whichever view DialogManager has on top at that moment.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Does the Unity player's part: the Launch scene's objects, frames, the screen and a player's taps.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Screen.SetResolution(1024, 768, true);
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
		new GameObject("AppController").AddComponent<AppController>();
		new GameObject("AdminFlags").AddComponent<AdminFlags>();
		new GameObject("ScreenSizeMonitor").AddComponent<ScreenSizeMonitor>();
		RunUntil(() => Application.loadedLevelName == Scenes.MainMenu.ToString());
		Console.WriteLine("Level: " + Application.loadedLevelName);

		DialogManager.Instance.Display<bool, bool>(DialogManagerViews.SURVIVAL_SELECTION_DIALOG, true);
		Engine.Run(0.2f);
		PrintScreen();
		Tap("Studio");
		PrintScreen();
		Tap("Next");
		Tap("Select");
		RunUntil(() => Application.loadedLevelName == Scenes.studio.ToString());
		Console.WriteLine("Level: " + Application.loadedLevelName);
	}

	static void RunUntil(Func<bool> done)
	{
		// The wait is capped at 3000 steps of 1/30, which is 100 in all. A scene that never loads
		// falls through to the next line, so the run does not hang.
		for (int frame = 0; frame < 3000 && !done(); frame++)
			Engine.Step(1f / 30);
	}

	static void PrintScreen()
	{
		var view = DialogManager.Instance.CurrentView;
		Console.WriteLine("[" + view.name + "]");
		foreach (var label in view.gameObject.GetComponentsInChildren<SpriteText>().Where(l => !string.IsNullOrEmpty(l.Text)))
			Console.WriteLine("  " + label.name + ": " + label.Text);
	}

	static void Tap(string control)
	{
		Console.WriteLine("> tap " + control);
		// First throws if no control under the view has exactly this name.
		DialogManager.Instance.CurrentView.gameObject.GetComponentsInChildren<UIControl>().First(c => c.name == control)
			.OnInput(new POINTER_INFO { evt = POINTER_INFO.INPUT_EVENT.TAP });
		Engine.Run(0.2f);
	}
}
