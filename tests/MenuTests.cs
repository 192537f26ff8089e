/*
 * Tests for the start menu and its panels: boot forwarding, new and saved games, the difficulty
 * picker, the about panel, upgrades, the machete store and the camera viewport. Each test starts
 * from cleared prefs through Play.Start.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests {
	[Fact]
	public void BootLoadsTheStartMenu() {
		// StartScreen forwards straight to startMenu, where the main camera carries StartMenu.
		Play.Start("StartScreen");
		Assert.Equal("startMenu", Application.loadedLevelName);
		Assert.NotNull(Camera.mainCamera.GetComponent<StartMenu>());
	}

	[Fact]
	public void NewGameHidesTheSavedGameButtonsAndWritesTheStartingSave() {
		// Without a Saved pref the upgrade and store texts are hidden, and the upgrade button
		// opens nothing. Starting writes Saved 1, Upgrades 1 and Experience 0.
		Play.Start("startMenu");
		Assert.DoesNotContain("Upgrade", Play.Texts());
		Assert.DoesNotContain("Machete Store", Play.Texts());
		Assert.DoesNotContain("Upgrade points to spend!", Play.Texts());
		Host.Click("upgradeButton");
		Assert.False(GameObject.Find("upgradeCam"));
		Host.Click("startGame");
		Assert.Equal("Level1", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("Saved"));
		Assert.Equal(1, PlayerPrefs.GetInt("Upgrades"));
		Assert.Equal(0, PlayerPrefs.GetInt("Experience"));
	}

	[Fact]
	public void SavedGameStartsLevel1AndTheNoticeHidesWithoutPoints() {
		Play.Start("startMenu", ("Saved", 1), ("Upgrades", 1), ("TigerBlood", 5));
		Assert.Contains("Upgrade points to spend!", Play.Texts());
		// The notice follows the prefs each frame, so setting Upgrades to 0 hides it one frame
		// later.
		PlayerPrefs.SetInt("Upgrades", 0);
		Host.Wait(Host.Frame);
		Assert.DoesNotContain("Upgrade points to spend!", Play.Texts());
		Host.Click("startGame");
		Assert.Equal("Level1", Application.loadedLevelName);
		Assert.Equal(5, PlayerPrefs.GetInt("TigerBlood"));
	}

	[Fact]
	public void DifficultyWrapsWithinOneToTwenty() {
		Play.Start("startMenu");
		// With no saved difficulty the picker shows 0. Minus wraps it to 20, plus wraps 20 to 1,
		// and the next plus saves 2.
		Assert.Contains("0", Play.Texts());
		Host.Click("diffiMinus");
		Assert.Contains("20", Play.Texts());
		Host.Click("diffiPlus");
		Assert.Contains("1", Play.Texts());
		Host.Click("diffiPlus");
		Assert.Equal(2, PlayerPrefs.GetInt("Difficulty"));
		Assert.Contains("2", Play.Texts());
	}

	[Fact]
	public void AboutPanelOpensAndCloses() {
		Play.Start("startMenu");
		Host.Click("aboutButton");
		Assert.Contains("Continue", Play.Texts());
		Host.Click("aboutContinue");
		Assert.False(GameObject.Find("aboutCam"));
	}

	[Fact]
	public void UpgradeScreenSpendsReturnsAndSavesPoints() {
		Play.Start("startMenu", ("Saved", 1), ("Upgrades", 2), ("TigerBlood", 3), ("Defense", 1));
		Host.Click("upgradeButton");
		// Two points take health from 3 to 5 and leave NONE. plusDefense with no points changes
		// nothing. minusHealth refunds one, so TigerBlood 4, Defense 1 and Upgrades 1 are saved.
		Host.Click("plusHealth");
		Host.Click("plusHealth");
		Assert.Contains("Available Upgrades: NONE", Play.Texts());
		Host.Click("plusDefense");
		Host.Click("minusHealth");
		Host.Click("questionDefense");
		Assert.Contains("Health: 4, Attack: 0, Inventory: 0, Defense: 1", Play.Texts());
		Assert.Contains("Defense: less damage taken", Play.Texts());
		Host.Click("upgradeContinue");
		Assert.Equal(4, PlayerPrefs.GetInt("TigerBlood"));
		Assert.Equal(1, PlayerPrefs.GetInt("Defense"));
		Assert.Equal(1, PlayerPrefs.GetInt("Upgrades"));
		Assert.False(GameObject.Find("upgradeCam"));
		Assert.Equal("startMenu", Application.loadedLevelName);
	}

	[Fact]
	public void StoreUpgradesTheMacheteForGoldAndCloses() {
		Play.Start("startMenu", ("Saved", 1), ("Machete", 1), ("Gold", 30));
		Host.Click("macheteStore");
		// The first five texts are skipped. With 30 gold a Dull machete costs 10, which leaves 20.
		// That is below the next cost of 25, so the upgrade button is gone and the second click
		// keeps Machete at 2.
		Assert.Equal(new[] { "Dull", "Cost to Upgrade: 10", "Current Gold: 30", "Upgrade Machete", "Continue" }, Play.Texts()[5..]);
		Host.Click("upgrade");
		Assert.Equal(new[] { "Weak", "Cost to Upgrade: 25", "Current Gold: 20", "Continue" }, Play.Texts()[5..]);
		Host.Click("upgrade");
		Assert.Equal(2, PlayerPrefs.GetInt("Machete"));
		Host.Click("storeContinue");
		Assert.False(GameObject.Find("macheteCam"));
	}

	[Fact]
	public void MacheteCostTableEndsAtTheTopLevel() {
		// These costs sum to 111245, exactly the starting gold, so the top level leaves 0 gold and
		// cost N/A.
		int[] costs = { 10, 25, 40, 65, 105, 1000, 10000, 100000 };
		Play.Start("startMenu", ("Saved", 1), ("Machete", 1), ("Gold", 111245));
		Host.Click("macheteStore");
		foreach (var cost in costs) {
			Assert.Contains("Cost to Upgrade: " + cost, Play.Texts());
			Host.Click("upgrade");
		}
		Assert.Equal(new[] { "Ridiculous", "Cost to Upgrade: N/A", "Current Gold: 0", "Continue" }, Play.Texts()[5..]);
	}

	[Fact]
	public void CameraLetterboxesNarrowScreensAndPillarboxesWideOnes() {
		// On 1024x768 the viewport is 0.75 high at y 0.125; on 1920x720 it is 0.667 wide at x
		// 0.167. Both match a 16:9 picture. Screen is shared, so finally restores 1280x720 for
		// later tests.
		try {
			Screen.width = 1024;
			Screen.height = 768;
			Play.Start("startMenu");
			var rect = Camera.mainCamera.rect;
			Assert.Equal((0, 0.125, 1, 0.75), (rect.x, Math.Round(rect.y, 3), rect.width, Math.Round(rect.height, 3)));
			Screen.width = 1920;
			Screen.height = 720;
			Play.Start("startMenu");
			rect = Camera.mainCamera.rect;
			Assert.Equal((0.167, 0, 0.667, 1), (Math.Round(rect.x, 3), rect.y, Math.Round(rect.width, 3), rect.height));
		} finally {
			Screen.width = 1280;
			Screen.height = 720;
		}
	}
}
