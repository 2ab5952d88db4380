/*
 * Runs small per-frame scripts (light, spinner, facer, rotor, bullets, ray and frustum checks,
 * hitscan damage, start-up load) over host time and checks their visible effects.
 */
using UnityEngine;
using Xunit;

public class SmallScriptTests : HostTest
{
	[Fact]
	public void GlowSpinFacingAndRotorRunEveryFrame()
	{
		Light light = Obj("Lamp").AddComponent<Light>();
		light.gameObject.AddComponent<Glow>();
		GameObject parent = Obj("Parent"), spinner = Obj("Spinner", parent);
		parent.transform.rotation = Quaternion.Euler(0, 0, 90);
		spinner.transform.localRotation = Quaternion.Euler(30, 0, 0);
		spinner.AddComponent<SimpleRotatorCS>();
		Test facer = Obj("Facer").AddComponent<Test>();
		facer.player = Obj("Player");
		facer.player.transform.position = new Vector3(5, 0, 0);
		GameObject rotor = Obj("Rotor");
		rotor.AddComponent<Animation>();
		rotor.AddComponent<heli_back_rotar>();
		Host.Run(1);
		Assert.Equal(Color.red, light.color);
		// In one second the spinner makes a quarter turn about its parent's y axis, on top of its
		// starting 30-degree tilt.
		Vector3 expected = Quaternion.Euler(0, 90, 0) * (Quaternion.Euler(30, 0, 0) * Vector3.forward);
		Assert.True(Vector3.Distance(expected, spinner.transform.localRotation * Vector3.forward) < 0.01f);
		// The facer turns toward the player at +x.
		Assert.Equal(1f, facer.transform.forward.x, 3);
		Assert.True(rotor.animation.IsPlaying("Heli_back_rotor"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void BulletsLiveTheirLifetimeOrEndOnATrigger()
	{
		BulletCS old = Obj("Old").AddComponent<BulletCS>(), renewed = Obj("Renewed").AddComponent<BulletCS>();
		BulletCS hit = Obj("Hit").AddComponent<BulletCS>();
		old.maxLifetime = renewed.maxLifetime = 1;
		hit.gameObject.AddComponent<BoxCollider>().isTrigger = true;
		hit.transform.position = new Vector3(0, 10, 0);
		// At 0.6 s renewed is re-initialised. By 1.1 s old has passed its 1 s lifetime and hit has
		// ended on the new wall, while renewed lives until about 1.6 s.
		Host.Run(0.6f);
		renewed.Init(Obj("Gun").AddComponent<GunCS>());
		Assert.True(hit != null);
		Obj("Wall").AddComponent<BoxCollider>().transform.position = new Vector3(0, 10, 0);
		Host.Run(0.5f);
		Assert.True(hit == null && old == null && renewed != null);
		Host.Run(0.6f);
		Assert.True(renewed == null);
	}

	[Fact]
	public void LookingRaysFrustumDamageAndStart()
	{
		Camera cam = Obj("Camera").AddComponent<Camera>();
		cam.gameObject.AddComponent<raycast>().cam = cam;
		cameratest test = Obj("Tester").AddComponent<cameratest>();
		test.cam = cam;
		test.enemy = Obj("Crate");
		test.enemy.AddComponent<BoxCollider>();
		test.enemy.transform.position = new Vector3(0, 0, 8);
		Host.Step(0.02f);
		// The camera at the origin looks along +z, so the ray hits the crate at z 8. After the
		// crate moves behind the camera, attach still names it and the last log says it is not
		// visible.
		Assert.Equal("Crate", raycast.attach.name);
		Assert.Contains("Object inside frustum", Host.Logs);
		test.enemy.transform.position = new Vector3(0, 0, -8);
		Host.Step(0.02f);
		Assert.Equal("Crate", raycast.attach.name);
		Assert.Equal("Object not visible", Host.Logs[Host.Logs.Count - 1]);

		TestDestroy target = Obj("Target").AddComponent<TestDestroy>();
		target.gameObject.AddComponent<BoxCollider>().transform.position = new Vector3(0, 20, 5);
		vp_HitscanBullet.Damage = 9;
		// Damage 9 destroys the target and is logged as "9".
		Shoot(new Vector3(0, 20, 0));
		Assert.True(target == null);
		Assert.Contains("9", Host.Logs);
		Host.LoadScene = name => Obj("Loaded " + name);
		Obj("Start").AddComponent<TestStart>();
		Host.Step(0.02f);
		// TestStart loads Level1 on its first frame.
		Assert.Equal("Level1", Application.loadedLevelName);
		Assert.Empty(Host.Errors);
	}
}
