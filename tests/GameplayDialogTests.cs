/*
 * Checks the gameplay purchase dialogs in a launched game. Each test calls Level to launch and add
 * a Player with cash and held resources, shows a dialog through DialogManager, and reads its
 * labels, icons, tags and buttons. Crafting rows compare held with needed quantities, and the room
 * and weapon dialogs allow buying only when the player's cash covers the cost.
 */
using System.Linq;
using ClientSDK.Renrevel;
using UnityEngine;
using Xunit;

public class GameplayDialogTests
{
	/// <summary>
	/// Launch resets the engine and loads the main menu before the player is created, so each test
	/// starts from a fresh scene.
	/// </summary>
	static Player Level(int cash, params ResourceCost[] held)
	{
		Host.Launch();
		var player = new GameObject("Player").AddComponent<Player>();
		player.Cash = cash;
		player.Inventory.Resources = held;
		return player;
	}

	static ResourceCost Resource(ResourceType type, int quantity)
	{
		return new ResourceCost { Type = type, Quantity = quantity };
	}

	/// <summary>
	/// Every door costs 400, so 400 cash can buy it and 399 cannot.
	/// </summary>
	static Door DoorTo(params Room[] rooms)
	{
		var door = new GameObject("Door").AddComponent<Door>();
		door.Cost = 400;
		door.Rooms = rooms;
		return door;
	}

	[Fact]
	public void CraftingDialogShowsTheItemAndOneColouredRowPerCostScrolledToTheMiddle()
	{
		Level(0, Resource(ResourceType.Wood, 5), Resource(ResourceType.Spring, 1));
		var trap = new TrapSpec { Name = "Spring Trap", Description = "Snaps shut.", UITexture = "Spring", Damage = 25,
			Cost = new[] { Resource(ResourceType.Wood, 3), Resource(ResourceType.Spring, 2), Resource(ResourceType.Rope, 1) } };
		var d = Host.Show<CraftingSpec, bool, CraftingDialog>(DialogManagerViews.CRAFTING_DIALOG, trap);
		// Coloured values are built by concatenating the Color's string form into the label text.
		Assert.Equal(new[] { "Spring Trap", "Snaps shut.", "Damage: " + Color.green + "25" }, Host.Labels(d.Name, d.Description, d.StatLabel));
		Assert.Equal("Spring", d.ItemSprite.sprite.name);
		Assert.True(d.TrapTag.activeSelf);
		Assert.False(d.DefenseTag.activeSelf);
		var rows = d.ResourceList.gameObject.GetComponentsInChildren<CraftingResource>();
		// Each row reads held/needed. Wood 5/3 is green, Spring 1/2 is red, and Rope, which is not
		// held at all, shows 0/1 in red.
		Assert.Equal(new[] { "Wood " + Color.green + "5/3", "Spring " + Color.red + "1/2", "Rope " + Color.red + "0/1" }, rows.Select(r => r.Name.Text + " " + r.Amount.Text));
		Assert.Equal("Rope", rows[2].Icon.sprite.name);
		// Three rows expect 215 of end spacing and scroll position 0.5, where the four-row case
		// below expects 135 and 2/3.
		Assert.Equal(215f, d.ResourceList.extraEndSpacing);
		Assert.Equal(0.5f, d.ResourceList.ScrollPosition);
	}

	[Fact]
	public void CraftingAnEvenNumberOfRowsPadsHalfARowLessAndNonTrapsShowHealth()
	{
		Level(0);
		var wall = new CraftingSpec { Name = "Barricade", UITexture = "Brick", Health = 80,
			Cost = new[] { ResourceType.Wood, ResourceType.Brick, ResourceType.Rope, ResourceType.ScrapMetal }.Select(t => Resource(t, 1)).ToArray() };
		var d = Host.Show<CraftingSpec, bool, CraftingDialog>(DialogManagerViews.CRAFTING_DIALOG, wall);
		// A plain CraftingSpec shows Health and the defense tag, where a TrapSpec shows Damage and
		// the trap tag.
		Assert.Equal("Health: " + Color.green + "80", d.StatLabel.Text);
		Assert.False(d.TrapTag.activeSelf);
		Assert.True(d.DefenseTag.activeSelf);
		Assert.Equal(4, d.ResourceList.gameObject.GetComponentsInChildren<CraftingResource>().Length);
		Assert.Equal(135f, d.ResourceList.extraEndSpacing);
		Assert.Equal(2f / 3f, d.ResourceList.ScrollPosition);
	}

	[Fact]
	public void RoomUnlockDialogShowsTheFirstLockedRoomAndTheDoorsCostAndBuyGivesTrue()
	{
		Level(400);
		var d = Host.Show<Door, bool, RoomUnlockDialog>(DialogManagerViews.ROOM_UNLOCK_DIALOG, DoorTo(new Room { Name = "Kitchen" }, new Room { Name = "Garage", Description = "Tools." }));
		// Only the first room, Kitchen, is shown, and its missing description reads as an empty
		// string.
		Assert.Equal(new[] { "Kitchen", "", "400" }, Host.Labels(d.Name, d.Description, d.Cost));
		Assert.True(d.BuyButton.activeSelf);
		Host.Tap(d, "Buy");
		Assert.Equal(true, d.GetResult());
		Assert.Null(DialogManager.Instance.CurrentView);
	}

	[Fact]
	public void WeaponDispenserDialogShowsTheWeaponFlooredWithItsDurabilityBandAndBuyGivesTrue()
	{
		Level(250);
		// Weapons come from DataCache by id. With 250 cash the fire extinguisher is buyable, and
		// its Buy label is white.
		var d = Host.Show<WeaponSpec, bool, WeaponDispenserDialog>(DialogManagerViews.WEAPON_DISPENSER_DIALOG, DataCache.Find<WeaponSpec>().Find("fire_extinguisher"));
		Assert.Equal(new[] { "Fire Extinguisher", "Freezes them in their tracks.", "Max Damage: " + Color.green + "7", "Damage: 4-7", "250", "Durability: Okay" },
			Host.Labels(d.Name, d.Description, d.MaxDamage, d.DamageRange, d.Cost, d.Durability));
		Assert.Equal("FireExtinguisher", d.Icon.sprite.name);
		Assert.True(d.BuyButton.controlIsEnabled);
		Assert.Equal(Color.white, d.BuyButton.spriteText.Color);
		Host.Tap(d, "Buy");
		Assert.Equal(true, d.GetResult());
		Assert.Null(DialogManager.Instance.CurrentView);

		d = Host.Show<WeaponSpec, bool, WeaponDispenserDialog>(DialogManagerViews.WEAPON_DISPENSER_DIALOG, DataCache.Find<WeaponSpec>().Find("baseball_bat"));
		Assert.Equal("Durability: Very High", d.Durability.Text);
	}

	[Fact]
	public void WithoutEnoughCashBuyIsHiddenAndClosingGivesFalse()
	{
		Level(399);
		var room = Host.Show<Door, bool, RoomUnlockDialog>(DialogManagerViews.ROOM_UNLOCK_DIALOG, DoorTo(new Room { Name = "Attic" }));
		// With 399 cash the Buy button is inactive, and tapping it leaves the dialog current.
		Assert.False(room.BuyButton.activeSelf);
		Host.Tap(room.BuyButton.GetComponent<UIControl>());
		Assert.Same(room, DialogManager.Instance.CurrentView);
		Host.Tap(room, "Close");
		Assert.Equal(false, room.GetResult());

		var weapon = Host.Show<WeaponSpec, bool, WeaponDispenserDialog>(DialogManagerViews.WEAPON_DISPENSER_DIALOG, DataCache.Find<WeaponSpec>().Find("chainsaw"));
		// The Buy button's single child holds its label, and both turn grey when the player cannot
		// buy the chainsaw.
		var label = weapon.BuyButton.transform.Cast<Transform>().Single().GetComponent<SpriteText>();
		var grey = new Color(0.5f, 0.5f, 0.5f, 1);
		Assert.Equal(new[] { grey, grey }, new[] { weapon.BuyButton.Color, label.Color });
		Assert.False(weapon.BuyButton.controlIsEnabled);
		Assert.False(weapon.BuyButton.gameObject.activeSelf);
		Assert.Equal("Durability: Very High", weapon.Durability.Text);
		Host.Tap(weapon, "Close");
		Assert.Equal(false, weapon.GetResult());
		Assert.Null(DialogManager.Instance.CurrentView);
	}
}
