using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty Host with the build order and the scripts' statics reset.</summary>
public abstract class HostTest
{
	protected HostTest()
	{
		Host.Reset();
		Host.Scenes.AddRange(new[] { "Menu", "Level1", "Level2", "Level3", "Level4" });
		vp_FPWeaponShooter.which_weapon = null;
		vp_HitscanBullet.Damage = 1;
		Enemy_Front_Collision.front_flag = Enemy_Back_Collision.back_flag = false;
		Enemy_Left_Collision.left_flag = Enemy_Right_Collision.right_flag = false;
		Patrol_fro_back.hit = false;
	}

	protected static GameObject Obj(string name, GameObject parent = null, bool active = true) { return Scenes.Obj(name, parent, active); }

	/// <summary>Clicks inside the rect and runs that frame.</summary>
	protected static void Click(Rect r)
	{
		Host.Click(r.x + 1, r.y + 1);
		Host.Step(0.02f);
	}

	/// <summary>An enemy standing still that EnemyLife can kill, counted on ColliderArea4.</summary>
	protected static EnemyLife Target(Vector3 at)
	{
		if (GameObject.Find("ColliderArea4") == null) Obj("ColliderArea4").AddComponent<Level1_complete>();
		GameObject enemy = Scenes.Enemy(at);
		enemy.GetComponent<AggressiveEnemy>().enabled = false;
		return enemy.GetComponent<EnemyLife>();
	}

	/// <summary>Fires one hitscan bullet from the point along +z and runs that frame.</summary>
	protected static void Shoot(Vector3 from)
	{
		Obj("Shot").transform.position = from;
		GameObject.Find("Shot").AddComponent<vp_HitscanBullet>();
		Host.Step(0.02f);
	}

	protected static int Kills() { return GameObject.Find("ColliderArea4").GetComponent<Level1_complete>().kills; }
}
