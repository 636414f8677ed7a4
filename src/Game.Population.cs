/*
 * Refreshes the population, army, upgrade, happiness and conquest panels from the shared civData
 * table and population counters. It also handles tap gathering, pooled sound playback, default
 * tuning values and raid setup. UpdatePopulationUI is the central refresh: it always updates the
 * banner, then returns early on the tap pane, otherwise refreshing the unit rows, the labourer row
 * and happiness. Raid buttons map to civSizes indices through ButtonIndexToRaidIndex.
 * RaidButtonEvent starts the StartRaid coroutine, which fills the enemy counts and then waits
 * frame by frame until the player's party is empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CompilerGenerated;
using UnityEngine;
public partial class Game : MonoBehaviour
{
	public virtual void UpdatePopulationUI()
	{
		// The ticker message appears only when a previous size was recorded and the size tier has
		// changed, and only in English; the first call just records the tier.
		if ((LastCivSize != null) && (LastCivSize != GetCivSize(population.current)) && Settings.Language == "English")
		{
			TickerLog(CivName + " is now a " + GetCivSize(population.current).name);
		}
		// Stored on every call so that the next call can detect a tier change.
		LastCivSize = GetCivSize(population.current);
		TapBannerTitle.text = GetProperCivName(population.current, CivName);
		TapBannerRuler.text = GetProperRulerName(Menus.PlayerName, YourCrew.Tag);
		// On the tap pane the unit rows, labourer row, happiness and cat icon are left as they
		// are, because this return skips everything below.
		if (ActivePane == "tap")
		{
			return;
		}
		// Each unit row has three states. If its prerequisite building is not owned, it shows red
		// effect text. If owned units are at or above the limit, it shows a red "N max". Otherwise
		// it shows "N max" in the normal colour. For example, 5 soldiers with a limit of 5 give a
		// red "5 max".
		if (0 == civData["barracks"].owned)
		{
			Rows["soldier"].Top.color = DarkRed;
			Rows["soldier"].Top.text = civData["soldier"].effectText().ToUpper();
		}
		else if (!(civData["soldier"].owned < civData["soldier"].limit()))
		{
			Rows["soldier"].Top.color = DarkRed;
			Rows["soldier"].Top.text = civData["soldier"].limit() + " max";
		}
		else
		{
			Rows["soldier"].Top.color = DarkTitle;
			Rows["soldier"].Top.text = civData["soldier"].limit() + " max";
		}
		if (0 == civData["range"].owned)
		{
			Rows["archer"].Top.color = DarkRed;
			Rows["archer"].Top.text = civData["archer"].effectText().ToUpper();
		}
		else if (!(civData["archer"].owned < civData["archer"].limit()))
		{
			Rows["archer"].Top.color = DarkRed;
			Rows["archer"].Top.text = civData["archer"].limit() + " max";
		}
		else
		{
			Rows["archer"].Top.color = DarkTitle;
			Rows["archer"].Top.text = civData["archer"].limit() + " max";
		}
		if (0 == civData["armory"].owned)
		{
			Rows["knight"].Top.color = DarkRed;
			Rows["knight"].Top.text = civData["knight"].effectText().ToUpper();
		}
		else if (!(civData["knight"].owned < civData["knight"].limit()))
		{
			Rows["knight"].Top.color = DarkRed;
			Rows["knight"].Top.text = civData["knight"].limit() + " max";
		}
		else
		{
			Rows["knight"].Top.color = DarkTitle;
			Rows["knight"].Top.text = civData["knight"].limit() + " max";
		}
		if (0 == civData["cave"].owned)
		{
			Rows["dragon"].Top.color = DarkRed;
			Rows["dragon"].Top.text = civData["dragon"].effectText().ToUpper();
		}
		else if (!(civData["dragon"].owned < civData["dragon"].limit()))
		{
			Rows["dragon"].Top.color = DarkRed;
			Rows["dragon"].Top.text = civData["dragon"].limit() + " max";
		}
		else
		{
			Rows["dragon"].Top.color = DarkTitle;
			Rows["dragon"].Top.text = civData["dragon"].limit() + " max";
		}
		Rows["house"].Top.text = civData["house"].effectText().ToUpper();
		Rows["graveyard"].Top.text = civData["graveyard"].effectText().ToUpper();
		if (ActivePane == "population")
		{
			if (population.current > 0 || SpecialistsEnabled)
			{
				PopulationUnemployedMenu.SetActive(true);
			}
			else
			{
				PopulationUnemployedMenu.SetActive(false);
			}
			if (SpecialistsEnabled)
			{
				PopulationCategoryTabsMenu.SetActive(true);
			}
			else
			{
				PopulationCategoryTabsMenu.SetActive(false);
			}
			ResourceSickValue.text = System.Convert.ToString(population.totalSick);
			ResourceCatsValue.text = System.Convert.ToString(civData["cat"].owned);
			// This is the number of workers that can be added now: the free housing (cap minus
			// current) or the count logSearchFn returns for calcWorkerCost against current food,
			// whichever is smaller, never below 0. For example, cap 50, current 45 and food for 3
			// workers gives 3.
			int remainingSpawns = Math.Max(0, Math.Min(population.cap - population.current, logSearchFn(calcWorkerCost, (int)civData["food"].owned)));
			// The button amount is Increment capped at remainingSpawns but never 0. For example,
			// Increment 10 with remainingSpawns 0 gives num 1, so the row still shows a price for
			// one worker.
			int num = Increment;
			if (Increment > remainingSpawns)
			{
				num = remainingSpawns;
			}
			if (num == 0)
			{
				num = 1;
			}
			RowData row = Rows["unemployed"];
			if (population.current == population.cap)
			{
				PopulationPurchaseRowTopValue.color = DarkRed;
			}
			else
			{
				PopulationPurchaseRowTopValue.color = DarkTitle;
			}
			PopulationPurchaseRowTopValue.text = " " + ConvertToK1(Mathf.Floor(population.cap), 100000) + " " + Loc.L("max").ToLower();
			// When HandleDuration returns true, the unemployed row's button, amount and cost are
			// left unchanged.
			if (HandleDuration(civData["unemployed"]))
			{
			}
			else
			{
				row.ReqAmounts[0].color = ResourceNameColor;
				// Because num is capped at remainingSpawns and only forced up to 1 when that is 0,
				// the button is disabled exactly when no worker can be added.
				if (num <= remainingSpawns)
				{
					row.PurchaseButtonP.interactable = true;
				}
				else
				{
					row.PurchaseButtonP.interactable = false;
					// The food cost turns red only when food is the shortfall; if housing is full
					// but food suffices, it keeps the normal colour.
					if (!(Mathf.Round(calcWorkerCost(num, population.current)) <= civData["food"].owned))
					{
						row.ReqAmounts[0].color = LightRed;
					}
				}
				row.PurchaseValuePText.text = "+" + System.Convert.ToString(num);
				ResizePurchaseValueText(row.Obj, row.PurchaseValuePText);
				row.ReqAmounts[0].text = "-" + ConvertToK1(Mathf.Round(calcWorkerCost(num, population.current)), 100000);
			}
			UpdateUnitRows();
		}
		else if (ActivePane == "conquest")
		{
			UpdatePartyRows();
		}
		UpdateLabourerRow();
		UpdateHappiness();
		if (HaveAllWonders())
		{
			ResourceCatImage.sprite = ResourceCatsDiamond;
		}
		else
		{
			ResourceCatImage.sprite = ResourceCats;
		}
	}
	
	/// <summary>
	/// The word order depends on language. English and German give "Name (Size)". French and
	/// Spanish give "Size &lt;CivDescription_2&gt; Name". Every other language gives
	/// "&lt;CivDescription_1&gt; Size &lt;CivDescription_2&gt; Name".
	/// </summary>
	public virtual string GetProperCivName(int Population, string CivName)
	{
		return ((Settings.Language == "English" || Settings.Language == "German") ? CivName + " (" + GetCivSize(Population).name + ")" : ((Settings.Language == "French" || Settings.Language == "Spanish") ? GetCivSize(Population).name + " " + Loc.L("CivDescription_2") + " " + CivName : Loc.L("CivDescription_1") + " " + GetCivSize(Population).name + " " + Loc.L("CivDescription_2") + " " + CivName));
	}
	
	public virtual string GetProperRulerName(string RulerName, string ClanTag)
	{
		// A non-empty tag is wrapped in parentheses and placed directly before the ruler name with
		// no space, for example "(ABC)Name".
		if (ClanTag != string.Empty && ClanTag != null)
		{
			ClanTag = "(" + ClanTag + ")";
		}
		return Loc.L("CivRuler_1") + " " + ClanTag + RulerName;
	}
	
	public virtual void UpdateUpgrades()
	{
		// The tracker is shared across every upgrade row refresh below; its fields are reset first
		// so that IdleCount counts only this pass.
		IdleTracker tracker = new IdleTracker();
		UnemployedConquestValue.transform.parent.gameObject.SetActive(civData["standard"].owned > 0);
		tracker.IdleCount = 0;
		tracker.AllIdle = true;
		upgradeData.ForEach(CivObjHandlerAdapter.Adapt(new CivObjAction(new RowRefresher(tracker, this).Invoke)));
		ResourceUpgradesValue.text = System.Convert.ToString(tracker.IdleCount);
		if (civData["trade"].owned > 0)
		{
			TradeBulkResources.SetActive(true);
		}
		else
		{
			TradeBulkResources.SetActive(false);
		}
		// In-app purchase rows need both a trade building and Menus.UnibillIsReady; the bulk trade
		// panel above needs only the trade building.
		if (civData["trade"].owned > 0 && Menus.UnibillIsReady)
		{
            foreach (RowData Row in IAPRows)
            {
                Row.Row.gameObject.SetActive(true);
            }
			 TradeAdsRemoved.SetActive(true);
		}
		else
		{
            foreach (RowData Row in IAPRows)
            {
                Row.Row.gameObject.SetActive(false);
            }
			TradeAdsRemoved.SetActive(false);
		}
	}
	
	public virtual void UpdateHappiness()
	{
		string HappinessText = null;
		Color32 HappinessColor = default(Color32);
		// With no population, happiness is forced to 1, which falls in the Content band.
		if (population.current < 1)
		{
			Happiness = 1;
		}
		ResourceHappinessImage.color = Color.white;
		string HappinessImageString = null;
		// Band thresholds are strict except Divine. Divine needs at least 1.5 and philosophy, so
		// 1.6 without philosophy is Blissful. Exactly 1.2 is Content, and exactly 0.6 is Angry.
		if ((Happiness >= 1.5f) && (civData["philosophy"].owned > 0))
		{
			HappinessImageString = "00";
			HappinessText = "Divine";
			HappinessColor = new Color32(0, 240, 255, 255);
		}
		else if (Happiness > 1.4f)
		{
			HappinessImageString = "0";
			HappinessText = "Blissful";
			HappinessColor = new Color32(89, 229, 95, 255);
		}
		else if (Happiness > 1.2f)
		{
			HappinessImageString = "1";
			HappinessText = "Happy";
			HappinessColor = new Color32(89, 229, 95, 255);
		}
		else if (Happiness > 0.8f)
		{
			HappinessImageString = "2";
			HappinessText = "Content";
			HappinessColor = ResourceValueColor;
		}
		else if (Happiness > 0.6f)
		{
			HappinessImageString = "3";
			HappinessText = "Unhappy";
			HappinessColor = LightRed;
			// The Unhappy band also fires the tutorial trigger on every refresh while it lasts.
			TutorialTrigger("Unhappy");
		}
		else
		{
			HappinessImageString = "4";
			HappinessText = "Angry";
			HappinessColor = new Color32(255, 0, 0, 255);
			// Only Angry tints the icon; every other band resets it to white above.
			ResourceHappinessImage.color = new Color(1, 0.5f, 0.5f);
		}
		// The shown label comes from the localization key built from the band code, for example
		// "happiness_2" for Content.
		ResourceHappinessValue.text = Loc.L("happiness_" + HappinessImageString).ToUpper();
		ResourceHappinessValue.color = HappinessColor;
	}
	
	public virtual void increment(string objId)
	{
		TutorialTrigger("BasicResource");
		CivObj obj = civData[objId];
		// The per-tap yield grows with owned upgrades. For example, civilservice 1 and feudalism 1
		// give 1 + 9 + 40 = 50. It is then capped at the room left under the limit, so limit 100
		// with 80 owned yields 20.
		int amount = (int)(1 + 9 * civData["civilservice"].owned + 40 * civData["feudalism"].owned + 400 * civData["wealth"].owned + 550 * civData["industry"].owned);
		if (!(amount <= obj.limit() - obj.owned))
		{
			amount = (int)(obj.limit() - obj.owned);
		}
		obj.owned = obj.owned + amount;
		AddXP(1);
		PlayCreateSound(CreateClips);
		// ForceSpecialResource is one-shot: it raises this tap's chance to 1 and is cleared
		// immediately.
		float chance = ChanceOfSpecialResource;
		if (ForceSpecialResource)
		{
			chance = 1;
			ForceSpecialResource = false;
		}
		// The special roll needs a non-zero chance and an object whose specialMaterial names an
		// existing civData entry.
		if (chance != 0 && !String.IsNullOrEmpty(obj.specialMaterial) && civData[obj.specialMaterial] != null)
		{
			// Flensing adds 0.1 for food and macerating adds 0.1 for stone, so a base chance of
			// 0.05 becomes 0.15.
			if (obj == civData["food"] && !(civData["flensing"].owned <= 0))
			{
				chance += 0.1f;
			}
			if (obj == civData["stone"] && !(civData["macerating"].owned <= 0))
			{
				chance += 0.1f;
			}
			// The roll succeeds when Random.value is below the chance.
			if (!(UnityEngine.Random.value >= chance))
			{
				CivObj special = civData[obj.specialMaterial];
				// Each find gives 1 plus 9 per guilds level, for example 10 with one guilds.
				float specialAmount = 1 + 9 * civData["guilds"].owned;
				special.owned = special.owned + specialAmount;
				// English logs the quantity name and activity. French logs the number plus
				// localized text. Other languages log localized text without the number. Only
				// food, wood and stone produce non-English messages.
				if (Settings.Language == "English")
				{
					SpecialResourceName = special.getQtyName((int)specialAmount);
					TickerLog("Found " + special.getQtyName((int)specialAmount) + " while " + obj.activity);
				}
				else if (Settings.Language == "French")
				{
					if (objId == "food")
					{
						TickerLog(System.Convert.ToString(specialAmount) + " " + Loc.L("activity_food_2"));
					}
					else if (objId == "wood")
					{
						TickerLog(System.Convert.ToString(specialAmount) + " " + Loc.L("activity_wood_2"));
					}
					else if (objId == "stone")
					{
						TickerLog(System.Convert.ToString(specialAmount) + " " + Loc.L("activity_stone_2"));
					}
				}
				else if (objId == "food")
				{
					TickerLog(Loc.L("activity_1") + " " + Loc.L("activity_food_2"));
				}
				else if (objId == "wood")
				{
					TickerLog(Loc.L("activity_1") + " " + Loc.L("activity_wood_2"));
				}
				else if (objId == "stone")
				{
					TickerLog(Loc.L("activity_1") + " " + Loc.L("activity_stone_2"));
				}
				TutorialTrigger("SpecialResource");
			}
		}
		// Keeps owned from ending above the limit after this tap.
		if (!(obj.owned <= obj.limit()))
		{
			obj.owned = obj.limit();
		}
		PlusThing(amount);
		// The backdrop animation plays only for ids that have a sprite entry.
		if (BuildingAndResourceSpriteDictionary.ContainsKey(obj.id))
		{
			StartCoroutine(BackdropAnimation(BuildingAndResourceSpriteDictionary[obj.id], 1));
		}
		UpdateResourceTotals();
	}
	
	public virtual void SpawnPopulation()
	{
		// This buys the full Increment; the capped num in UpdatePopulationUI affects only what the
		// row displays.
		doPurchase(civData["unemployed"], Increment);
	}
	
	public virtual void PlayCreateSound(AudioClip[] Clips)
	{
		float CreateVolumn;
		if (Clips == CreateClips)
		{
			CreateVolumn = 0.1f;
		}
		else
		{
			CreateVolumn = 0.1f;
		}
		// The sources form a round-robin pool. Each call picks a random clip, restarts the next
		// source at a pitch of 0.9 to 1.1, and advances the index with wraparound, so up to
		// CreateSources.Length sounds can overlap.
		CreateSources[CreateSourceIndex].clip = Clips[UnityEngine.Random.Range(0, Clips.Length)];
		CreateSources[CreateSourceIndex].Stop();
		CreateSources[CreateSourceIndex].volume = CreateVolumn;
		CreateSources[CreateSourceIndex].pitch = UnityEngine.Random.Range(0.9f, 1.1f);
		CreateSources[CreateSourceIndex].Play();
		CreateSourceIndex++;
		if (CreateSourceIndex >= CreateSources.Length)
		{
			CreateSourceIndex = 0;
		}
	}
	
	public virtual void PlayTrumpetSound()
	{
		// This uses the same round-robin pooling as PlayCreateSound, but leaves each source's
		// volume unchanged.
		TrumpetSources[TrumpetSourceIndex].clip = TrumpetClips[UnityEngine.Random.Range(0, TrumpetClips.Length)];
		TrumpetSources[TrumpetSourceIndex].Stop();
		TrumpetSources[TrumpetSourceIndex].pitch = UnityEngine.Random.Range(0.9f, 1.1f);
		TrumpetSources[TrumpetSourceIndex].Play();
		print(TrumpetSources[TrumpetSourceIndex]);
		TrumpetSourceIndex++;
		if (TrumpetSourceIndex >= TrumpetSources.Length)
		{
			TrumpetSourceIndex = 0;
		}
	}
	
	public virtual void InitializeTune()
	{
		// These register default values by key; other code reads them through Menus.Tune, for
		// example TuneArmyScalar in StartRaid.
		Menus.TuneAdd("TuneUnemployedScalar", 0.667f);
		Menus.TuneAdd("TuneUnemployedPower", 1f);
		Menus.TuneAdd("TuneUpgradeScalar", 600f);
		Menus.TuneAdd("TuneUpgradePower", 1.4f);
		Menus.TuneAdd("TuneBuildingScalar", 5f);
		Menus.TuneAdd("TuneBuildingPower", 1.06f);
		Menus.TuneAdd("TuneBuyMultiplier", 1f);
        Menus.TuneAdd("TuneArmySize", 1f);
		Menus.TuneAdd("TuneIAPTraderFrequency", 0.25f);
		Menus.TuneAdd("TuneGoldTraderFrequency", 0.05f);
		Menus.TuneAdd("TuneGoldTraderQuantity", 5);
		Menus.TuneAdd("TuneConquestWeek", 0);
		Menus.TuneAdd("TuneTraderResourceScalar", 0.1f);
		Menus.TuneAdd("TuneRewardedVideoChance", 0.9f);
		Menus.TuneAdd("TuneRewardedVideoDelay", 300);
		Menus.TuneAdd("TuneOfflineRaidKills", 0.5f);
		Menus.TuneAdd("TuneOfflineRaidLoot", 0.2f);
		Menus.TuneAdd("TuneArmyScalar", 1f);
		Menus.TuneAdd("TuneAsyncRaidNotification", 1f);
		Menus.TuneAdd("TuneAsyncRaidSession", 3f);
		Menus.TuneAdd("TuneFarmerEfficiency", 1f);
		Menus.TuneAdd("TuneTutorial", 1);
		Menus.TuneAdd("TuneResourceProduction", 1f);
		Menus.TuneAdd("TuneRaidPayoutLand", 1f);
		Menus.TuneAdd("TuneRaidPayoutResources", 1f);
		Menus.TuneAdd("TuneStoneAdded", 0);
		Menus.TuneAdd("TuneGoldAdded", 0);
		Menus.TuneAdd("TuneTowerSpeed", 0.2f);
		Menus.TuneAdd("TuneChatAutoRefresh", 20);
		Menus.TuneAdd("TuneTowerPrize", 5);
		Menus.TuneAdd("TuneTowerGoalSpacing", 100);
		Menus.TuneAdd("TuneTowerPrizeFixedVersion", 5);
	}
	
	public virtual void DigGraves(int num)
	{
		// Each dig opens 100 graves, or 1000 once gravediggers are owned, so num 3 gives 300 or
		// 3000.
		if (civData["gravediggers"].owned == 0)
		{
			OpenGraves += 100 * num;
		}
		else
		{
			OpenGraves += 1000 * num;
		}
		UpdatePopulationUI();
	}
	
	public virtual string randomHealthyWorker()
	{
		// This is a weighted pick. rnd falls between 0 and the healthy total, and the first
		// killable type whose running owned sum exceeds it is returned. For example, owned counts
		// 10 and 30 with rnd 25 pick the second type. If no sum exceeds rnd, an empty string is
		// returned.
		float rnd = UnityEngine.Random.value * population.healthy;
		int sum = 0;
		for (int i = 0; i < killable.Count; i++)
		{
			sum = (int)(sum + civData[killable[i].id].owned);
			if (!(sum <= rnd))
			{
				return killable[i].id;
			}
		}
		return string.Empty;
	}
	
	public virtual void UpdateRaidMenu()
	{
		// The notification is hidden only when no enemies are home and CurrentGoal is neither 10
		// nor 12.
		if (getCombatants("home", "enemy").Count <= 0 && CurrentGoal != 10 && CurrentGoal != 12)
		{
			ConquestNotification.SetActive(false);
		}
		// Both menus are hidden first and re-enabled below by whichever branch applies.
		RaidButtonMenu.SetActive(false);
		ConquestAttackersMenu.gameObject.SetActive(false);
		ConquestRaidTroopsSoldiers.text = "x" + System.Convert.ToString(Mathf.Round(civData["esoldier"].owned));
		ConquestRaidTroopsArchers.text = "x" + System.Convert.ToString(Mathf.Round(civData["earcher"].owned));
		ConquestRaidTroopsKnights.text = "x" + System.Convert.ToString(Mathf.Round(civData["eknight"].owned));
		ConquestRaidTroopsDragons.text = "x" + System.Convert.ToString(Mathf.Round(civData["edragon"].owned));
		// While enemies are at home, only enemy types with a positive count get a visible counter.
		if (getCombatants("home", "enemy").Count > 0)
		{
			ConquestAttackersMenu.gameObject.SetActive(true);
			ConquestRaidRally.SetActive(true);
			if (!(civData["wolf"].owned <= 0))
			{
				ConquestAttackersWolf.SetActive(true);
				ConquestAttackersWolfValue.text = System.Convert.ToString(Mathf.Round(civData["wolf"].owned));
			}
			else
			{
				ConquestAttackersWolf.SetActive(false);
			}
			if (!(civData["bandit"].owned <= 0))
			{
				ConquestAttackersBandit.SetActive(true);
				ConquestAttackersBanditValue.text = System.Convert.ToString(Mathf.Round(civData["bandit"].owned));
			}
			else
			{
				ConquestAttackersBandit.SetActive(false);
			}
			if (!(civData["barbarian"].owned <= 0))
			{
				ConquestAttackersBarbarian.SetActive(true);
				ConquestAttackersBarbarianValue.text = System.Convert.ToString(Mathf.Round(civData["barbarian"].owned));
			}
			else
			{
				ConquestAttackersBarbarian.SetActive(false);
			}
		}
		else
		{
			ConquestAttackersMenu.gameObject.SetActive(false);
			ConquestAttackersWolf.SetActive(false);
			ConquestAttackersBandit.SetActive(false);
			ConquestAttackersBarbarian.SetActive(false);
			// The rally indicator stays on while a raid is running and not yet won.
			if (!raiding.raiding || raiding.victory)
			{
				ConquestRaidRally.SetActive(false);
			}
			else
			{
				ConquestRaidRally.SetActive(true);
			}
			// Raid targets are offered only between raids and once a standard is owned.
			if (!raiding.raiding && !(civData["standard"].owned <= 0))
			{
				RaidButtonMenu.SetActive(true);
				bool RaidAvailable = false;
				if (getCombatants("party", "player").Count > 0)
				{
					RaidAvailable = true;
				}
				int x = 0;
				for (; x < RaidButtons.Length; x++)
				{
					// Buttons whose mapped index runs past civSizes have their parent hidden.
					if (ButtonIndexToRaidIndex(x) <= civSizes.Length - 1)
					{
						RaidButtons[x].image.sprite = ConquestRaidImages[ButtonIndexToRaidIndex(x)];
						RaidButtonTexts[x].text = civSizes[ButtonIndexToRaidIndex(x)].name.ToUpper();
					}
					else
					{
						RaidButtons[x].transform.parent.gameObject.SetActive(false);
					}
					// A button is enabled only if its target does not exceed RaidTargetMax, the
					// party has members, and RaidButtonsActiveTime has reached 3. Disabled buttons
					// fade their text to 0.3 alpha.
					if (ButtonIndexToRaidIndex(x) <= RaidTargetMax && RaidAvailable != false && RaidButtonsActiveTime >= 3)
					{
						RaidButtons[x].interactable = true;
						RaidButtonTexts[x].color = ResourceValueColor;
					}
					else
					{
						RaidButtons[x].interactable = false;
						RaidButtonTexts[x].color = ResourceValueColor;
						Color tempColor = RaidButtonTexts[x].color;
						tempColor.a = 0.3f;
						RaidButtonTexts[x].color = tempColor;
					}
				}
			}
		}
		PrestigeExplanation.text = "RESET THE GAME, BUT KEEP YOUR RANK, GOLD, WONDERS, CATS, SKULLS, TOWER, AND TROPHIES.";
		if (!HaveAllWonders())
		{
			PrestigeExplanation.text = PrestigeExplanation.text + " EARN +1 SKULL AND +1 TROPHY PER RAID FOR EACH LEVEL OF PRESTIGE";
		}
		// Resetting RaidButtonsActiveTime while the menu is hidden restarts the threshold of 3
		// each time it reappears. The prestige button follows the menu's visibility.
		if (!RaidButtonMenu.activeSelf)
		{
			RaidButtonsActiveTime = 0;
			BuildingsPrestigeButton.interactable = false;
		}
		else
		{
			BuildingsPrestigeButton.interactable = true;
		}
	}
	
	public virtual int ButtonIndexToRaidIndex(int ButtonIndex)
	{
		// The button list starts one below the highest target. With RaidTargetMax 3, buttons 0, 1
		// and 2 map to 2, 3 and 4, and only the first two pass the enable check. With
		// RaidTargetMax 0, button x maps to x.
		if (RaidTargetMax != 0)
		{
			return RaidTargetMax - 1 + ButtonIndex;
		}
		else
		{
			return RaidTargetMax + ButtonIndex;
		}
	}
	
	public virtual void RaidButtonEvent(int ButtonIndex)
	{
		StartCoroutine(StartRaid(ButtonIndexToRaidIndex(ButtonIndex)));
	}
	
	public virtual void ClearRaidNotification()
	{
	}
	
	public virtual IEnumerator StartRaid(int CivSize)
	{
		int goal = 10;
		getCombatants("home", "enemy").Clear();
		// Enemy counts come from the chosen size scaled by TuneArmyScalar, and each enemy's loot
		// value is 100 times the size index, so size 2 gives 200.
		civData["wolf"].owned = civSizes[CivSize].wolves * Menus.Tune("TuneArmyScalar");
		civData["wolf"].lootValue = 100 * CivSize;
		civData["bandit"].owned = civSizes[CivSize].bandits * Menus.Tune("TuneArmyScalar");
		civData["bandit"].lootValue = 100 * CivSize;
		civData["barbarian"].owned = civSizes[CivSize].barbarians * Menus.Tune("TuneArmyScalar");
		civData["barbarian"].lootValue = 100 * CivSize;
		// The wave setup must finish before the loop starts.
		yield return StartCoroutine(BarbarianWavesSetUp(CivSize));
		bool over = false;
		// The loop checks once per frame and ends once the player's party list is empty.
		while (!over)
		{
			yield return null;
			if (getCombatants("party", "player").Count <= 0)
			{
				if (over)
				{
					yield break;
				}
				else
				{
					over = true;
				}
			}
			if (getCombatants("home", "enemy").Count <= 0 && goal == 10)
			{
				goal = 12;
			}
		}
		// After a raid, the Casualty trigger fires once if TroopsLost has any entry, then the Raid
		// trigger fires.
		if (raiding.raiding)
		{
			foreach (KeyValuePair<string, float>  item in raiding.TroopsLost)
			{
				TutorialTrigger("Casualty");
				break;
			}
			TutorialTrigger("Raid");
		}
		yield break;
	}
}
