/*
 * Tests the store, the trader, rewarded videos, pane ads, achievements and scores through a Play
 * host, reading and writing Game fields by reflection. Store.Checkout decides whether a purchase
 * counts as paid; tests that make it succeed set it back to failing in finally, so other tests see
 * unpaid checkouts. Trading prepares a named game that has bought the trade upgrade with the 25
 * stone it is given and has a trader present.
 */
using System;
using System.IO;
using System.Reflection;
using Services;
using Xunit;

// The store (gold packs, the trader), rewarded videos, ads between panes, achievements and scores.
public class StoreTests
{
	/// <summary>
	/// The lookup includes public as well as non-public fields, so both kinds can be read by name.
	/// </summary>
	static FieldInfo Field(string name) { return typeof(Game).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public); }
	static object Get(Play p, string name) { return Field(name).GetValue(p.Game); }
	static void Set(Play p, string name, object value) { Field(name).SetValue(p.Game, value); }

	// A named game that owns the "trade" upgrade, on the trade pane with the first trader in.
	static Play Trading()
	{
		Play p = Play.Named();
		Game.civData["stone"].owned = 25;
		// plus trade asks for a confirmation before buying the upgrade, and one wait brings in the
		// first trader.
		return p.Do("paneSelect trade", "plus trade", "yes", "wait 1");
	}

	static TraderClass Trader(Play p) { return (TraderClass)Get(p, "trader"); }

	[Fact]
	public void GoldPacksShowTheirPricesAndAnUnpaidPurchaseAddsNoGold()
	{
		Play p = Trading();
		string[] prices = { "$0.99", "$2.99", "$9.99", "$19.99", "$49.99" };
		for (int i = 0; i < 5; i++)
		{
			Assert.True(p.Game.Rows["Gold" + i].Row.activeInHierarchy);
			Assert.Equal(prices[i], p.Game.Rows["Gold" + i].ReqAmounts[0].text);
		}
		p.Do("plus Gold2");
		// The checkout is unpaid, so gold stays at the 50 a named game holds here.
		Assert.Equal(50, p.Owned("gold"));
	}

	[Fact]
	public void PaidGoldPacksAddTheirGold()
	{
		Play p = Trading();
		// Every checkout succeeds here, so each pack adds its fixed amount, from 200 up to 20000.
		Store.Checkout = id => true;
		try
		{
			int[] amounts = { 200, 600, 2500, 6500, 20000 };
			for (int i = 0; i < 5; i++)
			{
				float before = p.Owned("gold");
				p.Do("plus Gold" + i);
				Assert.Equal(before + amounts[i], p.Owned("gold"));
			}
		}
		finally { Store.Checkout = id => false; }
	}

	[Fact]
	public void GoldPacksStayHiddenUntilTradeIsOwned()
	{
		Play p = Play.Named().Do("paneSelect trade");
		Assert.False(p.Game.Rows["Gold0"].Row.activeInHierarchy);
		Assert.False(p.Game.TradeTraderPurchaseRow.activeSelf);
	}

	[Fact]
	public void TheTraderTradesWhenAffordableAndLeavesWhenItsTimeEnds()
	{
		Play p = Trading();
		TraderClass t = Trader(p);
		Assert.True(p.Game.TradeTraderPurchaseRow.activeSelf);
		Assert.Equal(2, Get(p, "TraderType"));
		t.requestedamount = 10;
		// One short of the requested amount, the trade button is disabled after a tick.
		t.requestedmaterial.owned = t.requestedamount - 1;
		p.Do("wait 1");
		Assert.False(p.Game.TradeTraderPurchaseButton.interactable);
		t.requestedmaterial.owned = t.requestedamount;
		float offered = t.offeredmaterial.owned;
		// The trade takes exactly the requested amount, gives the offer, counts one trade, and the
		// trader leaves on the next wait.
		p.Do("wait 1", "click TradeTraderPurchaseButton", "trade");
		Assert.Equal(0, t.requestedmaterial.owned);
		Assert.Equal(offered + t.offeredamount, t.offeredmaterial.owned);
		Assert.Equal(1, Get(p, "Trades"));
		p.Do("wait 1");
		Assert.False(p.Game.TradeTraderPurchaseRow.activeSelf);

		p.Do("ForceTrader", "wait 1");
		Assert.True(p.Game.TradeTraderPurchaseRow.activeSelf);
		// A forced trader is gone after 66 waits without any trade.
		p.Do("wait 66");
		Assert.False(p.Game.TradeTraderPurchaseRow.activeSelf);
	}

	[Fact]
	public void BuyingResourcesCostsOneGoldAndNeedsIt()
	{
		Play p = Trading();
		float food = p.Owned("food");
		p.Do("buy food");
		// One gold buys 10 food; with no gold, the purchase does nothing.
		Assert.Equal(49, p.Owned("gold"));
		Assert.Equal(food + 10, p.Owned("food"));
		Game.civData["gold"].owned = 0;
		p.Do("buy food");
		Assert.Equal(food + 10, p.Owned("food"));
	}

	[Fact]
	public void TheStoresTraderPackGivesGoldOnlyWhenPaid()
	{
		GameServices.Scores.Clear();
		Play p = Trading();
		// With TraderType 0, an unpaid trade adds no gold, does not hold the trader and lets it
		// leave.
		Set(p, "TraderType", 0);
		Trader(p).offeredamount = 120;
		p.Do("trade", "wait 1");
		Assert.Equal(50, p.Owned("gold"));
		Assert.False((bool)Get(p, "HoldTraderForIAP"));
		Assert.False(p.Game.TradeTraderPurchaseRow.activeSelf);

		Store.Checkout = id => true;
		// The paid retry adds the 120 gold offered, counts one trade and reports it as the
		// totalTrades score.
		try { p.Do("ForceTrader", "wait 1"); Set(p, "TraderType", 0); Trader(p).offeredamount = 120; p.Do("trade"); }
		finally { Store.Checkout = id => false; }
		Assert.Equal(170, p.Owned("gold"));
		Assert.Equal(1, Get(p, "Trades"));
		Assert.Equal(1, GameServices.Scores["totalTrades"]);
	}

	[Fact]
	public void ALongTimerOffersNoVideoWithoutACachedAdSoGoldSkipsIt()
	{
		Play p = Play.Named();
		Game.civData["wood"].owned = 100;
		Game.civData["skins"].owned = 100;
		p.Do("paneSelect buildings", "ChangeIncrement 100", "plus tent", "wait 1");
		CivObj tent = Game.civData["tent"];
		// A 100-tent order runs longer than 120 s, but with no cached video the row shows the gold
		// cost and RunVideo leaves the timer as it is.
		Assert.True(tent.DurationTotal > 120);
		Assert.Null(Get(p, "RewardedVideoObject"));
		Assert.Equal(tent.DurationCost.ToString(), p.Game.Rows["tent"].PurchaseValuePText.text);
		int total = tent.DurationTotal;
		p.Do("RunVideo");
		Assert.Equal(total, tent.DurationTotal);
	}

	[Fact]
	public void AWatchedVideoEndsTheTimerOfItsObject()
	{
		Play p = Play.Named();
		CivObj tent = Game.civData["tent"];
		tent.DurationTotal = 300;
		Set(p, "RewardedVideoObject", tent);
		// A video that was not watched leaves the timer as it is; a watched one clears its total.
		p.Game.FinishedRewardedVideo(false);
		Assert.Equal(300, tent.DurationTotal);
		p.Game.FinishedRewardedVideo(true);
		Assert.Equal(0, tent.DurationTotal);
	}

	[Fact]
	public void PanesAskForAnAdEvery800TicksButNotDuringARaid()
	{
		Play p = Play.Named();
		// 801 is past the threshold, but during a raid a pane change does not reset the counter or
		// request an ad.
		Set(p, "TimeSinceLastAd", 801);
		((RaidingClass)Get(p, "raiding")).raiding = true;
		p.Do("paneSelect trade");
		Assert.Equal(801, Get(p, "TimeSinceLastAd"));
		((RaidingClass)Get(p, "raiding")).raiding = false;
		p.Do("paneSelect upgrades");
		Assert.Equal(0, Get(p, "TimeSinceLastAd"));
		Assert.True(p.Game.UpgradesPane.activeSelf);
	}

	[Fact]
	public void MilestonesReportAchievementsAndScoresAndTheBoardsShowThem()
	{
		GameServices.Achievements.Clear();
		GameServices.Scores.Clear();
		Play p = Play.Named();
		Game.civData["tent"].owned = 30;
		Game.civData["farmer"].owned = 20;
		Game.civData["food"].owned = 100;
		Game.civData["piety"].owned = 10000;
		WonderClass w = (WonderClass)Get(p, "wonder");
		// A wonder already at full progress is counted as built on the next wait, earning the
		// firstwonder achievement.
		w.building = true;
		w.progress = 100;
		w.food = 1;
		p.Do("wait 2");
		Assert.Equal(100, GameServices.Achievements["growing"]);
		Assert.Equal(100, GameServices.Achievements["pious"]);
		Assert.Equal(100, GameServices.Achievements["firstwonder"]);
		Assert.False(GameServices.Achievements.ContainsKey("metropolis"));
		// Further waits first report one prestige and later a population score of 0.
		p.Do("wait 20");
		Assert.Equal(1, GameServices.Scores["totalPrestiges"]);
		p.Do("wait 110");
		Assert.Equal(0, GameServices.Scores["totalPopulation"]);

		TextWriter console = Console.Out;
		StringWriter shown = new StringWriter();
		// ProfileBoards prints the boards to Console, where the test reads the score and
		// achievement lines.
		Console.SetOut(shown);
		try { p.Do("ProfileBoards"); }
		finally { Console.SetOut(console); }
		Assert.Contains("totalPrestiges: 1", shown.ToString());
		Assert.Contains("growing: 100%", shown.ToString());
	}
}
