/*
 * Runs several per-tick systems of the game: a crew tower that players raise by spending stone, a
 * timed trader offer, resource output for each worker job, starvation, plague and healing, burial
 * of corpses, and mob attacks resolved by pairwise fights. Shared state sits in civData (resource
 * and unit objects keyed by id), in values persisted through Saver, and in counters such as
 * TradeCounter, AttackCounter and ConsecutiveStarvations. Most routines change owned counts in
 * civData first and then refresh totals through UpdateResourceTotals or UpdatePopulation. For the
 * tower, TowerBuild advances the saved progress, and UpdateTower redraws it and asks TowerNextGoal
 * whether a crew goal was crossed.
 */
using Boo.Lang.Runtime;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class Game : MonoBehaviour {
	/// <summary>
	/// Redraws the tower panel, and only does so when the player is in a crew. The TowerTap hint
	/// counts its first two updates in Saver and is hidden from the third on.
	/// </summary>
	public virtual void UpdateTower() {
		if (Saver.GetInt("CrewID") == 0) {
			return;
		}
		if (Saver.GetInt("TowerTap") < 2) {
			Saver.Set("TowerTap", Saver.GetInt("TowerTap") + 1);
		}
		else {
			TowerTap.SetActive(false);
		}
		TowerLevelsValue.text = Saver.GetInt("TowerLevels").ToString();
		// Saved progress runs from 0 to 100, and the mask height is that fraction of TowerRect.
		// For example, 25 on a 400-unit rect gives a 100-unit mask.
		float towerProgress = Saver.GetFloat("TowerProgress") / 100f;
		if (!(Saver.GetFloat("TowerProgress") >= 0)) {
			Saver.Set("TowerProgress", 0);
		}
		float height = TowerRect.sizeDelta.y * towerProgress;
		Vector2 maskSize = TowerMask.sizeDelta;
		maskSize.y = height;
		TowerMask.sizeDelta = maskSize;
		TowerProgressValue.text = (towerProgress * 100).ToString("F2") + "%";
		// 100 stone is the price of one TowerBuild step. Below that the button is disabled and
		// both tower images drop to 30% alpha.
		if (!(civData["stone"].owned >= 100)) {
			TowerRequired.color = (Color)LightRed;
			TowerButton.interactable = false;
			Color darkColor = TowerDark.color;
			darkColor.a = 0.3f;
			TowerDark.color = darkColor;
			Color towerColor = Tower.color;
			towerColor.a = 0.3f;
			Tower.color = towerColor;
		}
		else {
			TowerRequired.color = new Color32((byte)255, (byte)242, (byte)221, (byte)255);
			TowerButton.interactable = true;
			Color darkColor = TowerDark.color;
			darkColor.a = 1;
			TowerDark.color = darkColor;
			Color towerColor = Tower.color;
			towerColor.a = 1;
			Tower.color = towerColor;
		}
		int LastTowerSize = Saver.GetInt("YourCrewTowerHeight");
		// TowerNextGoal is called twice in this method. The second call finds LastTowerGoal
		// already stored, so a goal reward is paid only once per update.
		TowerHeight.text = ConvertToK1(LastTowerSize, 1000).ToString() + "/" + ConvertToK1(TowerNextGoal(), 1000).ToString();
		// Reduces to remaining/spacing times the negated bar height. With spacing 1000, height
		// 2300 and goal 3000, the remaining 700 gives 0.7 of the bar.
		float fillHeight = (1f - ((Menus.Tune("TuneTowerGoalSpacing") - (TowerNextGoal() - LastTowerSize)) / Menus.Tune("TuneTowerGoalSpacing"))) * -TowerBar.sizeDelta.y;
		Vector2 fillSize = TowerFill.sizeDelta;
		fillSize.y = fillHeight;
		TowerFill.sizeDelta = fillSize;
	}
	
	/// <summary>
	/// Returns the smallest multiple of the spacing tune that is strictly above the crew tower
	/// height, so 2300 gives 3000 and 3000 gives 4000. The loop ends only for a positive spacing.
	/// As a side effect it pays the tower prize when the goal differs from the stored one, but not
	/// when the stored goal is 0. It then stores the new goal.
	/// </summary>
	public virtual int TowerNextGoal() {
		int LastTowerSize = Saver.GetInt("YourCrewTowerHeight");
		int TowerGoal = 0;
		for (; TowerGoal <= LastTowerSize; TowerGoal = ((int)(TowerGoal + Menus.Tune("TuneTowerGoalSpacing")))) {
		}
		if (Saver.GetInt("LastTowerGoal") != 0 && Saver.GetInt("LastTowerGoal") != TowerGoal) {
			AddCurrency(((int)(Mathf.Round(Menus.Tune("TuneTowerPrizeFixedVersion")))));
			// The popup appears when no popup menu is open, or when the buildings pane is open.
			if (!(PopupMenu.activeInHierarchy) || BuildingsPane.activeInHierarchy) {
				Menu.Popup("Congratulations! Your clan reached a new tower goal. You each earned " + Mathf.Round(Menus.Tune("TuneTowerPrizeFixedVersion")).ToString() + " gold!", 1.5f);
			}
		}
		Saver.Set("LastTowerGoal", TowerGoal);
		return TowerGoal;
	}
	
	/// <summary>
	/// Mult is 1.2 with bricklaying and 1000 in debug builds. With speed tune 1, Mult 1.2 and a
	/// roll of 0.05, progress gains 0.06 points.
	/// </summary>
	public virtual void TowerBuild() {
		float Mult = 1f;
		if (!(civData["bricklaying"].owned <= 0)) {
			Mult = 1.2f;
		}
		if (Debug.isDebugBuild) {
			Mult = 1000;
		}
		MonoBehaviour.print(Menus.Tune("TuneTowerSpeed"));
		Saver.Set("TowerProgress", Mathf.Clamp(Saver.GetFloat("TowerProgress") + UnityEngine.Random.Range(0.03f, 0.07f) * Menus.Tune("TuneTowerSpeed") * Mult, 0, 100) * 1f);
		// The clamp makes exactly 100 reachable. That step starts the submit coroutine and does
		// not charge stone. Every other step charges 100 stone.
		if (Saver.GetFloat("TowerProgress") == 100) {
			StartCoroutine(TowerSubmit());
		}
		else {
			PlusThing(1);
			civData["stone"].owned = civData["stone"].owned - 100;
			UpdateResourceTotals();
			PlayCreateSound(CreateClips);
		}
		UpdateTower();
	}
	
	/// <summary>
	/// Wraps TowerSubmitIterator so that StartCoroutine can drive it.
	/// </summary>
	public virtual System.Collections.IEnumerator TowerSubmit() {
		return new TowerSubmitIterator(this).GetEnumerator();
	}
	
	/// <summary>
	/// Press feedback that greys the tower. Like TowerUp, it does nothing when stone is under 100,
	/// so the 30% dimming set in UpdateTower stays in place.
	/// </summary>
	public virtual void TowerDown() {
		if (!(civData["stone"].owned >= 100)) {
			return;
		}
		TowerDark.color = new Color(0.5f, 0.5f, 0.5f);
		Tower.color = new Color(0.5f, 0.5f, 0.5f);
	}
	
	public virtual void TowerUp() {
		if (!(civData["stone"].owned >= 100)) {
			return;
		}
		TowerDark.color = new Color(1f, 1f, 1f);
		Tower.color = new Color(1f, 1f, 1f);
	}
	
	public virtual void ForceTrader() {
		ForceTraderAppearance = true;
	}
	
	/// <summary>
	/// The counter advances only once the trade item is owned. A trader appears when the counter
	/// passes the delay stored in delayMult (a random 120–999) or when ForceTrader was called. Each
	/// appearance rolls a new delay.
	/// </summary>
	public virtual void tickTraders() {
		if (!(civData["trade"].owned <= 0)) {
			TradeCounter++;
		}
		int TraderDelay = Saver.GetInt("delayMult");
		if (TraderDelay == 0) {
			Saver.Set("delayMult", UnityEngine.Random.Range(120, 1000));
		}
		if (TradeCounter > TraderDelay || ForceTraderAppearance) {
			ForceTraderAppearance = false;
			TradeCounter = 0;
			Saver.Set("delayMult", UnityEngine.Random.Range(120, 1000));
			TradeTraderPurchaseRow.SetActive(true);
			if (ActivePane != "trade") {
				TradeNotification.SetActive(true);
			}
			// The offer lasts 60 timer steps.
			trader.timer = 60;
			NotificationSource.Play();
			// Random.value can be 1, so the clamp keeps the index at length-1 or below.
			TradeTraderImage.sprite = TradeTraderImages[((int)(Mathf.Clamp(Mathf.Floor((UnityEngine.Random.value * TradeTraderImages.Length)), 0, (TradeTraderImages.Length - 1))))];
			float TraderFreqSituation = UnityEngine.Random.value;
			// On the very first trader the roll is forced to 1. That puts it above the IAP and
			// gold thresholds unless those tunes exceed 1, which makes it a plain resource trade.
			if (!Saver.GetBoolean("SeenTraderBefore")) {
				Saver.Set("SeenTraderBefore", true);
				TraderFreqSituation = 1f;
			}
			TradeTraderTop.text = string.Empty;
			Req[] tradeGoods = new[] {new Req("food",5000), new Req("wood",5000), new Req("stone",5000), new Req("skins",500), new Req("herbs",500), new Req("ore",500), new Req("leather",250), new Req("metal",250)};
			int scale;
			// Amounts scale with the population cap, by 10 per decade of the cap. A cap of 5000
			// gives 10 and a cap of 2,500,000 gives 100000.
			if (population.cap < 1000) {
				scale = 1;
			}
			else {
				if (population.cap < 10000) {
					scale = 10;
				}
				else {
					if (population.cap < 100000) {
						scale = 100;
					}
					else {
						if (population.cap < 1000000) {
							scale = 1000;
						}
						else {
							if (population.cap < 2000000) {
								scale = 10000;
							}
							else {
								scale = 100000;
							}
						}
					}
				}
			}
			Req offer = null;
			Req request = tradeGoods[UnityEngine.Random.Range(0, tradeGoods.Length)];
			trader.requestedmaterial = civData[request.id];
			// Computes ceil(base × roll × scale × tune + 1). Wood 5000 with roll 0.5, scale 10 and
			// tune 1 gives 25001, and a roll of 0 still asks for 1.
			trader.requestedamount = ((int)(Mathf.Ceil((float)((request.Amount * ((float)((UnityEngine.Random.value * scale * Menus.Tune("TuneTraderResourceScalar")))) + 1)))));
			string[] salesPitches = new[] {"Just for you!", "Step right up!", "Have a look!", "Brand new shipment in today!", "On sale now!", "Limited time only!", "What a deal!"};
			if (Settings.Language == "English") {
				TradeTraderTop.text = salesPitches[UnityEngine.Random.Range(0, salesPitches.Length)];
			}
			else {
				TradeTraderTop.text = Loc.L("Sale").ToUpper();
			}
			// Rerolls until the offered good differs from the requested one. The eight ids are
			// distinct, so the loop ends.
			while (offer == null || offer.id == request.id) {
				offer = tradeGoods[UnityEngine.Random.Range(0, tradeGoods.Length)];
			}
			trader.offeredmaterial = civData[offer.id];
			trader.offeredamount = ((int)(Mathf.Ceil((float)((offer.Amount * ((float)((UnityEngine.Random.value * scale * 1.4f * Menus.Tune("TuneTraderResourceScalar")))) + 1)))));
			// The trader type depends on the roll. Type 0, an in-app purchase giving 110–129 gold,
			// needs a roll below the IAP tune and a ready store. Type 1, 5 gold for resources,
			// needs online play and a roll in the gold band, which sits above the IAP band when
			// the store is ready and starts at 0 otherwise. Type 2 keeps the resource-for-resource
			// offer.
			if (!(TraderFreqSituation >= Menus.Tune("TuneIAPTraderFrequency")) && Menus.UnibillIsReady) {
				TraderType = 0;
				trader.offeredmaterial = civData[((string)("gold"))];
				trader.offeredamount = UnityEngine.Random.Range(110, 130);
			}
			else {
				if (!Splash.PlayOffline) {
					if (Menus.UnibillIsReady && TraderFreqSituation < Menus.Tune("TuneIAPTraderFrequency") + Menus.Tune("TuneGoldTraderFrequency") || (!Menus.UnibillIsReady) && !(TraderFreqSituation >= Menus.Tune("TuneGoldTraderFrequency"))) {
						TraderType = 1;
						trader.offeredmaterial = civData["gold"];
						trader.offeredamount = 5;
					}
					else {
						TraderType = 2;
					}
				}
				else {
					TraderType = 2;
				}
			}
			TradeTraderOfferedAmount.text = "+" + trader.offeredamount.ToString();
			TradeTraderOfferedImage.sprite = trader.offeredmaterial.image;
			if (TraderType == 0) {
				TradeTraderRequestedAmount.text = RuntimeServices.op_Addition(" ", Menu.PurchasableItemCost(((string)("trader"))));
				TradeTraderRequestedImage.enabled = false;
			}
			else {
				TradeTraderRequestedAmount.text = " -" + trader.requestedamount.ToString();
				TradeTraderRequestedImage.sprite = trader.requestedmaterial.image;
				TradeTraderRequestedImage.enabled = true;
			}
		}
		// The countdown is frozen while an in-app purchase is pending. When it reaches 0, both the
		// row and the notification are hidden.
		if (trader.timer > 0) {
			TradeTraderTimer.text = trader.timer.ToString();
			if (!HoldTraderForIAP) {
				trader.timer--;
			}
			if (trader.timer <= 0) {
				TradeTraderPurchaseRow.SetActive(false);
				TradeNotification.SetActive(false);
			}
		}
		else {
			TradeTraderPurchaseRow.SetActive(false);
		}
	}
	
	/// <summary>
	/// Sets the timer to 1 so the next tick finishes the offer. Type 0 starts the store purchase
	/// and holds the timer. Other types swap the requested goods for the offered goods at once.
	/// </summary>
	public virtual void trade() {
		trader.timer = 1;
		TradeTraderPurchaseRow.SetActive(false);
		if (TraderType == 0) {
			HoldTraderForIAP = true;
			Menu.Purchase(((string)("trader")));
		}
		else {
			Trades++;
			Menus.Score("totalTrades");
			trader.requestedmaterial.owned -= trader.requestedamount;
			trader.offeredmaterial.owned = trader.offeredmaterial.owned + trader.offeredamount;
			UpdateResourceTotals();
			if (Settings.Language == "English") {
				TickerLog("Traded " + trader.requestedamount + " " + civData[trader.requestedmaterial.id].getQtyName(trader.requestedamount));
			}
		}
	}
	
	/// <summary>
	/// Spends 1 gold for the amount last computed by UpdateTradeResourceTotals.
	/// </summary>
	public virtual void buy(string materialId) {
		if (!(civData["gold"].owned >= 1)) {
			return;
		}
		civData["gold"].owned--;
		civData[materialId].owned = civData[materialId].owned + TradeResourceAmountToBuy;
		UpdateResourceTotals();
	}
	
	/// <summary>
	/// The buy amount steps with the food limit. Under 10,000 it is 10, under 1,000,000 it is 100 ×
	/// TuneBuyMultiplier, and above that it is 1000 × TuneBuyMultiplier.
	/// </summary>
	public virtual void UpdateTradeResourceTotals() {
		int AmountToBuy;
		int FoodLimit = civData["food"].limit();
		if (FoodLimit < 10000) {
			AmountToBuy = 10;
		}
		else {
			if (FoodLimit < 1000000) {
				AmountToBuy = ((int)(100 * Menus.Tune("TuneBuyMultiplier")));
			}
			else {
				AmountToBuy = ((int)(1000 * Menus.Tune("TuneBuyMultiplier")));
			}
		}
		TradeResourceAmountToBuy = ((int)(Mathf.Round(((float)(AmountToBuy)))));
		TradeResourceBuyValue.text = "+" + TradeResourceAmountToBuy.ToString();
	}
	
	/// <summary>
	/// Rounds at random so the expected result equals num. For 2.3 it returns 3 with a chance of
	/// 0.3 and 2 otherwise.
	/// </summary>
	public virtual int rndRound(float num) {
		int numFloor = (int)Mathf.Floor(num);
		return numFloor + ((UnityEngine.Random.value >= num - numFloor? 0 : 1));
	}
	
	/// <summary>
	/// Values of 100,000,000 or more become floored millions, so 250,000,000 gives "250m". Values
	/// of 100,000 or more become floored thousands, so 123,456 gives "123k". Smaller values are
	/// printed as they are.
	/// </summary>
	public virtual string ConvertToK(float input) {
		string ret;
		if (!(input < 100000000)) {
			input = Mathf.Floor(input * 1f / 1000000);
			ret = input.ToString() + "m";
		}
		else {
			if (!(input < 100000)) {
				input = Mathf.Floor(input * 1f / 1000);
				ret = input.ToString() + "k";
			}
			else {
				ret = input.ToString();
			}
		}
		return ret;
	}
	
	/// <summary>
	/// Values under LimitPoint print as they are. Values under LimitPoint×1000 print in thousands,
	/// and values above that in millions. The tenth is shown only when rounding to hundreds differs
	/// from rounding to thousands. With LimitPoint 1000, 2500 gives 25 against 20 and prints
	/// "2.5k", while 3000 gives 30 against 30 and prints "3k".
	/// </summary>
	public virtual string ConvertToK1(float input, int LimitPoint) {
		return (input < LimitPoint * 1000? ((input < LimitPoint? input.ToString() : ((Mathf.Round(input / 100) != Mathf.Round(input / 1000) * 10? (input * 1f / 1000).ToString("F1") + "k" : Mathf.Floor(input * 1f / 1000).ToString("F0") + "k")))) : ((Mathf.Round(input / 100000) != Mathf.Round(input / 1000000) * 10? (input * 1f / 1000000).ToString("F1") + "m" : Mathf.Floor(input * 1f / 1000000).ToString("F0") + "m")));
	}
	
	/// <summary>
	/// Uses the same bands, but always shows one decimal, so 3000 gives "3.0k".
	/// </summary>
	public virtual string ConvertToK1WithTenthsAlwaysPresent(float input, int LimitPoint) {
		return (input < LimitPoint * 1000? ((input < LimitPoint? input.ToString() : (input * 1f / 1000).ToString("F1") + "k")) : (input * 1f / 1000000).ToString("F1") + "m");
	}
	
	public virtual void doFarmers() {
		float FlayingChance = ChanceOfSpecialResource + 0.1f * civData["flensing"].owned;
		// Each person eats one food, which is subtracted on the next line.
		civData["food"].net = civData["farmer"].owned * (1 + civData["farmer"].efficiency() * Mathf.Pow(Happiness, 0.25f)) * (1 + WonderBoost(wonder.food)) * Menus.Tune("TuneResourceProduction");
		civData["food"].net -= population.current;
		// The crew bonus multiplies only a surplus. With net 100, 4 members and 5%, food rises by
		// 120, while a deficit is applied unchanged.
		if (!(civData["food"].net <= 0)) {
			civData["food"].owned = civData["food"].owned + (civData["food"].net + civData["food"].net * CrewMembers * CrewBonusPercentage / 100f);
		}
		else {
			civData["food"].owned = civData["food"].owned + civData["food"].net;
		}
		if (!(civData["skinning"].owned <= 0) && !(civData["farmer"].owned <= 0)) {
			// Each flensing level adds 0.1 to the skin chance. rndRound turns the fractional
			// expectation into whole skins.
			float expectedSkins = FlayingChance * (float)((1 + civData["butchering"].owned * civData["farmer"].owned / 15f)) * (1 + WonderBoost(wonder.skins)) * Menus.Tune("TuneResourceProduction");
			civData["skins"].owned = civData["skins"].owned + rndRound(expectedSkins);
		}
	}
	
	public virtual void doWoodcutters() {
		civData["wood"].net = civData["woodcutter"].owned * (civData["woodcutter"].efficiency() * Mathf.Pow(Happiness, 0.5f)) * (1 + WonderBoost(wonder.wood)) * Menus.Tune("TuneResourceProduction");
		civData["wood"].owned = civData["wood"].owned + (civData["wood"].net + civData["wood"].net * CrewMembers * CrewBonusPercentage / 100f);
		if (!(civData["harvesting"].owned <= 0) && !(civData["woodcutter"].owned <= 0)) {
			// Herbs need harvesting and at least one woodcutter. Gardening adds 1/5 per woodcutter
			// to the multiplier.
			float expectedHerbs = ChanceOfSpecialResource * (1 + civData["gardening"].owned * civData["woodcutter"].owned / 5f) * (1 + WonderBoost(wonder.herbs)) * Menus.Tune("TuneResourceProduction");
			civData["herbs"].owned = civData["herbs"].owned + rndRound(expectedHerbs);
		}
	}
	
	public virtual void doMiners() {
		// Any macerating owned adds a flat 0.1 to the ore chance.
		float MiningChance = ChanceOfSpecialResource + (civData["macerating"].owned == 0? 0 : 0.1f);
		civData["stone"].net = civData["miner"].owned * (civData["miner"].efficiency() * Mathf.Pow(Happiness, 0.5f)) * (1 + WonderBoost(wonder.stone)) * Menus.Tune("TuneResourceProduction");
		civData["stone"].owned = civData["stone"].owned + (civData["stone"].net + civData["stone"].net * CrewMembers * CrewBonusPercentage / 100f);
		if (!(civData["prospecting"].owned <= 0) && !(civData["miner"].owned <= 0)) {
			float expectedOre = MiningChance * (1 + civData["extraction"].owned * civData["miner"].owned / 5f) * (1 + WonderBoost(wonder.ore)) * Menus.Tune("TuneResourceProduction");
			civData["ore"].owned = civData["ore"].owned + rndRound(expectedOre);
		}
	}
	
	/// <summary>
	/// Capacity is blacksmiths × efficiency × √happiness. Ore at or above capacity converts exactly
	/// that much into boosted metal. Otherwise all remaining ore converts: capacity 10 with 4 ore
	/// gives 4×(1+boost) metal and leaves ore at 0.
	/// </summary>
	public virtual void doBlacksmiths() {
		if (!(civData["ore"].owned < civData["blacksmith"].owned * (civData["blacksmith"].efficiency() * Mathf.Pow(Happiness, 0.5f)))) {
			civData["metal"].owned = civData["metal"].owned + civData["blacksmith"].owned * (civData["blacksmith"].efficiency() * Mathf.Pow(Happiness, 0.5f)) * (1 + WonderBoost(wonder.metal));
			civData["ore"].owned = civData["ore"].owned - civData["blacksmith"].owned * (civData["blacksmith"].efficiency() * Mathf.Pow(Happiness, 0.5f));
		}
		else {
			if (!(civData["blacksmith"].owned <= 0)) {
				civData["metal"].owned = civData["metal"].owned + civData["ore"].owned * (1 + WonderBoost(wonder.metal));
				civData["ore"].owned = 0;
			}
		}
	}
	
	/// <summary>
	/// Works like doBlacksmiths, turning skins into leather with the tanner capacity.
	/// </summary>
	public virtual void doTanners() {
		if (!(civData["skins"].owned < civData["tanner"].owned * (civData["tanner"].efficiency() * Mathf.Pow(Happiness, 0.5f)))) {
			civData["leather"].owned = civData["leather"].owned + civData["tanner"].owned * (civData["tanner"].efficiency() * Mathf.Pow(Happiness, 0.5f)) * (1 + WonderBoost(wonder.leather));
			civData["skins"].owned = civData["skins"].owned - civData["tanner"].owned * (civData["tanner"].efficiency() * Mathf.Pow(Happiness, 0.5f));
		}
		else {
			if (!(civData["tanner"].owned <= 0)) {
				civData["leather"].owned = civData["leather"].owned + civData["skins"].owned * (1 + WonderBoost(wonder.leather));
				civData["skins"].owned = 0;
			}
		}
	}
	
	public virtual void doClerics() {
		// Each writing level adds one more cleric efficiency to the piety rate.
		civData["piety"].owned = civData["piety"].owned + civData["cleric"].owned * (civData["cleric"].efficiency() + civData["cleric"].efficiency() * civData["writing"].owned) * Mathf.Pow(Happiness, 0.5f) * (1 + WonderBoost(wonder.piety)) * Menus.Tune("TuneResourceProduction");
	}
	
	/// <summary>
	/// Kills up to num, capped at the current population. Each death removes a sick worker of the
	/// chosen job before a healthy one and adds a corpse. Returns early with the count so far when
	/// no target is left.
	/// </summary>
	public virtual int starve(int num) {
		num = Math.Min(num, population.current);
		for (int i = 0; i < num; i++) {
			CivObj starveTarget = pickStarveTarget();
			if (starveTarget == null) {
				return i;
			}
			if (starveTarget.ill != 0) {
				starveTarget.ill--;
			}
			else {
				starveTarget.owned--;
			}
			UpdatePopulation();
			civData["corpses"].owned = civData["corpses"].owned + 1;
		}
		return num;
	}
	
	/// <summary>
	/// Acts only when food is negative. Populations above 5 always starve, and populations of 2–5
	/// starve with a 10% chance. The toll is ceil(pop/1000), so 2500 loses 3 and 3 loses 1. Food is
	/// then reset to 0. Any tick without deaths resets the streak, and more than 5 in a row fires
	/// the MassStarvation tutorial.
	/// </summary>
	public virtual int DoStarve() {
		int StarveNum = 0;
		if (!(civData["food"].owned >= 0)) {
			if (population.current > 1) {
				if (population.current > 5 || !(UnityEngine.Random.value >= 0.1f)) {
					int TotalToStarve = (int)(Mathf.Ceil((float)((population.current * 1f / 1000))));
					for (int i = 0; i < TotalToStarve; i++) {
						CivObj starveTarget = pickStarveTarget();
						if (starveTarget == null) {
							return i;
						}
						if (starveTarget.ill != 0) {
							starveTarget.ill--;
						}
						else {
							starveTarget.owned--;
						}
						UpdatePopulation();
						civData["corpses"].owned = civData["corpses"].owned + 1;
					}
					StarveNum = TotalToStarve;
					if (Settings.Language == "English") {
						if (TotalToStarve == 1) {
							TickerLog("A worker starved to death");
						}
						if (TotalToStarve > 1) {
							TickerLog(TotalToStarve.ToString() + " workers starved to death");
						}
					}
					else {
						if (TotalToStarve >= 1) {
							TickerLog(Loc.L("Starved_1") + " " + TotalToStarve.ToString() + " " + Loc.L("Starved_2"));
						}
					}
					mood(-0.01f);
					ConsecutiveStarvations++;
					if (ConsecutiveStarvations > 5) {
						TutorialTrigger("MassStarvation");
					}
				}
				else {
					ConsecutiveStarvations = 0;
				}
			}
			else {
				ConsecutiveStarvations = 0;
			}
			civData["food"].owned = 0;
		}
		else {
			ConsecutiveStarvations = 0;
		}
		return StarveNum;
	}
	
	/// <summary>
	/// Picks a job with sick workers first, in list order. Failing that it picks one with workers,
	/// in the same order, so farmers go last. Returns null when none qualify.
	/// </summary>
	public virtual CivObj pickStarveTarget() {
		string[] jobs = new[] {"unemployed", "blacksmith", "tanner", "miner", "woodcutter", "cleric", "archer", "soldier", "dragon", "knight", "healer", "labourer", "farmer"};
		for (int i = 0; i < jobs.Length; i++) {
			if (civData[jobs[i]].ill > 0) {
				return civData[jobs[i]];
			}
		}
		for (int i = 0; i < jobs.Length; i++) {
			if (!(civData[jobs[i]].owned <= 0)) {
				return civData[jobs[i]];
			}
		}
		return civData["dragon"].owned <= 0? civData["knight"].owned <= 0? civData["archer"].owned <= 0? civData["soldier"].owned <= 0? null : civData["soldier"] : civData["archer"] : civData["knight"] : civData["dragon"];
	}
	
	public virtual void doGraveyards() {
		// A negative count of open graves is reset to a very large number.
		if (OpenGraves < 0) {
			OpenGraves = 500000000;
		}
		// Each cleric buries one corpse per call while corpses and open graves remain.
		if (!(civData["corpses"].owned <= 0) && OpenGraves > 0) {
			for (int i = 0; i < civData["cleric"].owned; i++) {
				if (!(civData["corpses"].owned <= 0) && OpenGraves > 0) {
					civData["corpses"].owned--;
					OpenGraves--;
				}
			}
			UpdatePopulationUI();
		}
	}
	
	public virtual void doCorpses() {
		if (!(civData["corpses"].owned > 0)) {
			return;
		}
		// With corpses present, plague strikes when 50 × a roll is under 1, a chance of 1 in 50.
		float PlagueChance = 50 * UnityEngine.Random.value;
		if (!(PlagueChance < 1)) {
			return;
		}
		// Up to about 1% of the population falls sick. For example, 1000 people can give up to 10.
		int SickenedWorkers = ((int)(Mathf.Floor(population.current / 100 * UnityEngine.Random.value)));
		if (SickenedWorkers <= 0) {
			return;
		}
		SickenedWorkers = plague(SickenedWorkers);
		if (SickenedWorkers > 0) {
			UpdatePopulation();
			if (Settings.Language == "English") {
				if (SickenedWorkers == 1) {
					TickerLog("A worker got sick");
				}
				else {
					TickerLog("Workers got sick");
				}
			}
			else {
				TickerLog(Loc.L("Sick_1") + (Loc.L("Sick_1") == string.Empty? string.Empty : " ") + SickenedWorkers.ToString() + " " + Loc.L("Sick_2"));
			}
		}
	}
	
	public virtual int heal(string job) {
		return heal(job, 1);
	}
	
	/// <summary>
	/// Moves num workers of the job from ill to healthy, limited to those who are ill. A negative
	/// num goes the other way and is limited by the healthy count. Returns the signed number moved,
	/// and 0 for a null or empty job.
	/// </summary>
	public virtual int heal(string job, int num) {
		int healed;
		if (job == null || job == string.Empty) {
			healed = 0;
		}
		else {
			num = Math.Min(num, civData[job].ill);
			num = ((int)(Math.Max(((float)(num)), (-civData[job].owned))));
			civData[job].ill -= num;
			population.totalSick -= num;
			civData[job].owned = civData[job].owned + num;
			population.healthy += num;
			healed = num;
		}
		return healed;
	}
	
	/// <summary>
	/// Calls heal with -1 on random healthy workers. Negating each result turns the sum into the
	/// number who fell sick.
	/// </summary>
	public virtual int plague(int sickNum) {
		int totalHealed = 0;
		UpdatePopulation();
		for (int i = 0; i < sickNum; i++) {
			totalHealed += (-heal(randomHealthyWorker(), -1));
		}
		return totalHealed;
	}
	
	public virtual string getNextPatient() {
		// Healers come first, so they recover before they treat others.
		string[] jobArray = new[] {"healer", "cleric", "farmer", "soldier", "archer", "knight", "dragon", "labourer", "woodcutter", "miner", "tanner", "blacksmith", "unemployed"};
		for (int i = 0; i < jobArray.Length; i++) {
			if (civData[jobArray[i]].ill > 0) {
				return jobArray[i];
			}
		}
		return string.Empty;
	}
	
	public virtual int doHealers() {
		int IterationsOfTreatment = 0;
		int HealerCount = (int)civData["healer"].owned;
		// cureCount builds up fractional capacity over calls and is capped at the number of sick.
		// Three healers at efficiency 0.1 and happiness 1 add 0.3 per call. Each whole point cures
		// one patient and costs one herb.
		civData["healer"].cureCount += HealerCount * civData["healer"].efficiency() * Mathf.Pow(Happiness, 0.5f);
		civData["healer"].cureCount = Math.Min(((float)(civData["healer"].cureCount)), ((float)(population.totalSick)));
		if (civData["healer"].owned == 0) {
			civData["healer"].cureCount = 0;
		}
		while (!(civData["healer"].cureCount < 1) && civData["herbs"].owned >= 1) {
			string CuredJob = getNextPatient();
			if (string.IsNullOrEmpty(CuredJob)) {
				break;
			}
			heal(CuredJob);
			civData["healer"].cureCount -= 1;
			civData["herbs"].owned = civData["herbs"].owned - 1;
			IterationsOfTreatment++;
		}
		return IterationsOfTreatment;
	}
	
	/// <summary>
	/// Returns a new list of the items that pass the predicate, in their original order.
	/// </summary>
	public virtual List<CivObj> Filter(List<CivObj> TheList, CompilerGenerated.CivObjPredicate TheFunc) {
		List<CivObj> ResultingList = new List<CivObj>();
		foreach (CivObj TheItem in TheList) {
			if (TheFunc(TheItem)) {
				ResultingList.Add(TheItem);
			}
		}
		return ResultingList;
	}
	
	public virtual void ForceMob() {
		ForceMobAttack = true;
	}
	
	public virtual int doMobs() {
		// The attack counter runs while anyone, including zombies, is alive. After 300 ticks, with
		// no raid under way, each tick has a 1 in 600 chance of an attack, or ForceMob triggers
		// one. The raid menu must also be active, because the force flag is cleared only inside
		// that branch.
		if (population.current + Zombies > 0) {
			AttackCounter++;
		}
		if (population.current + Zombies > 0 && AttackCounter > 300 && !raiding.raiding || ForceMobAttack) {
			if (600 * UnityEngine.Random.value < 1 || ForceMobAttack) {
				if (RaidButtonMenu.activeSelf) {
					AttackCounter = 0;
					string MobType = "wolf";
					// From 10,000 people a roll above 0.5 brings barbarians, a roll above 0.2
					// bandits, and anything else wolves. From 1,000 people bandits come with a
					// chance of one half.
					if (population.current + Zombies >= 10000) {
						float RandomMod = UnityEngine.Random.value;
						if (!(RandomMod <= 0.5f)) {
							MobType = "barbarian";
						}
						else {
							if (!(RandomMod <= 0.2f)) {
								MobType = "bandit";
							}
						}
					}
					else {
						if (population.current + Zombies >= 1000 && !(UnityEngine.Random.value <= 0.5f)) {
							MobType = "bandit";
						}
					}
					ForceMobAttack = false;
					// The mob size is ceil(roll × 1% of the population), so 5000 people face up to
					// 50. A size of 0 ends the attack.
					int maxMobSize = (int)((population.current + Zombies) * 1f / 100);
					int MobAmount = ((int)(Mathf.Ceil((float)((maxMobSize * UnityEngine.Random.value)))));
					if (MobAmount == 0) {
						return MobAmount;
					}
					civData[MobType].owned = civData[MobType].owned + MobAmount;
					string TickerAttackMessage = MobAmount.ToString() + " " + civData[MobType].getQtyName(MobAmount) + " attacked";
					TickerLog(TickerAttackMessage);
					if (MobAmount > 0 && ActivePane != "conquest") {
						ConquestNotification.SetActive(true);
					}
				}
			}
		}
		// Each enemy unit at home with members attacks the player units at its place. With none
		// there it attacks the party, and with no party it wins.
		getCombatants("home", "enemy").ForEach(CompilerGenerated.CivObjHandlerAdapter.Adapt(new CompilerGenerated.CivObjAction((CivObj attacker) => {
			AttackContext context = new AttackContext();
			context.Attacker = attacker;
			if (!(context.Attacker.owned > 0)) {
				return;
			}
			List<CivObj> defenders = getCombatants(context.Attacker.place, "player");
			if (defenders.Count == 0) {
				defenders = getCombatants("party", "player");
			}
			if (defenders.Count == 0) {
				context.Attacker.onWin();
			}
			else {
				defenders.ForEach(CompilerGenerated.CivObjHandlerAdapter.Adapt(new CompilerGenerated.CivObjAction(new AttackCallback(context, this).Invoke)));
			}
		})));
		return 0;
	}
	
	/// <summary>
	/// Filters unitData through a CombatantFilter built from the given place and alignment.
	/// </summary>
	public virtual List<CivObj> getCombatants(object place, object alignment) {
		CombatantFilterArgs args = new CombatantFilterArgs();
		args.PlaceValue = place;
		args.AlignmentValue = alignment;
		return Filter(unitData, new CompilerGenerated.CivObjPredicate(new CombatantFilter(args).Invoke));
	}
	
	/// <summary>
	/// Losses on each side are the other side's count × efficiency ratio × casualty mod × 0.05,
	/// rounded at random and capped at the side's own count. With 100 defenders, both efficiencies
	/// at 1 and a mod of 1, the attacker expects 5 losses. A palisade lowers an attacker's
	/// efficiency only against player units.
	/// </summary>
	public virtual void doFight(CivObj attacker, CivObj defender) {
		if (attacker.owned <= 0 || !(defender.owned > 0)) {
			return;
		}
		int AttackerPalisadeBonus = 0;
		if (defender.alignment == "player" && !(civData["palisade"].owned <= 0)) {
			AttackerPalisadeBonus = 1;
		}
		float PalisadeEfficiency = AttackerPalisadeBonus * civData["palisade"].efficiency();
		int AttackerCasualties = ((int)(Math.Min(attacker.owned, ((float)(rndRound(getCasualtyMod(defender.id, attacker.id) * defender.owned * defender.efficiency() / attacker.efficiency() * 0.05f))))));
		int DefenderCasualties = ((int)(Math.Min(defender.owned, ((float)(rndRound(getCasualtyMod(attacker.id, defender.id) * attacker.owned * (attacker.efficiency() - PalisadeEfficiency) / defender.efficiency() * 0.05f))))));
		attacker.owned -= AttackerCasualties;
		defender.owned -= DefenderCasualties;
		// Counts the non-player side's losses as enemies slain. A fight between two non-player
		// sides counts none.
		int KilledEnemies = attacker.alignment == "player"? DefenderCasualties : (defender.alignment == "player"? AttackerCasualties : 0);
		EnemiesSlain += KilledEnemies;
		civData["corpses"].owned = civData["corpses"].owned + (AttackerCasualties + DefenderCasualties);
		UpdatePopulation();
	}
}
