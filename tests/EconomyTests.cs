/*
 * Checks the home economy through a Play host: taps, workers, building and upgrade timers, the
 * tick's production and deaths, goals, the journal and pane contents. Tests write counts straight
 * into the static Game.civData catalogue and then call host commands or game methods. After such
 * edits they often call UpdatePopulation so that derived totals match. Timers are never waited
 * out; TimerRunsOut moves a timer's start back past its total so that the next tick treats the
 * timer as done.
 */
using System;
using UnityEngine;
using Xunit;

// The home economy: gathering, workers, jobs, buildings, upgrades, the tick, goals and panes.
public class EconomyTests
{
	/// <summary>
	/// Looks up an entry in the shared static catalogue; p plays no part in the lookup.
	/// </summary>
	static CivObj Obj(Play p, string id) { return Game.civData[id]; }

	// Lets the device clock run past a running timer, as the real time a player waits would.
	static void TimerRunsOut(Play p, string id) { Obj(p, id).DurationStart = Obj(p, id).DurationStart.AddSeconds(-Obj(p, id).DurationTotal - 1); }

	// Room for that many people; a civilisation with nobody yet is content.
	static void Housing(Play p, int tents) { Obj(p, "tent").owned = tents; p.Game.UpdatePopulation(); p.Game.UpdateHappiness(); }

	[Fact]
	public void TapAddsTheTapAmountAndShowsWhatReallyFitUnderTheLimit()
	{
		Play p = Play.Named();
		Obj(p, "wood").owned = 0;
		// A plain tap gives 1 wood, and owning civilservice makes the next tap give 10 more.
		p.Do("increment wood");
		Assert.Equal(1, p.Owned("wood"));
		Obj(p, "civilservice").owned = 1;
		p.Do("increment wood");
		Assert.Equal(11, p.Owned("wood"));
		// Three below the limit, a 10-wood tap is capped at the limit, and the shown row reports
		// only the +3 that fit.
		Obj(p, "wood").owned = Obj(p, "wood").limit() - 3;
		p.Do("increment wood", "show");
		Assert.Equal(Obj(p, "wood").limit(), p.Owned("wood"));
		Assert.Contains("Plus: +3", p.Output.ToString());
	}

	[Fact]
	public void SpecialResourceFoundWhileGatheringIsLogged()
	{
		Play p = Play.Named();
		float skins = p.Owned("skins");
		// Forces the special find so that a food tap also yields exactly one skin.
		typeof(Game).GetField("ForceSpecialResource", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(p.Game, true);
		p.Do("increment food");
		Assert.Equal(skins + 1, p.Owned("skins"));
		Assert.Contains("> FOUND SKIN WHILE FORAGING", p.Output.ToString());
	}

	[Fact]
	public void WorkersCostRisingFoodAndAreLimitedByHousing()
	{
		Play p = Play.Named();
		Housing(p, 3);
		Obj(p, "food").owned = 1000;
		// An increment of 10 with housing for only 3 spawns 3 workers, paid at calcWorkerCost(3,
		// 0).
		p.Do("ChangeIncrement 10", "SpawnPopulation");
		Assert.Equal(3, p.Owned("unemployed"));
		Assert.Equal(1000 - p.Game.calcWorkerCost(3, 0), p.Owned("food"));
		// Cost rises with the second argument, so the same one worker costs more at 100 than at 0.
		Assert.True(p.Game.calcWorkerCost(1, 100) > p.Game.calcWorkerCost(1, 0));
		Obj(p, "food").owned = 0;
		Housing(p, 10);
		// With no food, no worker spawns even though there is room for 10.
		p.Do("ChangeIncrement 1", "SpawnPopulation");
		Assert.Equal(3, p.Owned("unemployed"));
	}

	[Fact]
	public void RowButtonsMoveTheQuantityChosenByTheIncrement()
	{
		Play p = Play.Named();
		Housing(p, 20);
		Obj(p, "unemployed").owned = 20;
		p.Game.UpdatePopulation();
		// At increment 10, plus moves ten unemployed into farming; at increment 1, minus moves one
		// back.
		p.Do("paneSelect population", "ChangeIncrement 10", "plus farmer");
		Assert.Equal(10, p.Owned("farmer"));
		Assert.Equal(10, p.Owned("unemployed"));
		p.Do("ChangeIncrement 1", "minus farmer");
		Assert.Equal(9, p.Owned("farmer"));
		Assert.Equal(11, p.Owned("unemployed"));
	}

	[Fact]
	public void BuildingIsPaidTimedAndOwnedOnTheTickAfterItsTimer()
	{
		Play p = Play.Named();
		Obj(p, "tent").owned = 1;
		Obj(p, "wood").owned = 100;
		Obj(p, "skins").owned = 100;
		// Ordering 10 tents pays at once but starts a timer, so the count stays at 1 until the
		// timer ends.
		p.Do("paneSelect buildings", "ChangeIncrement 10", "wait 1", "plus tent", "wait 1", "show");
		Assert.Equal(1, p.Owned("tent"));
		Assert.True(p.Owned("wood") < 100);
		Assert.True(Obj(p, "tent").Duration() > 0);
		Assert.Matches("Row tent: \\+1 MAX POPULATION \\| TENTS \\| 1 \\| .* timer \\d+s", p.Output.ToString());
		TimerRunsOut(p, "tent");
		p.Do("wait 1");
		// The tick after the timer ends adds the whole order of 10 in one step.
		Assert.Equal(11, p.Owned("tent"));
		Assert.Contains("> +10 TENTS", p.Output.ToString());
		// Buildings are not salable in the catalogue: their minus button stays off.
		Assert.False(p.Game.Rows["tent"].PurchaseButtonN.interactable);
	}

	[Fact]
	public void RunningTimerIsFinishedWithGoldAfterAConfirmOverFortyGold()
	{
		Play p = Play.Named();
		Obj(p, "tent").owned = 30;
		Obj(p, "wood").owned = 10000;
		Obj(p, "skins").owned = 10000;
		p.Do("paneSelect buildings", "ChangeIncrement 100", "wait 1", "plus tent");
		CivObj tent = Obj(p, "tent");
		// Three seconds pass so some time is left, and DurationCost then holds the gold needed to
		// finish.
		tent.DurationStart = tent.DurationStart.AddSeconds(-3);
		p.Do("wait 1").CloseInfoPopups();
		int cost = tent.DurationCost;
		Obj(p, "gold").owned = cost;
		p.Do("ChangeIncrement 1", "plus tent");
		// Finishing for more than 40 gold asks for confirmation first; a cheaper finish goes
		// through on the click alone.
		if (cost > 40)
		{
			Assert.Contains("Would you like to finish this project for " + cost + " gold?", p.Output.ToString());
			p.Do("yes");
		}
		// All the gold given is spent, the timer clears and the tent count rises past 30.
		Assert.Equal(0, p.Owned("gold"));
		Assert.Equal(0, tent.Duration());
		Assert.True(tent.owned > 30);
	}

	[Fact]
	public void TooLittleGoldToFinishLeadsToTheTradePane()
	{
		Play p = Play.Named();
		Obj(p, "wood").owned = 100;
		Obj(p, "skins").owned = 100;
		Obj(p, "tent").owned = 1;
		p.Do("paneSelect buildings", "ChangeIncrement 10", "wait 1", "plus tent");
		Obj(p, "tent").DurationStart = Obj(p, "tent").DurationStart.AddSeconds(-3);
		// Stretching the timer by 100 s makes finishing cost more than the zero gold owned.
		Obj(p, "tent").DurationTotal += 100;
		p.Do("wait 1").CloseInfoPopups();
		Obj(p, "gold").owned = 0;
		p.Do("plus tent");
		Assert.Contains("Not enough gold. Would you like to get more now?", p.Output.ToString());
		// Answering yes switches from the buildings pane to the trade pane.
		p.Do("yes");
		Assert.True(p.Game.TradePane.activeSelf);
		Assert.False(p.Game.BuildingsPane.activeSelf);
	}

	[Fact]
	public void UpgradeTakesEffectWhenItsTimerEnds()
	{
		Play p = Play.Named();
		// Grants every listed requirement and prerequisite of civilservice; the ?? operator covers
		// a list that is null.
		foreach (Req r in Obj(p, "civilservice").require ?? new Req[0]) Obj(p, r.id).owned = r.Amount;
		foreach (Req r in Obj(p, "civilservice").prereqs ?? new Req[0]) Obj(p, r.id).owned = r.Amount;
		p.Do("paneSelect upgrades", "wait 1", "plus civilservice", "wait 1");
		// The upgrade may complete within one wait or may run a timer; both paths must end with it
		// owned.
		if (Obj(p, "civilservice").owned == 0)
		{
			TimerRunsOut(p, "civilservice");
			p.Do("wait 1");
		}
		Assert.Equal(1, p.Owned("civilservice"));
		Obj(p, "food").owned = 0;
		p.Do("increment food");
		// Once civilservice is owned, a single food tap gives 10.
		Assert.Equal(10, p.Owned("food"));
	}

	[Fact]
	public void TheTickProducesConvertsAndStarves()
	{
		Play p = Play.Named();
		Housing(p, 200);
		Obj(p, "food").owned = 100;
		Obj(p, "farmer").owned = 100;
		p.Game.UpdatePopulation();
		// 100 farmers raise food above 100 within three waits.
		p.Do("wait 3");
		Assert.True(p.Owned("food") > 100);
		Obj(p, "food").owned = 10000;
		Obj(p, "blacksmith").owned = 5;
		Obj(p, "ore").owned = 100;
		Obj(p, "cleric").owned = 5;
		p.Game.UpdatePopulation();
		p.Do("wait 3");
		// Blacksmiths turn ore into metal and clerics produce piety during the same waits.
		Assert.True(p.Owned("metal") > 0 && p.Owned("ore") < 100);
		Assert.True(p.Owned("piety") > 0);
		Obj(p, "farmer").owned = 0;
		Obj(p, "unemployed").owned = 10;
		// With negative food and no farmers, unemployed people starve, leaving corpses and a log
		// line.
		Obj(p, "food").owned = -1;
		p.Game.UpdatePopulation();
		p.Do("wait 1");
		Assert.True(p.Owned("unemployed") < 10);
		Assert.True(p.Owned("corpses") > 0);
		Assert.Contains("STARVED TO DEATH", p.Output.ToString());
	}

	[Fact]
	public void HealersCureClericsBuryAndMoodScalesProduction()
	{
		Play p = Play.Named();
		Housing(p, 100);
		Obj(p, "food").owned = 10000;
		Obj(p, "farmer").owned = 20;
		Obj(p, "farmer").ill = 5;
		Obj(p, "healer").owned = 10;
		Obj(p, "herbs").owned = 100;
		Obj(p, "cleric").owned = 5;
		Obj(p, "corpses").owned = 3;
		// DigGraves(1) runs before the tick, and with clerics present the 3 corpses are all
		// buried.
		p.Game.DigGraves(1);
		p.Game.UpdatePopulation();
		p.Do("wait 2");
		Assert.True(Obj(p, "farmer").ill < 5 && p.Owned("herbs") < 100);
		Assert.Equal(0, p.Owned("corpses"));
		// doFarmers runs on either side of mood(-0.5) so net food can be compared: lower mood
		// yields less.
		p.Game.doFarmers();
		float content = Obj(p, "food").net;
		p.Game.mood(-0.5f);
		p.Game.doFarmers();
		Assert.True(Obj(p, "food").net < content);
	}

	[Fact]
	public void StorageCapHoldsOnTheTick()
	{
		Play p = Play.Named();
		Housing(p, 100);
		Obj(p, "farmer").owned = 50;
		p.Game.UpdatePopulation();
		// Food starting at its limit stays exactly at the limit through three waits while 50
		// farmers produce.
		Obj(p, "food").owned = Obj(p, "food").limit();
		p.Do("wait 3");
		Assert.Equal(Obj(p, "food").limit(), p.Owned("food"));
	}

	[Fact]
	public void GoalsAdvanceAndLevelsPayGold()
	{
		Play p = Play.Named();
		Assert.Contains("TAP THE FOOD, WOOD, OR STONE", p.Game.ProfileGoalText.text);
		float gold = p.Owned("gold");
		// Sixty food taps are enough to finish the first goal and level up, which pays 2 gold.
		for (int i = 0; i < 60; i++) p.Do("increment food");
		Assert.DoesNotContain("TAP THE FOOD, WOOD, OR STONE", p.Game.ProfileGoalText.text);
		Assert.Contains("> LEVELED UP! +2 GOLD!", p.Output.ToString());
		Assert.True(p.Owned("gold") >= gold + 2);
	}

	[Fact]
	public void JournalKeepsTheNewestLines()
	{
		Play p = Play.Named();
		for (int i = 0; i < 120; i++) p.Game.TickerLog("line " + i);
		Assert.Equal("LINE 119", p.Host.Journal()[p.Host.Journal().Count - 1]);
		Assert.DoesNotContain("LINE 0", p.Host.Journal());
	}

	[Fact]
	public void PanesShowTheirRows()
	{
		Play p = Play.Named();
		p.Do("paneSelect buildings", "show");
		Assert.Contains("Row tent:", p.Output.ToString());
		p.Do("paneSelect upgrades");
		// Switching to the upgrades pane hides building rows and shows upgrade rows.
		Assert.False(p.Game.Rows["tent"].Row.activeInHierarchy);
		Assert.True(p.Game.Rows["masonry"].Row.activeInHierarchy);
	}
}
