/*
 * Drive the whole host: a typed session through loader, menu, both modes and exit, checked on the
 * printed states, and single-level hosts poked with clicks or direct calls to the UI scripts. Each
 * test makes a new Host, but PlayerPrefs carry over between tests, so tests that read settings set
 * them first.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class HostTests {
	/// <summary>
	/// Each printed state begins with "level ", so splitting on it gives one entry per state,
	/// starting with the level number.
	/// </summary>
	static string[] Session (params string[] commands) {
		StringWriter output = new StringWriter();
		new Host().Run(new StringReader(string.Join("\n", commands)), output);
		return output.ToString().Split("level ", StringSplitOptions.RemoveEmptyEntries);
	}

	static T Find<T> (Host host, string name) where T : Component {
		return (T)host.objects.Find(gameObject => gameObject.name == name).GetComponent(typeof(T));
	}

	// Loads the level and runs its first frame, so every Start has run; the engine's start order is
	// not fixed, so the menu script may start before its buttons.
	static Host Started (int level, bool menuFirst = false) {
		// The constructor already loaded level 0; Load replaces it, and one Wait of frameStep runs
		// a single frame: Awake, Start and one Update.
		Host host = new Host();
		host.Load(level);
		if(menuFirst)
			host.behaviours.Reverse();
		host.Wait(Host.frameStep);
		return host;
	}

	[Fact]
	public void SessionGoesThroughTheMenusAndModes () {
		PlayerPrefs.SetInt("Slicer_ClassicModeRecord", 7);
		PlayerPrefs.SetInt("Slicer_MusicEnabled", 1);
		string[] states = Session("wait 0.5", "wait 1", "click 0 0", "click 2 0", "click 0 0", "click 6 0",
			"click 4 0", "click 0 0", "click 10 0", "click 0 0", "click 4 0", "click 0 0", "click 10 0", "click 10 0", "wait 1");

		// 15 states are the first print and 14 commands: the second click at 10 0 on the main menu
		// quits, so the final wait 1 is never read.
		Assert.Equal(15, states.Length);
		Assert.StartsWith("0 ", states[0]);
		Assert.Contains("Splash at 5,0,0 active shown", states[1]);
		Assert.Contains("Classic at 2,0,0 inactive", states[1]);
		Assert.Contains("Splash at 5,0,0 inactive", states[2]);
		Assert.Contains("Classic at 2,0,0 active", states[3]);
		Assert.Contains("\"RECORD: 7\"", states[3]);
		Assert.Contains("\"RECORD: 0\"", states[3]);
		Assert.StartsWith("2 timeScale 1", states[4]);
		Assert.Contains("Loading at 0,-2,0 active", states[4]);
		// Click 0 0 in game hits Pause at x 0, and the time scale drops to 0.
		Assert.StartsWith("2 timeScale 0", states[5]);
		Assert.Contains("Overlay at 5,0,0 active shown", states[5]);
		Assert.Contains("Exit at 10,0,0 active shown", states[5]);
		// Music was enabled, so the click at 6 0 turned it off and the Music button now shows its
		// pressed look.
		Assert.Contains("Music at 6,0,0 active shown music_pressed", states[6]);
		Assert.Equal(0, PlayerPrefs.GetInt("Slicer_MusicEnabled"));
		Assert.StartsWith("2 timeScale 1", states[7]);
		Assert.StartsWith("1 timeScale 1", states[9]);
		Assert.StartsWith("3 timeScale 1", states[11]);
		Assert.Contains("Loading at 0,-2,0 active", states[11]);
		Assert.StartsWith("1 ", states[13]);
		Assert.StartsWith("1 ", states[14]);
		Assert.True(Application.quitting);
	}

	[Fact]
	public void MenuButtonsReactOnlyWhileTheirMenuIsShown () {
		Host mainMenu = Started(1);
		mainMenu.Click(2, 0);
		mainMenu.Click(4, 0);
		Assert.Equal(1, Application.loadedLevel);

		Host ingame = Started(2);
		ingame.Click(10, 0);
		Assert.Equal(2, Application.loadedLevel);
		Assert.False(Find<MeshRenderer>(ingame, "Loading").gameObject.activeSelf);

		ingame.behaviours.OfType<UI_Ingame>().Single().DisableResume(true);
		ingame.Click(0, 0);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Find<MeshRenderer>(ingame, "Restart").enabled);
		Assert.False(Find<MeshRenderer>(ingame, "Resume").enabled);
		ingame.Click(2, 0);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void StatsShowTheTimeOrSizeTheLivesStrip () {
		Host timed = Started(3);
		timed.behaviours.OfType<UI_Ingame>().Single().SetStats(5, 9, 30, 3);
		Assert.Equal("30", Find<TextMesh>(timed, "Time").text);
		Assert.Equal("5", Find<TextMesh>(timed, "Score").text);
		Assert.Equal("9", Find<TextMesh>(timed, "Record").text);
		Assert.False(Find<MeshRenderer>(timed, "Lifes").gameObject.activeSelf);

		Host classic = Started(2);
		UI_Ingame ui = classic.behaviours.OfType<UI_Ingame>().Single();
		Transform lifes = Find<MeshRenderer>(classic, "Lifes").gameObject.transform;
		ui.SetStats(0, 0, 0, 3);
		Assert.False(Find<TextMesh>(classic, "Time").gameObject.activeSelf);
		Assert.Equal(3, lifes.localScale.x);
		// The strip keeps its left edge at 6.5: scale 3 puts its centre at 8, scale 2 at 7.5.
		Assert.Equal(6.5f, lifes.position.x - lifes.localScale.x / 2);
		ui.SetStats(0, 0, 0, 2);
		Assert.Equal(2, lifes.localScale.x);
		Assert.Equal(6.5f, lifes.position.x - lifes.localScale.x / 2);
	}

	[Fact]
	public void SettingsSavedAsOffShowTheOtherLookFromStart () {
		PlayerPrefs.SetInt("Slicer_MusicEnabled", 0);
		PlayerPrefs.SetInt("Slicer_SoundsEnabled", 0);
		// Checked in the main menu, in game, and in game with the UI script starting before its
		// buttons.
		foreach(Host host in new[] { Started(1), Started(2), Started(2, true) }) {
			Assert.Equal("music_pressed", Find<MeshRenderer>(host, "Music").material.mainTexture.name);
			Assert.Equal("sound_pressed", Find<MeshRenderer>(host, "Sound").material.mainTexture.name);
		}
	}
}
