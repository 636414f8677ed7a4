/*
 * Covers saving and loading through PlayerPrefs, which Play points at its own JSON file through
 * UNITY_PLAYERPREFS. The tests cover restarts on the same file, a comma decimal culture, an old
 * save lacking newer keys, naming and renaming, a raid left running at quit, another language, and
 * the sound and link options. Restart quits the host and builds a new Play on the same file, so
 * any comparison after it reads from storage or from the new game.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class SaveTests
{
	/// <summary>
	/// Repeats one command n times so the result can be passed to Do.
	/// </summary>
	static string[] Times(int n, string command) { return Enumerable.Repeat(command, n).ToArray(); }

	[Fact]
	public void RestartRestoresTheCivilisationAndANewSaveFileIsANewPlayer()
	{
		Play p = Play.Named("Ada");
		p.Do(Times(200, "increment food")).Do(Times(30, "increment wood"));
		p.Do("paneSelect buildings", "plus tent", "SpawnPopulation", "ChangeIncrement 10", "plus tent", "wait 2");
		string[] keys = { "wood", "skins", "tent", "unemployed", "wonder", "CivName", "RulerName", "CurrentGoal" };
		// Captures the stored strings before the restart so they can be compared with those read
		// afterwards.
		string[] saved = keys.Select(k => PlayerPrefs.GetString(k)).ToArray();
		string device = Settings.DeviceID, goal = p.Game.ProfileGoalText.text;
		Assert.True(Game.civData["tent"].DurationQuantity > 0);

		Play q = p.Restart().Do("wait 2");
		Assert.Equal(saved, keys.Select(k => PlayerPrefs.GetString(k)).ToArray());
		Assert.Equal(1, q.Owned("tent"));
		Assert.Equal(1, q.Owned("unemployed"));
		Assert.True(Game.civData["tent"].DurationQuantity > 0);
		Assert.Equal("Ruled by Ada", q.Game.TapBannerRuler.text);
		Assert.StartsWith(saved[5] + " (", q.Game.TapBannerTitle.text);
		Assert.Equal(goal, q.Game.ProfileGoalText.text);
		Assert.Equal(device, Settings.DeviceID);
		Assert.False(q.Game.PopupMenu.activeSelf);

		// A new Play gets a new save file, and with it a new device id and the naming prompt.
		Play other = new Play();
		Assert.NotEqual(device, Settings.DeviceID);
		Assert.Contains("Would you kindly tell me your name?", other.Output.ToString());
	}

	// A device that writes decimals with a comma keeps a saved fraction.
	[Fact]
	public void AFractionIsSavedAndLoadedWhereTheDecimalSeparatorIsAComma()
	{
		CultureInfo culture = CultureInfo.CurrentCulture;
		// de-DE writes 2.5 as 2,5; the previous culture is restored in finally so later tests are
		// not affected.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		try
		{
			Play p = Play.Named("Ada");
			Game.civData["ore"].owned = 2.5f;
			p.Do("wait 2");
			Assert.Equal(2.5f, p.Restart().Owned("ore"));
		}
		finally { CultureInfo.CurrentCulture = culture; }
	}

	// A save from before timers and the wonder: what it has loads, the rest keeps its start value.
	[Fact]
	public void AnOldSaveWithMissingKeysLoads()
	{
		string file = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N") + ".json");
		Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", file);
		// Reloads so PlayerPrefs reads the new, empty file before the old-style keys are written
		// into it.
		PlayerPrefs.Reload();
		PlayerPrefs.SetInt("LaunchedBefore", 1);
		PlayerPrefs.SetString("food", "owned,40");
		PlayerPrefs.SetString("tent", "owned,3");
		PlayerPrefs.SetString("CivName", "Oldtown");
		PlayerPrefs.Save();

		Play p = new Play(file);
		Assert.Equal(40, p.Owned("food"));
		Assert.Equal(3, p.Owned("tent"));
		// With no timer keys in the save, DurationStart keeps its MinValue start value.
		Assert.Equal(DateTime.MinValue, Game.civData["tent"].DurationStart);
		Assert.Equal(0, p.Owned("wood"));
		Assert.StartsWith("Oldtown (", p.Game.TapBannerTitle.text);
		p.Do("wait 2");
		// After the next save, the tent entry is rewritten with every timer field, with fields
		// joined by ~ and each name and value split by a comma.
		Assert.Equal("owned,3~DurationStart," + DateTime.MinValue + "~DurationTotal,0~DurationQuantity,0~DurationCost,0", PlayerPrefs.GetString("tent"));
	}

	[Fact]
	public void NamingTheRulerAndTheCivThenRenaming()
	{
		Play p = Play.Named("Ada").Do("Tutorial CarryOn");
		Assert.Contains("would you like to rename your civ?", p.Output.ToString());
		p.Do("yes", "type Avalon", "yes", "wait 2");
		Assert.Equal("Avalon", PlayerPrefs.GetString("CivName"));
		Assert.Equal("Ada", PlayerPrefs.GetString("RulerName"));

		// Rename asks for the ruler's name first and the civilisation's name second.
		p.Do("Rename", "type Bea", "yes", "type Carthage", "yes", "wait 2");
		Assert.Equal("Bea", PlayerPrefs.GetString("RulerName"));
		Assert.Equal("Carthage", PlayerPrefs.GetString("CivName"));
		Assert.StartsWith("Carthage (", p.Game.TapBannerTitle.text);
	}

	[Fact]
	public void NoKeepsTheRandomNames()
	{
		// Answering no to both prompts keeps names drawn from the built-in ruler and town lists.
		Play p = new Play().Do("no", "wait 2", "yes", "Tutorial CarryOn", "no", "wait 2");
		Assert.Contains(PlayerPrefs.GetString("RulerName"), RulerNames.Names);
		Assert.Contains(PlayerPrefs.GetString("CivName"), TownNames.TownNameList);
		Assert.True(p.Game.TapBannerTitle.transform.parent.gameObject.activeSelf);
	}

	// Quitting in a raid: the next start warns once and notes the time (online).
	[Fact]
	public void ARaidInProgressAtQuitIsWarnedOnTheNextStart()
	{
		Play p = Play.Named();
		// Starting a raid directly sets RaidInProgress in storage, as quitting mid-raid would
		// leave it.
		p.Game.invade(0, "Barbarian", "Wilds", "", 0);
		Assert.True(Saver.GetBoolean("RaidInProgress"));

		Play q = p.Restart();
		Assert.Contains("You exited the app in the middle of a raid.", q.Output.ToString());
		Assert.False(Saver.GetBoolean("RaidInProgress"));
		Assert.NotEqual(DateTime.MinValue, Saver.GetDate("LastRaidQuit"));
		// The warning appears only once; a further restart shows nothing.
		Assert.DoesNotContain("middle of a raid", q.Restart().Output.ToString());
	}

	[Fact]
	public void AnotherLanguageShowsTheCatalogueInItAndTheTableFallsBackToEnglish()
	{
		// The catalogue loads in German while the banner texts fall back to English.
		Play p = new Play(language: "German").Do("paneSelect buildings");
		Assert.Equal("Nahrung", Game.civData["food"].name);
		Assert.Equal("ZELTE", p.Game.Rows["tent"].Name.text);
		Assert.StartsWith("Ruled by ", p.Game.TapBannerRuler.text);
		Assert.EndsWith("(Thorp)", p.Game.TapBannerTitle.text);
		Assert.DoesNotContain("Would you kindly tell me your name?", p.Output.ToString());
	}

	[Fact]
	public void SoundToggleIsSavedAndTheHelpLicenseAndRatePagesOpen()
	{
		Play p = Play.Named();
		StringWriter urls = new StringWriter();
		TextWriter console = Console.Out;
		float gold = p.Owned("gold");
		// Console output is captured because opened links are written there with an OpenURL
		// prefix.
		Console.SetOut(urls);
		try { p.Do("ToggleSound", "RatePopup false", "ProfileHelp", "OpenLicensePage"); }
		finally { Console.SetOut(console); }
		Assert.Equal(0, AudioListener.volume);
		Assert.False(Saver.GetBoolean("HasShared"));
		Assert.Equal(gold, p.Owned("gold"));
		// Two links open, help and license; declining the rating opens none and gives no gold.
		Assert.Equal(2, urls.ToString().Split("OpenURL: ").Length - 1);
		Assert.Contains("support", urls.ToString());
		Assert.Contains("license", urls.ToString());

		Console.SetOut(urls);
		try { p.Do("RatePopup true"); }
		finally { Console.SetOut(console); }
		Assert.Contains("OpenURL: https://store.example/apps/", urls.ToString());
		Assert.True(Saver.GetBoolean("HasShared"));
		// Accepting the rating opens the store page, sets HasShared and gives 20 gold.
		Assert.Equal(gold + 20, p.Owned("gold"));

		// The muted state persists across a restart, and toggling again restores the volume.
		Play q = p.Restart();
		Assert.Equal(0, AudioListener.volume);
		q.Do("ToggleSound");
		Assert.Equal(1, AudioListener.volume);
	}
}
