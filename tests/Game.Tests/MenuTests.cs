/*
 * Drives the menu, pause, death, mission-complete and intro screens through clicks on their button
 * rects and through host time. Scene loads are caught in the loads list instead of switching
 * scenes, so tests can check which level was requested and when. InLevel makes a level current and
 * then empties the list, so later assertions see only the loads a test causes. Most button actions
 * land after a delay, so tests check just before and just after it.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MenuTests : HostTest
{
	readonly List<string> loads = new List<string>();

	public MenuTests()
	{
		// Replaces scene loading with recording, so a requested load only appends the scene name.
		Host.LoadScene = name => loads.Add(name);
	}

	static bool Logged(string text) { return Host.Logs.Exists(l => l.Contains(text)); }

	/// <summary>
	/// Builds a screen object through Scenes.Screen, named after the script type, and returns its
	/// script.
	/// </summary>
	static T Screen<T>(bool active = true) where T : MonoBehaviour, new()
	{
		return Scenes.Screen<T>(typeof(T).Name, active).GetComponent<T>();
	}

	void InLevel(string level)
	{
		// The extra frame lets the load register before the list is cleared, so that later
		// restarts and "next level" actions work from this level.
		Application.LoadLevel(level);
		Host.Step(0.02f);
		loads.Clear();
	}

	[Fact]
	public void MainMenuSoundStorePagesAndEscape()
	{
		Scenes.Menu();
		Host.Step(0.02f);
		Main_MenuCameraControl menu = GameObject.Find("MainMenu").GetComponent<Main_MenuCameraControl>();
		// Sound off sets the listener volume to 0, hides its own button (width 0) and shows the
		// sound-on button at (540, 540, 250, 100). Sound on reverses all three.
		Click(menu.sb_pos);
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal(0f, menu.sb_pos.width);
		Assert.Equal(new Rect(540, 540, 250, 100), menu.sbo_pos);
		Click(menu.sbo_pos);
		Assert.Equal(1f, AudioListener.volume);
		Assert.Equal(250f, menu.sb_pos.width);
		Assert.Equal(0f, menu.sbo_pos.width);
		Click(menu.rs_pos);
		Click(menu.mgb_pos);
		// Both link buttons open their URLs after a delay of between 0.9 s and 1.1 s, giving two
		// https OpenURL logs.
		Host.Run(0.9f);
		Assert.False(Logged("OpenURL"));
		Host.Run(0.2f);
		Assert.Equal(2, Host.Logs.FindAll(l => l.StartsWith("Application.OpenURL https://")).Count);
		// Escape swaps the menu for the exit dialog. By then two interstitial requests have been
		// logged.
		Host.Press(KeyCode.Escape);
		Host.Step(0.02f);
		Assert.True(menu.exit.activeSelf);
		Assert.False(menu.gameObject.activeSelf);
		Assert.Equal(2, Host.Logs.FindAll(l => l == "AdmobAdds: interstitial requested").Count);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ExitDialogKeepsTheMenuHiddenYesQuitsNoReturns()
	{
		GameObject menu = Obj("MainMenu");
		Exit exit = Screen<Exit>();
		exit.menu = menu;
		exit.y_pos = new Rect(400, 500, 200, 100);
		exit.n_pos = new Rect(700, 500, 200, 100);
		Host.Step(0.02f);
		Assert.False(menu.activeSelf);
		// Yes stores 2 under "Menu" and quits. No shows the menu again and hides the dialog.
		Click(exit.y_pos);
		Assert.Equal(2, PlayerPrefs.GetInt("Menu"));
		Assert.True(Logged("Application.Quit"));
		Click(exit.n_pos);
		Assert.True(menu.activeSelf);
		Assert.False(exit.gameObject.activeSelf);
	}

	[Fact]
	public void TutorialKeepsTheMenuHiddenUntilItsMainMenuButton()
	{
		GameObject menu = Obj("MainMenu");
		tutor tutorial = Screen<tutor>();
		tutorial.menu = menu;
		tutorial.bb_pos = new Rect(50, 50, 200, 80);
		Host.Step(0.02f);
		Assert.False(menu.activeSelf);
		Click(tutorial.bb_pos);
		// The menu comes back between 0.9 s and 1.1 s after the click.
		Host.Run(0.9f);
		Assert.False(menu.activeSelf);
		Host.Run(0.2f);
		Assert.True(menu.activeSelf);
		Assert.False(tutorial.gameObject.activeSelf);
	}

	[Fact]
	public void LevelMenuUnlocksFromStoredProgressAndLoadsLevels()
	{
		// Stored values 2 and 3 unlock the level 2 and 3 buttons, which then get their 250 width.
		// The private label is read by reflection to check its text.
		PlayerPrefs.SetInt("level2", 2);
		PlayerPrefs.SetInt("level3", 3);
		Scenes.Menu();
		GameObject levels = GameObject.Find("MainMenu").GetComponent<Main_MenuCameraControl>().level_Menu;
		Level_Menu menu = levels.GetComponent<Level_Menu>();
		levels.SetActive(true);
		Host.Step(0.02f);
		Host.Step(0.02f);
		Assert.False(menu.menu.activeSelf);
		Assert.Equal(250f, menu.b2_pos.width);
		Assert.Equal(250f, menu.b3_pos.width);
		FieldInfo label = typeof(Level_Menu).GetField("level3", BindingFlags.Instance | BindingFlags.NonPublic);
		Assert.Equal("LEVEL 3", label.GetValue(menu));
		Click(menu.b3_pos);
		// The level loads between 1.1 s and 1.3 s after the click. The loading screen is shown and
		// the level menu hidden.
		Host.Run(1.1f);
		Assert.Empty(loads);
		Host.Run(0.2f);
		Assert.Equal(new[] { "Level3" }, loads);
		Assert.True(menu.Loadingmenu.activeSelf);
		Assert.False(levels.activeSelf);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void LevelMenuMainMenuRestoresTimeAndLoadsMenu()
	{
		Level_Menu menu = Screen<Level_Menu>();
		menu.menu = Obj("MainMenu");
		menu.mm_pos = new Rect(100, 600, 200, 100);
		Time.timeScale = 0.5f;
		Host.Step(0.02f);
		Click(menu.mm_pos);
		// The time scale is restored at the moment of the click, before the delayed load of Menu.
		Assert.Equal(1f, Time.timeScale);
		Host.Run(1.3f);
		Assert.Equal(new[] { "Menu" }, loads);
	}

	[Fact]
	public void LoadingScreenBulletSpeedsUp()
	{
		LoadingScreen loading = Obj("Loading").AddComponent<LoadingScreen>();
		Host.Run(0.2f);
		float x1 = loading.b_pos.x, v1 = loading.speed;
		Host.Run(0.2f);
		// The speed grows between samples, and the second 0.2 s moves the bullet further than x1.
		Assert.True(loading.speed > v1 && v1 > 0);
		Assert.True(loading.b_pos.x - x1 > x1);
	}

	[Fact]
	public void PauseStopsTimeAndHidesControlsUntilResume()
	{
		// Loading Level1 here also builds its scene, so the player and HUD exist and a restart
		// rebuilds them.
		Host.LoadScene = name => { loads.Add(name); if (name == "Level1") Scenes.Level1(); };
		InLevel("Level1");
		GameObject player = GameObject.Find("Player"), controls = GameObject.Find("Controls");
		player_button_controls hud = player.GetComponent<player_button_controls>();
		hud.p_pos = new Rect(1180, 20, 80, 80);
		PauseMenu pause = hud.pause.GetComponent<PauseMenu>();
		pause.rmb_pos = new Rect(500, 300, 200, 80);
		pause.rtb_pos = new Rect(500, 400, 200, 80);
		pause.mm_pos = new Rect(500, 500, 200, 80);
		Host.Step(0.02f);
		Click(hud.p_pos);
		Host.Step(0.02f);
		// Pausing stops time, requests an interstitial, disables the HUD, crosshair and simple HUD
		// scripts, and hides the controls.
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Logged("interstitial"));
		Assert.False(hud.enabled || player.GetComponent<vp_SimpleCrosshair>().enabled || player.GetComponent<vp_SimpleHUD>().enabled);
		Assert.False(controls.activeSelf);
		Click(pause.rmb_pos);
		// Resume restores time at once and brings the HUD back within 0.12 s.
		Assert.Equal(1f, Time.timeScale);
		Host.Run(0.12f);
		Assert.True(hud.enabled && player.GetComponent<vp_SimpleHUD>().enabled && controls.activeSelf);
		Assert.False(pause.gameObject.activeSelf);
		Click(hud.p_pos);
		Click(pause.rtb_pos);
		Host.Run(1.3f);
		// Restart reloads Level1, and the Player found afterwards comes from the rebuilt scene.
		Assert.Equal(new[] { "Level1" }, loads);
		Assert.NotNull(GameObject.Find("Player"));
	}

	/// <summary>
	/// Creates the death screen disabled, so its hiding of the player, enemies and controls runs
	/// only when the test enables it.
	/// </summary>
	PlayerDied Died()
	{
		PlayerDied died = Screen<PlayerDied>();
		died.enabled = false;
		died.Player = Obj("Player");
		died.Enemies = Obj("Enemies");
		died.Controls = Obj("Controls");
		died.rtb_pos = new Rect(500, 400, 200, 80);
		died.mm_pos = new Rect(500, 500, 200, 80);
		return died;
	}

	[Fact]
	public void PlayerDiedHidesTheLevelAndRestartsOrGoesToMenu()
	{
		InLevel("Level2");
		PlayerDied died = Died();
		Host.Step(0.02f);
		died.enabled = true;
		Host.Step(0.02f);
		Assert.False(died.Player.activeSelf || died.Enemies.activeSelf || died.Controls.activeSelf);
		Click(died.rtb_pos);
		Host.Run(1.1f);
		Assert.Empty(loads);
		Host.Run(0.2f);
		// Restart reloads the level made current by InLevel. A second death screen is then built
		// and its menu button adds Menu to the list.
		Assert.Equal(new[] { "Level2" }, loads);
		died = Died();
		died.enabled = true;
		Host.Step(0.02f);
		Click(died.mm_pos);
		Host.Run(1.3f);
		Assert.Equal(new[] { "Level2", "Menu" }, loads);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void MissionCompleteNextLoadsTheNextLevel()
	{
		InLevel("Level1");
		// Each Next loads the level after the last one loaded, following the build order set in
		// HostTest. So starting from Level1, the three rounds request Level2, then Level3, then
		// Level4.
		foreach (string next in new[] { "Level2", "Level3", "Level4" })
		{
			MissionComplete complete = Screen<MissionComplete>();
			complete.Controls = Obj("Controls");
			complete.LoadingMenu = Obj("Loading", null, false);
			complete.ntb_pos = new Rect(500, 300, 200, 80);
			Host.Step(0.02f);
			Assert.False(complete.Controls.activeSelf);
			Click(complete.ntb_pos);
			Assert.True(complete.LoadingMenu.activeSelf);
			Host.Run(0.9f);
			Assert.DoesNotContain(next, loads);
			Host.Run(0.2f);
			Assert.Equal(next, loads[loads.Count - 1]);
		}
		Assert.Empty(Host.Errors);
	}

	/// <summary>
	/// Runs until Time.time reaches the given absolute time.
	/// </summary>
	void At(float time) { Host.Run(time - Time.time); }

	[Fact]
	public void Level3IntroRunsOnItsTimeline()
	{
		CameraControl intro = Obj("Plane").AddComponent<CameraControl>();
		GameObject[] cams = new GameObject[8];
		for (int i = 0; i < 8; i++) cams[i] = Obj("cam" + i, null, i < 2);
		intro.cam1 = cams[1]; intro.cam2 = cams[2]; intro.cam3 = cams[3]; intro.cam4 = cams[4];
		intro.cam5 = cams[5]; intro.cam6 = cams[6]; intro.cam7 = cams[7];
		intro.mercides1 = Obj("mercides1");
		intro.mercides2 = Obj("mercides2", null, false);
		intro.explode = Obj("explode", null, false);
		intro.Convey = Obj("Convey", null, false);
		intro.Heli1 = Obj("Heli1", null, false);
		intro.Heli2 = Obj("Heli2", null, false);
		// The intro timeline: cam2 replaces cam1 near 10 s, cam3 with the convoy and both
		// helicopters near 15 s, and cam4 with the helicopters gone near 18.5 s. Then cam5 near
		// 25.5 s, cam6 by 37 s, the explosion by 39.2 s, the second car near 39.3 s, and cam7 with
		// the convoy and car gone by 44.6 s.
		At(9.95f);
		Assert.False(cams[2].activeSelf);
		At(10.1f);
		Assert.True(cams[2].activeSelf && !cams[1].activeSelf);
		At(15.1f);
		Assert.True(cams[3].activeSelf && intro.Convey.activeSelf && intro.Heli1.activeSelf && intro.Heli2.activeSelf);
		At(18.6f);
		Assert.True(cams[4].activeSelf && !intro.Heli1.activeSelf && !intro.Heli2.activeSelf);
		At(25.6f);
		Assert.True(cams[5].activeSelf && !cams[4].activeSelf);
		At(37f);
		Assert.True(cams[6].activeSelf && !cams[5].activeSelf);
		At(39.2f);
		Assert.True(intro.explode.activeSelf && intro.mercides1.activeSelf);
		At(39.4f);
		Assert.True(intro.mercides2.activeSelf && !intro.mercides1.activeSelf && cams[6].activeSelf);
		At(44.6f);
		Assert.True(cams[7].activeSelf && !cams[6].activeSelf && !intro.mercides2.activeSelf && !intro.Convey.activeSelf);
	}

	[Fact]
	public void ATapSkipsTheLevel3Intro()
	{
		CameraControl intro = Obj("Plane").AddComponent<CameraControl>();
		ScreenTap tap = Obj("Tap").AddComponent<ScreenTap>();
		GameObject[] cams = new GameObject[8];
		for (int i = 0; i < 8; i++) cams[i] = Obj("cam" + i, null, i < 2);
		tap.cam0 = cams[0]; tap.cam1 = intro.cam1 = cams[1]; tap.cam2 = intro.cam2 = cams[2];
		tap.cam3 = cams[3]; tap.cam4 = cams[4]; tap.cam5 = cams[5]; tap.cam6 = cams[6]; tap.cam7 = cams[7];
		tap.convey = Obj("Convey");
		Host.Run(1);
		// A tap at 1 s disables the intro script, and by 13 s only cam7 of these remains active,
		// with the convoy hidden.
		Host.Click(10, 10);
		Host.Run(12);
		Assert.False(intro.enabled || cams[0].activeSelf || cams[1].activeSelf || cams[2].activeSelf || tap.convey.activeSelf);
		Assert.True(cams[7].activeSelf);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void StartAddsAsksForABannerAndAnInterstitial()
	{
		Obj("Ads").AddComponent<StartAdds>();
		Host.Step(0.02f);
		// Start logs exactly two requests, the banner first and then the interstitial.
		Assert.Equal(new[] { "AdmobAdds: banner requested", "AdmobAdds: interstitial requested" }, Host.Logs);
	}
}
