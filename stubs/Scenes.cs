// Stand-in for the engine's scenes and prefabs (not written as engine files): each builds just the objects,
// components, names, tags and field values that the scripts look up or bind; buttons are wired by
// UIButtonMessage as "ButtonName=HandlerName", or "ButtonName" where the handler has the same name.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Scenes {

	public static Dictionary<string, Action> All = new Dictionary<string, Action> {
		{ "MainMenu", MainMenu },
		{ "MissionSelection", MissionSelection },
		{ "MissionSubSelection", MissionSubSelection },
		{ "GamePlay", () => { } },
	};

	public static Dictionary<string, Func<GameObject>> Prefabs = new Dictionary<string, Func<GameObject>> {
		{ "UIPrefab/City_1", () => City(15) },
		{ "UIPrefab/City_2", () => City(10) },
		{ "UIPrefab/CongratulationPanel", Congratulations },
		{ "UIPrefab/SettingsOptions", () => new GameObject("SettingsOptions") },
	};

	static void MainMenu() {
		MusicControllerUI music = Keep<MusicControllerUI>("SoundManager", "Untagged");
		if (music != null) {
			music.gameObject.AddComponent<AudioSource>();
			music.btnClickSound = new AudioClip { name = "ButtonClick" };
		}
		Keep<OpenIABTest>("InApp", "InApp");
		Keep<GoogleAnalyticsV3>("Analytics", "Analytics");
		Keep<GoogleMobileAdsImplement>("GoogleMobileAdsObj", "Untagged");

		GameObject menu = new GameObject("MainMenu");
		MainMenuUIController ui = menu.AddComponent<MainMenuUIController>();
		ui.BottonBarTweener = Child("BottomBar", menu).AddComponent<TweenPosition>();
		ui.quitPanel = Child("QuitPanel", menu, false);
		ui.RemoveAds = Child("RemoveAds", Buttons(menu, true, "RemoveAdsBtn=removeAds")[0]);
		ui.RemoveAds.AddComponent<UISprite>();
		Buttons(menu, true, "Play=PlayBtnClicked", "Options=OptionMenuShow", "Quit=QuitButtonClicked",
			"link_1", "link_2", "link_3", "ShowBottonBar");
	}

	static void MissionSelection() {
		GameObject screen = new GameObject("MissionSelection");
		MissionSelectionUIController ui = screen.AddComponent<MissionSelectionUIController>();
		ui.textures = new Texture[4];
		for (int i = 0; i < 4; i++) ui.textures[i] = new Texture { name = "CityTexture_" + i };
		ui.AllCities = Buttons(screen, false, "City_0=City_0_Clicked", "City_1=City_1_Clicked");
		ui.AllCitiesLocked = new GameObject[2];
		for (int i = 0; i < 2; i++) {
			ui.AllCities[i].AddComponent<UITexture>().mainTexture = ui.textures[0];
			ui.AllCitiesLocked[i] = Child("Lock_" + i, ui.AllCities[i]);
		}
		ui.cityName_Lbl = Child("CityName", screen);
		ui.cityName_Lbl.AddComponent<UILabel>();
		Buttons(screen, true, "Next=NextBtnClicked", "Back=BackBtnClicked");
	}

	static void MissionSubSelection() {
		GameObject screen = new GameObject("MissionSubSelection");
		MissionSubUIController ui = screen.AddComponent<MissionSubUIController>();
		ui.loadingScreen = Child("LoadingScreen", screen, false);
		Child("LevelsDescription_Panel", screen).AddComponent<UIPanel>();
		Child("TopBar", screen).AddComponent<UIPanel>();
		Buttons(screen, true, "LeftArrow=LeftArrowClicked", "RightArrow=RightArrowClicked",
			"Next=NextBtnClicked", "Back=BackBtnClicked");
	}

	// The level map of a mission: 3 pages (2 and 3 hidden) of buttons "Level_N", locked until the map opens.
	static GameObject City(int levels) {
		GameObject city = new GameObject("City");
		LevelsUIController ui = city.AddComponent<LevelsUIController>();
		ui.UnlockLevelImg = new Texture { name = "LevelUnlocked" };
		Texture locked = new Texture { name = "LevelLocked" };
		GameObject[] pages = new GameObject[3];
		for (int p = 0; p < 3; p++) {
			pages[p] = Child("Page_" + (p + 1), city, p == 0);
			pages[p].AddComponent<TweenRotation>();
		}
		ui.mission_1_panel_1 = pages[0];
		ui.mission_1_panel_2 = pages[1];
		ui.mission_1_panel_3 = pages[2];
		ui.LevelBtnArray = new GameObject[levels];
		ui.LevelBtnPressedArray = new GameObject[levels];
		int perPage = (levels + 2) / 3;
		for (int i = 0; i < levels; i++) {
			string name = "Level_" + (i + 1);
			GameObject button = Buttons(pages[i / perPage], false, name + "=LevelClicked")[0];
			button.GetComponent<UIButtonMessage>().target = button;
			button.AddComponent<LevelClick>().LevelNumber = name;
			ui.LevelBtnArray[i] = Child("Image", button);
			ui.LevelBtnArray[i].AddComponent<UITexture>().mainTexture = locked;
			ui.LevelBtnPressedArray[i] = Child("Pressed", button, false);
		}
		return city;
	}

	static GameObject Congratulations() {
		GameObject panel = new GameObject("CongratulationPanel");
		CongratulationPanel congrats = panel.AddComponent<CongratulationPanel>();
		congrats.jem = Child("jem", panel, false);
		congrats.coin = Child("coin", panel, false);
		congrats.jem_lbl = Child("jem_lbl", congrats.jem);
		congrats.jem_lbl.AddComponent<UILabel>();
		congrats.coin_lbl = Child("coin_lbl", congrats.coin);
		congrats.coin_lbl.AddComponent<UILabel>();
		return panel;
	}

	// A kept object, made only when the scene finds none of that name.
	static T Keep<T>(string name, string tag) where T : Component {
		// Unlike an engine scene, which builds all its objects on every load, this returns null
		// when an active object of that name already exists, so a second MainMenu load neither
		// doubles the kept objects nor sets the sound manager's clip again.
		if (GameObject.Find(name) != null) return null;
		GameObject kept = new GameObject(name) { tag = tag };
		UnityEngine.Object.DontDestroyOnLoad(kept);
		return kept.AddComponent<T>();
	}

	static GameObject Child(string name, GameObject parent, bool active = true) {
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		child.SetActive(active);
		return child;
	}

	// Buttons under the target, each with a BoxCollider (on or off) and a UIButtonMessage to the target.
	static GameObject[] Buttons(GameObject target, bool clickable, params string[] wiring) {
		GameObject[] buttons = new GameObject[wiring.Length];
		for (int i = 0; i < wiring.Length; i++) {
			string[] names = wiring[i].Split('=');
			buttons[i] = Child(names[0], target);
			buttons[i].AddComponent<BoxCollider>().enabled = clickable;
			UIButtonMessage message = buttons[i].AddComponent<UIButtonMessage>();
			message.target = target;
			message.functionName = names[names.Length - 1];
		}
		return buttons;
	}
}
