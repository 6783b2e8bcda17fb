using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest {

	[Fact]
	public void OpeningKeepsFirstLaunchTimeAndTracksOncePerRun() {
		Load("MainMenu");
		// The first load must save a positive first-launch time; after it is overwritten with 5, a
		// later load must keep 5.
		Assert.True(PlayerPrefs.GetInt("InitialTimeInSeconds") > 0);
		PlayerPrefs.SetInt("InitialTimeInSeconds", 5);
		Load("MissionSelection");
		Load("MainMenu");
		Assert.Equal(5, PlayerPrefs.GetInt("InitialTimeInSeconds"));
		// Over two MainMenu loads in one run, the analytics session and the launch tracking are
		// expected once and the screen log twice.
		Assert.Equal(1, Count("Analytics: session started"));
		Assert.Equal(2, Count("Analytics: screen Mainmenu"));
		Assert.Equal(1, Count("AppsFlyer: app launch tracked"));
	}

	[Fact]
	public void SavedRemoveAdsDisablesTheButton() {
		// A saved RemoveAdsStatus of 1 must leave the button's collider off when the menu loads.
		PlayerPrefs.SetInt("RemoveAdsStatus", 1);
		Load("MainMenu");
		Assert.False(Click("RemoveAdsBtn"));
	}

	[Fact]
	public void PlayClicksAndLoadsMissionSelection() {
		Load("MainMenu");
		Click("Play");
		Assert.Contains("PlayOneShot ButtonClick", Printed);
		Assert.Equal("MissionSelection", Application.loadedLevelName);
	}

	[Fact]
	public void OptionsClicksAndOpensSettingsUnderTheMenu() {
		Load("MainMenu");
		Click("Options");
		Assert.Contains("PlayOneShot ButtonClick", Printed);
		Assert.Equal("MainMenu", Find("SettingsOptions(Clone)").transform.parent.gameObject.name);
	}

	[Fact]
	public void UnpaidRemoveAdsChangesNothing() {
		Load("MainMenu");
		Click("RemoveAdsBtn");
		Assert.Contains("Store: remove ads not paid", Printed);
		Assert.True(Click("RemoveAdsBtn"));
		Assert.False(PlayerPrefs.HasKey("RemoveAdsStatus"));
		Assert.Null(Find("CongratulationPanel(Clone)"));
	}

	[Fact]
	public void PaidRemoveAdsDisablesTheButtonAtOnceAndRewards() {
		OpenMissionSelection();
		// A paid report with id 0 outside the menu, and one with id 1 inside it, must change
		// nothing.
		OpenIABEventManager.ReportPaidPurchase(0);
		Load("MainMenu");
		OpenIABEventManager.ReportPaidPurchase(1);
		Assert.False(PlayerPrefs.HasKey("RemoveAdsStatus"));
		Assert.Null(Find("CongratulationPanel(Clone)"));

		// Only id 0 with MainMenu open must disable the button, set ach_0 and RemoveAdsStatus to
		// 1, and show the reward panel under the menu with 2 jem and 200 coins.
		OpenIABEventManager.ReportPaidPurchase(0);
		Assert.False(Find("RemoveAdsBtn").GetComponent<BoxCollider>().enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("ach_0"));
		Assert.Equal("MainMenu", Find("CongratulationPanel(Clone)").transform.parent.gameObject.name);
		Assert.Equal("2", Find("jem_lbl").GetComponent<UILabel>().text);
		Assert.Equal("200", Find("coin_lbl").GetComponent<UILabel>().text);
		Assert.Equal(1, PlayerPrefs.GetInt("RemoveAdsStatus"));
		// The default of -1 makes this check fail if the key was never saved.
		Assert.Equal(0, PlayerPrefs.GetInt("CollectRewardIndex", -1));
	}

	[Fact]
	public void QuitShowsThePanelAndAnAd() {
		Load("MainMenu");
		Click("Quit");
		Assert.NotNull(Find("QuitPanel"));
		Assert.Contains("Ad shows: video ad", Printed);
	}

	[Fact]
	public void LinksOpenTheStoreAndTheBottomBarTweens() {
		Load("MainMenu");
		Click("link_1");
		Click("link_2");
		Click("link_3");
		Click("ShowBottonBar");
		// Each link must open a URL starting with the store's app page address, so three clicks
		// give three such lines.
		Assert.Equal(3, Count("OpenURL https://play.google.com/store/apps/details?id="));
		Assert.Contains("TweenPosition on BottomBar plays forward", Printed);
	}
}

public class MissionSelectionTests : GameTest {

	[Fact]
	public void OnlyUnlockedCitiesAreClickable() {
		OpenMissionSelection();
		// With no missions saved only City_0 is open: Lock_1 stays active and City_1 unclickable
		// until TotalMissionsUnlocked is 2 and the scene reloads.
		Assert.Null(Find("Lock_0"));
		Assert.NotNull(Find("Lock_1"));
		Assert.False(Click("City_1"));

		PlayerPrefs.SetInt("TotalMissionsUnlocked", 2);
		Load("MissionSelection");
		Assert.Null(Find("Lock_1"));
		Assert.True(Click("City_1"));
	}

	[Fact]
	public void CityClickSelectsItsMissionAndOpensTheMap() {
		OpenMissionSelection();
		// Clicking without a frame shows the state before the load: the ad, City_0's texture
		// switched to CityTexture_1, and the city name label. The next frame then loads
		// MissionSubSelection with mission 1.
		Engine.Click("City_0");
		Assert.Contains("Ad shows: video ad", Printed);
		Assert.Equal("CityTexture_1", Find("City_0").GetComponent<UITexture>().mainTexture.name);
		Assert.Equal("Port Marlyebone", Find("CityName").GetComponent<UILabel>().text);
		Engine.Frame();
		Assert.Equal(1, MissionController.Instance.selectedMission);
		Assert.Equal("MissionSubSelection", Application.loadedLevelName);
	}

	[Fact]
	public void NextAndBackLoadTheirScenes() {
		OpenMissionSelection();
		Click("Next");
		Assert.Equal("MissionSubSelection", Application.loadedLevelName);
		// Back from MissionSubSelection must return to MissionSelection, and Back there to
		// MainMenu.
		Click("Back");
		Assert.Equal("MissionSelection", Application.loadedLevelName);
		Click("Back");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}
}
