/*
 * Shows a weapon's details and a buy button. Configure fills the labels, rates durability against
 * every cached weapon, loads the icon and enables buying if the player has enough cash or the
 * freeWeapons flag is set. A tap on the enabled button plays a sound, sets the result to true and
 * closes the view.
 */
using UnityEngine;
using System.Linq;
using ClientSDK;
using System.Collections.Generic;

public class WeaponDispenserDialog : BaseView<WeaponSpec, bool>
{
	public SpriteText Name;
	public SpriteText Description;
	public SpriteText MaxDamage;
	public SpriteText DamageRange;
	public SpriteText Durability;
	public SpriteText Cost;
	public SpriteRenderer Icon;
	public UIButton BuyButton;
	
	public override void Configure(WeaponSpec data)
	{
		base.Configure(data);
		
		Name.Text = _data.Name;
		Description.Text = _data.Description;
		MaxDamage.Text = "Max Damage: " + Color.green + Mathf.FloorToInt(_data.MaxDamage).ToString();
		DamageRange.Text = "Damage: " + Mathf.FloorToInt(_data.MinDamage).ToString() + "-" + Mathf.FloorToInt(_data.MaxDamage).ToString();
		Cost.Text = _data.Cost.ToString();

		SetDurability();
		
		// The path is Textures/Items/ plus the weapon's UITexture name, loaded from a Resources
		// folder.
		Icon.sprite = Resources.Load<Sprite>("Textures/Items/" + _data.UITexture);

		bool isBuyEnabled = Player.LocalPlayer.Cash >= _data.Cost;
		SetButtonState(isBuyEnabled);
	}

	public override void OnDisplay() { }

	void SetDurability()
	{
		// These start at opposite extremes so the first counted weapon sets both bounds.
		float lowestAmountOfShots = float.MaxValue;
		float highestAmountOfShots = float.MinValue;

		List<WeaponSpec> weapons = ClientSDK.Renrevel.DataCache.Find<WeaponSpec>().ToList();
		for (int i = 0; i < weapons.Count; i++)
		{
			WeaponSpec weapon = weapons[i];

			// Weapons that lose no health per shot are left out of the range.
			if (weapon.HealthLostPerFire <= 0)
				continue;

			float shots = weapon.Health / weapon.HealthLostPerFire;
			if (shots < lowestAmountOfShots)
				lowestAmountOfShots = shots;

			if (shots > highestAmountOfShots)
				highestAmountOfShots = shots;
		}

		float totalShotRange = highestAmountOfShots - lowestAmountOfShots;
		string[] durabilityStrings = new string[] { "Very Low", "Low", "Okay", "High", "Very High" };

		// Shots are counted from the lowest. For example, a range of 10 to 60 gives bands 10 wide,
		// and a weapon with 35 shots has 25 here and lands in the third band, Okay.
		float curShots = _data.Health / _data.HealthLostPerFire - lowestAmountOfShots;
		float bandWidth = totalShotRange / durabilityStrings.Length;

		for (int i = 0; i < durabilityStrings.Length; i++)
		{
			// Each band's upper edge is inclusive, and the last band takes the rest, so the weapon
			// with the most shots and one that loses no health per shot land in it.
			if (curShots <= (i+1) * bandWidth || i == durabilityStrings.Length - 1)
			{
				Durability.Text = "Durability: " + durabilityStrings[i];
				break;
			}
		}
	}

	void SetButtonState(bool enabled)
	{
		if (AdminFlags.IsSet("freeWeapons"))
			enabled = true;
		
		// A disabled button is tinted half grey on both its label and its body.
		Color buttonColor = enabled ? Color.white : new Color(0.5f, 0.5f, 0.5f, 1.0f);
		BuyButton.spriteText.Color = buttonColor;
		BuyButton.Color = buttonColor;
		BuyButton.controlIsEnabled = enabled;
		if (enabled)
		{
			BuyButton.SetInputDelegate(OnBuy);
		}
		else
		{
			BuyButton.RemoveInputDelegate(OnBuy);
			// A disabled button is also hidden.
			BuyButton.gameObject.SetActive(false);
		}
	}
	
	private void OnBuy(ref POINTER_INFO ptr)
	{
		// Only taps buy; the handler ignores any other pointer event.
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{			
			SoundManager.PlaySFX("General_Menu_Button_Positive");
			
			_result = true;
			Close();
		}
	}

	public override void WillDestroy() {
		SoundManager.PlaySFX("General_Menu_Button_Negative");
	}
}
