using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in is global: tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the game as play/ joins it, with PlayerPrefs in a fresh temporary folder.
/// </summary>
public static class Play
{
	/// <summary>The tutorial's taps, steps 1 to 22.</summary>
	public static readonly string[] tutorial = {
		"BuildBtn", "1", "tile1", "BuildBtn", "btn4", "11", "tile2", "BuildBtn", "btn2", "5", "tile3",
		"BuildBtn", "btn5", "14", "tile4", "info_dialog", "BuildBtn", "btn3", "8", "tile5", "Close" };

	/// <summary>A new player at the loading screen.</summary>
	public static void Loading()
	{
		PlayerPrefs.folder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid());
		Boot();
	}

	/// <summary>A new player in the game, the tutorial at step 1.</summary>
	public static void NewGame()
	{
		Loading();
		Assert.True(Host.Press("Start!"));
	}

	/// <summary>A new player who has played the tutorial through.</summary>
	public static void AfterTutorial()
	{
		NewGame();
		Click(tutorial);
	}

	/// <summary>The program started again on the same save, in the game.</summary>
	public static void Restart()
	{
		Boot();
		Assert.True(Host.Press("Start!"));
	}

	public static void Click(params string[] names)
	{
		foreach (string name in names) Assert.True(Host.Click(name), name);
	}

	public static T Get<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	// As a new process: the engine and the game's statics start afresh.
	static void Boot()
	{
		Host.Reset();
		MMusic.musics = null;
		typeof(MApplication).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Scenes.Register();
		Host.LoadScene("Loading");
		Host.Frame();
	}
}
