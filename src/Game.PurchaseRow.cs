/*
 * Keeps each purchase row in step with game state. That covers whether the row is visible under
 * the current tab, what its plus and minus buttons offer, and whether they can be clicked. For
 * timed objects it also covers the progress bar, countdown and gold or video skip.
 * updatePurchaseRow drives a row from canPurchase bounds and getReqText, and hands off to
 * HandleDuration while a timer runs. CalculateDuration sets the timer, and UpdateDurationCost
 * prices a skip from the remaining seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using System;

public partial class Game : MonoBehaviour
{
	public virtual void updatePurchaseRow(CivObj purchaseObj)
	{
		// Rows for totalSick, unemployed and cat, and ids without a row, are left untouched.
		if (purchaseObj == null || purchaseObj.id == "totalSick" || purchaseObj.id == "unemployed" || purchaseObj.id == "cat" || Rows.ContainsKey(purchaseObj.id) == false)
   		{
   			return;
   		}
		
		var row = Rows[purchaseObj.id];
		// Once any are owned, a row stays eligible even if prerequisites later fail.
		var meets = purchaseObj.owned > 0 || meetsPrereqs(purchaseObj.prereqs);
		// Only a non-salable upgrade at its limit counts as capped.
		var capped = purchaseObj.type == "upgrade" && purchaseObj.owned == purchaseObj.limit() && !purchaseObj.salable;
		// -1 means no step was chosen, and it becomes 1 below. Home, party and labourer units and
		// all buildings use Increment.
		var increment = -1;
		if (purchaseObj.type == "unit")
		{
			if (purchaseObj.place == "home")
			{
				increment = Increment;
				if (purchaseObj.id == "farmer" || purchaseObj.id == "woodcutter" || purchaseObj.id == "miner")
				{
					// Basic workers show on population tab 0 and specialists on tab 1.
					if (PopulationCategory == 0)
					{
						row.Row.SetActive (meets && !capped);
					}
					else
					{
						row.Row.SetActive(false);
					}
				}
				else if (purchaseObj.id == "tanner" || purchaseObj.id == "blacksmith" || purchaseObj.id == "healer" || purchaseObj.id == "cleric")
				{
					if (meets && !capped)
					{
						// SpecialistsEnabled is only ever set true here, so home rows remain
						// allowed even at zero population once any specialist has qualified.
						SpecialistsEnabled = true;
						// SeenBefore fires the notification once each time the row becomes
						// available. Clearing it while unavailable lets the notification fire
						// again after the row qualifies anew. The building and upgrade branches
						// below follow the same pattern.
						if (purchaseObj.SeenBefore == false)
						{
							purchaseObj.SeenBefore = true;
							ShowPopulationNotification();
						}
					}
					else
					{
						purchaseObj.SeenBefore = false;
					}
					if (PopulationCategory == 1)
					{
						row.Row.SetActive (meets && !capped);
					}
					else
					{
						row.Row.SetActive(false);
					}
				}
				else
				{
					row.Row.SetActive(false);
				}
				// With no population and no specialist ever unlocked, every home row is hidden.
				if (population.current <= 0 && !SpecialistsEnabled)
				{
					row.Row.SetActive(false);
				}
			}
			else if(purchaseObj.place == "party")
			{
				increment = Increment;
				// Party rows depend only on owning standard, not on prerequisites.
				if (civData["standard"].owned > 0)
				{
			        row.Row.SetActive (true);
			    }
				else
				{
					row.Row.SetActive(false);
				}
			}
			else if (purchaseObj.place == "wonder")
			{
				if (purchaseObj.id == "labourer")
				{
					increment = Increment;
				}
			}
		}
		else if (purchaseObj.type == "building")
		{
			increment = Increment;

			// These buildings never get a visible row.
			if (purchaseObj.id == "freeLand" || purchaseObj.id == "mill" || purchaseObj.id == "fortification")
			{
				row.Row.SetActive (false);
			}
			else if (purchaseObj.id == "tent" || purchaseObj.id == "hut" || purchaseObj.id == "cottage" || purchaseObj.id == "house" || purchaseObj.id == "mansion")
			{
				if (purchaseObj.id == "cottage")
				{
					row.Row.SetActive(false);
				}
				else
				{
					// Construction tab.	
					if (meets && !capped)
					{
						if (purchaseObj.SeenBefore == false)
						{
							purchaseObj.SeenBefore = true;
							ShowBuildingNotification();
						}
					}
					else
					{
						purchaseObj.SeenBefore = false;
					}

					// Buildings are split across BuildingCategory tabs: housing 0, storage 1,
					// industry 2 and everything else 3.
					if (BuildingCategory == 0)
					{
						row.Row.SetActive (meets && !capped);
					}
					else
					{
						row.Row.SetActive(false);
					}
				}
			}
			else if (purchaseObj.id == "barn" || purchaseObj.id == "woodstock" || purchaseObj.id == "stonestock" || purchaseObj.id == "graveyard")
			{
				// Storage tab.	
				if (meets && !capped)
				{
					if (purchaseObj.SeenBefore == false)
					{
						purchaseObj.SeenBefore = true;
						ShowBuildingNotification();
					}
				}
				else
				{
					purchaseObj.SeenBefore = false;
				}

				if (BuildingCategory == 1)
				{
					row.Row.SetActive (meets && !capped);
				}
				else
				{
					row.Row.SetActive(false);
				}
			}
			else if (purchaseObj.id == "tannery" || purchaseObj.id == "smithy" || purchaseObj.id == "apothecary" || purchaseObj.id == "temple")
			{
				// Industry tab.	
				if (meets && !capped)
				{
					if (purchaseObj.SeenBefore == false)
					{
						purchaseObj.SeenBefore = true;
						ShowBuildingNotification();
					}
				}
				else
				{
					purchaseObj.SeenBefore = false;
				}

				if (BuildingCategory == 2)
				{
					row.Row.SetActive (meets && !capped);
				}
				else
				{
					row.Row.SetActive(false);
				}
			}
			else
			{
				// Advanced tab.	
				if (meets && !capped)
				{
					if (purchaseObj.SeenBefore == false)
					{
						purchaseObj.SeenBefore = true;
						ShowBuildingNotification();
					}
				}
				else
				{
					purchaseObj.SeenBefore = false;
				}

				if (BuildingCategory == 3)
				{
					row.Row.SetActive (meets && !capped);
				}
				else
				{
					row.Row.SetActive(false);
				}
			}
		}
		else if (purchaseObj.type == "upgrade")
		{
			if (purchaseObj.subType == "upgrade")
			{
				if (purchaseObj.id == "wheel")
				{
					row.Row.SetActive(false);
				}
				else
				{
					if (meets && !capped)
					{
						if (purchaseObj.SeenBefore == false)
						{
							purchaseObj.SeenBefore = true;
							ShowUpgradeNotification();
						}
					}
					else
					{
						purchaseObj.SeenBefore = false;
					}

					row.Row.SetActive(meets && !capped);
				}
			}
			else if (purchaseObj.id == "trade")
			{
				if (purchaseObj.id == "trade")
				{
					row.Row.SetActive(meets && !capped);
				}
				else
				{
					row.Row.SetActive(false);
				}
			}
			else
			{
				// Crew and conquest rows ignore prerequisites. Other upgrades reaching this branch
				// keep whatever visibility they already had.
				if (purchaseObj.id == "crew")
			    {
			        row.Row.SetActive (!capped);
			    }
			    else if (purchaseObj.subType == "conquest")
			    {
					row.Row.SetActive (!capped);
			    }
			}
		}
		
		// The limits for one press: the largest buy and the most negative sale that canPurchase
		// allows.
		var maxBuy = canPurchase(purchaseObj);
		var maxSell = canPurchase(purchaseObj, -999999999);
		var q = 0;
		Button[] buttons = null;
		// PurchaseButtonP must exist for rows reaching this point, because the loop reads
		// buttons.Length.
		if (row.PurchaseButtonP != null)
		{
			if (row.PurchaseButtonN != null)
			{
				buttons = new Button []{row.PurchaseButtonP, row.PurchaseButtonN};
			}
			else
			{
				buttons = new Button []{row.PurchaseButtonP};
			}
		}

		if (increment == -1)
		{
			increment = 1;
		}



		var buttonIndex = 0;
		var absQuantity = 0;
		var canAfford = true;

		
		// Pass 0 handles the plus button and pass 1 the minus button.
		for (buttonIndex = 0; buttonIndex < buttons.Length; buttonIndex++)
		{
			q = increment;

			if (purchaseObj.type != "upgrade")
			{
				var sign = 1;
				if (buttonIndex == 1)
				{
					sign = -1; // Negative number.
				}
				q = Mathf.Abs(q) * sign;
				// Clamps to the range from maxSell to maxBuy. With Increment 10, maxBuy 4 and
				// maxSell -3, plus offers 4 and minus offers -3.
				q = Math.Min(Math.Max(q, maxSell), maxBuy);

				if (buttonIndex == 0) // Positive
				{
					row.PurchaseQuantityP = Mathf.Abs(q) * sign;
				}
				else
				{
					row.PurchaseQuantityN = Mathf.Abs(q) * sign;
				}
				
				canAfford = true;
				// A zero amount disables the button, and the label and requirements then show 1.
				if (q == 0)
				{
					canAfford = false;
					q = 1;
				}			
				absQuantity = Mathf.Abs(q);
				// The sentinel 999999999 is shown as 1 in its direction.
				if (absQuantity == 999999999)
				{
					if (q > 0)
					{
						q = 1;
					}
					else if (q < 0)
					{
						q = -1;
					}
					else
					{
						q = 0;
					}
				}
			}
			else
			{
				row.PurchaseQuantityP = 1;
			}

			// Requirement slots reflect only the plus amount, because they are drawn on pass 0.
			if (purchaseObj.require != null && buttonIndex == 0)
			{
				getReqText(purchaseObj, Mathf.Abs(q));
			}
			// While a timer runs, HandleDuration sets the button state, so enabling and labels are
			// skipped.
			if (HandleDuration(purchaseObj))
			{
				continue;
			}
			else
			{
				// Upgrades are enabled by maxBuy alone. Other objects are enabled when the clamped
				// amount was not zero.
				if ((purchaseObj.type != "upgrade" && canAfford) || (purchaseObj.type == "upgrade" && maxBuy > 0))
				{
					if (buttonIndex == 0)
					{
						row.PurchaseButtonP.interactable = true;
					}
					else
					{
						row.PurchaseButtonN.interactable = true;
					}
				}
				else
				{
					if (buttonIndex == 0)
					{
						row.PurchaseButtonP.interactable = false;
					}
					else
					{
						row.PurchaseButtonN.interactable = false;
					}
				}
				// During an unfinished raid, the minus button of player party units stays
				// disabled.
				if (raiding.raiding && !raiding.victory && purchaseObj.place == "party" && purchaseObj.alignment == "player")
				{
					row.PurchaseButtonN.interactable = false;
				}

				if (purchaseObj.type != "upgrade")
				{
					if (buttonIndex == 0)
					{
						row.PurchaseValuePText.text = "+" + ConvertToK1(Mathf.Abs(q), 1000);
						ResizePurchaseValueText(row.Obj, row.PurchaseValuePText);
					}
					else if (row.PurchaseValueNText != null)
					{
						row.PurchaseValueNText.text = "-" + ConvertToK1(Mathf.Abs(q), 1000);
						ResizePurchaseValueText(row.Obj, row.PurchaseValueNText);
					}
				}
				else
				{
					if (buttonIndex == 0)
					{
						row.PurchaseValuePText.gameObject.SetActive(false);
					}
					else if (row.PurchaseValueNText != null)
					{
						row.PurchaseValueNText.gameObject.SetActive(false);
					}
				}
			}
		}
	}

	/// <summary>
	/// Every length branch yields 42, so the size depends only on type: 46 for unemployed, 34 for
	/// units outside the party and 42 otherwise.
	/// </summary>
	virtual public void ResizePurchaseValueText(CivObj Obj, Text T)
	{
		var fontSize = 42;

		if (T.text.Length <= 3)
		{
			fontSize = 42;
		}
		else if (T.text.Length <= 4)
		{
			fontSize = 42;
		}
		else 
		{
			fontSize = 42;
		}

		if (Obj.id == "unemployed")
		{
			fontSize += 4;
		}
		else if (Obj.type == "unit" && Obj.place != "party")
		{
			fontSize -= 8;
		}
		
		T.fontSize = fontSize;
	}
	
	/// <summary>
	/// Sets DurationTotal from quantity times DurationScalar, truncated. If the result is nonzero
	/// it starts the timer and returns the remaining seconds; a return of 0 means finish at once.
	/// Unemployed, dragon and building amounts of 1 or less are instant. Unmatched types, and
	/// upgrades failing the branch condition, keep their current DurationTotal.
	/// </summary>
	virtual public int CalculateDuration(CivObj Obj, int quantity)
	{
		var calcQuantity = (int)(quantity * Obj.DurationScalar);
        
        // Stabilize for discounts.
		if (Obj.id == "unemployed" || Obj.id == "dragon")
		{
            if (calcQuantity <= 1)
            {
                Obj.DurationTotal = 0;
            }
            else
            {
                Obj.DurationTotal = (int)(Menus.Tune("TuneUnemployedScalar") * Mathf.Pow ( calcQuantity - 1, Menus.Tune("TuneUnemployedPower")));
            }
		}
		else if (Obj.type == "upgrade")
		{
			var upgradesOwned = 0;
			// Counts owned upgrades of subType upgrade. Timing applies only once more than three
			// of them are owned.
			upgradeData.ForEach(delegate (CivObj elem)
			{
				if (elem.subType == "upgrade" && elem.owned > 0)
				{
					upgradesOwned++;
				}
			});

			// Stabilized for discounts.
			if (upgradesOwned > 3 && Obj.id != "trade" && Obj.id != "crew")
			{
				// The base grows with summed require amounts, capped at 55000, and with owned
				// upgrades beyond three. A total of 4000 with 5 owned gives 4000 / 1000 * 0.5 + 2
				// * 0.5 = 3, which is then raised to TuneUpgradePower and scaled. require must be
				// non-null here.
				var totalCost = 0;
				for (var i = 0; i < Obj.require.Length; i++)
				{
					totalCost += Obj.require[i].Amount;
				}
				totalCost = Mathf.Clamp(totalCost, 0, 55000);
				if (Obj.id != "trade")
				{
					Obj.DurationTotal = (int)(Menus.Tune("TuneUpgradeScalar") * Mathf.Pow ((totalCost * 1.0f / 1000 * 0.5f + (upgradesOwned - 3) * 0.5f), Menus.Tune("TuneUpgradePower")));
				}
			}
		}
		else if (Obj.type == "building")
		{
            // Stabilized for discounts.
            if (calcQuantity <= 1)
            {
                Obj.DurationTotal = 0;
            }
            else
            {
                Obj.DurationTotal = (int)(Menus.Tune("TuneBuildingScalar") * Mathf.Pow ( calcQuantity - 1, Menus.Tune("TuneBuildingPower")));
            }
            
		}

		if (Obj.DurationTotal == 0)
		{
			return 0;
		}
		else
		{
			Obj.DurationStart = NowTime();
			// Stores the requested quantity, not the scaled one, because a gold skip grants this
			// amount.
			Obj.DurationQuantity = quantity;
			UpdateDurationCost(Obj);
			// RewardedVideo or Short/Long Notifications
			if (Obj.DurationTotal > 120 && Obj.DurationTotal < 10800 && Menu.CachedVideo() && TimeSinceLastRewardedVideo > Menus.Tune("TuneRewardedVideoDelay") && UnityEngine.Random.value > Menus.Tune("TuneRewardedVideoChance"))
			{
				// Timers between 120 seconds and 3 hours become rewarded-video candidates. This
				// needs a cached video, enough time since the last video, and a random draw above
				// the tuned chance.
				TimeSinceLastRewardedVideo = 0;
				RewardedVideoObject = Obj;
			}
			else
			{
				// Otherwise a short or long reminder is scheduled if none of that kind is pending.
				if (Obj.DurationTotal > NotificationShortMinimum && Obj.DurationTotal < NotificationLongMinimum && !NotificationScheduled("Short"))
				{
					 ScheduleNotification("Short", Obj);
				}
				else if (Obj.DurationTotal > NotificationLongMinimum && !NotificationScheduled("Long"))
				{
					ScheduleNotification("Long", Obj);
				}

				// Gold Skip Tutorial Popup
				if (Obj.Duration() > 60 && civData["gold"].owned >= Obj.DurationCost && !Saver.GetBoolean("HasGoldSkipped")) 
				{
					// Shown only for timers over a minute that the player can already pay for,
					// before any gold skip has been made.
					TutorialTrigger("GoldSkip");
				}
			}
			return Obj.Duration();
		}
	}
	
	/// <summary>
	/// Returns true while a timer runs on a row with a duration bar, after drawing the skip button,
	/// fill and countdown. Otherwise it restores the requirements view and returns false.
	/// </summary>
	virtual public bool HandleDuration(CivObj purchaseObj)
	{	
		var row = Rows[purchaseObj.id];

		if (row.DurationBar != null)
		{
			if (purchaseObj.Duration() > 0)
			{
				if (purchaseObj == RewardedVideoObject && purchaseObj.Duration() > 30 && purchaseObj.Duration() > purchaseObj.DurationTotal - 60)
				{
					row.DurationGold.transform.localScale = new Vector3(2, 1.3f, 1);
					row.DurationGold.sprite = DurationVideoIcon;
					row.PurchaseValuePText.text = string.Empty;
					row.PurchaseButtonP.image.sprite = ButtonVideo;
				}
				else
				{
					row.DurationGold.transform.localScale = Vector3.one * 1;
					row.DurationGold.sprite = DurationGoldIcon;
					row.PurchaseValuePText.text = purchaseObj.DurationCost.ToString();
					row.PurchaseButtonP.image.sprite = ButtonGold;
				}

				row.DurationGold.transform.parent.gameObject.SetActive(true);
				row.DurationBar.SetActive(true);
				row.Requirements.SetActive(false);
				row.DurationCounter.gameObject.SetActive(true);
				
				if (row.Obj.type == "upgrade")
				{
					row.PurchaseButtonIcon.gameObject.SetActive(false);
					row.PurchaseValuePText.gameObject.SetActive(true);
				}

				var complete = purchaseObj.Duration();
				var total = purchaseObj.DurationTotal;

				if (Splash.PlayOffline)
				{
					var temp = row.DurationFill.localScale;
					temp.x = 0;
					row.DurationFill.localScale = temp;
				}
				else
				{
					// The fill runs from 0.05 to 1 as time elapses. A total of 100 with 40
					// remaining gives 0.05 + 0.6 * 0.95 = 0.62. Offline play shows an empty bar.
					var fill = 0.05f + 
					(total - complete) * 1.0f / total * 0.95f;
					var temp = row.DurationFill.localScale;
					temp.x = fill;
					row.DurationFill.localScale = temp;
				}
			
				var seconds = complete;
					
				// Splits the remaining seconds and shows the two largest units from the largest
				// nonzero one. 90061 gives "1d 1h" and 125 gives "2m 5s".
				var days = Mathf.Floor(seconds * 1.0f / 60 / 60 / 24);
				var hours = Mathf.Floor(seconds * 1.0f / 60 / 60 - days * 24);
				var minutes = Mathf.Floor(seconds * 1.0f / 60 - days * 24 * 60  - hours * 60);
				var s = seconds - days * 24 * 60  * 60 - hours * 60 * 60 - minutes * 60;
				
				if (days > 0)
				{
					row.DurationCounter.text = days + "d " + hours + "h";
				}
				else if (hours > 0)
				{
					row.DurationCounter.text = hours + "h " + minutes + "m";
				}
				else if (minutes > 0)
				{
					row.DurationCounter.text = minutes + "m " + s + "s";
				}
				else
				{
					row.DurationCounter.text = s + "s";
				}

				if (total - complete < 2) // To prevent fast-forward exploits, the gold icon is not clickable at the very start. 
				{
					row.PurchaseButtonP.interactable = false;
					var temp = row.DurationGold.color;
					temp.a = 0.5f;
					row.DurationGold.color = temp;
				}
				else
				{
					row.PurchaseButtonP.interactable = true;
					var temp = row.DurationGold.color;
					temp.a = 1;
					row.DurationGold.color = temp;
				}
				row.PurchaseValuePText.fontSize = 36; // Save time by setting it here.			
				return true;
			}
			else
			{
				row.DurationGold.transform.parent.gameObject.SetActive(false);
				row.DurationBar.SetActive(false);
				row.Requirements.SetActive(true);

				if (row.DurationCounter != null)
				{
					row.DurationCounter.gameObject.SetActive(false);
				}
				row.PurchaseButtonP.image.sprite = ButtonRoundRight;
				return false;
			}
		}
		else
		{
			return false;
		}
	}

	/// <summary>
	/// Empty hooks here: nothing is scheduled, and NotificationScheduled always reports false.
	/// </summary>
	virtual public void ScheduleNotification(string Type, CivObj Obj)
	{
	}
	
	virtual public bool NotificationScheduled(string Type)
	{
		return false;
	}
	
	
	/// This determines the price of speeding up active processes.
	/// <summary>
	/// Updates the duration cost.
	/// </summary>
	/// <param name="Obj">Object.</param>
	virtual public void UpdateDurationCost(CivObj Obj)
	{
		// Gold cost is piecewise linear in remaining seconds, and the pieces meet at their edges.
		// Under 60 seconds costs 1. The first line reaches 20 at 3600, the second reaches 260 at
		// 86400, and the third continues from there. 600 seconds costs round(1 + 540 *
		// 0.0053672316) = 4.
		if (Obj.Duration() == 0)
		{
			Obj.DurationCost = 0;
		}
		else if (Obj.Duration() < 60) // 1 Minute (averaging each time up) 
		{
			Obj.DurationCost = 1;
		}
		else if (Obj.Duration() < 3600) // 1 Hour
		{
			Obj.DurationCost = (int)Mathf.Round(0.0053672316f * (Obj.Duration()-60) + 1);
		}
		else if (Obj.Duration() < 86400) // 24 Hours 
		{
			Obj.DurationCost = (int)Mathf.Round(0.0028985508f * (Obj.Duration()-3600) + 20);
		}
		else
		{
			Obj.DurationCost = (int)Mathf.Round(0.0014274692f * (Obj.Duration()-86400) + 260);
		}
	}
	
	
	/// <summary>
	/// Updates the purchase rows for buildings. 
	/// </summary>
	virtual public void UpdateBuildingRows()
	{
		// Only normal and land buildings are refreshed here.
		buildingData.ForEach(delegate (CivObj elem)
		{
			if (elem.subType == "normal" || elem.subType == "land")
			{
				updatePurchaseRow(elem);
			}
		});
		
		// Tabs and the free land readout change only while the buildings pane shows. The tab bar
		// needs masonry. Tab 3 needs standard, tab 4 needs architecture, and tab 5 needs crew plus
		// a nonzero saved CrewID.
		if (ActivePane == "buildings")
		{
			if (civData["masonry"].owned > 0)
			{
				BuildingsCategoryTabsMenu.SetActive(true);

				if (civData["standard"].owned > 0)
				{
					BuildingsCategoryTabs[3].gameObject.SetActive(true);
				}
				else
				{
					BuildingsCategoryTabs[3].gameObject.SetActive(false);
				}

				if (civData["architecture"].owned > 0 && civData["architecture"].owned > 0)
				{
					BuildingsCategoryTabs[4].gameObject.SetActive(true);
				}
				else
				{
					BuildingsCategoryTabs[4].gameObject.SetActive(false);
				}


				if (civData["crew"].owned > 0 && Saver.GetInt("CrewID") != 0)
				{
					BuildingsCategoryTabs[5].gameObject.SetActive(true);
				}
				else
				{
					BuildingsCategoryTabs[5].gameObject.SetActive(false);
				}
			}
			else
			{
				BuildingsCategoryTabsMenu.SetActive(false);
			}

			// Zero or negative free land is shown in red.
			if (civData["freeLand"].owned > 0)
			{
				ResourceFreeLandValue.color = AlmostWhite;
			}
			else
			{
				ResourceFreeLandValue.color = LightRed;
			}

			ResourceFreeLandValue.text = ConvertToK1WithTenthsAlwaysPresent(Mathf.Floor(civData["freeLand"].owned), 100000);
		}
	}
	
	
	/// <summary>
	/// Updates the purchase rows for units (like farmers, soldiers, etc.). 
	/// </summary>
	virtual public void UpdateUnitRows()
	{
		if (unitData != null)
		{
			unitData.ForEach(RefreshHomeRow);		
		}
	}

	virtual public void UpdatePartyRows()
	{
		unitData.ForEach(RefreshPartyRow);
	}
	
	virtual public void UpdateLabourerRow()
	{
    	unitData.ForEach(RefreshWonderRow);
  	}
	
	/// <summary>
	/// Updates the row value/text for all rows. 
	/// </summary>
	virtual public void UpdateRowValues()
	{
		// Unemployed rows show the current population rather than owned. Other non-upgrade rows
		// show owned rounded down, and upgrade rows show nothing.
		foreach (string Key in Rows.Keys)
		{
			if (Rows[Key].Obj != null)
			{
				if (Rows[Key].Obj.type != "upgrade")
				{
					if (Rows[Key].Obj.id == "unemployed")
					{
						Rows[Key].Value.text = Mathf.Floor(population.current).ToString();

						continue;
					}

					Rows[Key].Value.text = Mathf.Floor(Rows[Key].Obj.owned).ToString();

					continue;
				}

				Rows[Key].Value.text = string.Empty;
			}
		}
	}
}
