/*
 * Game-wide helpers driven by timers and list callbacks. Small methods are handed to List.ForEach
 * to tick timed purchases, clamp resources and tally population. Closure classes carry a shared
 * context object into delegates for purchase buttons, counting and fights. GameTick runs once per
 * second: it runs the production and combat steps, refreshes the UI, advances the counters that
 * gate crew, chat and board requests, and starts CheckAsyncRaid. Other coroutines check server
 * time after a pause, update name popups and pulse notification icons every frame, and schedule
 * raids from a server reply kept in Saver.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityEngine.UI;
using System.Runtime.CompilerServices;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;
using UnityScript.Lang;

public partial class Game : MonoBehaviour
{
	/// <summary>
	/// Localized requirement lines: the suffix names the language, and each method returns a fixed
	/// string.
	/// </summary>
	internal string ArcheryRangeNeedJa()
	{
		return "必要とする: 射手";
	}

	internal string ArcheryRangeNeedRu()
	{
		return "нужно: тир";
	}

	internal string ArcheryRangeNeedZh()
	{
		return "需求: 射箭范围";
	}

	/// <summary>
	/// Knight combat modifier: 0.21 on top of calcCombatMods, so a mods total of 0.1 gives 0.31.
	/// </summary>
	internal float CombatModsWithKnightBase()
	{
		return 0.21f + calcCombatMods();
	}

	internal float ArmoryCapacity()
	{
		float result = civData["armory"].owned;
		// Gives five capacity per armory up to 199,999,999 armories. Above that, a fixed cap of
		// about 999,999,998 is returned instead. Example: 10 armories give 50.
		return (!(result <= 199999999f)) ? 9.99999998E+08f : (result * 5f);
	}

	internal string ArmoryNeedEn()
	{
		return "Require armories";
	}

	internal string ArmoryNeedDe()
	{
		return "benötigen Waffenkammern";
	}

	internal string ArmoryNeedEs()
	{
		return "Necessito: armerías";
	}

	internal string ArmoryNeedFr()
	{
		return "besoin: arsenaux";
	}

	internal string ArmoryNeedJa()
	{
		return "必要とする: 騎士";
	}

	internal string ArmoryNeedRu()
	{
		return "нужно: оружейные";
	}

	internal string ArmoryNeedZh()
	{
		return "需求: 兵工厂";
	}

	/// <summary>
	/// Dragons start from a base of 50 plus the shared modifiers, against 0.21 for knights.
	/// </summary>
	internal float CombatModsWithDragonBase()
	{
		return 50f + calcCombatMods();
	}

	internal float CaveCount()
	{
		return civData["cave"].owned;
	}

	internal string CaveNeedEn()
	{
		return "Require caves";
	}

	internal string CaveNeedDe()
	{
		return "benötigen Höhlen";
	}

	internal string CaveNeedEs()
	{
		return "Necessito: cuevas";
	}

	internal string CaveNeedFr()
	{
		return "besoin: grottes";
	}

	internal string CaveNeedJa()
	{
		return "必要とする: ドラゴン";
	}

	internal string CaveNeedRu()
	{
		return "нужно: лагеря";
	}

	internal string CaveNeedZh()
	{
		return "需求: 洞穴";
	}

	/// <summary>
	/// Advances goal 24 and submits the owned dragons, truncated to an int, to the "totalDragons"
	/// board.
	/// </summary>
	internal void ReportDragonScore()
	{
		AdvanceGoal(24);
		Menus.HighScore("totalDragons", (int)civData["dragon"].owned);
	}

	internal float SoldierEfficiency()
	{
		return civData["soldier"].efficiency();
	}

	internal float ArcherEfficiency()
	{
		return civData["archer"].efficiency();
	}

	internal float KnightEfficiency()
	{
		return civData["knight"].efficiency();
	}

	internal float DragonEfficiency()
	{
		return civData["dragon"].efficiency();
	}

	/// <summary>
	/// Each pack button sends its own product id, "gold0" to "gold4", to Menu.Purchase.
	/// </summary>
	internal void PurchaseGoldPack0()
	{
		Menu.Purchase("gold0");
	}

	internal void PurchaseGoldPack1()
	{
		Menu.Purchase("gold1");
	}

	internal void PurchaseGoldPack2()
	{
		Menu.Purchase("gold2");
	}

	internal void PurchaseGoldPack3()
	{
		Menu.Purchase("gold3");
	}

	internal void PurchaseGoldPack4()
	{
		Menu.Purchase("gold4");
	}

	/// <summary>
	/// Called for each HaveTimers entry on every GameTick, and elements with nothing queued are
	/// skipped. While Duration() is positive, the cost display is updated. Once it reaches zero,
	/// the queued DurationQuantity is completed through FinishPurchase.
	/// </summary>
	internal void TickDuration(CivObj elem)
	{
		if (elem.DurationQuantity > 0)
		{
			if (elem.Duration() > 0)
				UpdateDurationCost(elem);
			else
				FinishPurchase(elem, elem.DurationQuantity);
		}
	}

	/// <summary>
	/// An attacker with nothing owned does nothing. Defenders are the player combatants that
	/// getCombatants returns for the attacker's place, falling back to the party. With none at
	/// either, the attacker wins outright; otherwise it fights each defender in turn.
	/// </summary>
	internal void StartAttack(CivObj attacker)
	{
		if (!(attacker.owned > 0))
			return;
		var combatants = getCombatants(attacker.place, "player");
		if (combatants.Count == 0)
			combatants = getCombatants("party", "player");
		if (combatants.Count == 0)
			attacker.onWin();
		else
			foreach (var defender in combatants)
					doFight(attacker, defender);
	}

	/// <summary>
	/// Zeroes owned and returns the assigned value, always 0.
	/// </summary>
	internal int ResetOwnedCount(CivObj elem)
	{
		return (int)(elem.owned = 0);
	}

	internal int ResetOwnedTotal(CivObj elem)
	{
		return (int)(elem.owned = 0);
	}

	/// <summary>
	/// Run for each resource once per GameTick, after production. An amount over limit() is cut to
	/// the limit and fires the "Cap" tutorial. Example: 120 owned with a limit of 100 becomes 100.
	/// </summary>
	internal void EnforceLimit(CivObj elem)
	{
		if (!(elem.owned <= elem.limit()))
		{
			elem.owned = elem.limit();
			TutorialTrigger("Cap");
		}
	}

	/// <summary>
	/// The twenty slot handlers pass fixed indices 0 to 19, one per kick button, to
	/// CrewKickButtonEvent.
	/// </summary>
	internal void KickCrewSlot0()
	{
		CrewKickButtonEvent(0);
	}

	internal void KickCrewSlot1()
	{
		CrewKickButtonEvent(1);
	}

	internal void KickCrewSlot2()
	{
		CrewKickButtonEvent(2);
	}

	internal void KickCrewSlot3()
	{
		CrewKickButtonEvent(3);
	}

	internal void KickCrewSlot4()
	{
		CrewKickButtonEvent(4);
	}

	internal void KickCrewSlot5()
	{
		CrewKickButtonEvent(5);
	}

	internal void KickCrewSlot6()
	{
		CrewKickButtonEvent(6);
	}

	internal void KickCrewSlot7()
	{
		CrewKickButtonEvent(7);
	}

	internal void KickCrewSlot8()
	{
		CrewKickButtonEvent(8);
	}

	internal void KickCrewSlot9()
	{
		CrewKickButtonEvent(9);
	}

	internal void KickCrewSlot10()
	{
		CrewKickButtonEvent(10);
	}

	internal void KickCrewSlot11()
	{
		CrewKickButtonEvent(11);
	}

	internal void KickCrewSlot12()
	{
		CrewKickButtonEvent(12);
	}

	internal void KickCrewSlot13()
	{
		CrewKickButtonEvent(13);
	}

	internal void KickCrewSlot14()
	{
		CrewKickButtonEvent(14);
	}

	internal void KickCrewSlot15()
	{
		CrewKickButtonEvent(15);
	}

	internal void KickCrewSlot16()
	{
		CrewKickButtonEvent(16);
	}

	internal void KickCrewSlot17()
	{
		CrewKickButtonEvent(17);
	}

	internal void KickCrewSlot18()
	{
		CrewKickButtonEvent(18);
	}

	internal void KickCrewSlot19()
	{
		CrewKickButtonEvent(19);
	}

	/// <summary>
	/// Each of these filters refreshes a purchase row only when the element has its subtype or
	/// place.
	/// </summary>
	internal void RefreshSubTypeRow(CivObj elem)
	{
		if (elem.subType == "normal" || elem.subType == "land")
			updatePurchaseRow(elem);
	}

	internal void RefreshHomeRow(CivObj elem)
	{
		if (elem.place == "home")
			updatePurchaseRow(elem);
	}

	internal void RefreshPartyRow(CivObj elem)
	{
		if (elem.place == "party")
			updatePurchaseRow(elem);
	}

	internal void RefreshWonderRow(CivObj elem)
	{
		if (elem.place == "wonder")
			updatePurchaseRow(elem);
	}

	/// <summary>
	/// Adds the ill counts of player-aligned elements onto population.totalSick; it never resets
	/// the total itself.
	/// </summary>
	internal void AccumulateSick(CivObj elem)
	{
		if (elem.alignment == "player")
			population.totalSick += elem.ill;
	}

	/// <summary>
	/// Vulnerable elements and labourers count as healthy, and the sum is truncated to an int after
	/// each addition.
	/// </summary>
	internal void CountHealthy(CivObj elem)
	{
		if (elem.vulnerable() || elem.id == "labourer")
			population.healthy = (int)(population.healthy + elem.owned);
	}

	/// <summary>
	/// Adds owned for player units of the normal subtype that are in the party and are not
	/// mechanical.
	/// </summary>
	internal void CountCurrent(CivObj elem)
	{
		if (elem.alignment == "player" && elem.subType == "normal" && elem.place == "party" && elem.species != "mechanical")
			population.current = (int)(population.current + elem.owned);
	}

	/// <summary>
	/// Shared box for the row a purchase button belongs to. CheatCommand and the plus and minus
	/// actions keep this box, so they read PurchaseRow when clicked, not when created.
	/// </summary>
	[Serializable]
	internal class PurchaseContext
	{
		internal RowData PurchaseRow;

		public PurchaseContext()
		{
		}
	}

	/// <summary>
	/// Counter shared with ActiveCounter, which counts elements whose civData entry has owned above
	/// zero.
	/// </summary>
	[Serializable]
	internal class ActiveTally
	{
		internal int ActiveCount;

		public ActiveTally()
		{
		}
	}

	/// <summary>
	/// Filled by OwnedSummer: land subtypes go to LandTotal and everything else to OtherTotal.
	/// </summary>
	[Serializable]
	internal class OwnedTotals
	{
		internal int OtherTotal;

		internal int LandTotal;

		public OwnedTotals()
		{
		}
	}

	/// <summary>
	/// Updated by RowRefresher. IdleCount rises for each element with owned above zero, and the
	/// first such element clears AllIdle. AllIdle starts false unless the caller sets it.
	/// </summary>
	[Serializable]
	internal class IdleTracker
	{
		internal int IdleCount;

		internal bool AllIdle;

		public IdleTracker()
		{
		}
	}

	/// <summary>
	/// Filter keys for AlignmentPlaceMatch and AltAlignmentPlaceMatch, and the defender list that
	/// CombatantSpriteKiller walks.
	/// </summary>
	[Serializable]
	internal class FilterGroup
	{
		internal List<CivObj> Members;

		internal string PlaceName;

		internal string AltAlignment;

		internal string Alignment;

		public FilterGroup()
		{
		}
	}

	/// <summary>
	/// Object-typed keys, compared through RuntimeServices.EqualityOperator in CombatantFilter.
	/// </summary>
	[Serializable]
	internal class CombatantFilterArgs
	{
		internal object PlaceValue;

		internal object AlignmentValue;

		public CombatantFilterArgs()
		{
		}
	}

	[Serializable]
	internal class AttackContext
	{
		internal CivObj Attacker;

		public AttackContext()
		{
		}
	}

	[Serializable]
	internal class FighterHolder
	{
		internal CivObj Fighter;

		public FighterHolder()
		{
		}
	}

	[Serializable]
	internal class CheatCommand
	{
		internal Game.PurchaseContext CommandSource;

		internal Game CommandOwner;

		public CheatCommand(Game.PurchaseContext source, Game owner)
		{
			CommandSource = source;
			CommandOwner = owner;
		}

		/// <summary>
		/// Reads the row's object id at click time and passes it to Game.Cheat.
		/// </summary>
		public void Invoke()
		{
			CommandOwner.Cheat(CommandSource.PurchaseRow.Obj.id);
		}
	}

	[Serializable]
	internal class PurchasePlusAction
	{
		internal Game.PurchaseContext PurchaseSource;

		internal Game PurchaseOwner;

		public PurchasePlusAction(Game.PurchaseContext source, Game owner)
		{
			PurchaseSource = source;
			PurchaseOwner = owner;
		}

		/// <summary>
		/// Buys the row's plus quantity; the minus action below uses PurchaseQuantityN instead.
		/// </summary>
		public void Invoke()
		{
			PurchaseOwner.doPurchase(PurchaseSource.PurchaseRow.Obj, PurchaseSource.PurchaseRow.PurchaseQuantityP);
		}
	}

	[Serializable]
	internal class PurchaseMinusAction
	{
		internal Game PurchaseOwner;

		internal Game.PurchaseContext PurchaseSource;

		public PurchaseMinusAction(Game owner, Game.PurchaseContext source)
		{
			PurchaseOwner = owner;
			PurchaseSource = source;
		}

		public void Invoke()
		{
			PurchaseOwner.doPurchase(PurchaseSource.PurchaseRow.Obj, PurchaseSource.PurchaseRow.PurchaseQuantityN);
		}
	}

	[Serializable]
	internal class ActiveCounter
	{
		internal Game.ActiveTally Counter;

		public ActiveCounter(Game.ActiveTally counter)
		{
			Counter = counter;
		}

		/// <summary>
		/// Looks the element up in civData by id, so the owned value of that shared entry is what
		/// counts.
		/// </summary>
		public void Invoke(CivObj elem)
		{
			if (!(Game.civData[elem.id].owned <= 0f))
				Counter.ActiveCount++;
		}
	}

	[Serializable]
	internal class OwnedSummer
	{
		internal Game.OwnedTotals Totals;

		public OwnedSummer(Game.OwnedTotals totals)
		{
			Totals = totals;
		}

		/// <summary>
		/// Each addition is truncated to an int. Example: two land elements owning 2.5 each give 2,
		/// then 4, not 5.
		/// </summary>
		public void Invoke(CivObj elem)
		{
			if (elem.subType == "land")
				Totals.LandTotal = (int)(Totals.LandTotal + elem.owned);
			else
				Totals.OtherTotal = (int)(Totals.OtherTotal + elem.owned);
		}
	}

	[Serializable]
	internal class RowRefresher
	{
		internal Game.IdleTracker Tracker;

		internal Game RowOwner;

		public RowRefresher(Game.IdleTracker tracker, Game owner)
		{
			Tracker = tracker;
			RowOwner = owner;
		}

		/// <summary>
		/// Refreshes the row of every element and tracks the owned ones as it goes.
		/// </summary>
		public void Invoke(CivObj elem)
		{
			RowOwner.updatePurchaseRow(elem);
			if (!(elem.owned <= 0f))
			{
				Tracker.AllIdle = false;
				Tracker.IdleCount++;
			}
		}
	}

	[Serializable]
	internal class AlignmentPlaceMatch
	{
		internal Game.FilterGroup FilterKeys;

		public AlignmentPlaceMatch(Game.FilterGroup keys)
		{
			FilterKeys = keys;
		}

		/// <summary>
		/// Alignment and place must both match, and place is compared only if alignment matched.
		/// </summary>
		public bool Invoke(CivObj elem)
		{
			bool result = elem.alignment == FilterKeys.Alignment;
			if (result)
			{
				result = elem.place == FilterKeys.PlaceName;
			}
			return result;
		}
	}

	[Serializable]
	internal class AltAlignmentPlaceMatch
	{
		internal Game.FilterGroup AltFilterKeys;

		public AltAlignmentPlaceMatch(Game.FilterGroup keys)
		{
			AltFilterKeys = keys;
		}

		/// <summary>
		/// Same test as the match above, but against the alternate alignment key.
		/// </summary>
		public bool Invoke(CivObj elem)
		{
			bool result = elem.alignment == AltFilterKeys.AltAlignment;
			if (result)
			{
				result = elem.place == AltFilterKeys.PlaceName;
			}
			return result;
		}
	}

	[Serializable]
	internal class FightInvoker
	{
		internal Game.FighterHolder Holder;

		internal Game FightOwner;

		public FightInvoker(Game.FighterHolder holder, Game owner)
		{
			Holder = holder;
			FightOwner = owner;
		}

		public void Invoke(CivObj defender)
		{
			FightOwner.doFight(Holder.Fighter, defender);
		}
	}

	[Serializable]
	internal class CombatantSpriteKiller
	{
		internal Game FightOwner;

		internal Game.FilterGroup Groups;

		public CombatantSpriteKiller(Game owner, Game.FilterGroup groups)
		{
			FightOwner = owner;
			Groups = groups;
		}

		/// <summary>
		/// A new holder per attacker gives each FightInvoker its own fighter. Every attacker then
		/// fights every member of Groups.Members.
		/// </summary>
		public void Invoke(CivObj attacker)
		{
			Game.FighterHolder holder = new Game.FighterHolder();
			holder.Fighter = attacker;
			Groups.Members.ForEach(new FightInvoker(holder, FightOwner).Invoke);
		}
	}

	[Serializable]
	internal class AttackCallback
	{
		internal Game.AttackContext Holder;

		internal Game FightOwner;

		public AttackCallback(Game.AttackContext holder, Game owner)
		{
			Holder = holder;
			FightOwner = owner;
		}

		public void Invoke(CivObj defender)
		{
			FightOwner.doFight(Holder.Attacker, defender);
		}
	}

	[Serializable]
	internal class CombatantFilter
	{
		internal Game.CombatantFilterArgs Args;

		public CombatantFilter(Game.CombatantFilterArgs args)
		{
			Args = args;
		}

		/// <summary>
		/// A unit qualifies only if its alignment and place match the keys, it is a combatant and
		/// it owns more than zero. Each check runs only if the one before it passed.
		/// </summary>
		public bool Invoke(CivObj elem)
		{
			bool result = RuntimeServices.EqualityOperator(elem.alignment, Args.AlignmentValue);
			if (result)
			{
				result = RuntimeServices.EqualityOperator(elem.place, Args.PlaceValue);
			}
			if (result)
			{
				result = elem.isCombatant;
			}
			if (result)
			{
				result = elem.owned > 0f;
			}
			return result;
		}
	}

	[Serializable]
	internal sealed class GameTickGenerator : Boo.Lang.GenericGenerator<WaitForSeconds>
	{
		internal Game OwnerGame;

		public GameTickGenerator(Game owner)
		{
			OwnerGame = owner;
		}

		public override IEnumerator<WaitForSeconds> GetEnumerator()
		{
			return new GameTickEnumerator(OwnerGame);
		}

		[Serializable]
		internal sealed class GameTickEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
		{
			internal Game OwnerGame;

			public GameTickEnumerator(Game owner)
			{
				OwnerGame = owner;
			}

			/// <summary>
			/// The enumerator never enters state 1, so it repeats every second until stopped. The
			/// steps run in a fixed order: timed purchases, the worker and combat steps, resource
			/// clamping, UI refresh, then counters, saves and grants set through the tune values.
			/// </summary>
			public override bool MoveNext()
			{
				if (_state == 1)
					return false;
				OwnerGame.HaveTimers.ForEach(CompilerGenerated.CivObjHandlerAdapter.Adapt(new CompilerGenerated.CivObjAction(OwnerGame.TickDuration)));
				OwnerGame.doFarmers();
				OwnerGame.doWoodcutters();
				OwnerGame.doMiners();
				OwnerGame.doBlacksmiths();
				OwnerGame.doTanners();
				OwnerGame.doClerics();
				OwnerGame.DoStarve();
				OwnerGame.doMobs();
				OwnerGame.doRaid("party", "player", "enemy");
				OwnerGame.KillSprites();
				OwnerGame.doGraveyards();
				OwnerGame.doHealers();
				OwnerGame.doCorpses();
				OwnerGame.doLabourers();
				// Clamping comes after every production step of this tick and before
				// UpdateResourceTotals.
				OwnerGame.resourceData.ForEach(CompilerGenerated.CivObjHandlerAdapter.Adapt(new CompilerGenerated.CivObjAction(OwnerGame.EnforceLimit)));
				OwnerGame.tickTraders();
				OwnerGame.UpdateResourceTotals();
				OwnerGame.UpdateUpgrades();
				// Building rows refresh only while the buildings pane is shown.
				if (OwnerGame.ActivePane == "buildings")
					OwnerGame.UpdateBuildingRows();
				OwnerGame.UpdatePopulationUI();
				OwnerGame.UpdateRaidMenu();
				OwnerGame.UpdateWonder();
				OwnerGame.UpdateTower();
				// These counters count ticks. CheckCrew waits for 60 and ChatRefresh for more than
				// 30 before sending.
				OwnerGame.TimeSinceLastCrewButton += 1;
				OwnerGame.LastConquestBoardUpdate += 1;
				OwnerGame.LastCareerBoardUpdate += 1;
				OwnerGame.LastTowerBoardUpdate += 1;
				OwnerGame.LastCrewChatUpdate += 1;
				// The countdown is floored at 0.
				OwnerGame.ConquestSecondsRemaining -= 1;
				if (OwnerGame.ConquestSecondsRemaining < 0)
					OwnerGame.ConquestSecondsRemaining = 0;
				OwnerGame.CrewUpdateConquestSecondsRemaining();
				// A nonzero TuneConquestWeek whose rounded value differs from the saved week
				// resets Skulls and stores that week. Example: a tune of 12.4 rounds to 12; with
				// 11 saved, Skulls go to 0 and 12 is saved.
				if (Menus.Tune("TuneConquestWeek") != 0f && Mathf.Round(Menus.Tune("TuneConquestWeek")) != Saver.GetInt("ConquestWeek"))
				{
					Saver.Set("Skulls", 0);
					Saver.Set("ConquestWeek", (int)Mathf.Round(Menus.Tune("TuneConquestWeek")));
				}
				if (OwnerGame.population.current >= 20f)
					Game.Menu.Achievement("growing", 100f);
				if (OwnerGame.population.current >= 100000f)
					Game.Menu.Achievement("metropolis", 100f);
				if (!(Game.civData["piety"].owned < 10000f))
					Game.Menu.Achievement("pious", 100f);
				OwnerGame.SaveCounter += 1;
				OwnerGame.MasterCounter += 1;
				OwnerGame.TimeSinceLastAd += 1;
				OwnerGame.TimeSinceLastRewardedVideo += 1;
				OwnerGame.AsyncRaidDataGrabCounter += 1;
				OwnerGame.AsyncSessionRaidCounter += 1;
				OwnerGame.RaidButtonsActiveTime += 1;
				OwnerGame.PopulationLeaderboardCounter += 1;
				// The counter rises to 121 and then resets, so population is submitted every 121
				// ticks, in thousands rounded up: 2500 people report 3.
				if (OwnerGame.PopulationLeaderboardCounter > 120)
				{
					OwnerGame.PopulationLeaderboardCounter = 0;
					Menus.HighScore("totalPopulation", (int)Mathf.Ceil(OwnerGame.population.current / 1000f));
				}
				// SaveGame runs on any tick where SaveCounter is above 1.
				if (OwnerGame.SaveCounter > 1)
					OwnerGame.SaveGame();
				// Prestiges are reported once, on tick 20 of MasterCounter, and the saved flag
				// stops later reports.
				if (OwnerGame.MasterCounter == 20 && !Saver.GetBoolean("ReportedPrestiges") && OwnerGame.TotalWonders() > 0)
				{
					Saver.Set("ReportedPrestiges", true);
					Menus.HighScore("totalPrestiges", OwnerGame.TotalWonders());
				}
				if (!OwnerGame.MenuMusic.isPlaying)
					OwnerGame.PlayNewSong(false);
				// A CheckAsyncRaid starts every tick, and its own counters decide whether it does
				// anything.
				OwnerGame.StartCoroutine(OwnerGame.CheckAsyncRaid(false));
				// Stone granted through the tune is added once. The tune and its saved copy are
				// then zeroed and saved at once so the grant is not applied again.
				if (!(Menus.Tune("TuneStoneAdded") <= 0f))
				{
					Game.civData["stone"].owned += Mathf.Round(Menus.Tune("TuneStoneAdded"));
					Menus.Tunes["TuneStoneAdded"] = 0f;
					Saver.Set("TuneStoneAdded", 0);
					Saver.Save();
					OwnerGame.SaveGame();
				}
				// Gold follows the same pattern through AddCurrency, with no Saver.Save or
				// SaveGame call in this branch.
				if (!(Menus.Tune("TuneGoldAdded") <= 0f))
				{
					OwnerGame.AddCurrency((int)Mathf.Round(Menus.Tune("TuneGoldAdded")));
					Menus.Tunes["TuneGoldAdded"] = 0f;
					Saver.Set("TuneGoldAdded", 0);
				}
				OwnerGame.TowerPrize.text = "+" + Menus.Tune("TuneTowerPrizeFixedVersion").ToString();
				OwnerGame.TowerTag.text = Saver.Get("CrewTag");
				// The saved CrewIcon must be a valid index into CrewIcons.
				OwnerGame.TowerIcon.sprite = OwnerGame.CrewIcons[Saver.GetInt("CrewIcon")];
				// State 2 plus a one-second wait makes the next tick run the full body again.
				return Yield(2, new WaitForSeconds(1f));
			}
		}
	}

	/// <summary>
	/// Generator for the pause and resume time check. The flag chooses between storing the pause
	/// time and verifying on resume.
	/// </summary>
	[Serializable]
	internal sealed class PauseIterator : Boo.Lang.GenericGenerator<WWW>
	{
		internal bool Pause;

		public PauseIterator(bool pause)
		{
			Pause = pause;
		}

		public override IEnumerator<WWW> GetEnumerator()
		{
			return new ServerVerifyEnumerator(Pause);
		}

		[Serializable]
		internal sealed class ServerVerifyEnumerator : Boo.Lang.GenericGeneratorEnumerator<WWW>, IEnumerator
		{
			internal DateTime LastPlayed;

			internal bool StaleCheck;

			internal int ElapsedSeconds;

			internal WWW Response;

			internal string[] Parts;

			internal int ParsedTime;

			internal DateTime Epoch;

			internal bool PauseFlag;

			public ServerVerifyEnumerator(bool pause)
			{
				PauseFlag = pause;
			}

			/// <summary>
			/// When built for a pause, it only stores the current time under "LPTime" and ends.
			/// Otherwise it compares now with that time: a gap of more than 5 seconds either way,
			/// or an unreadable stamp, marks the clock stale. Only a verified session with the kill
			/// switch off and a stale clock asks the server for the time.
			/// </summary>
			public override bool MoveNext()
			{
				if (_state == 1)
					return false;
				if (_state == 2)
				{
					if (string.IsNullOrEmpty(Response.error))
					{
						// A good reply is exactly "1:" followed by integer Unix seconds. For
						// example, "1:86400" sets Splash.TheTime to one day after the Unix epoch,
						// and Time.time at that moment goes to ReVerifySubtraction.
						Parts = Regex.Split(Response.text, ":");
						ParsedTime = default(int);
						if (Parts.Length == 2 && Parts[0] == "1" && int.TryParse(Parts[1], out ParsedTime))
						{
							Epoch = new DateTime(1970, 1, 1, 0, 0, 0, 0);
							Splash.TheTime = Epoch.AddSeconds((double)ParsedTime);
							MonoBehaviour.print(Splash.TheTime);
							Game.ReVerifySubtraction = (int)Time.time;
						}
						else
						{
							// A malformed reply is handled like a transport error: PlayOffline is
							// set and Splash.Verified is cleared.
							Splash.PlayOffline = true;
							Splash.Verified = false;
							// Non-English players get the localized "errorServer" text, while
							// English players get the inline message.
							if (Settings.Language != "English")
								Game.Menu.Popup(Loc.L("errorServer"));
							else
								Game.Menu.Popup("The server connection has been lost, so the game has switched to offline mode. Please check your internet connection and exit/reopen the app, or continue playing offline with production limits and frozen timers.");
						}
					}
					else
					{
						Splash.PlayOffline = true;
						Splash.Verified = false;
						if (Settings.Language != "English")
							Game.Menu.Popup(Loc.L("errorServer"));
						else
							Game.Menu.Popup("The server connection has been lost, so the game has switched to offline mode. Please check your internet connection and exit/reopen the app, or continue playing offline with production limits and frozen timers.");
					}
					YieldDefault(1);
					return false;
				}
				LastPlayed = default(DateTime);
				StaleCheck = default(bool);
				if (PauseFlag)
				{
					PlayerPrefs.SetString("LPTime", DateTime.Now.ToString());
					YieldDefault(1);
					return false;
				}
				if (DateTime.TryParse(PlayerPrefs.GetString("LPTime"), out LastPlayed))
				{
					// The gap is truncated to whole seconds, and Abs treats a clock set backwards
					// the same as time passing. Example: a stamp 10 s old gives 10 > 5, so the
					// check runs.
					ElapsedSeconds = (int)DateTime.Now.Subtract(LastPlayed).TotalSeconds;
					if (Mathf.Abs(ElapsedSeconds) > 5)
						StaleCheck = true;
				}
				else
					StaleCheck = true;
				if (!Splash.Verified || Splash.VerifyKillSwitch || !StaleCheck)
				{
					YieldDefault(1);
					return false;
				}
				// The address is built from App.SystemName, with the device ID appended as the
				// query string.
				Response = new WWW(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("https://game-server.example/System/", App.SystemName), "/firstScriptAndroid.php?"), Settings.DeviceID));
				return Yield(2, Response);
			}
		}
	}

	[Serializable]
	internal sealed class NameEntryIterator : Boo.Lang.GenericGenerator<object>
	{
		internal Game OwnerGame;

		public NameEntryIterator(Game owner)
		{
			OwnerGame = owner;
		}

		public override IEnumerator<object> GetEnumerator()
		{
			return new NameEntryPopupEnumerator(OwnerGame);
		}

		[Serializable]
		internal sealed class NameEntryPopupEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, IEnumerator
		{
			internal Game OwnerGame;

			public NameEntryPopupEnumerator(Game owner)
			{
				OwnerGame = owner;
			}

			/// <summary>
			/// Runs every frame. When PopupNameEntry has text, the prompt previews
			/// PopupNameEntryText, and the confirm button unlocks at three or more characters. An
			/// empty entry shows a placeholder and keeps the button locked.
			/// </summary>
			public override bool MoveNext()
			{
				if (_state == 1)
					return false;
				if (OwnerGame.PopupNameEntry.text != string.Empty)
				{
					OwnerGame.PopupText.text = "Oh, your name is\n" + OwnerGame.PopupNameEntryText.text;
					if (OwnerGame.PopupNameEntryText.text.Length >= 3)
						OwnerGame.PopupButton1.interactable = true;
					else
						OwnerGame.PopupButton1.interactable = false;
				}
				else
				{
					OwnerGame.PopupText.text = "Oh, your name is\n" + "...?";
					OwnerGame.PopupButton1.interactable = false;
				}
				return YieldDefault(2);
			}
		}
	}

	[Serializable]
	internal sealed class CivNameEntryIterator : Boo.Lang.GenericGenerator<object>
	{
		internal Game OwnerGame;

		public CivNameEntryIterator(Game owner)
		{
			OwnerGame = owner;
		}

		public override IEnumerator<object> GetEnumerator()
		{
			return new LandNamePopupEnumerator(OwnerGame);
		}

		[Serializable]
		internal sealed class LandNamePopupEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, IEnumerator
		{
			internal Game OwnerGame;

			public LandNamePopupEnumerator(Game owner)
			{
				OwnerGame = owner;
			}

			/// <summary>
			/// Same per-frame preview and three-character rule as the name popup, applied to the
			/// land name.
			/// </summary>
			public override bool MoveNext()
			{
				if (_state == 1)
					return false;
				if (OwnerGame.PopupNameEntry.text != string.Empty)
				{
					OwnerGame.PopupText.text = "The land of\n" + OwnerGame.PopupNameEntryText.text;
					if (OwnerGame.PopupNameEntryText.text.Length >= 3)
						OwnerGame.PopupButton1.interactable = true;
					else
						OwnerGame.PopupButton1.interactable = false;
				}
				else
				{
					OwnerGame.PopupText.text = "The land of\n" + "...?";
					OwnerGame.PopupButton1.interactable = false;
				}
				return YieldDefault(2);
			}
		}
	}

	[Serializable]
	internal sealed class FlashNotificationsIterator : Boo.Lang.GenericGenerator<object>
	{
		internal Game OwnerGame;

		public FlashNotificationsIterator(Game owner)
		{
			OwnerGame = owner;
		}

		public override IEnumerator<object> GetEnumerator()
		{
			return new NotificationPulseEnumerator(OwnerGame);
		}

		[Serializable]
		internal sealed class NotificationPulseEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, IEnumerator
		{
			internal float PulsePhase;

			internal Image[] Images;

			internal int Index;

			internal Color Tint;

			internal Game OwnerGame;

			public NotificationPulseEnumerator(Game owner)
			{
				OwnerGame = owner;
			}

			/// <summary>
			/// The first call caches the Image of each of the eight notification icons. Later
			/// frames resume in state 2 and reuse them.
			/// </summary>
			public override bool MoveNext()
			{
				if (_state == 1)
					return false;
				if (_state != 2)
				{
					PulsePhase = 0f;
					Images = new Image[8];
					Images[0] = (Image)OwnerGame.TapNotification.GetComponent(typeof(Image));
					Images[1] = (Image)OwnerGame.PopulationNotification.GetComponent(typeof(Image));
					Images[2] = (Image)OwnerGame.BuildingsNotification.GetComponent(typeof(Image));
					Images[3] = (Image)OwnerGame.UpgradesNotification.GetComponent(typeof(Image));
					Images[4] = (Image)OwnerGame.ConquestNotification.GetComponent(typeof(Image));
					Images[5] = (Image)OwnerGame.TradeNotification.GetComponent(typeof(Image));
					Images[6] = (Image)OwnerGame.ProfileNotification.GetComponent(typeof(Image));
					Images[7] = (Image)OwnerGame.CrewNotification.GetComponent(typeof(Image));
				}
				// The phase grows by 4 per second and alpha is |sin(phase)|, so each active icon
				// fades in and out about every 0.79 s. At phase π/2 the icon is fully opaque.
				PulsePhase += Time.deltaTime * 4f;
				Index = 0;
				// Hidden icons are skipped and keep their last alpha.
				for (; Index < Images.Length; Index++)
					if (Images[Index].gameObject.activeInHierarchy)
					{
						Tint = Images[Index].color;
						Tint.a = Mathf.Abs(Mathf.Sin(PulsePhase));
						Images[Index].color = Tint;
					}
				return YieldDefault(2);
			}
		}
	}

	[Serializable]
	internal sealed class AsyncRaidGenerator : Boo.Lang.GenericGenerator<WWW>
	{
		internal Game OwnerGame;

		public AsyncRaidGenerator(Game owner)
		{
			OwnerGame = owner;
		}

		public override IEnumerator<WWW> GetEnumerator()
		{
			return new CheckAsyncRaidEnumerator(OwnerGame);
		}

		[Serializable]
		internal sealed class CheckAsyncRaidEnumerator : Boo.Lang.GenericGeneratorEnumerator<WWW>, IEnumerator
		{
			internal string[] RaidParts;

			internal int GrabLimit;

			internal WWWForm Form;

			internal WWW Response;

			internal int DelaySeconds;

			internal Game OwnerGame;

			public CheckAsyncRaidEnumerator(Game owner)
			{
				OwnerGame = owner;
			}

			/// <summary>
			/// If a raid reply is saved, this decides whether to run it now or drop it. Otherwise
			/// it may fetch a new one. Every path ends after at most one request.
			/// </summary>
			public override bool MoveNext()
			{
				if (_state == 1)
					return false;
				if (_state == 2)
				{
					if (string.IsNullOrEmpty(Response.error))
					{
						// A reply with exactly five backtick-separated parts is stored as the next
						// raid; other replies are ignored.
						RaidParts = Regex.Split(Response.text, "`");
						if (RaidParts.Length == 5)
						{
							OwnerGame.ClearRaidNotification();
							// Random.Range with ints excludes the upper bound, so the delay runs
							// from one day to just under three days in seconds, scaled by the
							// tune. Example: a roll of 100000 with a tune of 0.5 gives 50000 s.
							DelaySeconds = (int)(UnityEngine.Random.Range(86400, 259200) * Menus.Tune("TuneAsyncRaidNotification"));
							Saver.Set("NextRaidData", Response.text);
							Saver.Set("NextRaidTime", System.DateTime.Now.AddSeconds((double)DelaySeconds).ToString());
							MonoBehaviour.print("Schedule raid for " + System.DateTime.Now.AddSeconds((double)DelaySeconds).ToString());
							Saver.Save();
						}
					}
					YieldDefault(1);
					return false;
				}
				if (Saver.Get("NextRaidData") != string.Empty)
				{
					RaidParts = Regex.Split(Saver.Get("NextRaidData"), "`");
					if (RaidParts.Length == 5)
					{
						// A session counter past its trigger overrides the timer. Online with the
						// raid button menu hidden, the raid is only scheduled. With the menu
						// shown, the raid runs and is reset. Offline, the raid is reset.
						if (OwnerGame.AsyncSessionRaidCounter > OwnerGame.AsyncSessionRaidTrigger)
						{
							if (!Splash.PlayOffline)
							{
								if (!OwnerGame.RaidButtonMenu.activeSelf)
									OwnerGame.ScheduleAsyncSessionRaid();
								else
								{
									OwnerGame.ExecuteAsyncRaid();
									OwnerGame.ResetAsyncRaid();
								}
							}
							else
								OwnerGame.ResetAsyncRaid();
						}
						else if (!(System.DateTime.Now.Subtract(Saver.GetDate("NextRaidTime")).TotalSeconds <= 0.0))
						{
							// Once the saved time has passed, the raid is reset in every case. It
							// plays only when online with the raid button menu shown: as a plunder
							// if it is more than 20 seconds late, and as a live raid otherwise.
							if (!Splash.PlayOffline && OwnerGame.RaidButtonMenu.activeSelf)
							{
								if (!(System.DateTime.Now.Subtract(Saver.GetDate("NextRaidTime")).TotalSeconds <= 20.0))
								{
									MonoBehaviour.print("IdleRaidTooLate");
									OwnerGame.GatherAsyncRaidData();
									OwnerGame.YouGotPlundered();
								}
								else
								{
									MonoBehaviour.print("IdleRaidOnTime");
									OwnerGame.ExecuteAsyncRaid();
								}
							}
							OwnerGame.ResetAsyncRaid();
						}
					}
					else
						OwnerGame.ResetAsyncRaid();
					YieldDefault(1);
					return false;
				}
				// A grab happens only on the tick the counter equals the limit exactly: 45, or 0
				// when no "standard" is owned.
				GrabLimit = 45;
				if (Game.civData["standard"].owned == 0f)
					GrabLimit = 0;
				if (OwnerGame.AsyncRaidDataGrabCounter != GrabLimit)
				{
					YieldDefault(1);
					return false;
				}
				MonoBehaviour.print("grabit");
				// Setting the counter to -120 spaces grabs 165 ticks apart, or 120 when the limit
				// is 0, since GameTick adds one per tick.
				OwnerGame.AsyncRaidDataGrabCounter = -120;
				Form = new WWWForm();
				Form.AddField("DeviceID", Settings.DeviceID);
				Form.AddField("CrewID", Saver.GetInt("CrewID").ToString());
				Response = new WWW("https://game-server.example/System/CivTapper/Raid.php", Form);
				return Yield(2, Response);
			}
		}
	}

	[Serializable]
	internal sealed partial class CrewCheckGenerator : Boo.Lang.GenericGenerator<WWW>
	{
		internal Game OwnerGame;

		/// <summary>
		/// Binds the Game that CrewCheckEnumerator's MoveNext works on.
		/// </summary>
		public CrewCheckGenerator(Game owner)
		{
			OwnerGame = owner;
		}

		public override IEnumerator<WWW> GetEnumerator()
		{
			return new CrewCheckEnumerator(OwnerGame);
		}

		[Serializable]
		internal sealed partial class CrewCheckEnumerator : Boo.Lang.GenericGeneratorEnumerator<WWW>, IEnumerator
		{
			internal WWWForm CheckForm;

			/// <summary>
			/// Kept as fields so the request built in one MoveNext call is still there when the
			/// reply branch runs in the next.
			/// </summary>
			internal WWW CheckRequest;

			internal Game Owner;

			public CrewCheckEnumerator(Game owner)
			{
				Owner = owner;
			}
		}
	}
}
