/*
 * Exercises the vehicles and level triggers against one Level1_complete kill counter, which each
 * test sets by hand to reach the thresholds. At places named objects at given x and z, and Z reads
 * a named object's z, mostly to measure how far vehicles and projectiles have moved. Delays are
 * checked on both sides of their expected time.
 */
using UnityEngine;
using Xunit;

public class VehicleTests : HostTest
{
	readonly Level1_complete area;

	public VehicleTests()
	{
		area = Obj("ColliderArea4").AddComponent<Level1_complete>();
	}

	static GameObject At(string name, float x, float z, bool active = true)
	{
		GameObject g = Obj(name, null, active);
		g.transform.position = new Vector3(x, 0, z);
		return g;
	}

	static float Z(string name) { return GameObject.Find(name).transform.position.z; }

	[Fact]
	public void ActiveTankDrivesThenFiresByRangeAndIsWreckedByFourHits()
	{
		GameObject player = At("body", 10, 40);
		At("TankBody", 0, 0);
		GameObject tank = At("Tank", 0, 0);
		tank.AddComponent<AudioSource>();
		ActiveTank t = tank.AddComponent<ActiveTank>();
		t.Speed = 10;
		t.destiny1 = At("d1", 0, 10); t.destiny2 = At("d2", 10, 10); t.Finaldestiny = At("d3", 10, 20);
		t.Turret = Obj("Turret"); t.smoke = Obj("Smoke"); t.GunMan = Obj("GunMan");
		t.LifeBar = Obj("LifeBar"); t.Fire = Obj("Fire", null, false); t.GameComplete = Obj("Complete", null, false);
		t.Gun = Obj("Gun", tank); t.Cannon = Obj("Cannon", tank);
		t.Bullet = Obj("Bullet", null, false); t.Muzzle = Obj("Muzzle", null, false);
		t.Missile = Obj("Missile", null, false); t.M_Muzzle = Obj("MMuzzle", null, false);
		// At speed 10 the route of three 10-unit legs takes 3 s. So by 3.2 s the destination index
		// is 4, the tank is alert and the smoke is off.
		Host.Run(3.2f);
		Assert.Equal(4, t.DestinationNo);
		Assert.True(t.Alert && !t.smoke.activeSelf);
		Host.Step(0.02f);
		float z = Z("Bullet(Clone)");
		Host.Run(0.1f);
		// With the player 20 units away, bullets cross 6 units in 0.1 s, about 60 per second.
		Assert.Equal(z + 6, Z("Bullet(Clone)"), 0);
		t.GunManDown();
		// Downing the gunner hides him and stops bullets for between 2.9 s and 3.1 s.
		Host.Run(2.9f);
		Assert.False(t.GunMan.activeSelf || t.Bflag);
		Host.Run(0.2f);
		Assert.True(t.GunMan.activeSelf && t.Bflag);
		// At 40 units away the tank fires missiles instead, covering 15 units per 0.5 s. Downing
		// the gunner again leaves missiles on and bullets off.
		player.transform.position = new Vector3(10, 0, 60);
		Host.Run(0.5f);
		z = Z("Missile(Clone)");
		Host.Run(0.5f);
		Assert.Equal(z + 15, Z("Missile(Clone)"), 0);
		t.GunManDown();
		Host.Run(3.1f);
		Assert.True(t.Mflag && !t.Bflag);
		// Four hits wreck the tank: the life bar scale is 0.6 and then hidden, fire shows,
		// missiles stop and the mass becomes 1000. Completion shows between 3.9 s and 4.1 s later,
		// with an interstitial.
		for (int i = 0; i < 4; i++) t.DestroyTank();
		Assert.Equal(0.6f, t.LifeBar.transform.localScale.x, 3);
		Assert.True(!t.LifeBar.activeSelf && t.Fire.activeSelf && !t.Mflag && tank.rigidbody.mass == 1000);
		Host.Run(3.9f);
		Assert.False(t.GameComplete.activeSelf);
		Host.Run(0.2f);
		Assert.True(t.GameComplete.activeSelf);
		Assert.Contains("AdmobAdds: interstitial requested", Host.Logs);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void HumveeAttacksAtThirteenKillsAndStoresLevel2WhenWrecked()
	{
		At("body", 0, 40);
		GameObject humvee = At("Humvee", 0, 0);
		humvee.AddComponent<AudioSource>();
		Humvee h = humvee.AddComponent<Humvee>();
		h.Speed = 10;
		h.destiny1 = At("d1", 0, 10); h.destiny2 = At("d2", 0, 20); h.Finaldestiny = At("d3", 0, 30);
		h.Turret = Obj("Turret"); h.smoke = Obj("Smoke"); h.GunMan = Obj("GunMan");
		h.LifeBar = Obj("LifeBar"); h.Fire = Obj("Fire", null, false); h.GameComplete = Obj("Complete", null, false);
		h.Gun = Obj("Gun", humvee); h.Bullet = Obj("Bullet", null, false); h.Muzzle = Obj("Muzzle", null, false);
		h.Hbody = humvee.AddComponent<BoxCollider>(); h.MachineGun = Obj("MachineGun", humvee).AddComponent<BoxCollider>();
		// Below 13 kills the humvee waits near z 19, with smoke off, not alert and its body
		// collider disabled.
		Host.Run(3);
		Assert.Equal(19f, Z("Humvee"), 0);
		Assert.False(h.smoke.activeSelf || h.Alert || h.Hbody.enabled);
		// At 13 kills it attacks: it is alert, both colliders are enabled, it has reached z 29
		// within 1.5 s and a bullet is fired.
		area.kills = 13;
		Host.Run(1.5f);
		Assert.True(h.Alert && h.Hbody.enabled && h.MachineGun.enabled);
		Assert.Equal(29f, Z("Humvee"), 0);
		Assert.NotNull(GameObject.Find("Bullet(Clone)"));
		// Two hits wreck it and store 2 under "level2". Completion follows within 3.1 s.
		h.DestroyHumvee();
		h.DestroyHumvee();
		Assert.Equal(2, PlayerPrefs.GetInt("level2"));
		Assert.True(h.Fire.activeSelf && !h.LifeBar.activeSelf);
		Host.Run(3.1f);
		Assert.True(h.GameComplete.activeSelf);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void HeliTakesOffFiresRestsAndIsWreckedByThreeHits()
	{
		GameObject player = At("Player", 0, -50);
		Obj("body", player);
		GameObject heli = At("Heli", 0, 0);
		Heli h = heli.AddComponent<Heli>();
		h.HeliPad = At("Pad", 0, 10);
		h.Gun = Obj("Gun", heli); h.LifeBar = Obj("LifeBar"); h.Fire1 = Obj("Fire", null, false); h.Gate = Obj("Gate");
		h.Bullet = Obj("Bullet", null, false); h.Muzzle = Obj("Muzzle", null, false);
		h.Muzzle.tag = "Helimuzzle";
		Host.Run(12);
		// After 12 s the helicopter is at z 216 and has not fired yet.
		Assert.Equal(216f, Z("Heli"), 0);
		Assert.Null(GameObject.Find("Bullet(Clone)"));
		Host.Run(3.1f);
		// By 15.1 s it is flying and facing -z toward the player at z -50. Two objects carry the
		// muzzle tag, the template and one clone.
		Assert.True(h.Flying);
		Assert.Equal(-1f, heli.transform.forward.z, 2);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("Helimuzzle").Length);
		Host.Run(25.5f);
		// About 25.5 s later the muzzles are gone while DestroyMuzzle is set. About 9.5 s after
		// that one muzzle is back.
		Assert.True(h.DestroyMuzzle);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Helimuzzle"));
		Host.Run(9.5f);
		Assert.False(h.DestroyMuzzle);
		Assert.Single(GameObject.FindGameObjectsWithTag("Helimuzzle"));
		// Three hits close the gate, stop flight, hide the life bar and destroy the helicopter
		// within 6.6 s.
		for (int i = 0; i < 3; i++) h.DestroyHeli();
		Assert.False(h.Gate.activeSelf || h.Flying || h.LifeBar.activeSelf);
		Host.Run(6.6f);
		Assert.True(heli == null);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ActiveHeliSwapsHelicoptersOnEntryAndAtTwentyOneKills()
	{
		ActiveHeli a = At("HeliTrigger", 0, 0).AddComponent<ActiveHeli>();
		a.gameObject.AddComponent<BoxCollider>().isTrigger = true;
		a.Heli1 = Obj("Heli1"); a.Heli2 = Obj("Heli2", null, false); a.Heli3 = Obj("Heli3", null, false);
		a.HeliCollider = Obj("HeliCollider", null, false);
		AudioSource sound = a.Heli2.AddComponent<AudioSource>();
		At("Player", 0, 5).AddComponent<BoxCollider>();
		Host.Step(0.02f);
		// Moving the player collider into the trigger swaps Heli1 for Heli2 and enables the
		// collider.
		GameObject.Find("Player").transform.position = Vector3.zero;
		Host.Step(0.02f);
		Assert.True(a.Heli2.activeSelf && a.HeliCollider.activeSelf && !a.Heli1.activeSelf);
		// Heli2's sound stays on until about 20 s and is then disabled.
		Host.Run(19.9f);
		Assert.True(sound.enabled);
		Host.Run(0.2f);
		Assert.False(sound.enabled);
		// At 21 kills Heli3 replaces Heli2. Re-enabling Heli2 afterwards sticks, so the swap is
		// not repeated on later frames.
		area.kills = 21;
		Host.Step(0.02f);
		Assert.True(a.Heli3.activeSelf && !a.Heli2.activeSelf);
		a.Heli2.SetActive(true);
		Host.Step(0.02f);
		Assert.True(a.Heli2.activeSelf);
	}

	[Fact]
	public void GroundUnitsDriveAndComeIntoPlay()
	{
		At("bodyforTank", 100, 0);
		Tank tank = At("Tank", 0, 0).AddComponent<Tank>();
		tank.Speed = 10; tank.destiny = At("d", 0, 30); tank.Turret = Obj("Turret"); tank.smoke = Obj("Smoke");
		Truck truck = At("Truck", 50, 0).AddComponent<Truck>();
		At("Humvee", 50, 40);
		truck.Speed = 10; truck.Distance = 10; truck.Driver = Obj("Driver"); truck.smoke = Obj("TruckSmoke"); truck.Enemies = Obj("Enemies", null, false);
		StartTank start = Obj("StartTank").AddComponent<StartTank>();
		start.Tank = Obj("Tank2", null, false); start.GateCollider = Obj("Gate", null, false);
		Convey convey = Obj("Convey").AddComponent<Convey>();
		convey.Smoke = Obj("ConveySmoke");
		Host.Run(1.7f);
		// The tank becomes alert between 1.7 s and 1.9 s, turns its turret toward bodyforTank at
		// +x, hides its smoke and has reached z 18.
		Assert.False(tank.Alert || start.Tank.activeSelf);
		Host.Run(0.2f);
		Assert.True(tank.Alert);
		Host.Step(0.02f);
		Assert.False(tank.smoke.activeSelf);
		Assert.Equal(1f, tank.Turret.transform.forward.x, 2);
		Assert.Equal(18f, Z("Tank"), 0);
		Host.Run(1.2f);
		// The truck stops at z 30, the Humvee's z of 40 less Distance 10. It then shows the
		// enemies and hides the driver and smoke.
		Assert.Equal(30f, Z("Truck"), 0);
		Assert.True(truck.Enemies.activeSelf && !truck.Driver.activeSelf && !truck.smoke.activeSelf);
		// At 10 kills StartTank shows the second tank and the gate collider.
		area.kills = 10;
		Host.Step(0.02f);
		Assert.True(start.Tank.activeSelf && start.GateCollider.activeSelf);
		convey.StopSmoke();
		Assert.False(convey.Smoke.activeSelf);
	}

	[Fact]
	public void JetStoresLevel3AtOnceAndCompletesThreeSecondsLater()
	{
		DestroyJet jet = Obj("Jet").AddComponent<DestroyJet>();
		jet.Fire = Obj("Fire", null, false); jet.GameComplete = Obj("Complete", null, false);
		// The level 3 value is stored at once and completion shows between 2.9 s and 3.1 s later,
		// with an interstitial.
		jet.GameOverJet();
		Assert.True(jet.Fire.activeSelf);
		Assert.Equal(3, PlayerPrefs.GetInt("level3"));
		Host.Run(2.9f);
		Assert.False(jet.GameComplete.activeSelf);
		Host.Run(0.2f);
		Assert.True(jet.GameComplete.activeSelf);
		Assert.Contains("AdmobAdds: interstitial requested", Host.Logs);
	}

	[Fact]
	public void LevelEndsReadTheKillCountAndAreaTriggersShowWhatTheyGuard()
	{
		GameObject player = At("Player", 0, -10), other = At("Other", 0, -10);
		player.AddComponent<BoxCollider>(); other.AddComponent<BoxCollider>();
		Level2_Complete level2 = At("L2", 0, 0).AddComponent<Level2_Complete>();
		Level3_complete level3 = At("L3", 0, 20).AddComponent<Level3_complete>();
		level2.NextMenu = Obj("Next2", null, false); level3.NextMenu = Obj("Next3", null, false);
		Level1_defensiveEneimies a = At("A", 40, 0).AddComponent<Level1_defensiveEneimies>();
		Level2_Start_Collider b = At("B", 60, 0).AddComponent<Level2_Start_Collider>();
		level3_Colliders c = At("C", 80, 0).AddComponent<level3_Colliders>();
		StartCollider d = At("D", 100, 0).AddComponent<StartCollider>();
		Level2_next_colliders e = At("E", 120, 0).AddComponent<Level2_next_colliders>();
		a.Defensive_Enemies_Area1 = Obj("G1", null, false); b.Defensive_Enemies_Area2 = Obj("G2", null, false);
		c.Enemies = Obj("G3", null, false); d.stopper = Obj("G4", null, false); e.Enemies_Area2 = Obj("G5", null, false);
		foreach (MonoBehaviour t in new MonoBehaviour[] { level2, level3, a, b, c, d, e }) t.gameObject.AddComponent<BoxCollider>().isTrigger = true;
		// With 12 kills a non-player object visits each trigger in turn. Level2 completes, storing
		// 3 under "level3", and areas A to D show their groups. E shows nothing until the player
		// enters with 16 kills.
		area.kills = 12;
		Host.Step(0.02f);
		foreach (float x in new[] { 0f, 40, 60, 80, 100, 120 })
		{
			other.transform.position = new Vector3(x, 0, 0);
			Host.Step(0.02f);
		}
		Assert.True(level2.NextMenu.activeSelf && a.Defensive_Enemies_Area1.activeSelf && b.Defensive_Enemies_Area2.activeSelf);
		Assert.True(c.Enemies.activeSelf && d.stopper.activeSelf && !e.Enemies_Area2.activeSelf);
		Assert.Equal(3, PlayerPrefs.GetInt("level3"));
		player.transform.position = new Vector3(120, 0, 0);
		area.kills = 16;
		Host.Step(0.02f);
		Assert.True(e.Enemies_Area2.activeSelf);
		// The player entering the Level3 end stores 4 under "level4" and shows its next menu.
		player.transform.position = new Vector3(0, 0, 20);
		Host.Step(0.02f);
		Assert.Equal(4, PlayerPrefs.GetInt("level4"));
		Assert.True(level3.NextMenu.activeSelf);
		Assert.Empty(Host.Errors);
	}
}
