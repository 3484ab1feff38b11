/*
 * Shows a one-button message filled from MessageData in Configure. When Pause is set, game time
 * stops while the message shows and the time scale returns to 1 on destroy.
 */
using UnityEngine;

public class MessageDialog : BaseView<MessageDialog.MessageData, bool>
{
	public SpriteText Title;
	public SpriteText Description;
	public SpriteText ButtonText;
	
	public override void Configure(MessageData data)
	{
		base.Configure(data);
		
		Title.Text = _data.Title;
		Description.Text = _data.Message;
		ButtonText.Text = _data.ButtonText;
	}

	public override void OnDisplay()
	{
		if (_data.Pause)
			Time.timeScale = 0f;
	}

	public override void WillDestroy()
	{
		SoundManager.PlaySFX("General_Menu_Button_Positive");
		
		if (_data.Pause)
			Time.timeScale = 1f;
	}

	public class MessageData
	{
		/// <summary>
		/// When true, OnDisplay sets the time scale to zero until the dialog is destroyed.
		/// </summary>
		public bool Pause = false;
		public string Title = string.Empty;
		public string Message = string.Empty;
		public string ButtonText = "Okay";
	}
}
