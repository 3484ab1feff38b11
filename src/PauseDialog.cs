/*
 * Pause menu with three private handlers. Each one plays a sound, stores its Response as the
 * view's result and closes the view. The bool configure data only goes to the base.
 */
using UnityEngine;

public class PauseDialog : BaseView<bool, PauseDialog.Response>
{
	public enum Response { RESUME, RESTART, QUIT }

	public override void Configure(bool data)
	{
		base.Configure(data);
	}

	public override void OnDisplay() { }
	
	private void Resume()
	{
		SoundManager.PlaySFX("General_Menu_Button_Positive");
		
		_result = Response.RESUME;
		Close();
	}
	
	private void Retry()
	{
		SoundManager.PlaySFX("General_Menu_Button_Positive");
		
		_result = Response.RESTART;
		Close();
	}
	
	private void Quit()
	{
		SoundManager.PlaySFX("General_Menu_Button_Negative");
		
		_result = Response.QUIT;
		Close();
	}

	public override void WillDestroy() { }
}
