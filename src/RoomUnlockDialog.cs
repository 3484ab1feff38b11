/*
 * Offers to unlock the room behind a door. Configure takes the door's first locked room for the
 * name and description and shows the door's cost. Buy sets the result to true and closes.
 */
using System;
using UnityEngine;

public class RoomUnlockDialog : BaseView<Door, bool>
{
	public SpriteText Name;
	public SpriteText Description;
	public SpriteText Cost;
	public GameObject BuyButton;

	private Room _room;

	public override void Configure(Door data)
	{
		base.Configure(data);

		foreach (Room room in data.Rooms)
		{
			if (room.Type == Constants.RoomType.Locked)
			{
				_room = room;
				break;
			}
		}

		Name.Text = _room.Name;
		Description.Text = _room.Description ?? "";
		Cost.Text = _data.GetCost().ToString();
		// The buy button shows only if the player can pay or the freeRoomUnlocks admin flag is
		// set.
		BuyButton.SetActive(Player.LocalPlayer.Cash >= _data.GetCost() || AdminFlags.IsSet("freeRoomUnlocks"));
	}

	private void Buy()
	{
		SoundManager.PlaySFX("General_Menu_Button_Positive");

		_result = true;
		Close();
	}

	public override void OnDisplay() { }

	public override void WillDestroy()
	{
		SoundManager.PlaySFX("General_Menu_Button_Negative");
	}
}
