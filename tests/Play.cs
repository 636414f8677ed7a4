using System;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Starts the game through the example host's scene loading, each test with a save file of its own.
public class Play
{
	public Host Host;
	public StringWriter Output = new StringWriter();
	public string SaveFile;

	public Play(string saveFile = null, string language = "English")
	{
		SaveFile = saveFile ?? Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N") + ".json");
		Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", SaveFile);
		Host = Host.Load(language, Output);
	}

	// A new game with the ruler named and the tutorial's first popup closed.
	public static Play Named(string name = "Ada")
	{
		Play p = new Play();
		p.Do("yes", "type " + name, "yes", "wait 2", "yes");
		return p;
	}

	public Play Do(params string[] commands)
	{
		foreach (string c in commands) Host.Command(c);
		return this;
	}

	public Game Game { get { return Host.Game; } }

	public float Owned(string id) { return Game.civData[id].owned; }

	// Quits and starts again on the same save file.
	public Play Restart()
	{
		Host.Quit();
		return new Play(SaveFile);
	}
}
