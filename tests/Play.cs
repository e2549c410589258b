// Tests play the example's own scenes through its frame loop and commands, from empty prefs and reset statics.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base class for the test classes. Each test gets a new instance, so the constructor runs before
/// every test.
/// </summary>
public abstract class Play
{
	protected readonly StringWriter output = new StringWriter();
	readonly Player player;

	protected Play()
	{
		// Prefs and statics outlive a single test, so they are reset here to give every test the
		// same empty start. Parallel runs are off because the tests share these statics.
		File.Delete("PlayerPrefs.txt");
		GameManager.GAME_OVER = GameManager.GAME_PAUSED = GameManager.GAME_QUIT = false;
		Level_Control.Levelno = buscontrol.Levelcount = buscontrol.Total_Score = 0;
		buscontrol.xAxis = CarControlScript.xAxis = 0;
		MenuScript.musicp = MenuScript.soundp = true;
		Level_Changer.collisionD = false;
		// Console output is captured so tests can search the log, for example for "Loaded scene"
		// lines.
		Console.SetOut(output);
		player = new Player();
	}

	protected void Do(params string[] lines) => player.Do(lines);
	protected static GameObject Object(string name) => GameObject.scene.Find(g => g.name == name);
	protected static T Script<T>(string name) where T : Component => Object(name).GetComponent<T>();
	/// <summary>
	/// True when any recorded draw has the given name.
	/// </summary>
	protected static bool Drawn(string what) => GUI.draws.Any(d => d.what == what);
}
