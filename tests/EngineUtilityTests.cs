/*
 * Exercises engine helpers on fresh scenes: GameObject extension methods, an object pool, a
 * real-time slicer, screen-size and phone-scaling components, admin flags gated by the build
 * config, the messenger's keeper object and the placement footprint. Each test begins with
 * Engine.Reset. Static handlers and config set by a test are put back to null before it returns.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Apex;
using Extensions;
using UnityEngine;
using Xunit;

public class EngineUtilityTests
{
	/// <summary>
	/// This is a concrete class that implements the interface, so GetInterface can find it. It is
	/// also passed as a type argument to show that a class type is refused, with a message that
	/// names the nested type EngineUtilityTests+Door.
	/// </summary>
	class Door : MonoBehaviour, IGameObjectComponent
	{
	}

	static GameObject Child(string name, GameObject parent)
	{
		var child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	[Fact]
	public void GameObjectExtensionsCloneSearchRelayerAndFindInterfaces()
	{
		Engine.Reset();
		var crate = new GameObject("Crate");
		var lid = Child("Lid", crate);
		var smoke = Child("Smoke", lid).AddComponent<ParticleSystem>();
		crate.AddComponent<ItemFootprint>().Green = lid;
		lid.AddComponent<ItemFootprint>();
		crate.AddComponent<Door>();

		// Instantiate(false) keeps Unity's (Clone) suffix, while the default call gives the copy
		// the original's name.
		Assert.Equal("Crate(Clone)", crate.Instantiate(false).name);
		var clone = crate.Instantiate();
		// The clone's footprint points at the clone's own lid, as the parent check below confirms,
		// because Unity remaps references inside an instantiated hierarchy.
		var cloneLid = clone.GetComponent<ItemFootprint>().Green;
		Assert.Equal("Crate", clone.name);
		Assert.Same(clone.transform, cloneLid.transform.parent);

		Assert.Same(crate.GetComponent<ItemFootprint>(), crate.GetOrAddComponent<ItemFootprint>());
		Assert.Same(crate.GetOrAddComponent<PlaceableItem>(), crate.GetComponent<PlaceableItem>());
		Assert.Equal(new[] { crate, lid }, crate.FindChildren_TransformSearch<ItemFootprint>().Select(f => f.gameObject));

		// The layer reaches the grandchild Smoke too, and the Dialogs layer is expected to be
		// index 8.
		crate.SetLayerRecursively(LayerMask.NameToLayer("Dialogs"));
		Assert.Equal(new[] { 8, 8, 8 }, new[] { crate.layer, lid.layer, smoke.gameObject.layer });
		crate.RecursivelyDisableEffects();
		Assert.False(smoke.enableEmission);

		Assert.Same(crate.GetComponent<Door>(), crate.GetInterface<IGameObjectComponent>());
		Assert.Single(crate.GetInterfaces<IGameObjectComponent>());
		// Asking for a class instead of an interface yields null and an empty set, and writes the
		// message that ConsoleOutput captures.
		Assert.Contains("EngineUtilityTests+Door: is not an actual interface!", Host.ConsoleOutput(() =>
		{
			Assert.Null(crate.GetInterface<Door>());
			Assert.Empty(crate.GetInterfaces<Door>());
		}));

		// Destroying the clone's tree removes its lid as well, while the original lid survives.
		clone.DestroyTreeImmediate();
		Assert.False(clone);
		Assert.False(cloneLid);
		Assert.True(lid);
	}

	[Fact]
	public void GameObjectPoolGivesTheFirstInactiveObject()
	{
		Engine.Reset();
		var pool = new GameObjectPool();
		var bullets = new[] { new GameObject("a"), new GameObject("b"), new GameObject("c") };
		foreach (var bullet in bullets) pool.Add(bullet);

		Assert.Null(pool.GetFreeObject());
		// c is deactivated before b, yet b is returned, so the search follows insertion order.
		// Index 3 lies past the three entries and yields null.
		bullets[2].SetActive(false);
		bullets[1].SetActive(false);
		Assert.Same(bullets[1], pool.GetFreeObject());
		Assert.Same(bullets[2], pool[2]);
		Assert.Null(pool[3]);
	}

	[Fact]
	public void TimeSlicerSaysWhenTheRealTimeAllotmentIsSpent()
	{
		Engine.Reset();
		// The allotment is 0.05 s of real time. The 70 ms sleep overruns it, so the next check is
		// true and resets the clock, which makes the check after it false.
		var slicer = new TimeSlicer(0.05f);
		Assert.False(slicer.CheckAndReset());
		Thread.Sleep(70);
		Assert.True(slicer.CheckAndReset());
		Assert.False(slicer.CheckAndReset());
	}

	[Fact]
	public void ScreenSizeMonitorReportsAResizeOnceAndOutlivesALevelLoad()
	{
		Engine.Reset();
		int changes = 0;
		ScreenSizeMonitor.OnScreenSizeChanged = () => changes++;
		var monitor = new GameObject("Monitor").AddComponent<ScreenSizeMonitor>();
		// The monitor must survive this level load to report the later resize.
		Application.LoadLevelAsync("MainMenu");
		Engine.Step(1f / 30);
		Assert.True(monitor);

		Screen.SetResolution(1136, 640, true);
		Engine.Run(0.3f);
		// A single resize is reported once within 0.3 s and not again over the following second.
		Assert.Equal(1, changes);
		Engine.Run(1);
		Assert.Equal(1, changes);
		// The handler is static, so it is cleared here to keep it from firing in later tests.
		ScreenSizeMonitor.OnScreenSizeChanged = null;
	}

	[Fact]
	public void ScaleForPhoneScalesOnlyOnAPhoneSizedScreen()
	{
		Engine.Reset();
		// A 1136 by 640 screen at 326 dpi counts as phone-sized. ScaleOnStart false holds the row
		// at scale 1 until ScaleNow.
		Screen.SetResolution(1136, 640, true);
		Screen.dpi = 326;
		var panel = new GameObject("Panel").AddComponent<ScaleForPhone>();
		panel.Scale = 1.5f;
		var row = new GameObject("Row").AddComponent<ScaleForPhone>();
		row.Scale = 2;
		row.ScaleOnStart = false;
		Engine.Step(1f / 30);
		Assert.Equal(1.5f, panel.transform.localScale.y);
		Assert.Equal(1, row.transform.localScale.x);
		row.ScaleNow();
		Assert.Equal(2, row.transform.localScale.z);

		// At 2048 by 1536 and 264 dpi, the same Scale of 1.5 leaves the tablet at 1.
		Screen.SetResolution(2048, 1536, true);
		Screen.dpi = 264;
		var tablet = new GameObject("Tablet").AddComponent<ScaleForPhone>();
		tablet.Scale = 1.5f;
		Engine.Step(1f / 30);
		Assert.Equal(1, tablet.transform.localScale.x);
	}

	[Fact]
	public void AdminFlagsReadTheFirstInstanceOnlyWhileTheBuildAllowsThem()
	{
		Engine.Reset();
		var first = new GameObject("Admin").AddComponent<AdminFlags>();
		first.Flags = new[] { AdminFlags.FREE_IAP };
		// With no active config every flag reads false, even though the instance holds FREE_IAP.
		BuildConfig.ActiveConfig = null;
		Assert.False(AdminFlags.IsSet(AdminFlags.FREE_IAP));
		BuildConfig.ActiveConfig = new BuildConfig { AdminFlags = true };
		Assert.True(AdminFlags.IsSet(AdminFlags.FREE_IAP));
		Assert.False(AdminFlags.IsSet(AdminFlags.UNLOCK_HEROES));

		// The second instance is destroyed on the next frame and the first survives a level load,
		// so flags keep coming from the first.
		var second = new GameObject("Admin 2").AddComponent<AdminFlags>();
		second.Flags = new[] { AdminFlags.UNLOCK_HEROES };
		Engine.Step(1f / 30);
		Assert.False(second);
		Application.LoadLevelAsync("studio");
		Engine.Step(1f / 30);
		Assert.True(first);
		Assert.True(AdminFlags.IsSet(AdminFlags.FREE_IAP));
		Assert.False(AdminFlags.IsSet(AdminFlags.UNLOCK_HEROES));

		// Turning AdminFlags off hides set flags again. The static config is then reset for later
		// tests.
		BuildConfig.ActiveConfig.AdminFlags = false;
		Assert.False(AdminFlags.IsSet(AdminFlags.FREE_IAP));
		BuildConfig.ActiveConfig = null;
	}

	[Fact]
	public void MessengerHelperOutlivesALevelLoadAndClearsListenersWhenEnabled()
	{
		Engine.Reset();
		var heard = new List<string>();
		Messenger.AddListener<string>("WeaponFired", weapon => heard.Add(weapon));
		// Adding a listener is expected to have put a MessengerHelper in the scene.
		var keeper = Object.FindObjectOfType<MessengerHelper>();
		Application.LoadLevelAsync("studio");
		Engine.Step(1f / 30);
		Assert.True(keeper);
		Messenger.Broadcast("WeaponFired", "Chainsaw");

		// Disabling and re-enabling the keeper clears the listeners, so NailGun is never heard.
		keeper.gameObject.SetActive(false);
		keeper.gameObject.SetActive(true);
		Messenger.Broadcast("WeaponFired", "NailGun");
		Assert.Equal(new[] { "Chainsaw" }, heard);
	}

	[Fact]
	public void ItemFootprintCoversTheItemsCollidersAndShowsValidity()
	{
		Engine.Reset();
		var item = new GameObject("Barricade").AddComponent<PlaceableItem>();
		// The plank spans x from -1 to 1 and z from -2 to 2, and the post at x 1 spans x 0 to 2.
		// Together the colliders are 3 wide and 4 deep against the footprint's 1 by 2 collider,
		// and the expected container scales of 3.6 and 2.4 are 1.2 times those ratios.
		Child("Plank", item.gameObject).AddComponent<BoxCollider>().size = new Vector3(2, 1, 4);
		var post = Child("Post", item.gameObject);
		post.transform.localPosition = new Vector3(1, 0, 0);
		post.AddComponent<BoxCollider>().size = new Vector3(2, 3, 1);
		item.transform.position = new Vector3(5, 0, 3);
		var footprint = new GameObject("Footprint").AddComponent<ItemFootprint>();
		footprint.gameObject.AddComponent<BoxCollider>().size = new Vector3(1, 1, 2);
		footprint.Container = Child("Container", footprint.gameObject);
		footprint.Green = Child("Green", footprint.Container);
		footprint.Red = Child("Red", footprint.Container);

		footprint.Init(item);
		Assert.Equal(3.6f, footprint.Container.transform.localScale.x, 4);
		Assert.Equal(2.4f, footprint.Container.transform.localScale.z, 4);
		Assert.Same(item.transform, footprint.transform.parent);
		Assert.Equal(item.transform.position, footprint.transform.position);

		footprint.SetValid(false);
		Assert.Equal(new[] { false, true }, new[] { footprint.Green.activeSelf, footprint.Red.activeSelf });
		footprint.SetValid(true);
		Assert.Equal(new[] { true, false }, new[] { footprint.Green.activeSelf, footprint.Red.activeSelf });
	}
}
