using System.Linq;
using ClientSDK.Renrevel;
using UnityEngine;
using Xunit;

public class GameplayDialogTests
{
	static Player Level(int cash, params ResourceCost[] held)
	{
		new GameObject("AppController").AddComponent<AppController>();
		Engine.Run(0.5f);
		var player = new GameObject("Player").AddComponent<Player>();
		player.Cash = cash;
		player.Inventory.Resources = held;
		return player;
	}

	static ResourceCost Res(ResourceType type, int quantity)
	{
		return new ResourceCost { Type = type, Quantity = quantity };
	}

	static T Show<T, TIn>(ViewEnum view, TIn data) where T : BaseView<TIn, bool>
	{
		DialogManager.Instance.Display<TIn, bool>(view, data);
		Engine.Run(0.2f);
		return (T)DialogManager.Instance.CurrentView;
	}

	static object Tap(BaseViewAbstract view, string control)
	{
		view.gameObject.GetComponentsInChildren<UIControl>().First(c => c.name == control).OnInput(new POINTER_INFO { evt = POINTER_INFO.INPUT_EVENT.TAP });
		Engine.Run(0.2f);
		return view.GetResult();
	}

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
		Engine.Reset();
		Level(0, Res(ResourceType.Wood, 5), Res(ResourceType.Spring, 1));
		var trap = new TrapSpec { Name = "Spring Trap", Description = "Snaps shut.", UITexture = "Spring", Damage = 25,
			Cost = new[] { Res(ResourceType.Wood, 3), Res(ResourceType.Spring, 2), Res(ResourceType.Rope, 1) } };
		var d = Show<CraftingDialog, CraftingSpec>(DialogManagerViews.CRAFTING_DIALOG, trap);
		Assert.Equal(new[] { "Spring Trap", "Snaps shut.", "Damage: " + Color.green + "25" }, new[] { d.Name.Text, d.Description.Text, d.StatLabel.Text });
		Assert.Equal("Spring", d.ItemSprite.sprite.name);
		Assert.True(d.TrapTag.activeSelf);
		Assert.False(d.DefenseTag.activeSelf);
		var rows = d.ResourceList.gameObject.GetComponentsInChildren<CraftingResource>();
		Assert.Equal(new[] { "Wood " + Color.green + "5/3", "Spring " + Color.red + "1/2", "Rope " + Color.red + "0/1" }, rows.Select(r => r.Name.Text + " " + r.Amount.Text));
		Assert.Equal("Rope", rows[2].Icon.sprite.name);
		Assert.Equal(215f, d.ResourceList.extraEndSpacing);
		Assert.Equal(0.5f, d.ResourceList.ScrollPosition);
	}

	[Fact]
	public void CraftingAnEvenNumberOfRowsPadsHalfARowLessAndNonTrapsShowHealth()
	{
		Engine.Reset();
		Level(0);
		var wall = new CraftingSpec { Name = "Barricade", UITexture = "Brick", Health = 80,
			Cost = new[] { ResourceType.Wood, ResourceType.Brick, ResourceType.Rope, ResourceType.ScrapMetal }.Select(t => Res(t, 1)).ToArray() };
		var d = Show<CraftingDialog, CraftingSpec>(DialogManagerViews.CRAFTING_DIALOG, wall);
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
		Engine.Reset();
		Level(400);
		var d = Show<RoomUnlockDialog, Door>(DialogManagerViews.ROOM_UNLOCK_DIALOG, DoorTo(new Room { Name = "Kitchen" }, new Room { Name = "Garage", Description = "Tools." }));
		Assert.Equal(new[] { "Kitchen", "", "400" }, new[] { d.Name.Text, d.Description.Text, d.Cost.Text });
		Assert.True(d.BuyButton.activeSelf);
		Assert.Equal(true, Tap(d, "Buy"));
		Assert.Null(DialogManager.Instance.CurrentView);
	}

	[Fact]
	public void WeaponDispenserDialogShowsTheWeaponFlooredWithItsDurabilityBandAndBuyGivesTrue()
	{
		Engine.Reset();
		Level(250);
		var d = Show<WeaponDispenserDialog, WeaponSpec>(DialogManagerViews.WEAPON_DISPENSER_DIALOG, DataCache.Find<WeaponSpec>().Find("fire_extinguisher"));
		Assert.Equal(new[] { "Fire Extinguisher", "Freezes them in their tracks.", "Max Damage: " + Color.green + "7", "Damage: 4-7", "250", "Durability: Okay" },
			new[] { d.Name.Text, d.Description.Text, d.MaxDamage.Text, d.DamageRange.Text, d.Cost.Text, d.Durability.Text });
		Assert.Equal("FireExtinguisher", d.Icon.sprite.name);
		Assert.True(d.BuyButton.controlIsEnabled);
		Assert.Equal(Color.white, d.BuyButton.spriteText.Color);
		Assert.Equal(true, Tap(d, "Buy"));
		Assert.Null(DialogManager.Instance.CurrentView);
	}

	[Fact]
	public void DurabilityBandsAreFifthsOfTheShotRangeWithInclusiveUpperEdges()
	{
		Engine.Reset();
		Level(0);
		var weapons = DataCache.Find<WeaponSpec>();
		foreach (var (weapon, band) in new[] {
			(weapons.Find("nail_gun"), "Very Low"), (new WeaponSpec { Health = 40, HealthLostPerFire = 1 }, "Very Low"),
			(new WeaponSpec { Health = 41, HealthLostPerFire = 1 }, "Low"), (weapons.Find("chainsaw"), "Very High") })
			Assert.Equal("Durability: " + band, Show<WeaponDispenserDialog, WeaponSpec>(DialogManagerViews.WEAPON_DISPENSER_DIALOG, weapon).Durability.Text);
	}

	[Fact]
	public void WithoutEnoughCashBuyIsHiddenAndClosingGivesFalse()
	{
		Engine.Reset();
		Level(399);
		var room = Show<RoomUnlockDialog, Door>(DialogManagerViews.ROOM_UNLOCK_DIALOG, DoorTo(new Room { Name = "Attic" }));
		Assert.False(room.BuyButton.activeSelf);
		Assert.Equal(false, Tap(room, "Close"));

		var weapon = Show<WeaponDispenserDialog, WeaponSpec>(DialogManagerViews.WEAPON_DISPENSER_DIALOG, DataCache.Find<WeaponSpec>().Find("chainsaw"));
		var label = weapon.BuyButton.transform.Cast<Transform>().Single().GetComponent<SpriteText>();
		var grey = new Color(0.5f, 0.5f, 0.5f, 1);
		Assert.Equal(new[] { grey, grey }, new[] { weapon.BuyButton.Color, label.Color });
		Assert.False(weapon.BuyButton.controlIsEnabled);
		Assert.False(weapon.BuyButton.gameObject.activeSelf);
		Assert.Equal(false, Tap(weapon, "Close"));
		Assert.Null(DialogManager.Instance.CurrentView);
	}
}
