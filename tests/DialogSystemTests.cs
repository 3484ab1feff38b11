/*
 * Drives the dialog manager on a reset engine: each test shows views with Host.Show, taps their
 * buttons, runs frames, and checks each view's result, which view is current, what sound played
 * and whether game time stops. Dialogs stack, so the view below stays hidden until the top one
 * closes and hands its result to the pusher's callback.
 */
using UnityEngine;
using Xunit;

public class DialogSystemTests
{
	[Fact]
	public void StackHidesTheDialogBelowHandsResultsOnAndBlockerClosesTopOnlyWhenAsked()
	{
		Engine.Reset();
		var manager = DialogManager.Instance;
		// Unity gives instantiated copies the (Clone) suffix, so this expects Instance to have
		// created the manager from a prefab when there was none.
		Assert.Equal("Dialog Manager(Clone)", manager.name);
		var prompt = Host.Show<string, bool, PromptDialog>(DialogManagerViews.PROMPT_DIALOG, "Quit?");
		Assert.Same(manager.transform, prompt.transform.parent);
		Assert.True(manager.ClickBlocker.gameObject.activeSelf);

		object result = null;
		// result is an object so that the bool passed to the callback can be compared with
		// Assert.Equal(true, result) once the conflict dialog has closed.
		prompt.PushView<bool, bool>(DialogManagerViews.CONFLICT_DIALOG, true, r => result = r);
		Engine.Run(0.2f);
		var conflict = Host.CurrentView<ConflictDialog>();
		Assert.False(prompt.gameObject.activeSelf);
		Host.Tap(conflict, "Switch");
		Assert.Equal(true, result);
		// A destroyed Unity object converts to false, so this checks that closing destroyed the
		// conflict dialog.
		Assert.False(conflict);
		Assert.Same(prompt, manager.CurrentView);
		Assert.True(prompt.gameObject.activeSelf);

		// By default a blocker tap leaves the top dialog open. Only after
		// ClickAnywhereToClose(true) does a tap close the top view, and once the stack is empty
		// the blocker itself hides.
		Host.Tap(manager.ClickBlocker);
		Assert.Same(prompt, manager.CurrentView);
		manager.ClickAnywhereToClose(true);
		Host.Tap(manager.ClickBlocker);
		Assert.Null(manager.CurrentView);
		Assert.False(prompt);
		Assert.False(manager.ClickBlocker.gameObject.activeSelf);
	}

	[Fact]
	public void MessageDialogShowsItsTextsAndPausesGameTimeOnlyWhenAsked()
	{
		Engine.Reset();
		var level = (GameObject)Object.Instantiate(Resources.Load<GameObject>("Prefabs/Dialog Manager"));
		Assert.Same(level.GetComponent<DialogManager>(), DialogManager.Instance);
		var data = new MessageDialog.MessageData { Pause = true, Title = "Wave 3", Message = "They are coming", ButtonText = "Fight" };
		var message = Host.Show<MessageDialog.MessageData, bool, MessageDialog>(DialogManagerViews.MESSAGE_DIALOG, data);
		Assert.Equal(new[] { "Wave 3", "They are coming", "Fight" }, Host.Labels(message.Title, message.Description, message.ButtonText));
		// With Pause set, a second of frames leaves Time.time unchanged. After the button closes
		// the dialog, time advances by nearly the full second.
		float time = Time.time;
		Engine.Run(1);
		Assert.Equal(time, Time.time);
		Host.Tap(message, "Button");
		Assert.Null(DialogManager.Instance.CurrentView);
		Assert.Equal("General_Menu_Button_Positive", Host.LastSound());
		Engine.Run(1);
		Assert.True(Time.time > time + 0.9f);

		data.Pause = false;
		Host.Show<MessageDialog.MessageData, bool, MessageDialog>(DialogManagerViews.MESSAGE_DIALOG, data);
		time = Time.time;
		Engine.Run(1);
		Assert.True(Time.time > time + 0.9f);
	}

	[Fact]
	public void PromptDialogShowsItsMessageAndOkayGivesTrueCancelFalse()
	{
		Engine.Reset();
		// Each pass shows a fresh prompt, and GetResult can still be read after the tap has closed
		// it.
		foreach (var (button, answer) in new[] { ("Okay", true), ("Cancel", false) })
		{
			var prompt = Host.Show<string, bool, PromptDialog>(DialogManagerViews.PROMPT_DIALOG, "Try the purchase again?");
			Assert.Equal("Try the purchase again?", prompt.Message.Text);
			Host.Tap(prompt, button);
			Assert.Equal(answer, prompt.GetResult());
			Assert.Null(DialogManager.Instance.CurrentView);
		}
	}

	[Fact]
	public void ConflictDialogSwitchGivesTrueCancelFalse()
	{
		Engine.Reset();
		foreach (var (button, answer) in new[] { ("Switch", true), ("Cancel", false) })
		{
			var conflict = Host.Show<bool, bool, ConflictDialog>(DialogManagerViews.CONFLICT_DIALOG, true);
			Host.Tap(conflict, button);
			Assert.Equal(answer, conflict.GetResult());
			Assert.False(conflict);
		}
	}

	[Fact]
	public void PauseDialogResumeRetryQuitGiveTheirResponses()
	{
		Engine.Reset();
		// Quit is the only button expected to play the negative sound.
		foreach (var (button, answer, sound) in new[] {
			("Resume", PauseDialog.Response.RESUME, "Positive"), ("Retry", PauseDialog.Response.RESTART, "Positive"), ("Quit", PauseDialog.Response.QUIT, "Negative") })
		{
			var pause = Host.Show<bool, PauseDialog.Response, PauseDialog>(DialogManagerViews.PAUSE_DIALOG, true);
			Host.Tap(pause, button);
			Assert.Equal(answer, pause.GetResult());
			Assert.Equal("General_Menu_Button_" + sound, Host.LastSound());
			Assert.Null(DialogManager.Instance.CurrentView);
		}
	}
}
