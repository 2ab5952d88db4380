/*
 * Loads the menu, clicks at the menu's pb_pos and expects level_Menu still hidden 0.9 s later but
 * shown by 1.1 s, with no errors logged.
 */
using UnityEngine;
using Xunit;

public class BuildTests : HostTest
{
	[Fact]
	public void MainMenuPlayShowsTheLevelMenuOneSecondLater()
	{
		Scenes.Menu();
		Host.Step(0.02f);
		Main_MenuCameraControl menu = GameObject.Find("MainMenu").GetComponent<Main_MenuCameraControl>();
		Click(menu.pb_pos);
		Host.Run(0.9f);
		Assert.False(menu.level_Menu.activeSelf);
		Host.Run(0.2f);
		Assert.True(menu.level_Menu.activeSelf);
		Assert.Empty(Host.Errors);
	}
}
