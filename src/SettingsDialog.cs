/*
 * A settings view that syncs stored sound and music flags, the quality level and the player's
 * alias with their on-screen controls. OnDisplay reads the stored flags and pushes them through
 * SetSoundFx and SetMusic, which mute the sound manager, update the paired toggles and write the
 * flags back. The alias can be committed once: while it is unset, commit, validation and focus
 * delegates are attached to the text field. A non-empty, changed commit stores the alias, marks it
 * set, detaches the delegates, locks the field and saves the account locally.
 */
using System.Text.RegularExpressions;
using UnityEngine;

public class SettingsDialog: BaseView<bool, bool>
{
	public UITextField AliasField;
	public SpriteText AliasName;
	public GameObject EditButton;

	//Quality Settings
	public UIStateToggleBtn Low;
	public UIStateToggleBtn Medium;
	public UIStateToggleBtn High;

	//Sound FX
	public UIStateToggleBtn FxOn;
	public UIStateToggleBtn FxOff;

	//Music
	public UIStateToggleBtn MusicOn;
	public UIStateToggleBtn MusicOff;

	public UIButton RestorePurchasesButton;

	public override void Configure(bool data)
	{
		base.Configure(data);
	}

	public override void OnDisplay()
	{
		//Check Sound fX
		bool sfxon = PlayerPrefs.GetInt("zombiensSoundFxOn", 1) == 1;
		SetSoundFx(sfxon);
		
		bool musicon = PlayerPrefs.GetInt("zombiensMusicOn", 1) == 1;
		SetMusic(musicon);

		SetQuality(Quality.Level);
		AliasName.Text = Account.Instance.PublicData.Alias;

		// Once the alias is set, the field is locked and no delegates are attached, so it cannot
		// be edited again.
		if(Account.Instance.PrivateData.AliasSet)
		{
			AliasField.controlIsEnabled = false;
			EditButton.SetActive(false);
		}
		else
		{
			AliasField.SetCommitDelegate(OnAliasSet);
			AliasField.SetValidationDelegate(OnAliasUpdated);
			AliasField.AddFocusDelegate(OnAliasFocus);
		}
	}

	private void OnAliasFocus (UITextField field)
	{
		// Clears the field only while it still shows the current alias, so typing starts empty
		// without wiping text the player already entered.
		if (field.spriteText.Text == Account.Instance.PublicData.Alias)
		{
			field.Text = string.Empty;
		}
	}

	private string OnAliasUpdated(UITextField field, string text, ref int insertionPoint)
	{
		// Keeps only ASCII letters and digits, then caps the text at 12 characters; for example
		// "Bob_the Zombie!!42" becomes "BobtheZombie42" and is then cut to "BobtheZombie".
		string validatedText = Regex.Replace(text, "[^a-zA-Z0-9]+", string.Empty);
		if (validatedText.Length > 12)
		{
			validatedText = validatedText.Substring(0, 12);
		}
		return validatedText;
	}

	private void OnAliasSet(IKeyFocusable field)
	{
		// An empty or unchanged commit only restores the label to the stored alias and keeps the
		// field editable.
		if (!string.IsNullOrEmpty(field.Content) && field.Content != Account.Instance.PublicData.Alias)
		{
			AliasName.Text = field.Content;
			Account.Instance.PublicData.Alias = field.Content;
			Account.Instance.PrivateData.AliasSet = true;
			EditButton.SetActive(false);
			
			// Detaching before locking the field ensures a later commit cannot overwrite the alias
			// that was just saved.
			AliasField.RemoveCommitDelegate(OnAliasSet);
			AliasField.RemoveFocusDelegate(OnAliasFocus);
			AliasField.controlIsEnabled = false;
			Account.SaveLocal();
		}
		else
		{
			AliasName.Text = Account.Instance.PublicData.Alias;		
		}
	}

	public override void WillDestroy()
	{
		SoundManager.PlaySFX("General_Menu_Button_Negative");
	}

	#region Button Handlers
	private void QualityLow()
	{
		SetQuality(Quality.GameQuality.LOW);
		SoundManager.PlaySFX("General_Option_Toggle");
	}
	
	private void QualityMedium()
	{
		SetQuality(Quality.GameQuality.MEDIUM);
		SoundManager.PlaySFX("General_Option_Toggle");
	}
	
	private void QualityHigh()
	{
		SetQuality(Quality.GameQuality.HIGH);
		SoundManager.PlaySFX("General_Option_Toggle");
	}
	
	private void SoundFxOn()
	{
		SetSoundFx(true);
		SoundManager.PlaySFX("General_Option_Toggle");
	}
	
	private void SoundFxOff()
	{
		SetSoundFx(false);
	}
	
	private void SetMusicOn()
	{
		SetMusic(true);
		SoundManager.PlaySFX("General_Option_Toggle");
	}
	
	private void SetMusicOff()
	{
		SetMusic(false);
		SoundManager.PlaySFX("General_Option_Toggle");
	}

	private void Support()
	{
		EtceteraAndroid.showEmailComposer("support@studio.example","MelleRo Vs. Zombiens Support",string.Empty,false);
	}
	#endregion
	
	private void SetQuality(Quality.GameQuality level)
	{
		Quality.Level = level;
		// Exactly one of the three toggles ends up "Selected", matching the level just stored.
		Low.SetToggleState(level == Quality.GameQuality.LOW ? "Selected" : "Deselected");
		Medium.SetToggleState(level == Quality.GameQuality.MEDIUM ? "Selected" : "Deselected");
		High.SetToggleState(level == Quality.GameQuality.HIGH ? "Selected" : "Deselected");
	}
	
	private void SetSoundFx(bool on)
	{
		// The mute flag is the inverse of "on", and the preference is stored as 1 or 0 to match
		// the read in OnDisplay.
		SoundManager.MuteSFX(!on);
		FxOn.SetToggleState(on ? "Selected" : "Deselected");
		FxOff.SetToggleState(!on ? "Selected" : "Deselected");
		PlayerPrefs.SetInt("zombiensSoundFxOn", (on ? 1 : 0));
	}

	private void SetMusic(bool on)
	{
		SoundManager.MuteMusic(!on);
		MusicOn.SetToggleState(on ? "Selected" : "Deselected");
		MusicOff.SetToggleState(!on ? "Selected" : "Deselected");
		PlayerPrefs.SetInt("zombiensMusicOn", (on ? 1 : 0));
	}

	private void RestorePurchases()
	{
		ProductPurchaser.RestorePurchases();
		// The button is hidden after one restore request, so it cannot be pressed again while this
		// view stays open.
		RestorePurchasesButton.gameObject.SetActive(false);
	}
}
