/*
 * Exercises the player's HUD buttons, health, ammo readout and placed mine on a player built by
 * Scenes.Player. The constructor gives the HUD a tagged DieMenu object so that death can find it.
 * Hits are delivered by Shoot, which flies an object from 3 units in front straight into the
 * player and runs long enough for it to arrive. Prefab makes inactive templates with a Rigidbody
 * and a disabled GernadeThrow, ready for the HUD to clone.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : HostTest
{
	readonly GameObject player;
	readonly player_button_controls hud;

	public PlayerTests()
	{
		player = Scenes.Player();
		hud = player.GetComponent<player_button_controls>();
		hud.PlayerDied = Obj("DieMenu");
		hud.PlayerDied.tag = "DieMenu";
	}

	static GameObject Prefab(string name)
	{
		GameObject g = Obj(name, null, false);
		g.AddComponent<Rigidbody>();
		g.AddComponent<GernadeThrow>().enabled = false;
		return g;
	}

	[Fact]
	public void HudButtonsWieldWeaponsAndSetStance()
	{
		// rl_pos starts with zero size at the same place as mg_pos. Clicking mg swaps them, so
		// round 3 clicks the updated rl_pos rect rather than the stale copy in the array.
		Rect[] buttons = { hud.pl_pos = new Rect(0, 0, 90, 60), hud.r_pos = new Rect(100, 0, 90, 60), hud.mg_pos = new Rect(200, 0, 180, 65),
			hud.rl_pos = new Rect(200, 0, 0, 0), hud.g_pos = new Rect(400, 0, 90, 60), hud.mn_pos = new Rect(500, 0, 90, 60) };
		hud.mine = Prefab("Mine");
		hud.mine_pos = Obj("MinePos");
		hud.mnf_pos = new Rect(1100, 600, 0, 0);
		hud.z_pos = new Rect(1000, 400, 80, 80);
		hud.c_pos = new Rect(1000, 300, 100, 80);
		hud.s_pos = new Rect(1000, 300, 0, 80);
		Host.Step(0.02f);
		for (int i = 0; i < buttons.Length; i++)
		{
			Click(i == 3 ? hud.rl_pos : buttons[i]);
			// Button n wields the weapon whose name starts with n and activates it. The mine
			// button also spawns a clone.
			Assert.StartsWith((i + 1).ToString(), vp_FPWeaponShooter.which_weapon.name);
			Assert.True(vp_FPWeaponShooter.which_weapon.gameObject.activeSelf);
			if (i == 2) Assert.True(hud.mg_pos.width == 0 && hud.rl_pos.width == 180 && hud.b_pos.width == 40 && hud.rk_pos.width == 0);
			if (i == 3) Assert.True(hud.rl_pos.width == 0 && hud.mg_pos.width == 180 && hud.b_pos.width == 0 && hud.rk_pos.width == 20);
		}
		Assert.NotNull(GameObject.Find("Mine(Clone)"));
		Host.Step(0.02f);
		Assert.Equal(0f, hud.f_pos.width);
		Click(hud.mnf_pos);
		Assert.True(hud.fire);
		// Two clicks in a row leave z_click at opposite values, ending true.
		Click(hud.z_pos);
		Assert.False(hud.z_click);
		Click(hud.z_pos);
		Assert.True(hud.z_click);
		// Crouch drops the body to y -0.85 and shows the stand button at width 100. Stand returns
		// it to 0 and shows crouch again.
		Click(hud.c_pos);
		Assert.Equal(-0.85f, hud.Playerbody.transform.position.y, 3);
		Assert.Equal(100f, hud.s_pos.width);
		Click(hud.s_pos);
		Assert.Equal(0f, hud.Playerbody.transform.position.y, 3);
		Assert.Equal(100f, hud.c_pos.width);
		Assert.Empty(Host.Errors);
	}

	/// <summary>
	/// At 40 units per second the shot covers 4 units in the 0.1 s run, more than the 3-unit gap to
	/// the player.
	/// </summary>
	void Shoot(GameObject shot)
	{
		shot.transform.position = new Vector3(0, 0, 3);
		shot.transform.LookAt(player.transform);
		shot.AddComponent<Rigidbody>().velocity = shot.transform.forward * 40;
		Host.Run(0.1f);
	}

	GameObject Bullet()
	{
		GameObject b = Obj("EnemyBullet");
		b.AddComponent<BoxCollider>().size = Vector3.one * 0.2f;
		b.AddComponent<BulletCollision>();
		return b;
	}

	[Fact]
	public void BulletsAndMissilesCostHealthUntilThePlayerDies()
	{
		player.AddComponent<PlayerHealth>();
		PlayerDied died = hud.PlayerDied.AddComponent<PlayerDied>();
		died.enabled = false;
		Host.Step(0.02f);
		GameObject bullet = Bullet();
		// The first bullet is destroyed on contact, logs "hit" and leaves 225 health. The bar then
		// has width 225 and x 54.5. The second bullet costs nothing and the third brings health to
		// 200.
		Shoot(bullet);
		Assert.True(bullet == null);
		Assert.Contains("hit", Host.Logs);
		Assert.Equal(225, hud.HealthValue);
		Assert.Equal(225f, hud.hb_pos.width);
		Assert.Equal(54.5f, hud.hb_pos.x);
		Shoot(Bullet());
		Assert.Equal(225, hud.HealthValue);
		Shoot(Bullet());
		Assert.Equal(200, hud.HealthValue);

		GameObject missile = Obj("Missile");
		missile.AddComponent<BoxCollider>();
		missile.AddComponent<AudioSource>();
		missile.AddComponent<HeliMissle>().explosion = Obj("Explosion", null, false);
		// A missile costs 75 (200 to 125) and shows its explosion.
		Shoot(missile);
		Assert.Equal(125, hud.HealthValue);
		Assert.True(missile.GetComponent<HeliMissle>().explosion.activeSelf);
		// With health already 0, one more hit enables the death screen and requests an
		// interstitial.
		hud.HealthValue = 0;
		Shoot(Bullet());
		Assert.True(died.enabled);
		Assert.Contains("AdmobAdds: interstitial requested", Host.Logs);
	}

	[Fact]
	public void HealthBoxRefillsThePlayer()
	{
		hud.HealthValue = 50;
		hud.healthbar_pos = 90;
		GameObject box = Obj("HealthBox");
		box.transform.position = new Vector3(0, 0, 3);
		box.AddComponent<BoxCollider>().isTrigger = true;
		box.AddComponent<AudioSource>();
		box.AddComponent<AudioListener>().enabled = false;
		box.AddComponent<HealthBox>();
		Host.Step(0.02f);
		player.transform.position = new Vector3(0, 0, 2.5f);
		// Entering the box's trigger sets health to 250 and the bar position to 50. The box is
		// destroyed between 0.32 s and 0.52 s later.
		Host.Step(0.02f);
		Assert.Equal(250, hud.HealthValue);
		Assert.Equal(50f, hud.healthbar_pos);
		Host.Run(0.3f);
		Assert.True(box != null);
		Host.Run(0.2f);
		Assert.True(box == null);
	}

	[Fact]
	public void AmmoFollowsTheInventory()
	{
		vp_Inventory inventory = player.GetComponent<vp_Inventory>();
		Ammo ammo = player.GetComponent<Ammo>();
		vp_UnitType bullet = new vp_UnitType { DisplayName = "bullet" }, mgBullet = new vp_UnitType { DisplayName = "machinegun bullet" };
		vp_UnitBankInstance pistol = new vp_UnitBankInstance { Type = new vp_UnitBankType { DisplayName = "pistol" }, UnitType = bullet, Count = 25 };
		vp_UnitBankInstance machinegun = new vp_UnitBankInstance { Type = new vp_UnitBankType { DisplayName = "machinegun" }, UnitType = mgBullet, Count = 60 };
		inventory.UnitBankInstances.Add(pistol);
		inventory.UnitBankInstances.Add(machinegun);
		inventory.ItemInstances.Add(new vp_ItemInstance { Type = new vp_UnitType { DisplayName = "Mine" } });
		inventory.UnitBankInstances.Add(new vp_UnitBankInstance { Type = new vp_UnitBankType { DisplayName = "Mine" }, UnitType = (vp_UnitType)inventory.ItemInstances[0].Type, Count = 2 });
		Host.Step(0.02f);
		// The readout shows 25 and 60 for the two banks, and "3" for mines even though the mine
		// bank holds 2.
		Assert.Equal("Mine", ammo.WeaponName);
		Assert.Equal(new[] { "25", "60", "3" }, new[] { ammo.guns_bullets, ammo.machinegun_bullets, ammo.mines });
		Assert.Equal(19, ammo.g_b);
		Assert.Equal(50, ammo.mg_b);
		// Lowering the pistol count changes the text on the next frame, while g_b stays at 19.
		pistol.Count = 5;
		Host.Step(0.02f);
		Assert.Equal("5", ammo.guns_bullets);
		Assert.Equal(19, ammo.g_b);

		// With no inventory on its object, Ammo reports a null weapon name and "0" bullets without
		// raising errors.
		Ammo bare = Obj("NoInventory").AddComponent<Ammo>();
		Host.Step(0.02f);
		Assert.Null(bare.WeaponName);
		Assert.Equal("0", bare.guns_bullets);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void APlacedMineFliesWhereTheCameraLooksAndBlastsThreeSecondsLater()
	{
		Camera cam = Obj("Camera").AddComponent<Camera>();
		// The camera yaw is 180, so the placed mine leaves at 20 units per second along -z and
		// faces yaw 180.
		cam.transform.rotation = Quaternion.Euler(0, 180, 0);
		GameObject mine = Prefab("Mine");
		GernadeandMineControl control = mine.AddComponent<GernadeandMineControl>();
		control.gernade = mine.rigidbody;
		control.gernade1 = mine;
		control.cam = cam;
		hud.mine = mine;
		hud.mine_pos = Obj("MinePos");
		hud.mine_pos.transform.position = new Vector3(1, 0, 0);
		Mine_Placing button = Obj("MineButton").AddComponent<Mine_Placing>();
		button.player = player;
		Host.Step(0.02f);
		button.Call_Mine();
		GameObject placed = GameObject.Find("Mine(Clone)");
		Assert.Equal(new Vector3(1, 0, 0), placed.transform.position);
		Host.Step(0.02f);
		Assert.Equal(new Vector3(0, 0, -20), placed.rigidbody.velocity);
		Assert.Equal(180f, placed.transform.rotation.eulerAngles.y, 2);
		// The mine is destroyed between 2.92 s and 3.12 s after it is placed.
		Host.Run(2.9f);
		Assert.True(placed != null);
		Host.Run(0.2f);
		Assert.True(placed == null);
		Assert.Empty(Host.Errors);
	}
}
