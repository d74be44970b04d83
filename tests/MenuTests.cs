using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
	static MenuManager Menu { get { return Get<MenuManager>("MenuManager"); } }
	static GameObject Level(int n) { return Menu.lvlButtons[n - 1]; }
	/// <summary>
	/// The null-conditional gives null when the star image has no sprite, which StarsCoverEachCase
	/// expects for an out-of-range result.
	/// </summary>
	static string Star(int n) { return Level(n).transform.FindChild("Image").GetComponent<Image>().sprite?.name; }
	static string Button(int n) { return Level(n).GetComponent<Image>().sprite.name; }

	[Fact]
	public void LevelMenuOpensOnSavedProgress()
	{
		PlayerPrefs.SetInt("levels", 1);
		PlayerPrefs.SetInt("LevelEnded0", 2);
		PlayerPrefs.SetInt("Score", 700);
		PlayerPrefs.SetInt("GAMEMODE", 2);
		PlayerPrefs.SetInt("lvl0_1", 3);
		Load("Menu");
		Assert.True(Obj("LevelMenu").activeSelf);
		Assert.Null(Obj("MainMenu"));
		// The saved levels flag of 1 opens the level menu and is cleared to 0 by the load.
		Assert.Equal(0, PlayerPrefs.GetInt("levels"));
		Assert.Equal(700, Menu.playerInfo.Score);
		Assert.Equal(2, Menu.playerInfo.GAMEMODE);
		Assert.Equal(new[] { "star3", "star0", "star0", "star4" }, new[] { Star(1), Star(2), Star(3), Star(4) });
		// With LevelEnded0 at 2, levels 1 to 3 are open and level 4, one further, is blocked.
		Assert.Equal(new[] { "unlocked", "unlocked", "unlocked", "blocked" }, new[] { Button(1), Button(2), Button(3), Button(4) });
	}

	[Fact]
	public void StarsCoverEachCase()
	{
		PlayerPrefs.SetInt("levels", 1);
		PlayerPrefs.SetInt("LevelEnded0", 10);
		PlayerPrefs.SetInt("lvl0_1", 7);
		PlayerPrefs.SetInt("lvl0_2", 2);
		Load("Menu");
		// An out-of-range result keeps the image, a missing one paints star 0, and past LevelsMax is blocked.
		Assert.Null(Star(1));
		Assert.Equal("star2", Star(2));
		Assert.Equal("star0", Star(3));
		Assert.Equal("unlocked", Button(10));
		// Lowering LevelsMax[0] to 9 and re-selecting location 0 must block level 10 and hide its
		// label.
		Menu.playerInfo.LevelsMax[0] = 9;
		Menu.SelectLocation(0);
		Assert.Equal("blocked", Button(10));
		Assert.False(Level(10).transform.FindChild("Text").gameObject.activeSelf);
	}

	[Fact]
	public void LocationAndModeAreSavedWithTheLevel()
	{
		PlayerPrefs.SetInt("LevelEnded1", 5);
		PlayerPrefs.SetInt("lvl1_2", 3);
		Load("Menu");
		Menu.SelectLocation(1);
		Assert.Equal("star3", Star(2));
		Assert.Equal("star0", Star(6));
		Assert.Equal("blocked", Button(7));
		Menu.SetGameMode(2);
		Menu.SwitchSurvival(true);
		// Level 6 of location 1 must load the level2 scene and save the mode and location.
		Menu.LoadLevel(6);
		Engine.Frames(1);
		Assert.Equal(2, PlayerPrefs.GetInt("GAMEMODE"));
		Assert.Equal(1, PlayerPrefs.GetInt("Location"));
		Assert.Equal("level2", Application.loadedLevelName);
	}

	[Fact]
	public void LevelOpensOnlyOnePastTheLastFinished()
	{
		PlayerPrefs.SetInt("LevelEnded0", 3);
		Load("Menu");
		// With LevelEnded0 at 3, level 5 is refused and level 4 opens only while LevelsMax[0] is
		// above 3.
		Menu.LoadLevel(5);
		Engine.Frames(1);
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Null(Obj("Loading"));
		Menu.playerInfo.LevelsMax[0] = 3;
		Menu.LoadLevel(4);
		Engine.Frames(1);
		Assert.Equal("Menu", Application.loadedLevelName);
		Menu.playerInfo.LevelsMax[0] = 10;
		Menu.LoadLevel(4);
		// The Loading object shows before the frame that changes scenes.
		Assert.True(Obj("Loading").activeSelf);
		Engine.Frames(1);
		Assert.Equal(4, PlayerPrefs.GetInt("LevelCurrent0"));
		Assert.Equal("level1", Application.loadedLevelName);
	}

	[Fact]
	public void SurvivalMarksLevelTen()
	{
		Load("Menu");
		// Survival must save 10 as the current level of location 0 and load Game1.
		Menu.LoadSurvival();
		Engine.Frames(1);
		Assert.Equal(10, PlayerPrefs.GetInt("LevelCurrent0"));
		Assert.Equal("Game1", Application.loadedLevelName);
	}

	[Fact]
	public void RatingLinkOpensTheAddress()
	{
		Load("Menu");
		Assert.Contains("OpenURL market://details", Printed(() => Menu.OpenGameURL("market://details")));
	}

	[Fact]
	public void MagPanelShowsAndHides()
	{
		Load("Menu");
		Get<ShowHideMag>("ShowHideMag").Mag(false);
		Assert.Null(Obj("Shop"));
		Get<ShowHideMag>("ShowHideMag").Mag(true);
		Assert.NotNull(Obj("Shop"));
	}
}
