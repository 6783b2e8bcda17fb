/*
 * Base for the xUnit tests. The constructor captures console output and clears objects, saved
 * prefs and two static flags, and the helpers run a frame after each load or click. Parallel runs
 * are off because every test shares static state and the console.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test is a new run of the game, joined as the start joins it: scenes loaded, frames run, buttons clicked.
public abstract class GameTest {
	readonly StringWriter output = new StringWriter();

	protected GameTest() {
		Console.SetOut(output);
		Engine.Reset();
		MainMenuUIController.is_analytics = false;
		typeof(MainMenuUIController).GetField("isCalled", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
	}

	protected string Printed => output.ToString();
	/// <summary>
	/// Splitting on the text gives one more piece than it has occurrences; for example "a b a"
	/// split on "a" gives 3 pieces, so the count is 2.
	/// </summary>
	protected int Count(string text) => Printed.Split(text).Length - 1;

	protected static void Load(string scene) {
		Application.LoadLevel(scene);
		Engine.Frame();
	}

	protected static bool Click(string name) {
		bool clicked = Engine.Click(name);
		Engine.Frame();
		return clicked;
	}

	protected static GameObject Find(string name) => GameObject.Find(name);

	protected static void OpenMissionSelection() {
		Load("MainMenu");
		Click("Play");
	}

	protected static LevelsUIController OpenLevelMap(string city = "City_0") {
		OpenMissionSelection();
		Click(city);
		// The map is looked up by the mission number held after the city click, so City_0 gives
		// mission 1 and the object City_1.
		return Find("City_" + MissionController.Instance.selectedMission).GetComponent<LevelsUIController>();
	}
}
