/*
 * Exercises the animation layer, its guarded transitions, root-motion sampling and the grenade
 * throw, each on a fresh host set up by HostTest. The animation tests build a two-state layer over
 * one Animation component and move it forward with Frame. The grenade test wires a player HUD, a
 * grenade template and three targets, then reads the shared kill counter on ColliderArea4.
 */
using System;
using Lanvinia;
using UnityEngine;
using Xunit;

public class LanviniaTests : HostTest
{
	class Refuse : ITransitionHandler
	{
		public bool CanTransitionTo(string guard, string source, string destination) { return false; }
	}

	/// <summary>
	/// Both clips loop so the crossfade can be watched over several frames, and Init runs only
	/// after both states exist and point back at the layer.
	/// </summary>
	static Layer TwoStates(out Animation clips)
	{
		clips = Obj("Soldier").AddComponent<Animation>();
		clips["Idle"].wrapMode = WrapMode.Loop;
		clips["Walk"].wrapMode = WrapMode.Loop;
		Layer layer = new Layer { graph = new AnimationGraph { animation = clips } };
		layer.states = new[] { new State { name = "Idle", layer = layer }, new State { name = "Walk", layer = layer } };
		layer.Init();
		return layer;
	}

	/// <summary>
	/// Host time advances before the graph update, so clip weights read after Frame include that
	/// frame.
	/// </summary>
	static void Frame(Layer layer)
	{
		Host.Step(0.05f);
		layer.UpdateGraph(1);
	}

	[Fact]
	public void LayerCrossfadesToTheNamedStateAndRefusesAnUnknownOne()
	{
		Layer layer = TwoStates(out Animation clips);
		// The lower-case name is accepted, so the state lookup ignores case. One 0.05 s frame
		// leaves both weights at 0.5, and three frames finish the fade.
		Assert.True(layer.ChangeState("walk"));
		Frame(layer);
		Assert.Equal(0.5f, clips["Idle"].weight, 3);
		Assert.Equal(0.5f, clips["Walk"].weight, 3);
		Frame(layer);
		Frame(layer);
		Assert.Equal("Walk", layer.GetCurrentState().name);
		Assert.Equal(0f, clips["Idle"].weight, 3);
		Assert.Equal(1f, clips["Walk"].weight, 3);
		Assert.Empty(Host.Errors);
		// An unknown state returns false and records exactly one error. Switching back to Idle
		// with a Once clip still leaves Idle current after six frames.
		Assert.False(layer.ChangeState("Run"));
		Assert.Single(Host.Errors);
		clips["Idle"].wrapMode = WrapMode.Once;
		layer.ChangeState("Idle");
		for (int i = 0; i < 6; i++) Frame(layer);
		Assert.Equal("Idle", layer.GetCurrentState().name);
	}

	[Fact]
	public void AGuardTheHandlerRefusesIsNotMadeAndWithoutHandlerIsIgnored()
	{
		Layer layer = TwoStates(out Animation clips);
		State idle = layer.states[0], walk = layer.states[1];
		Transition guarded = new CrossfadeTransition(idle, walk, 0.5f, "armed");
		idle.transitions = new[] { guarded };
		// With no handler the guard name is ignored and the guarded transition is returned. Once a
		// handler refuses, GetTransitionTo returns some other transition.
		Assert.Same(guarded, idle.GetTransitionTo(walk));
		layer.graph.TransitionHandler = new Refuse();
		Assert.NotSame(guarded, idle.GetTransitionTo(walk));
	}

	[Fact]
	public void RootMotionGivesTheDeltaAcrossALoopWrapAndReadsThePelvis()
	{
		ClipRootMotionInfo info = new ClipRootMotionInfo { StartPosition = Vector3.zero, EndPosition = new Vector3(0, 0, 2) };
		// The clip runs from z 0 to z 2. Going from 1.8 to 0.2 across the loop wrap gives (2 -
		// 1.8) + (0.2 - 0) = 0.4, and the next sample, from 0.2 to 0.5, gives 0.3.
		info.ComputeRootMotion(new Vector3(0, 0, 1.8f), Vector3.zero, 1.9f, WrapMode.Loop);
		info.ComputeRootMotion(new Vector3(0, 0, 0.2f), Vector3.zero, 2.1f, WrapMode.Loop);
		Assert.Equal(0.4f, info.DeltaPosition.z, 3);
		info.ComputeRootMotion(new Vector3(0, 0, 0.5f), Vector3.zero, 2.4f, WrapMode.Loop);
		Assert.Equal(0.3f, info.DeltaPosition.z, 3);

		GameObject root = Obj("Root"), pelvis = Obj("Pelvis", root);
		root.transform.position = new Vector3(5, 0, 0);
		pelvis.transform.localPosition = new Vector3(0, 1, 0);
		pelvis.transform.localEulerAngles = new Vector3(0, 90, 0);
		// The pelvis is read in local space: its world position would be (5, 1, 0), but (0, 1, 0)
		// is expected. A null in any of the three arguments throws a plain Exception.
		RootMotionSetup setup = new RootMotionSetup(root.transform, pelvis.transform, root);
		Assert.Equal(new Vector3(0, 1, 0), setup.GetPelvisPosition());
		Assert.Equal(new Vector3(0, 90, 0), setup.GetPelvisRotation());
		Assert.Throws<Exception>(() => new RootMotionSetup(root.transform, null, root));
		Assert.Throws<Exception>(() => new RootMotionSetup(null, pelvis.transform, root));
		Assert.Throws<Exception>(() => new RootMotionSetup(root.transform, pelvis.transform, null));
	}

	[Fact]
	public void AGrenadeThrownFromTheHudKillsTheEnemiesWithinItsRadius()
	{
		GameObject player = Scenes.Player(), pos = Obj("GernadePos");
		pos.transform.position = new Vector3(0, 0, 2);
		GameObject gernade = Obj("Gernade", null, false);
		gernade.AddComponent<SphereCollider>().isTrigger = true;
		gernade.AddComponent<AudioSource>();
		GernadeandMine throwing = gernade.AddComponent<GernadeandMine>();
		throwing.gernade = gernade.AddComponent<Rigidbody>();
		gernade.AddComponent<GernadeThrow>().enabled = false;
		player_button_controls hud = player.GetComponent<player_button_controls>();
		hud.gernade = gernade;
		hud.gernade_pos = pos;
		// Near and far sit on the throw line. Dying is offset 2 on x, so the hitscan shot from (2,
		// 1, 70) along +z meets it. Far keeps its collider, so it lies outside the blast.
		EnemyLife near = Target(new Vector3(0, 0, 78)), far = Target(new Vector3(0, 0, 90)), dying = Target(new Vector3(2, 0, 78));
		Gernade_Throwing button = Obj("GernadeButton").AddComponent<Gernade_Throwing>();
		button.player = player;
		Host.Step(0.02f);
		button.Call_gernade();
		Host.Step(0.02f);
		GameObject flying = GameObject.Find("Gernade(Clone)");
		Assert.Equal(25f, flying.rigidbody.velocity.z, 3);
		Host.Run(1.5f);
		Shoot(new Vector3(2, 1, 70));
		Host.Run(1.38f);
		// The kill count reaches one about 2.9 s after the throw and two within the next 0.2 s.
		Assert.Equal(1, Kills());
		Host.Run(0.2f);
		Assert.Equal(2, Kills());
		Assert.True(near.animation.IsPlaying("Daying_on_back"));
		Assert.NotNull(far.GetComponent<Collider>());
		Assert.True(GameObject.Find("Gernade(Clone)") == null);
		Assert.Empty(Host.Errors);
	}
}
