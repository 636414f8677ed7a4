/*
 * Exercises the conquest features end to end by driving a Play host with text commands and reading
 * or setting the Game's non-public fields through reflection. Tests that need matchmaking to
 * succeed start a TestServer. The failure tests instead point GAME_SERVER at a free loopback port
 * with nothing started on it. Army builds a named game that can field troops, and Victory runs a
 * raid on the first target long enough for it to end. Dispose stops any server and clears
 * GAME_SERVER so the next Play chooses its own address.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// Conquest: raids, plunder, attacks at home, raids while away, wonders and prestige.
public class ConquestTests : IDisposable
{
	/// <summary>
	/// Stays null in tests that never call StartServer, which is why Dispose checks it.
	/// </summary>
	TestServer Server;

	void StartServer() { Server = new TestServer(); }

	/// <summary>
	/// This class starts nothing on this port, so every request sent to the address fails to
	/// connect.
	/// </summary>
	static string FreeLoopback() { return "http://127.0.0.1:" + TestServer.FreePort(); }

	public void Dispose()
	{
		if (Server != null) Server.Dispose();
		// Cleared so that the next Play, seeing no value, sets its own default instead of
		// inheriting this test's address.
		Environment.SetEnvironmentVariable("GAME_SERVER", null);
	}

	/// <summary>
	/// Reads a non-public instance field of p's Game by exact name; a wrong name makes GetField
	/// return null and the call throw.
	/// </summary>
	static T Get<T>(Play p, string name) { return (T)typeof(Game).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(p.Game); }
	static void Set(Play p, string name, object value) { typeof(Game).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(p.Game, value); }

	// A named game with the battle standard, barracks for the soldiers, and food to feed them.
	static Play Army(int soldiers)
	{
		Play p = Play.Named();
		Game.civData["standard"].owned = 1;
		// One barracks per ten soldiers plus one, using integer division: 50 soldiers give 6
		// barracks and 0 soldiers give 1.
		Game.civData["barracks"].owned = soldiers / 10 + 1;
		Game.civData["soldier"].owned = soldiers;
		Game.civData["barn"].owned = 20;
		Game.civData["food"].owned = 2900;
		return p;
	}

	static Play Victory()
	{
		Play p = Army(50);
		// Opens the conquest pane, waits for it, starts a raid on target 0 and waits 40, which
		// these tests rely on being enough for the battle to finish.
		p.Do("paneSelect conquest", "wait 4", "RaidButtonEvent 0", "wait 40");
		return p;
	}

	/// <summary>
	/// A 50-soldier army is matched against a Wilds civilisation and wins, leaving bodies, an
	/// active plunder control and a closed loading menu.
	/// </summary>
	[Fact]
	public void RaidFindsAMatchAndIsWonOnTheTick()
	{
		StartServer();
		Play p = Victory();
		Assert.Contains("> RAID VICTORIOUS!", p.Output.ToString());
		Assert.StartsWith("Wilds", p.Game.ConquestRaidCivName.text);
		Assert.True(p.Game.ConquestPlunderButton.transform.parent.gameObject.activeSelf);
		Assert.True(Game.civData["corpses"].owned > 0);
		Assert.False(Menus.LoadingMenu.activeSelf);
		float lost;
		// TryGetValue leaves lost at 0 when no soldier fell, so the final check covers both a
		// loss-free win and a costly one.
		Get<RaidingClass>(p, "raiding").TroopsLost.TryGetValue("soldier", out lost);
		Assert.True(p.Owned("soldier") > 0);
		// Survivors must equal 50 minus the recorded losses; for example, 7 lost leaves 43.
		Assert.Equal(50 - lost, p.Owned("soldier"));
	}

	[Fact]
	public void RaidOnTooBigACivIsDefeated()
	{
		StartServer();
		Play p = Army(20);
		// Lowering RaidTargetMax to 5 and then pressing target 1 sends 20 soldiers at a
		// civilisation too large for them; the defeat must not change the stored maximum.
		Set(p, "RaidTargetMax", 5);
		p.Do("paneSelect conquest", "wait 4", "RaidButtonEvent 1", "wait 40").CloseInfoPopups();
		Assert.Contains("Popup: Your raid was defeated!", p.Output.ToString());
		Assert.Equal(0, p.Owned("soldier"));
		// A defeat clears both sides, so no enemy troop type keeps any units either.
		Assert.Equal(0, p.Owned("esoldier") + p.Owned("earcher") + p.Owned("eknight"));
		Assert.False(Get<RaidingClass>(p, "raiding").raiding);
		Assert.Equal(5, Get<int>(p, "RaidTargetMax"));
	}

	[Fact]
	public void RaidWithoutTheServerFailsToMatch()
	{
		// No server is running, so matchmaking fails and the army and the raid flag are left as
		// they were.
		Environment.SetEnvironmentVariable("GAME_SERVER", FreeLoopback());
		Play p = Army(20);
		p.Do("paneSelect conquest", "wait 4", "RaidButtonEvent 0", "wait 10").CloseInfoPopups();
		Assert.Contains("Popup: Matchmaking failed.", p.Output.ToString());
		Assert.False(Get<RaidingClass>(p, "raiding").raiding);
		Assert.Equal(20, p.Owned("soldier"));
		Assert.False(Menus.LoadingMenu.activeSelf);
	}

	[Fact]
	public void PlunderTakesTheLootAndUnlocksTheNextTarget()
	{
		StartServer();
		Play p = Victory();
		// The loot is read before plundering so that its first entry, land, can be compared with
		// the free land afterwards.
		Req[] loot = Get<RaidingClass>(p, "raiding").plunderLoot;
		float land = p.Owned("freeLand");
		p.Do("wait 3", "PlunderButtonWasPressed", "wait 1");
		Assert.True(p.Game.PlunderMenu.activeSelf);
		Assert.Equal(land + loot[0].Amount, p.Owned("freeLand"));
		// The label shows the trophy total saved after this plunder, prefixed with a plus sign.
		Assert.Equal("+" + PlayerPrefs.GetInt("Trophies"), p.Game.PlunderTrophies.text);
		// No CrewID is set in this test, so the skulls label reads NO CLAN, unlike the clan case
		// below.
		Assert.Equal("NO CLAN", p.Game.PlunderSkulls.text);
		Assert.NotEqual(string.Empty, PlayerPrefs.GetString("Secret"));
		// After this first win, the maximum raid target stands at 1.
		Assert.Equal(1, Get<int>(p, "RaidTargetMax"));
		Assert.False(Get<RaidingClass>(p, "raiding").raiding);
	}

	[Fact]
	public void PlunderOfASmallerCivEarnsLessAndAClanEarnsSkulls()
	{
		// No raid is actually fought; the won raid is staged by setting its flags and loot
		// directly.
		Environment.SetEnvironmentVariable("GAME_SERVER", FreeLoopback());
		Play p = Play.Named();
		RaidingClass raid = Get<RaidingClass>(p, "raiding");
		// With the maximum at 2 and two earlier level-0 raids, this plunder counts as a third raid
		// on a smaller civ, so RaidsAtLevel0 reaches 3 and the maximum stays 2.
		Set(p, "RaidTargetMax", 2);
		// A CrewID is what makes skulls be awarded, along with trophies.
		PlayerPrefs.SetInt("CrewID", 7);
		PlayerPrefs.SetInt("RaidsAtLevel0", 2);
		raid.raiding = raid.victory = true;
		raid.plunderLoot = new[] { new Req("freeLand", 10) };
		p.Do("PlunderButtonWasPressed", "wait 2");
		// At most 4 trophies and 12 skulls, less the two earlier raids of this size.
		Assert.InRange(PlayerPrefs.GetInt("Trophies"), 1, 2);
		Assert.InRange(PlayerPrefs.GetInt("Skulls"), 6, 10);
		Assert.Equal(3, PlayerPrefs.GetInt("RaidsAtLevel0"));
		Assert.Equal(2, Get<int>(p, "RaidTargetMax"));
		Assert.Contains("Popup: You earn progressively less", p.Output.ToString());
	}

	[Fact]
	public void BattleTickSharesEachAttackAmongTheFoesAndLeavesCorpses()
	{
		Play p = Play.Named();
		RaidingClass raid = Get<RaidingClass>(p, "raiding");
		raid.raiding = true;
		Game.civData["soldier"].owned = 100; // attack 5, shared by the two enemy types
		Game.civData["esoldier"].owned = 1000;
		Game.civData["earcher"].owned = 1000;
		// A single direct battle step: the soldiers' shared attack kills 2 or 3 of each enemy
		// type, while the enemy's reply kills all 100 soldiers, who are all recorded in
		// TroopsLost.
		p.Game.doRaid("party", "player", "enemy");
		Assert.Equal(0, p.Owned("soldier"));
		Assert.Equal(100f, raid.TroopsLost["soldier"]);
		Assert.InRange(1000 - p.Owned("esoldier"), 2, 3);
		Assert.InRange(1000 - p.Owned("earcher"), 2, 3);
		// Corpses count every body that fell: 100 soldiers plus the enemy losses, which works out
		// to 2100 minus the enemies left.
		Assert.Equal(2100 - p.Owned("esoldier") - p.Owned("earcher"), p.Owned("corpses"));
	}

	[Fact]
	public void WolvesComeAndEatWhenNoOneDefends()
	{
		Play p = Play.Named();
		Game.civData["standard"].owned = 1;
		Game.civData["farmer"].owned = 200;
		Game.civData["food"].owned = 150;
		// ForceMob sends an attack at once; with farmers but no soldiers, the wolves reach the
		// farmers.
		p.Do("wait 1", "ForceMob", "wait 1");
		// The attackers may number 1 or 2, with a singular or plural noun, so a regex matches
		// either form.
		Assert.Matches("> [12] WOL(F|VES) ATTACKED", p.Output.ToString());
		Assert.Contains("> FARMER EATEN BY WOLF", p.Output.ToString());
		Assert.True(p.Owned("farmer") < 200);
	}

	[Fact]
	public void SoldiersFightOffTheMobAndRavagersKillStealAndBurn()
	{
		Play p = Army(40);
		Game.civData["farmer"].owned = 200;
		// With 40 soldiers the mob is beaten: no wolves are left and all 200 farmers survive.
		p.Do("wait 1", "ForceMob", "wait 1");
		Assert.Equal(0, p.Owned("wolf"));
		Assert.Equal(200, p.Owned("farmer"));

		Game.civData["wolf"].owned = 1;
		// One wolf left alone kills exactly one farmer.
		p.Game.doSlaughter(Game.civData["wolf"]);
		Assert.Equal(199, p.Owned("farmer"));

		string[] loot = { "food", "wood", "stone", "skins", "herbs", "ore", "leather", "metal", "piety" };
		foreach (string id in loot) Game.civData[id].owned = 1000;
		Game.civData["bandit"].owned = 5;
		// A single looting pass by bandits takes less than 1000 goods in total and uses up one
		// bandit.
		p.Game.doLoot(Game.civData["bandit"]);
		Assert.InRange(loot.Sum(id => p.Owned(id)), 8001, 9000);
		Assert.Equal(4, p.Owned("bandit"));

		// Every sackable building is zeroed first so that tents are the only buildings the
		// barbarians can burn.
		foreach (CivObj building in Get<System.Collections.Generic.List<CivObj>>(p, "sackable")) building.owned = 0;
		Game.civData["tent"].owned = 3;
		Game.civData["barbarian"].owned = 1000;
		float land = p.Owned("freeLand");
		// doSack is random, so it is retried up to 500 times until one tent burns; the burned tent
		// returns one unit of free land.
		for (int i = 0; i < 500 && p.Owned("tent") == 3; i++) p.Game.doSack(Game.civData["barbarian"]);
		Assert.Equal(2, p.Owned("tent"));
		Assert.Equal(land + 1, p.Owned("freeLand"));
		Assert.Contains("TENT BURNED BY BARBARIANS", p.Host.Journal());
	}

	[Fact]
	public void RaidedWhileAwayLosesWhatTheRaidersTook()
	{
		// Army(0) gives a standard and one barracks but no soldiers, so nothing defends while the
		// player is away.
		Play p = Army(0);
		Game.civData["farmer"].owned = 2000;
		Game.civData["metal"].owned = 1000;
		p.Do("wait 3");
		// Stores a pending raid record timed two hours in the past, so the next start finds the
		// raid already due.
		PlayerPrefs.SetString("NextRaidData", "1`Bob`Bobland`BB`2");
		PlayerPrefs.SetString("NextRaidTime", DateTime.Now.AddHours(-2).ToString());
		PlayerPrefs.Save();
		p = p.Restart().Do("wait 3");
		Assert.Matches("Popup: You were raided by (\\(BB\\))?Bob\\. The kingdom of Bobland killed 0 troops and stole: .*metal", p.Output.ToString());
		Assert.True(p.Owned("metal") < 1000);
		// The record is cleared once it has been applied, so the same raid cannot strike twice.
		Assert.Equal(string.Empty, PlayerPrefs.GetString("NextRaidData"));
	}

	[Fact]
	public void RaidIsFetchedThenRunInTheSession()
	{
		StartServer();
		Play p = Army(50);
		// With the server up, 50 waits are enough for the next raid to be fetched and stored, due
		// between one and three days ahead.
		p.Do("wait 50");
		Assert.Equal("0`Barbarian`Wilds``0", PlayerPrefs.GetString("NextRaidData"));
		double days = (DateTime.Parse(PlayerPrefs.GetString("NextRaidTime")) - DateTime.Now).TotalDays;
		Assert.InRange(days, 0.99, 3);
		// Zeroing the trigger makes the stored raid run within this session, where the 50 soldiers
		// defend.
		Set(p, "AsyncSessionRaidTrigger", 0);
		p.Do("wait 60");
		Assert.Contains("> YOU ARE BEING RAIDED!", p.Output.ToString());
		Assert.Contains("> YOU DEFENDED", p.Output.ToString());
	}

	[Fact]
	public void PlunderedWhileAwayDependsOnTheArmyLeft()
	{
		Play p = Play.Named();
		PlayerPrefs.SetString("NextRaidData", "1`Bob`Bobland`BB`2");
		// Loads the stored raid record; YouGotPlundered then resolves it against the current army
		// and stock.
		p.Game.GatherAsyncRaidData();
		p.Game.YouGotPlundered();
		p.Do("wait 2");
		Assert.Contains("Bob, but they came up empty!", p.Game.PopupText.text);

		// 1000 soldiers fight the raiders off, so the 100 food stays untouched.
		Game.civData["soldier"].owned = 1000;
		Game.civData["food"].owned = 100;
		p.Game.YouGotPlundered();
		Assert.Equal(100, p.Owned("food"));
		p.Do("wait 2").CloseInfoPopups();
		Assert.Contains("troops, but your army fought them off!", p.Output.ToString());
	}

	[Fact]
	public void WonderIsBuiltByLabourersAndGivesItsBonus()
	{
		Play p = Play.Named();
		foreach (string id in new[] { "barn", "woodstock", "stonestock" })
			Game.civData[id].owned = 10;
		foreach (string id in new[] { "food", "wood", "stone", "skins", "herbs", "ore", "leather", "metal", "piety" })
			Game.civData[id].owned = 1000;
		// Category 4 of the buildings pane is where startWonder is issued.
		p.Do("paneSelect buildings", "ChangeBuildingCategory 4", "startWonder");
		Game.civData["labourer"].owned = 20;
		WonderClass wonder = Get<WonderClass>(p, "wonder");
		// Progress is set just short of 100 so that one wait shows labourers working and 30 more
		// waits complete the wonder.
		wonder.progress = 99.9998f;
		p.Do("wait 1");
		Assert.True(wonder.progress > 99.9998f);
		// Stone is spent in whole multiples of 20, the number of labourers working.
		Assert.Equal(0, (1000 - p.Owned("stone")) % 20);
		p.Do("wait 30");
		Assert.True(wonder.completed);
		// When the wonder is complete, its labourers are released and none remain.
		Assert.Equal(0, p.Owned("labourer"));
		p.Do("wonderBonus food", "wait 1");
		Assert.Contains("> YOU NOW HAVE A PERMANENT BONUS TO FOOD PRODUCTION.", p.Output.ToString());
		// The chosen food bonus is shown as +10% on the food crew bonus label.
		Assert.Equal("+10%", p.Game.ResourceCrewBonusFood.text);
		p.Do("startWonder");
		// Calling startWonder again after completion does not put the wonder back into building.
		Assert.False(wonder.building);
	}

	[Fact]
	public void WonderWaitsForTheScarcestResource()
	{
		Play p = Play.Named();
		foreach (string id in new[] { "food", "wood", "stone", "skins", "herbs", "ore", "leather", "metal", "piety" })
			Game.civData[id].owned = 100;
		// Ore at 5 is the scarcest resource; two waits use only 5 stone along with all the ore,
		// and the limit label then names ore.
		Game.civData["ore"].owned = 5;
		p.Do("paneSelect buildings", "ChangeBuildingCategory 4", "startWonder");
		Game.civData["labourer"].owned = 20;
		p.Do("wait 2");
		Assert.Equal(95, p.Owned("stone"));
		Assert.Equal(0, p.Owned("ore"));
		Assert.Equal("(Required ore)", p.Game.WonderProgressLimit.text);
	}

	[Fact]
	public void PrestigeResetsTheCivAndKeepsTheWonders()
	{
		Play p = Army(20);
		// A marker value in the wonder's stone, used to check that the wonder survives prestige.
		Get<WonderClass>(p, "wonder").stone = 1;
		Services.GameServices.Scores.Clear();
		p.Do("BuildingsPrestige", "yes");
		Assert.Equal(0, p.Owned("soldier") + p.Owned("standard") + p.Owned("food"));
		Assert.Equal(100, p.Owned("gold"));
		Assert.Equal(1, Get<WonderClass>(p, "wonder").stone);
		// The score table is cleared beforehand, so exactly one prestige is counted here.
		Assert.Equal(1L, Services.GameServices.Scores["totalPrestiges"]);
	}
}
