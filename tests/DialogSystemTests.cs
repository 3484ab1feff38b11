using System.Linq;
using UnityEngine;
using Xunit;

public class DialogSystemTests
{
	static T Show<TIn, T>(ViewEnum view, TIn data) where T : BaseViewAbstract
	{
		DialogManager.Instance.Display<TIn, bool>(view, data);
		Engine.Run(0.2f);
		return (T)DialogManager.Instance.CurrentView;
	}

	static void Tap(UIControl control)
	{
		control.OnInput(new POINTER_INFO { evt = POINTER_INFO.INPUT_EVENT.TAP });
		Engine.Run(0.2f);
	}

	static void Tap(Component view, string control)
	{
		Tap(view.gameObject.GetComponentsInChildren<UIControl>().First(c => c.name == control));
	}

	static string LastSound()
	{
		return Object.FindObjectOfType<AudioSource>().Played.Last().name;
	}

	[Fact]
	public void StackHidesTheDialogBelowHandsResultsOnAndBlockerClosesTopOnlyWhenAsked()
	{
		Engine.Reset();
		var manager = DialogManager.Instance;
		Assert.Equal("Dialog Manager(Clone)", manager.name);
		var prompt = Show<string, PromptDialog>(DialogManagerViews.PROMPT_DIALOG, "Quit?");
		Assert.Same(manager.transform, prompt.transform.parent);
		Assert.True(manager.ClickBlocker.gameObject.activeSelf);

		object result = null;
		prompt.PushView<bool, bool>(DialogManagerViews.CONFLICT_DIALOG, true, r => result = r);
		Engine.Run(0.2f);
		var conflict = (ConflictDialog)manager.CurrentView;
		Assert.False(prompt.gameObject.activeSelf);
		Tap(conflict, "Switch");
		Assert.Equal(true, result);
		Assert.False(conflict);
		Assert.Same(prompt, manager.CurrentView);
		Assert.True(prompt.gameObject.activeSelf);

		Tap(manager.ClickBlocker);
		Assert.Same(prompt, manager.CurrentView);
		manager.ClickAnywhereToClose(true);
		Tap(manager.ClickBlocker);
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
		var message = Show<MessageDialog.MessageData, MessageDialog>(DialogManagerViews.MESSAGE_DIALOG, data);
		Assert.Equal(new[] { "Wave 3", "They are coming", "Fight" }, new[] { message.Title.Text, message.Description.Text, message.ButtonText.Text });
		float time = Time.time;
		Engine.Run(1);
		Assert.Equal(time, Time.time);
		Tap(message, "Button");
		Assert.Null(DialogManager.Instance.CurrentView);
		Assert.Equal("General_Menu_Button_Positive", LastSound());
		Engine.Run(1);
		Assert.True(Time.time > time + 0.9f);

		data.Pause = false;
		Show<MessageDialog.MessageData, MessageDialog>(DialogManagerViews.MESSAGE_DIALOG, data);
		time = Time.time;
		Engine.Run(1);
		Assert.True(Time.time > time + 0.9f);
	}

	[Fact]
	public void PromptDialogShowsItsMessageAndOkayGivesTrueCancelFalse()
	{
		Engine.Reset();
		foreach (var (button, answer) in new[] { ("Okay", true), ("Cancel", false) })
		{
			var prompt = Show<string, PromptDialog>(DialogManagerViews.PROMPT_DIALOG, "Try the purchase again?");
			Assert.Equal("Try the purchase again?", prompt.Message.Text);
			Tap(prompt, button);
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
			var conflict = Show<bool, ConflictDialog>(DialogManagerViews.CONFLICT_DIALOG, true);
			Tap(conflict, button);
			Assert.Equal(answer, conflict.GetResult());
			Assert.False(conflict);
		}
	}

	[Fact]
	public void PauseDialogResumeRetryQuitGiveTheirResponses()
	{
		Engine.Reset();
		foreach (var (button, answer, sound) in new[] {
			("Resume", PauseDialog.Response.RESUME, "Positive"), ("Retry", PauseDialog.Response.RESTART, "Positive"), ("Quit", PauseDialog.Response.QUIT, "Negative") })
		{
			DialogManager.Instance.Display<bool, PauseDialog.Response>(DialogManagerViews.PAUSE_DIALOG, true);
			Engine.Run(0.2f);
			var pause = (PauseDialog)DialogManager.Instance.CurrentView;
			Tap(pause, button);
			Assert.Equal(answer, pause.GetResult());
			Assert.Equal("General_Menu_Button_" + sound, LastSound());
			Assert.Null(DialogManager.Instance.CurrentView);
		}
	}
}
