/*
 * Drives the enemy scripts through the simulated host. Each test builds a small scene, with a
 * player from Player and enemies from Scenes.Enemy or plain objects. It then advances time with
 * Host.Step and Host.Run and checks positions, headings, playing clips, animator flags and logs.
 * Step and Run times add up, so each check sits at the sum of all time advanced before it, and
 * lengthening one Run shifts every later check. Most tests end by requiring an empty error list.
 */
using UnityEngine;
using Xunit;

public class EnemyTests : HostTest
{
	/// <summary>
	/// Places a Player with a body object at the given point and adds a ColliderArea4 object
	/// carrying Level1_complete.
	/// </summary>
	static GameObject Player(Vector3 at)
	{
		GameObject player = Obj("Player");
		Obj("body", player);
		player.transform.position = at;
		Obj("ColliderArea4").AddComponent<Level1_complete>();
		return player;
	}

	/// <summary>
	/// Passes (0, height, 1) on to the base Shoot; the tests below use 0.5 for body hits and 1 for
	/// a head hit.
	/// </summary>
	static void Shoot(float height) { Shoot(new Vector3(0, height, 1)); }

	[Fact]
	public void BodyHitsShrinkTheBarAndTheThirdKills()
	{
		Player(new Vector3(0, 0, -1));
		GameObject enemy = Scenes.Enemy(new Vector3(0, 0, 6));
		EnemyLife life = enemy.GetComponent<EnemyLife>();
		Host.Step(0.02f);
		Shoot(0.5f);
		Shoot(0.5f);
		Assert.Equal(0.4f, life.LifeBar.transform.localScale.x, 3);
		Assert.Equal(0, Kills());
		Shoot(0.5f);
		Assert.Equal(1, Kills());
		Assert.True(enemy.animation.IsPlaying("Daying_on_back"));
		Assert.False(life.LifeBar.activeSelf || enemy.GetComponent<AggressiveEnemy>().enabled);
		Assert.Null(enemy.GetComponent<Collider>());
		Shoot(0.5f);
		Assert.Equal(1, Kills());
		// The body must still exist 1.9 s after the shots and be gone 0.2 s later, so removal is
		// expected about two seconds after death.
		Host.Run(1.9f);
		Assert.True(enemy != null);
		Host.Run(0.2f);
		Assert.True(enemy == null);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void AHeadHitKillsAtOnce()
	{
		Player(new Vector3(0, 0, -1));
		GameObject enemy = Scenes.Enemy(new Vector3(0, 0, 6));
		Host.Step(0.02f);
		Shoot(1);
		Assert.Equal(1, Kills());
		Assert.True(enemy.animation.IsPlaying("Daying_on_belt"));
		Assert.Null(enemy.GetComponent<EnemyLife>().head.GetComponent<Collider>());
	}

	static float Z(GameObject g) { return g.transform.position.z; }

	[Fact]
	public void PatrolTurnsInTurnUntilEnemyAlertEndsIt()
	{
		Player(new Vector3(30, 0, 0));
		GameObject enemy = Scenes.Enemy(Vector3.zero);
		enemy.GetComponent<AggressiveEnemy>().enabled = false;
		Enemy_Main_AI patrol = enemy.AddComponent<Enemy_Main_AI>();
		Camera eyes = Obj("Eyes", enemy).AddComponent<Camera>();
		enemy.GetComponent<AggressiveEnemy>().eyes = eyes;
		// The enemy must reach z 4 in 6 s; each further 6.5 s must then turn its heading a
		// quarter, to 90, 180, 270 and back to 0, checked to one decimal.
		Host.Run(6);
		Assert.Equal(4f, Z(enemy), 1);
		foreach (float heading in new[] { 90f, 180f, 270f, 0f })
		{
			Host.Run(6.5f);
			Assert.Equal(heading, enemy.transform.rotation.eulerAngles.y, 1);
		}
		patrol.EnemyAlert();
		Host.Step(0.02f);
		Assert.True(patrol.Alert && enemy.GetComponent<AggressiveEnemy>().enabled);
		Assert.False(patrol.enabled || eyes.enabled);
		// A patrol added after the alert must still reach z 4 in 6 s, so one enemy's alert must
		// not stop later patrols.
		GameObject next = Obj("Next");
		next.AddComponent<Enemy_Main_AI>();
		Host.Run(6);
		Assert.Equal(4f, Z(next), 1);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void AggressiveEnemyRunsAtAFarPlayerThenStandsFiring()
	{
		GameObject player = Player(new Vector3(0, 0, -20));
		GameObject enemy = Scenes.Enemy(Vector3.zero);
		Host.Step(0.02f);
		GameObject bullet = GameObject.Find("EnemyBullet(Clone)");
		Assert.Equal(-1f, enemy.transform.forward.z, 3);
		// By 0.32 s the bullet must be near z -13.8; 0.32 s later it must be gone, with a fresh
		// bullet no more than 3 units past the enemy toward the player.
		Host.Run(0.3f);
		Assert.Equal(-13.8f, Z(bullet), 1);
		Host.Run(0.32f);
		Assert.True(bullet == null);
		Assert.True(Z(GameObject.Find("EnemyBullet(Clone)")) > Z(enemy) - 3);
		Assert.True(enemy.animation.IsPlaying("Fire_Runing"));
		// At 1.94 s the enemy must be near z -5.8, standing and firing by 2.14 s, still near z -6
		// at 3.04 s and running again by 3.24 s; precision 0 rounds both sides to whole numbers,
		// so -5.8 and -6 ask the same.
		Host.Run(1.3f);
		Assert.Equal(-5.8f, Z(enemy), 0);
		Host.Run(0.2f);
		Assert.True(enemy.animation.IsPlaying("Fire_standing"));
		Host.Run(0.9f);
		Assert.Equal(-6f, Z(enemy), 0);
		Host.Run(0.2f);
		Assert.True(enemy.animation.IsPlaying("Fire_Runing"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void AggressiveEnemyStandsNearThePlayerAndWhileItsFrontSensorIsSet()
	{
		Player(new Vector3(0, 0, -5));
		GameObject near = Scenes.Enemy(Vector3.zero);
		Host.Run(0.1f);
		Assert.True(near.animation.IsPlaying("Fire_standing"));
		Assert.Equal(2.5f, near.animation["Fire_standing"].speed);

		// front_flag is a static field, set here after Host.Reset; with it set, the far enemy
		// must, 7.1 s on, be standing and firing with z rounding to -6.
		Host.Reset();
		Enemy_Front_Collision.front_flag = true;
		Player(new Vector3(0, 0, -20));
		GameObject blocked = Scenes.Enemy(Vector3.zero);
		Host.Run(2.1f);
		Host.Run(5);
		Assert.True(blocked.animation.IsPlaying("Fire_standing"));
		Assert.Equal(-6f, Z(blocked), 0);
	}

	static GameObject[] Points(params Vector3[] at)
	{
		GameObject[] points = new GameObject[at.Length];
		for (int i = 0; i < at.Length; i++) (points[i] = Obj("point" + i)).transform.position = at[i];
		return points;
	}

	static GameObject CoverEnemy()
	{
		GameObject enemy = Scenes.Enemy(Vector3.zero);
		enemy.GetComponent<AggressiveEnemy>().enabled = false;
		enemy.AddComponent<Enemy_Main_AI>();
		enemy.AddComponent<NavMeshAgent>();
		return enemy;
	}

	/// <summary>
	/// Steps 0.02 s at a time until the clip plays and returns Time.time; the 30 s cap ends the
	/// loop if the clip never starts, which leaves the caller's timing check to fail.
	/// </summary>
	static float RunUntilPlaying(Animation clips, string clip)
	{
		while (!clips.IsPlaying(clip) && Time.time < 30) Host.Step(0.02f);
		return Time.time;
	}

	[Fact]
	public void DefensiveEnemyTakesTheNearestPointAndLoopsItsCycle()
	{
		GameObject player = Player(new Vector3(0, 0, -30));
		// From the origin the points lie 5, 4 and 6 away, so enemy must pick point1; from other at
		// (-6, 0, 3) they lie about 11.4, 6.1 and 3 away, so it must pick point2.
		GameObject[] points = Points(new Vector3(5, 0, 0), new Vector3(0, 0, 4), new Vector3(-6, 0, 0));
		GameObject enemy = CoverEnemy(), other = CoverEnemy();
		other.transform.position = new Vector3(-6, 0, 3);
		enemy.AddComponent<DefensiveEnemy>().Player = other.AddComponent<DefensiveEnemy>().Player = player;
		Host.Step(0.02f);
		Assert.False(enemy.GetComponent<Enemy_Main_AI>().enabled);
		Assert.True(enemy.animation.IsPlaying("Run"));
		RunUntilPlaying(enemy.animation, "Fire_standing");
		Assert.True(Vector3.Distance(enemy.transform.position, points[1].transform.position) <= 0.5f);
		Assert.Equal(-1f, enemy.transform.forward.z, 2);
		// Vector3 equality allows only a 1e-5 gap, so other must sit on point2 almost exactly, not
		// just within 0.5.
		Assert.Equal(points[2].transform.position, other.transform.position);
		// Each clip must start within 0.03 s of its wait, counted from the start of the clip
		// before it: 5, 1, 3 and 0.95 s.
		string[] cycle = { "From_standing_to_squat", "LookingAround_Squat", "From_squat_to_standing", "Fire_standing" };
		float[] waits = { 5, 1, 3, 0.95f };
		for (int i = 0; i < cycle.Length; i++)
		{
			float started = Time.time;
			Assert.InRange(RunUntilPlaying(enemy.animation, cycle[i]) - started, waits[i] - 0.03f, waits[i] + 0.03f);
		}
		Assert.Empty(Host.Errors);
	}

	/// <summary>
	/// Hands a Defensive_coverEnemy the gun, bullet and muzzle of the enemy's AggressiveEnemy and
	/// the head of its EnemyLife; the cast throws InvalidCastException unless the collider is a
	/// BoxCollider.
	/// </summary>
	static Defensive_coverEnemy AtCover(GameObject cover, float x)
	{
		GameObject enemy = Scenes.Enemy(new Vector3(x, 0, 0));
		enemy.GetComponent<AggressiveEnemy>().enabled = false;
		Defensive_coverEnemy ai = enemy.AddComponent<Defensive_coverEnemy>();
		ai.Cover = cover;
		ai.Gun = enemy.GetComponent<AggressiveEnemy>().Gun;
		ai.Bullet = enemy.GetComponent<AggressiveEnemy>().Bullet;
		ai.Muzzle = enemy.GetComponent<AggressiveEnemy>().Muzzle;
		ai.body = (BoxCollider)enemy.GetComponent<Collider>();
		ai.head = enemy.GetComponent<EnemyLife>().head;
		ai.FireTime = 2;
		return ai;
	}

	[Fact]
	public void CoverEnemyRunsToCoverFiresThenSideStepsOrCrouches()
	{
		Player(new Vector3(0, 0, -30));
		// Only the pillar is tagged, and the test expects the enemy sent to it to side-step while
		// the one at the untagged wall crouches.
		GameObject pillar = Obj("Left"), wall = Obj("Wall");
		pillar.tag = "Pillar";
		pillar.transform.position = new Vector3(0, 0, 6);
		wall.transform.position = new Vector3(20, 0, 6);
		Defensive_coverEnemy stepper = AtCover(pillar, 0), croucher = AtCover(wall, 20);
		// The times add up. The stepper must be near z 3 and running at 0.5 s and firing toward -z
		// by 1.1 s. It must step left at 3.1 s, covering one unit by 4.1 s, fire again at 5.2 s
		// and step right at 7.2 s.
		Host.Run(0.5f);
		Assert.Equal(3f, stepper.transform.position.z, 0);
		Assert.True(stepper.animation.IsPlaying("Run"));
		Host.Run(0.6f);
		Assert.True(stepper.animation.IsPlaying("Fire_standing"));
		Assert.Equal(-1f, stepper.transform.forward.z, 2);
		Host.Run(1.4f);
		Assert.True(GameObject.Find("EnemyBullet(Clone)").transform.position.z < 4);
		Host.Run(0.6f);
		Assert.True(stepper.Left && stepper.animation.IsPlaying("Moving_left"));
		Assert.Equal(0.94f, croucher.body.size.y);
		Assert.Equal(0.58f, croucher.body.center.y);
		float x = stepper.transform.position.x;
		Host.Run(1);
		Assert.Equal(x - 1, stepper.transform.position.x, 1);
		Host.Run(1.1f);
		Assert.False(stepper.Left);
		Assert.True(stepper.animation.IsPlaying("Fire_standing"));
		Host.Run(2);
		Assert.True(stepper.Right && stepper.animation.IsPlaying("Moving_right"));
		Assert.True(croucher.animation.IsPlaying("From_squat_to_standing"));
		Assert.Equal(1.46f, croucher.body.size.y);
		Assert.Equal(0.88f, croucher.body.center.y);
		Host.Run(1);
		Assert.True(croucher.animation.IsPlaying("Fire_standing"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void StrategicEnemyTakesTheNearestCoverAndMovesOnAfterItsThirdFire()
	{
		GameObject player = Player(new Vector3(0, 0, -30));
		GameObject[] points = Points(new Vector3(3, 0, 0), new Vector3(10, 0, 0), new Vector3(0, 0, -6));
		GameObject enemy = CoverEnemy();
		enemy.AddComponent<StrategicEnemy>().Player = player;
		Host.Run(1);
		Assert.True(Vector3.Distance(enemy.transform.position, points[0].transform.position) <= 0.5f);
		Assert.True(enemy.animation.IsPlaying("Fire_standing"));
		// point0 must keep its name through 20 s and read taken by 21 s. The enemy must still hold
		// point0 at 25.5 s and reach point2 by 28.5 s. Point2, at about 6.7 from point0, is nearer
		// than point1 at 7.
		Host.Run(19);
		Assert.Equal("point0", points[0].name);
		Host.Run(1);
		Assert.Equal("taken", points[0].name);
		Host.Run(4.5f);
		Assert.True(Vector3.Distance(enemy.transform.position, points[0].transform.position) <= 0.5f);
		Host.Run(3);
		Assert.True(Vector3.Distance(enemy.transform.position, points[2].transform.position) <= 0.5f);
		Assert.Empty(Host.Errors);
	}

	/// <summary>
	/// Sets T's public Alert field to a new Alert object by reflection; GetField gives null when T
	/// has no such field, and SetValue on that null throws.
	/// </summary>
	static T Alerted<T>(GameObject player, Vector3 at) where T : MonoBehaviour, new()
	{
		GameObject enemy = Obj(typeof(T).Name);
		enemy.transform.position = at;
		enemy.AddComponent<Animator>();
		T ai = enemy.AddComponent<T>();
		typeof(T).GetField("Alert").SetValue(ai, Obj("Alert"));
		return ai;
	}

	[Fact]
	public void AnimatorEnemiesFireAndMoveInTurnOnceAlerted()
	{
		GameObject player = Player(new Vector3(0, 0, -30));
		Enemy enemy = Alerted<Enemy>(player, Vector3.zero);
		enemy.timetofire = 2; enemy.timetoRun = 1; enemy.ForwardSpeed = 2;
		Enemy_Idle_Sit sit = Alerted<Enemy_Idle_Sit>(player, new Vector3(10, 0, 0));
		sit.timetositfire = 2; sit.timetositwalk = 1; sit.ForwardSpeed = 2;
		Animator a = enemy.GetComponent<Animator>(), b = sit.GetComponent<Animator>();
		Host.Run(1);
		Assert.False(a.GetBool("Alert") || b.GetBool("Alert"));
		player.transform.position = new Vector3(0, 0, -5);
		Host.Run(1.9f);
		Assert.True(a.GetBool("Alert") && a.GetBool("Fire") && b.GetBool("Alert") && !b.GetBool("Move"));
		Assert.Equal(0f, Z(enemy.gameObject));
		// At 3.1 s both must have stopped firing. At 3.6 s Enemy must be near z -1.2, and the
		// sitter must be at least 0.8 units nearer the player than its start.
		Host.Run(0.2f);
		Assert.False(a.GetBool("Fire") || b.GetBool("Fire"));
		Assert.True(b.GetBool("Reload") && b.GetBool("Move"));
		Host.Run(0.5f);
		Assert.Equal(-1.2f, Z(enemy.gameObject), 1);
		Assert.True(Vector3.Distance(sit.transform.position, player.transform.position) < Vector3.Distance(new Vector3(10, 0, 0), player.transform.position) - 0.8f);
		Host.Run(0.6f);
		Assert.True(a.GetBool("Fire") && b.GetBool("Fire") && !b.GetBool("Reload"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TakeCoverEnemyGoesToCoverThenFiresAndSideStepsInTurn()
	{
		// The cover lies at z 4, and the check at 0.5 s wants z 2, half the way. After that the
		// enemy must fire at 1 s, step right at 2 s, fire at 3 s and step left at 4 s.
		GameObject player = Player(new Vector3(0, 0, -8));
		Enemy_Idle_TakeCover enemy = Alerted<Enemy_Idle_TakeCover>(player, Vector3.zero);
		enemy.Cover = Obj("Cover");
		enemy.Cover.transform.position = new Vector3(0, 0, 4);
		enemy.timetofire = 1; enemy.timetoRun = 1; enemy.ForwardSpeed = 4; enemy.Speed = 1;
		Animator a = enemy.GetComponent<Animator>();
		Host.Run(0.5f);
		Assert.True(a.GetBool("Alert"));
		Assert.Equal(2f, Z(enemy.gameObject), 0);
		Host.Run(0.5f);
		Assert.True(a.GetBool("Fire"));
		Host.Run(1);
		Assert.True(a.GetBool("Right") && !a.GetBool("Fire"));
		Host.Run(1);
		Assert.True(a.GetBool("Fire") && !a.GetBool("Right"));
		Host.Run(1);
		Assert.True(a.GetBool("Left"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void PatrolForthAndBackAlertsOnSightAndTurnsDefensiveWhenHit()
	{
		GameObject player = Player(new Vector3(30, 0, 0));
		player.AddComponent<BoxCollider>();
		GameObject enemy = Scenes.Enemy(Vector3.zero);
		enemy.GetComponent<AggressiveEnemy>().enabled = false;
		enemy.AddComponent<DefensiveEnemy>().enabled = false;
		Patrol_fro_back patrol = enemy.AddComponent<Patrol_fro_back>();
		patrol.Player = player;
		patrol.EnemyEyes = Obj("Eyes", enemy).AddComponent<Camera>();
		// The times add up: near z 6 at 6.1 s and still there at 8.4 s, walking back at heading
		// 180 by 8.6 s and near z 3 at 11.6 s.
		Host.Run(6.1f);
		Assert.Equal(6f, Z(enemy), 0);
		Host.Run(2.3f);
		Assert.Equal(6f, Z(enemy), 0);
		Host.Run(0.2f);
		Assert.True(enemy.animation.IsPlaying("Walking"));
		Assert.Equal(180f, enemy.transform.rotation.eulerAngles.y, 1);
		Host.Run(3);
		Assert.Equal(3f, Z(enemy), 0);
		Assert.False(enemy.GetComponent<AggressiveEnemy>().enabled);
		player.transform.position = new Vector3(0, 0, -10);
		Host.Step(0.02f);
		Assert.True(patrol.Alert && enemy.GetComponent<AggressiveEnemy>().enabled);
		GameObject next = Scenes.Enemy(new Vector3(50, 0, 0));
		next.GetComponent<AggressiveEnemy>().enabled = false;
		patrol = next.AddComponent<Patrol_fro_back>();
		patrol.Player = player;
		patrol.EnemyEyes = Obj("Eyes", next).AddComponent<Camera>();
		Host.Run(1);
		Assert.Equal(1f, Z(next), 1);
		// hit is static, shared by both patrols; setting it must switch on the first enemy's
		// DefensiveEnemy within one step.
		Patrol_fro_back.hit = true;
		Host.Step(0.02f);
		Assert.True(enemy.GetComponent<DefensiveEnemy>().enabled);
	}

	[Fact]
	public void SensorsSetTheirFlagsAndPointsAreTakenAndFreed()
	{
		GameObject[] sensors = { Obj("Front"), Obj("Back"), Obj("Left"), Obj("Right"), Obj("point0"), Obj("point1"), Obj("point2") };
		sensors[0].AddComponent<Enemy_Front_Collision>();
		sensors[1].AddComponent<Enemy_Back_Collision>();
		sensors[2].AddComponent<Enemy_Left_Collision>();
		sensors[3].AddComponent<Enemy_Right_Collision>();
		sensors[4].AddComponent<point0_trigger>();
		sensors[5].AddComponent<point1_trigger>();
		sensors[6].AddComponent<point2_trigger>();
		for (int i = 0; i < sensors.Length; i++)
		{
			sensors[i].transform.position = new Vector3(i * 10, 0, 0);
			sensors[i].AddComponent<BoxCollider>().isTrigger = true;
		}
		// The visitor has a solid BoxCollider and starts 10 units off the first sensor on z. It is
		// then moved onto each sensor in turn, with one step per sensor.
		GameObject visitor = Obj("Visitor");
		visitor.AddComponent<BoxCollider>();
		visitor.transform.position = new Vector3(0, 0, 10);
		Host.Step(0.02f);
		for (int i = 0; i < sensors.Length; i++)
		{
			visitor.transform.position = sensors[i].transform.position;
			Host.Step(0.02f);
		}
		Assert.True(Enemy_Front_Collision.front_flag && Enemy_Back_Collision.back_flag && Enemy_Left_Collision.left_flag && Enemy_Right_Collision.right_flag);
		Assert.True(point2_trigger.Point2_taken);
		Assert.False(point0_trigger.Point0_taken || point1_trigger.Point1_taken);
		Assert.Equal(new[] { "Front", "Back", "Left", "Right", "taken", "available" }, Host.Logs);
	}
}
