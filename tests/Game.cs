using System;
using System.IO;
using System.Linq;
using AssemblyCSharp;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Plays the example's scenes as a player would, from a first run (or from the given level).
static class Game
{
	public static void New(string scene, int level = 0)
	{
		PlayerPrefs.DeleteAll();
		if (level > 0)
		{
			PlayerPrefs.SetInt(Constant.GAME_CURRENT_LEVEL, level);
			PlayerPrefs.SetInt(Constant.GAME_UNLOCKED_LEVEL, level);
		}
		PlayerPrefs.Save();
		Program.Start(scene);
	}

	public static void Do(params string[] commands)
	{
		foreach (var command in commands) Program.Command(command, TextWriter.Null);
	}

	/// <summary>The active object so named, or null.</summary>
	public static GameObject Find(string name)
	{
		return GameObject.FindObjectsOfType<GameObject>().FirstOrDefault(go => go.name == name);
	}

	/// <summary>What the run writes to the player log.</summary>
	public static string Log(Action play)
	{
		var log = new StringWriter();
		var before = Console.Error;
		Console.SetError(log);
		try { play(); }
		finally { Console.SetError(before); }
		return log.ToString();
	}
}
