using System;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>The Unity player's part in a test: the Launch scene, dialogs shown, a player's touches, and what the player sees.</summary>
public static class Host
{
	/// <summary>A fresh engine, server, store and game mode, and the account JSON saved on the device if given; then the Launch scene's AppController, run until it has loaded the main menu.</summary>
	public static void Launch(string savedAccount = null)
	{
		Engine.Reset();
		if (savedAccount != null) PlayerPrefs.SetString("account", savedAccount);
		GameServer.Reset();
		AppStore.Reset();
		GameController.SetGameMode(GameController.GameMode.SURVIVAL);
		Application.LoadLevelAsync(Scenes.Launch.ToString());
		Engine.Step(1 / 30f);
		new GameObject("AppController").AddComponent<AppController>();
		for (int frame = 0; frame < 100 && (Application.loadedLevelName != Scenes.MainMenu.ToString() || SceneTransition.InTransition); frame++)
			Engine.Step(1 / 30f);
	}

	public static T Show<TIn, TOut, T>(ViewEnum view, TIn data) where T : BaseViewAbstract
	{
		DialogManager.Instance.Display<TIn, TOut>(view, data);
		Engine.Run(0.2f);
		return CurrentView<T>();
	}

	public static T CurrentView<T>() where T : BaseViewAbstract
	{
		return (T)DialogManager.Instance.CurrentView;
	}

	public static T Control<T>(Component view, string name) where T : UIControl
	{
		return view.gameObject.GetComponentsInChildren<T>().First(c => c.name == name);
	}

	/// <summary>One input of the player's finger on the control, with no frame run.</summary>
	public static void Touch(UIControl control, POINTER_INFO.INPUT_EVENT input = POINTER_INFO.INPUT_EVENT.TAP, float drag = 0)
	{
		control.OnInput(new POINTER_INFO { evt = input, inputDelta = new Vector3(drag, 0, 0) });
	}

	public static void Tap(UIControl control)
	{
		Touch(control);
		Engine.Run(0.2f);
	}

	public static void Tap(Component view, string control)
	{
		Tap(Control<UIControl>(view, control));
	}

	/// <summary>The labels' texts, null for a hidden one.</summary>
	public static string[] Labels(params SpriteText[] labels)
	{
		return labels.Select(l => l.gameObject.activeSelf ? l.Text : null).ToArray();
	}

	public static string LastSound()
	{
		return UnityEngine.Object.FindObjectOfType<AudioSource>().Played.Last().name;
	}

	/// <summary>What the action writes to the console (a mail composed, an error logged).</summary>
	public static string ConsoleOutput(Action action)
	{
		TextWriter output = Console.Out, error = Console.Error;
		var written = new StringWriter();
		Console.SetOut(written);
		Console.SetError(written);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(output);
			Console.SetError(error);
		}
		return written.ToString();
	}
}
