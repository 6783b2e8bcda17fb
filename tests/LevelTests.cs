/*
 * Tests of the level map opened from a city and of winning a level. They check which levels show
 * unlocked and can be clicked, how the arrows page the map, what a level click saves and loads,
 * and how UnLockedNextLevel changes saved progress and coin rewards. Progress is seeded through
 * PlayerPrefs before the map opens.
 */
using UnityEngine;
using Xunit;

public class LevelMapTests : GameTest {

	[Fact]
	public void MapOpensUnderTheScreenWithItsUnlockedLevels() {
		// With mission 2 open and 3 of its levels unlocked, the 10-level map must show buttons 1
		// to 3 unlocked and leave Level_4 unclickable.
		PlayerPrefs.SetInt("TotalMissionsUnlocked", 2);
		PlayerPrefs.SetInt("unlockedLevelsOfMission2", 3);
		LevelsUIController map = OpenLevelMap("City_1");
		Assert.Equal("MissionSubSelection", map.transform.parent.gameObject.name);
		Assert.Equal("City_2", map.gameObject.name);
		Assert.Equal("LevelUnlocked", map.LevelBtnArray[2].GetComponent<UITexture>().mainTexture.name);
		Assert.Equal("LevelLocked", map.LevelBtnArray[3].GetComponent<UITexture>().mainTexture.name);
		Assert.False(Click("Level_4"));
		Assert.True(Click("Level_3"));
	}

	[Fact]
	public void ArrowsMoveOnePageAtATimeBetweenPagesOneAndThree() {
		OpenLevelMap();
		// A left arrow on page 1 must do nothing, or the next right arrow would not land on page
		// 2.
		Click("LeftArrow");
		Click("RightArrow");
		Assert.NotNull(Find("Page_2"));
		Assert.Null(Find("Page_1"));
		Click("RightArrow");
		// A third right arrow, given on page 3, must leave page 3 shown.
		Click("RightArrow");
		Assert.NotNull(Find("Page_3"));
		Click("LeftArrow");
		Assert.NotNull(Find("Page_2"));
		Assert.Null(Find("Page_3"));
	}

	[Fact]
	public void LevelClickSavesTheLevelAndPlaysIt() {
		PlayerPrefs.SetInt("unlockedLevelsOfMission1", 3);
		LevelsUIController map = OpenLevelMap();
		// Clicking without a frame lets the test see the state before the queued GamePlay load,
		// which the later Engine.Frame completes.
		Engine.Click("Level_3");
		Assert.Equal("Level_3", PlayerPrefs.GetString("CurrentLevelClicked"));
		Assert.Equal(3, MissionController.Instance.selectedLevel);
		Assert.NotNull(Find("LoadingScreen"));
		Assert.Contains("Ad shows: interstitial", Printed);
		// Index 2 is the pressed marker of Level_3, as the arrays are zero-based.
		Assert.True(map.LevelBtnPressedArray[2].activeSelf);
		Engine.Frame();
		Assert.Equal("GamePlay", Application.loadedLevelName);
	}

	[Fact]
	public void ShowSelectedLevelLightsOneAndNextPlaysTheCurrentLevel() {
		PlayerPrefs.SetInt("unlockedLevelsOfMission1", 2);
		LevelsUIController map = OpenLevelMap();
		// Selecting index 1 after index 0 must leave only index 1 lit.
		map.ShowSelectedLevel(0);
		map.ShowSelectedLevel(1);
		Assert.False(map.LevelBtnPressedArray[0].activeSelf);
		Assert.True(map.LevelBtnPressedArray[1].activeSelf);
		Click("Next");
		Assert.Contains("Ad shows: interstitial", Printed);
		Assert.Equal("GamePlay", Application.loadedLevelName);
	}

	[Fact]
	public void NextPlaysWithoutTheDescriptionPanelAndTopBar() {
		OpenLevelMap();
		// Next must still work with both panels inactive, which GameObject.Find no longer returns.
		Find("LevelsDescription_Panel").SetActive(false);
		Find("TopBar").SetActive(false);
		Assert.True(Click("Next"));
		Assert.Equal("GamePlay", Application.loadedLevelName);
	}
}

public class LevelWonTests : GameTest {

	/// <summary>
	/// Sets the mission and level on the kept MissionController and calls UnLockedNextLevel
	/// directly, without loading any scene.
	/// </summary>
	static void Won(int mission, int level) {
		MissionController.Instance.selectedMission = mission;
		MissionController.Instance.selectedLevel = level;
		MissionController.Instance.UnLockedNextLevel();
	}

	[Fact]
	public void WonLevelShowsTheNextUnlockedOnTheMap() {
		OpenLevelMap();
		Click("Level_1");
		// The win goes by message to the object named MissionController, then the reloaded map
		// must show Level_2 open.
		Find("MissionController").SendMessage("UnLockedNextLevel");
		Load("MissionSubSelection");
		Assert.True(Click("Level_2"));
	}

	[Fact]
	public void NewestLevelUnlocksTheNextAndPaysByItsNumber() {
		// Level 3 with 3 unlocked is the newest, so the count must rise to 4 and CoinRewards read
		// 5500. After level 1 of mission 2 it must read 12000.
		PlayerPrefs.SetInt("unlockedLevelsOfMission1", 3);
		Won(1, 3);
		Assert.Equal(4, PlayerPrefs.GetInt("unlockedLevelsOfMission1"));
		Assert.Equal(5500, PlayerPrefs.GetInt("CoinRewards"));

		PlayerPrefs.SetInt("TotalMissionsUnlocked", 2);
		Won(2, 1);
		Assert.Equal(2, PlayerPrefs.GetInt("unlockedLevelsOfMission2"));
		Assert.Equal(12000, PlayerPrefs.GetInt("CoinRewards"));
	}

	[Fact]
	public void LastLevelUnlocksTheNextMissionOnce() {
		// 15 is the last button of the mission 1 map, so its count stays 15, mission 2 opens with
		// 1 level, and a second win must leave TotalMissionsUnlocked at 2.
		PlayerPrefs.SetInt("unlockedLevelsOfMission1", 15);
		Won(1, 15);
		Assert.Equal(15, PlayerPrefs.GetInt("unlockedLevelsOfMission1"));
		Assert.Equal(2, PlayerPrefs.GetInt("TotalMissionsUnlocked"));
		Assert.Equal(1, PlayerPrefs.GetInt("unlockedLevelsOfMission2"));

		Won(1, 15);
		Assert.Equal(2, PlayerPrefs.GetInt("TotalMissionsUnlocked"));
	}

	[Fact]
	public void ReplayOrLockedMissionUnlocksNothingAndPaysUnder1500() {
		// Replaying level 2 with 3 unlocked, and winning in mission 2 while only one mission is
		// open, must save no new progress. Each must leave CoinRewards between 1000 and 1499.
		PlayerPrefs.SetInt("unlockedLevelsOfMission1", 3);
		Won(1, 2);
		Assert.Equal(3, PlayerPrefs.GetInt("unlockedLevelsOfMission1"));
		Assert.InRange(PlayerPrefs.GetInt("CoinRewards"), 1000, 1499);

		Won(2, 1);
		Assert.False(PlayerPrefs.HasKey("unlockedLevelsOfMission2"));
		Assert.InRange(PlayerPrefs.GetInt("CoinRewards"), 1000, 1499);
	}
}
