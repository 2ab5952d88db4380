// The example: does the host's part for one short path through the game. It builds the objects
// the Menu and Level1 scenes hold, runs frames and clicks, and prints what happened.
using System;
using Lanvinia;
using UnityEngine;

public static class Scenes
{
	public static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		g.SetActive(active);
		return g;
	}

	public static void Menu()
	{
		GameObject menu = Obj("MainMenu"), levels = Obj("LevelMenu", null, false);
		GameObject loading = Obj("Loading", null, false), exit = Obj("Exit", null, false);
		menu.AddComponent<AudioSource>();
		levels.AddComponent<AudioSource>();
		levels.AddComponent<AudioListener>();
		loading.AddComponent<LoadingScreen>().b_pos = new Rect(0, 700, 50, 20);
		Exit e = exit.AddComponent<Exit>();
		e.menu = menu;
		e.y_pos = new Rect(400, 500, 200, 100);
		e.n_pos = new Rect(700, 500, 200, 100);
		Level_Menu l = levels.AddComponent<Level_Menu>();
		l.menu = menu;
		l.Loadingmenu = loading;
		l.b1_pos = new Rect(100, 300, 250, 100);
		l.b2_pos = new Rect(400, 300, 0, 100);
		l.b3_pos = new Rect(700, 300, 0, 100);
		l.mm_pos = new Rect(100, 600, 200, 100);
		Main_MenuCameraControl m = menu.AddComponent<Main_MenuCameraControl>();
		m.level_Menu = levels;
		m.exit = exit;
		m.pb_pos = new Rect(540, 300, 200, 100);
		m.rs_pos = new Rect(540, 420, 200, 100);
		m.sb_pos = new Rect(540, 540, 250, 100);
		m.sbo_pos = new Rect(540, 540, 0, 0);
		m.mgb_pos = new Rect(540, 660, 200, 100);
		Obj("Ads").AddComponent<StartAdds>();
	}

	public static GameObject Screen<T>(string name, bool active) where T : MonoBehaviour, new()
	{
		GameObject g = Obj(name, null, active);
		g.AddComponent<AudioSource>();
		g.AddComponent<AudioListener>();
		g.AddComponent<T>();
		return g;
	}

	public static GameObject Player()
	{
		GameObject player = Obj("Player");
		player.AddComponent<BoxCollider>().size = new Vector3(1, 2, 1);
		player.AddComponent<vp_Inventory>();
		player.AddComponent<Ammo>();
		player.AddComponent<vp_FPInput>();
		player.AddComponent<vp_SimpleCrosshair>();
		player.AddComponent<vp_SimpleHUD>();
		string[] weapons = { "1Pistol", "2Revolver", "3MachineGun", "4RocketLauncher", "5Gernade", "6Mine" };
		for (int i = 0; i < weapons.Length; i++)
		{
			GameObject w = Obj(weapons[i], player, i == 0);
			w.AddComponent<vp_FPWeapon>();
			w.AddComponent<vp_FPWeaponShooter>();
		}
		player.AddComponent<player_button_controls>().Playerbody = Obj("body", player);
		return player;
	}

	public static GameObject Enemy(Vector3 at, GameObject parent = null)
	{
		GameObject bullet = Obj("EnemyBullet", null, false);
		bullet.AddComponent<BoxCollider>().size = Vector3.one * 0.2f;
		bullet.AddComponent<Rigidbody>();
		bullet.AddComponent<BulletCollision>();
		GameObject enemy = Obj("Enemy", parent);
		enemy.tag = "Enemy";
		enemy.transform.position = at;
		enemy.AddComponent<BoxCollider>().size = new Vector3(1, 1.6f, 1);
		enemy.AddComponent<AudioSource>();
		enemy.AddComponent<Animation>();
		GameObject marine = Obj("marine", enemy);
		marine.transform.localPosition = new Vector3(0, 0.9f, 0);
		EnemyLife life = enemy.AddComponent<EnemyLife>();
		life.head = marine.AddComponent<SphereCollider>();
		life.head.radius = 0.2f;
		life.LifeBar = Obj("LifeBar", enemy);
		AggressiveEnemy ai = enemy.AddComponent<AggressiveEnemy>();
		ai.Gun = Obj("Gun", enemy);
		ai.Gun.transform.localPosition = new Vector3(0, 0, 1);
		ai.Bullet = bullet;
		ai.Muzzle = Obj("Muzzle", null, false);
		ai.runtime = 2;
		ai.standTime = 1;
		return enemy;
	}

	public static void Level1()
	{
		GameObject player = Player(), controls = Obj("Controls"), enemies = Obj("Enemies");
		Obj("ColliderArea4").AddComponent<Level1_complete>();
		GameObject pause = Screen<PauseMenu>("Pause", false), died = Screen<PlayerDied>("DieMenu", true);
		GameObject complete = Screen<MissionComplete>("MissionComplete", false);
		player.GetComponent<player_button_controls>().pause = pause;
		pause.GetComponent<PauseMenu>().Player = player;
		pause.GetComponent<PauseMenu>().Player_Controls = controls;
		died.tag = "DieMenu";
		PlayerDied d = died.GetComponent<PlayerDied>();
		d.enabled = false;
		d.Player = player;
		d.Enemies = enemies;
		d.Controls = controls;
		complete.GetComponent<MissionComplete>().Controls = controls;
		complete.GetComponent<MissionComplete>().LoadingMenu = Obj("Loading", null, false);
		Enemy(new Vector3(0, 0, 6), enemies);
	}
}

public static class Program
{
	public static void Main()
	{
		Host.Scenes.AddRange(new[] { "Menu", "Level1", "Level2", "Level3", "Level4" });
		Host.LoadScene = name => { if (name == "Menu") Scenes.Menu(); else if (name == "Level1") Scenes.Level1(); };
		Application.LoadLevel("Menu");
		Host.Step(0.02f);
		Console.WriteLine("Scene: " + Application.loadedLevelName);
		Host.Click(640, 350);
		Host.Run(1.1f);
		Console.WriteLine("Level menu shown: " + GameObject.Find("LevelMenu").activeSelf);
		Host.Click(225, 350);
		Host.Run(1.3f);
		Console.WriteLine("Scene: " + Application.loadedLevelName);

		player_button_controls hud = GameObject.Find("Player").GetComponent<player_button_controls>();
		Host.Run(2);
		Console.WriteLine("Player health under the enemy's fire: " + hud.HealthValue);
		GameObject enemy = GameObject.Find("Enemy");
		for (int shot = 1; enemy.GetComponent<Collider>() != null; shot++)
		{
			GameObject bullet = new GameObject("HitscanBullet");
			bullet.transform.position = new Vector3(0, 0.6f, 1);
			bullet.AddComponent<vp_HitscanBullet>();
			Host.Step(0.02f);
			Console.WriteLine("Shot " + shot + ": enemy hit");
		}
		Host.Run(2.1f);
		Console.WriteLine("Enemy gone: " + (GameObject.Find("Enemy") == null));
		Console.WriteLine("Kills on ColliderArea4: " + GameObject.Find("ColliderArea4").GetComponent<Level1_complete>().kills);
		Console.WriteLine("Player health: " + hud.HealthValue + ", scene: " + Application.loadedLevelName);

		// One Lanvinia layer crossfading two looping clips on an Animation.
		Animation clips = Scenes.Obj("Soldier").AddComponent<Animation>();
		clips["Idle"].wrapMode = WrapMode.Loop;
		clips["Walk"].wrapMode = WrapMode.Loop;
		Layer layer = new Layer { name = "Base", graph = new AnimationGraph { animation = clips } };
		layer.states = new[] { new State { name = "Idle", layer = layer }, new State { name = "Walk", layer = layer } };
		layer.Init();
		layer.ChangeState("Walk");
		for (int i = 0; i < 4; i++)
		{
			Host.Step(0.05f);
			layer.UpdateGraph(1);
			Console.WriteLine("Idle " + clips["Idle"].weight.ToString("F1") + ", Walk " + clips["Walk"].weight.ToString("F1"));
		}
		Console.WriteLine("Layer state: " + layer.GetCurrentState().name);
	}
}
