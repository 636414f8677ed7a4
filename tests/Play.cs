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
		if (saveFile == null)
		{
			saveFile = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N") + ".json");
			AppDomain.CurrentDomain.ProcessExit += delegate { File.Delete(saveFile); };
		}
		SaveFile = saveFile;
		Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", SaveFile);
		// With no server stand-in started, requests go to a closed loopback port (the "try later" paths).
		if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("GAME_SERVER")))
			Environment.SetEnvironmentVariable("GAME_SERVER", "http://127.0.0.1:1");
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

	// Closes the information popups (one button) that are open or waiting their turn.
	public Play CloseInfoPopups()
	{
		while (Game.PopupMenu.activeSelf && !Host.Menu.PopupButton2.gameObject.activeSelf) Do("yes");
		return this;
	}

	public float Owned(string id) { return Game.civData[id].owned; }

	// Quits and starts again on the same save file.
	public Play Restart()
	{
		Host.Quit();
		return new Play(SaveFile);
	}
}
