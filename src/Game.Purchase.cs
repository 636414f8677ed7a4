/*
 * Buys, sells and trains game objects, and caches the crew screen widgets. doPurchase is the entry
 * point. It clamps the requested amount through canPurchase, or for unemployed workers through a
 * food-cost search. It then does one of three things: spends gold to skip a running timer, pays
 * and finishes at once, or starts a timer through CalculateDuration. FinishPurchase adds the
 * amount to owned and applies side effects such as land use, and UpdateStuffAfterPurchase redraws
 * the panels. All of these read and write the shared civData owned counts and population.
 */
using UnityEngine;
using System;
using System.Linq;
using UnityEngine.UI;

public partial class Game : MonoBehaviour
{
	/// <summary>
	/// Caches row objects, Text and Image components into parallel arrays indexed by row. Board
	/// rows must already exist as Panel/BoardRow0 to Panel/BoardRow12. Join and member rows are
	/// made by cloning one template row.
	/// </summary>
	public virtual void AddCrewMenus()
	{
		CrewBoardsRows =			new GameObject[13];
		CrewBoardsNumbers =			new Text[13];
		CrewBoardsNames =			new Text[13];
		CrewBoardsValues =			new Text[13];
		CrewBoardsValueBoxes =		new Image[13];
		CrewBoardsIcons =			new Image[13];
		CrewBoardsTags =			new Text[13];
		
		for (int i = 0; i < 13; i++)
		{
			Transform row = CrewBoardsMenu.transform.Find("Panel/BoardRow" + i);
			CrewBoardsRows[i] = row.gameObject;
			CrewBoardsNumbers[i] =		(Text)row.Find("Number").GetComponent(typeof(Text));
			CrewBoardsNames[i] =		(Text)row.Find("NameBox/CrewBoardsName").GetComponent(typeof(Text));
			CrewBoardsValues[i] =		(Text)row.Find("ValueBox/CrewBoardsValue").GetComponent(typeof(Text));
			CrewBoardsValueBoxes[i] =	(Image)row.Find("ValueBox").GetComponent(typeof(Image));
			CrewBoardsIcons[i] =		(Image)row.Find("CrewBoardsIcon").GetComponent(typeof(Image));
			CrewBoardsTags[i] =			(Text)row.Find("CrewBoardsIcon/CrewBoardsTag").GetComponent(typeof(Text));
			// Scale is reset to one and z to zero so each row stays flat and unscaled inside its
			// UI parent.
			row.transform.localScale = Vector3.one;
			row.transform.localPosition = new Vector3(row.transform.localPosition.x, row.transform.localPosition.y, 0);
		}
		
		JoinCrewRows =		new GameObject[5];
		JoinCrewTops =		new Text[5];
		JoinCrewTops2 =		new Text[5];
		JoinCrewNames =		new Text[5];
		JoinCrewIcons =		new Image[5];
		JoinCrewMembers =	new Text[5];
		JoinCrewTrophies =	new Text[5];
		JoinCrewSkulls =	new Text[5];
		JoinCrewTags =		new Text[5];
		JoinCrewTower =		new Text[5];
		
		for (int i = 0; i < 5; i++)
		{
			Transform row;
			// Row 0 reuses the template itself. Later rows are clones attached to the template's
			// parent, so all rows share one list. Assigning Transform.parent keeps world position,
			// which is why scale and z are reset afterwards.
			if (i == 0) row = CrewJoinRow.transform;
			else
			{
				row = Instantiate(CrewJoinRow).transform;
				row.parent = CrewJoinRow.transform.parent;
				row.transform.localScale = Vector3.one;
				row.transform.localPosition = new Vector3(row.transform.localPosition.x, row.transform.localPosition.y, 0);
			}
			JoinCrewRows[i] = row.gameObject;
			JoinCrewTops[i] =		(Text)row.Find("PurchaseCenter/MessageMask/PurchaseCenterTop").GetComponent(typeof(Text));
			JoinCrewTops2[i] =		(Text)row.Find("PurchaseCenter/MessageMask/PurchaseCenterTop2").GetComponent(typeof(Text));
			JoinCrewNames[i] =		(Text)row.Find("PurchaseCenter/PurchaseCenterValue").GetComponent(typeof(Text));
			JoinCrewIcons[i] =		(Image)row.Find("PurchaseCenter/PurchaseCenterImage").GetComponent(typeof(Image));
			JoinCrewMembers[i] =	(Text)row.Find("PurchaseCenter/Stats/MembersBox/Members").GetComponent(typeof(Text));
			JoinCrewTrophies[i] =	(Text)row.Find("PurchaseCenter/Stats/TrophiesBox/Trophies").GetComponent(typeof(Text));
			JoinCrewSkulls[i] =		(Text)row.Find("PurchaseCenter/Stats/SkullsBox/Skulls").GetComponent(typeof(Text));
			JoinCrewTower[i] =		(Text)row.Find("PurchaseCenter/Stats/TowerBox/Tower").GetComponent(typeof(Text));
			JoinCrewTags[i] =		(Text)row.Find("PurchaseCenter/PurchaseCenterImage/CrewTag").GetComponent(typeof(Text));
			// Each row's button is registered with JoinCrewButton together with that row's index
			// i.
			Menus.AddButtonListener(
				(Button)row.Find("PurchaseButtonPositive").GetComponent(typeof(Button)), 
				new ButtonClickHandler(JoinCrewButton),
				i
			);
			row.transform.localScale = Vector3.one;
			row.transform.localPosition = new Vector3(row.transform.localPosition.x, row.transform.localPosition.y, 0);
		}
		
		MyCrewMemberRows =			new Image[CrewMembersLimit];
		MyCrewMembersNames =		new Text[CrewMembersLimit];
		MyCrewMembersSkulls =		new Text[CrewMembersLimit];
		MyCrewMembersTrophies =		new Text[CrewMembersLimit];
		
		for (int i = 0; i < CrewMembersLimit ; i++)
		{
			Transform row;
			if (i == 0) row = MyCrewMembersRow.transform;
			else
			{
				row = Instantiate(MyCrewMembersRow).transform;
				row.parent = MyCrewMembersRow.transform.parent;
			}
			row.transform.localScale = Vector3.one;
			row.transform.localPosition = new Vector3(row.transform.localPosition.x, row.transform.localPosition.y, 0);
			// Clones are renamed MyCrewMembersRow0, MyCrewMembersRow1 and so on, so every row has
			// a distinct name.
			row.name = "MyCrewMembersRow" + i;
			MyCrewMemberRows[i] =		(Image)row.gameObject.GetComponent(typeof(Image));
			MyCrewMembersNames[i] =		(Text)row.Find("Name").GetComponent(typeof(Text));
			MyCrewMembersSkulls[i] =		(Text)row.Find("Skulls").GetComponent(typeof(Text));
			MyCrewMembersTrophies[i] =		(Text)row.Find("Trophies").GetComponent(typeof(Text));
		}
		
	}
	
	/// <summary>
	/// Returns the first entry, in array order, whose max_pop is at least Population. A population
	/// above every max_pop falls back to the last entry. civSizes must not be empty.
	/// </summary>
	public virtual civSize GetCivSize(int Population)
	{
		for (int i = 0; i < civSizes.Length; i++)
			if (Population <= civSizes[i].max_pop) return civSizes[i];
		return civSizes[civSizes.Length - 1];
	}

	/// <summary>
	/// Finds the largest n with func(n, population.current) &lt;= limitY, assuming func grows with
	/// n. It doubles high through 0, 1, 2, 4 and so on until the limit is passed, then bisects.
	/// With calcWorkerCost, population 0 and limitY 100, the costs at 1, 2 and 4 are 20, 40 and 80,
	/// and 8 costs more than 100. Mid 6 costs 120, so high becomes 6. Mid 5 costs 100, so low
	/// becomes 5, and 5 is returned. If func(0) already exceeds limitY, the result is 0.
	/// </summary>
	public virtual int logSearchFn(WorkerCostFunction func, int limitY)
	{
		int low = 0;
		int high = 0;
		int mid = 0;
		
		int y = func(high, population.current);
		while (y <= limitY)
		{
		  low = high;
		  high = (high == 0 ? high + 1 : high * 2);
		  y = func(high, population.current);
		}
	
		while (high - low > 1)
		{
		  // (high + low) / 2 is already integer division, so Floor leaves the value unchanged.
		  mid = (int)Mathf.Floor((high + low) / 2);
	
		  y = func(mid, population.current);
		  if (y <= limitY) low = mid;
		  else high = mid;
		}
		return low;
	}

	/// <summary>
	/// Fills the requirement slots of Rows[Obj.id], which must exist. Each slot up to
	/// require.Length shows the resource icon and Amount times qty, and the remaining slots are
	/// hidden. The returned string is always empty. IsRaid must be a boxed bool, because it is cast
	/// directly.
	/// </summary>
	public virtual string getReqText(CivObj Obj, int qty, object IsRaid)
	{
		int i = 0;
		int reqQty = 0;

		string reqText = string.Empty;
		Req[] reqObj = Obj.require;
		if (reqObj != null)
		{
			int requireCount = 1;
			
			for(i = 0; i < Rows[Obj.id].ReqAmounts.Length; i ++)
			{
				if (i < reqObj.Length)
				{
					reqText = "";
					
					bool lacking = false;
					// Compares owned with the per-unit Amount, not with Amount times qty.
					if (civData[reqObj[i].id].owned < reqObj[i].Amount) lacking = true;
					
					reqQty = reqObj[i].Amount * qty;
					Rows[Obj.id].ReqAmounts[i].color = ResourceNameColor;
					if (!(bool)IsRaid)
					{
						if (lacking) Rows[Obj.id].ReqAmounts[i].color = LightRed;
					}
					string minusString = "-";
					if ((bool)IsRaid) minusString = string.Empty;
					
					// Slots after the first get a leading space. For wood 5 and stone 2 with qty
					// 3, outside raid mode, the texts are "-15" and " -6".
					string plusString = string.Empty;
					if (requireCount != 1) plusString = " ";
					requireCount ++;
					Rows[Obj.id].ReqAmounts[i].enabled = true;
					Rows[Obj.id].ReqImages[i].enabled = true;
					Rows[Obj.id].ReqAmounts[i].text = plusString + minusString + ConvertToK1(Mathf.Ceil(Mathf.Round(reqQty)), 10000);
					Rows[Obj.id].ReqImages[i].sprite = civData[reqObj[i].id].image;
				}
				else
				{
					Rows[Obj.id].ReqAmounts[i].enabled = false;
					Rows[Obj.id].ReqImages[i].enabled = false;
				}
			}
		}
		return reqText;
	}
	
	/// <summary>
	/// Non-raid form: amounts get a minus sign, and short ones turn red.
	/// </summary>
	public virtual string getReqText(CivObj Obj, int qty) => getReqText(Obj, qty, false);
	
	/// <summary>
	/// Raid form with qty 1: no minus sign and no red. updateRequirements uses this form.
	/// </summary>
	public virtual string getReqText(CivObj Obj) => getReqText(Obj, 1, true);
	
	/// <summary>
	/// A null list passes. Otherwise every prerequisite's owned count must reach its Amount.
	/// </summary>
	public virtual bool meetsPrereqs(Req[] prereqObj)
	{
		if (prereqObj == null) return true;
		for (int i = 0; i < prereqObj.Length; i ++)
		{
			if (civData[prereqObj[i].id].owned < prereqObj[i].Amount) return false;
		}
		return true;
	}
	
	/// <summary>
	/// Food cost of adding num workers to ThePop: 20 each plus the arithmetic sum. For ThePop 100
	/// and num 10 that is 200 + 10.45, which truncates to 210.
	/// </summary>
	public virtual int calcWorkerCost(int num, int ThePop)
	{
		return (int)(20 * num + calcArithSum(0.01f, ThePop, ThePop + num));
	}
	
	/// <summary>
	/// Sum of incr * k for k from n to m - 1: the term count (m - n) times the average of the first
	/// and last terms.
	/// </summary>
	public virtual float calcArithSum(float incr, int n, int m)
	{
		return (m - n) * (n * incr + (m - 1) * incr) / 2;
	}
	
	/// <summary>
	/// Caps qty at floor(owned / Amount) for every cost. With 47 wood at 10 each and 30 stone at 5
	/// each, the result is min(qty, 4, 6). A null list returns qty unchanged.
	/// </summary>
	public virtual int canAfford(Req[] costObj, int qty)
	{
		int costs;
		if (costObj == null) costs = qty;
		else
		{
			for (int i = 0; i < costObj.Length; i ++) qty = (int)Math.Min(qty, Mathf.Floor(civData[costObj[i].id].owned / costObj[i].Amount));
			costs = qty;
		}
		return costs;
	}
	
	public virtual int canAfford(Req[] costObj) => canAfford(costObj, 999999999);
	
	/// <summary>
	/// The bool's value is ignored, and qty -1 is always used.
	/// </summary>
	public virtual int canAfford(Req[]	costObj, bool qty) => canAfford(costObj, -1);
	
	/// <summary>
	/// Clamps qty to what is affordable, then subtracts Amount * qty of each resource. A negative
	/// qty, which is a sale, adds the resources back. Returns the quantity actually used.
	/// </summary>
	public virtual int payFor(Req[] costObj, int qty)
	{
		qty = Math.Min(qty, canAfford(costObj));
		int cost = 0;
		if (costObj != null)
		{
			for (int i = 0; i < costObj.Length; i ++)
			{
				cost = costObj[i].Amount * qty;
				civData[costObj[i].id].owned -= cost;
			}
		}
		return qty;
	}
	
	public virtual int payFor(Req[] costObj) => payFor(costObj, 1);
	
	/// <summary>
	/// The bool's value is ignored, and qty -1 is always used.
	/// </summary>
	public virtual int payFor(Req[] costObj, bool qty) => payFor(costObj, -1);
	
	/// <summary>
	/// Narrows a request, positive to buy or negative to sell, through successive bounds. Take
	/// owned 3, salable, limit 10, total 3 and 4 affordable. A buy of 999999999 becomes 7 at the
	/// limit step and 4 at the affordability step. A sale of -999999999 becomes -3.
	/// </summary>
	public virtual int canPurchase(CivObj purchaseObj, int qty)
	{
		// Unmet prerequisites block buying but still allow selling.
		if (!meetsPrereqs(purchaseObj.prereqs)) qty = Math.Min(qty, 0);
		qty = (int)Math.Max(qty, -(purchaseObj.salable ? purchaseObj.owned : 0));
		// Cannot take more than the source object owns. FinishPurchase deducts the same amount
		// from the source.
		if (purchaseObj.source != null) qty = (int)Math.Min(qty, civData[purchaseObj.source].owned);
		qty = Math.Min(qty, purchaseObj.limit() - purchaseObj.total());
		if (purchaseObj.id == "dragon") qty = Mathf.Clamp(qty, -9999999, 10);
		return Math.Min(qty, canAfford(purchaseObj.require));
	}
	
	public virtual int canPurchase(CivObj purchaseObj) => canPurchase(purchaseObj, 999999999);
	
	public virtual int canPurchase(CivObj purchaseObj, bool qty) => canPurchase(purchaseObj, -1);

	public virtual void doPurchase(CivObj Obj) => doPurchase(Obj, 1, false);
	
	public virtual void doPurchase(CivObj purchaseObj, int num) => doPurchase(purchaseObj, num, false);
	
	/// <summary>
	/// Returns 0 on every path, so the amount bought is visible only in the owned counts. If a
	/// timer is already running, the call is a request to skip it with gold rather than a new
	/// purchase.
	/// </summary>
	public virtual int doPurchase(CivObj purchaseObj, int num, bool ConfirmedSkip)
	{
		if (purchaseObj.id != "unemployed") num = canPurchase(purchaseObj, num);
		else
		{
			// Workers are bounded below by the unemployed count, above by what food buys through
			// logSearchFn, and by the room left under population.cap.
			num = (int)Math.Max(num, -purchaseObj.owned);
			num = Math.Min(num, logSearchFn(calcWorkerCost, (int)civData["food"].owned));
			num = Math.Min(num, population.cap - population.current);
			TutorialTrigger("MadeWorker");
		}

		// Offline, multi-unit or multi-building purchases, every upgrade and every dragon only
		// show a popup. Nothing is paid or gained.
		if (Splash.PlayOffline && (
			purchaseObj.id == "unemployed" && num > 1 || 
			purchaseObj.type == "building" && num > 1 || 
			purchaseObj.type == "upgrade" || 
			purchaseObj.id == "dragon"
		))
		{
			if (Settings.Language != "English") Menu.Popup(Loc.L("Offline"));
			else if (purchaseObj.type == "upgrade") Menu.Popup("You must play online to purchase upgrades. Please establish an internet connection and reopen civcrafter");
			else Menu.Popup("You must play online to purchase multiple units at a time. Please establish an internet connection and reopen civcrafter");
		}		
		else if (purchaseObj.Duration() > 0)
		{
			// The skip is refused during the first 2 seconds. HandleDuration disables the button
			// for the same window.
			int timeDoneSoFar = purchaseObj.DurationTotal - purchaseObj.Duration();
			if (timeDoneSoFar < 2) return 0;
			// The video replaces the gold skip only while more than 30 seconds remain and fewer
			// than 60 have passed. HandleDuration checks the same condition to draw the video
			// button.
			if (RewardedVideoObject != null && purchaseObj.id == RewardedVideoObject.id 
				&& purchaseObj.Duration() > 30 && purchaseObj.Duration() > purchaseObj.DurationTotal - 60)
			{
				TimeSinceLastAd = 0;
				Menu.RunVideo();
			}
			else if (civData["gold"].owned < purchaseObj.DurationCost && !UnityEngine.Debug.isDebugBuild) 
			{
				if (Settings.Language == "English")
					Menu.Popup("Not enough gold. Would you like to get more now?", PopupGetMoreGold);
				else
					Menu.Popup(Loc.L("NotEnough") + ". " + Loc.L("GetMoreNow"), PopupGetMoreGold);
			}
			else if (purchaseObj.DurationCost > 40 && Settings.Language == "English" && !ConfirmedSkip)
			{
				// English skips over 40 gold ask for confirmation first. The object and amount are
				// stored for that popup.
				ObjectToSkipAfterConfirmation = purchaseObj;
				AmountAfterConfirmation = num;
				Menu.Popup("Would you like to finish this project for " + purchaseObj.DurationCost + " gold?", PopupCompleteProject);
			}
			else
			{
				// Completes DurationQuantity, the amount stored when the timer started, not num.
				civData["gold"].owned -= purchaseObj.DurationCost;
				FinishPurchase(purchaseObj, purchaseObj.DurationQuantity);

				foreach (RectTransform obj in BuildingAndResourceSpriteDictionary["structure"]) obj.gameObject.SetActive(false);
				Saver.Set("HasGoldSkipped", true);
			}
		}
		else
		{
			// Random.value lies between 0 and 1, so this is a 1 percent chance per purchase.
			if (UnityEngine.Random.value * 100 < 1)
			{
				civData["cat"].owned++;
				TickerLog(Loc.L("FoundCat"));
			}
			
			if (purchaseObj.id != "unemployed")
			{
				// A result of 0 means nothing was paid, so nothing is gained.
				num = payFor(purchaseObj.require, num);
				if (Mathf.Abs(num) < 1) return 0;
			}
			else civData["food"].owned -= calcWorkerCost(num, population.current);
			
			if (purchaseObj.type == "upgrade") PlusThing(num, true);
			else PlusThing(num);
			
			// Timed objects gain owned only through FinishPurchase. It runs at once if
			// CalculateDuration returns 0; otherwise the timer starts and owned is left unchanged
			// here.
			if (purchaseObj.HasTimer)
			{					
				if (CalculateDuration(purchaseObj, num) == 0)  FinishPurchase(purchaseObj, num);
				else 
				{
					StartCoroutine(BackdropAnimation(BuildingAndResourceSpriteDictionary["structure"], num));
					UpdateStuffAfterPurchase(purchaseObj);
				}
				if (purchaseObj.id == "unemployed") UpdatePopulation();
			}
			else FinishPurchase(purchaseObj, num);
		}
	
	return 0;
	}
	
	public virtual int FinishPurchase(CivObj purchaseObj, int num)
	{
		// Only timed completions log, and this is checked before DurationTotal is reset below.
		// Word order follows the language, and languages not listed write nothing.
		if (purchaseObj.DurationTotal != 0)
		{
			string[] langs = new string[] { "English", "German", "Spanish", "Russian" };
			if (langs.Contains(Settings.Language))
			{
				if (purchaseObj.type == "upgrade") TickerLog("+" + purchaseObj.getQtyName(1));
				else TickerLog("+" + num + " " + purchaseObj.getQtyName(num));
			}
			else if (Settings.Language == "French" || Settings.Language == "Japanese") TickerLog(purchaseObj.getQtyName(num) + " +" + num);
			else if (Settings.Language == "Chinese") TickerLog(purchaseObj.getQtyName(num) + " " + num);
		}
		
		AddXP(1);
		
		purchaseObj.DurationStart = DateTime.MinValue;
		purchaseObj.DurationTotal = 0;
		
		purchaseObj.DurationQuantity = 0;
		purchaseObj.DurationCost = 0;
		
		// num is negative for sales, which lowers owned.
		purchaseObj.owned += num;

		if (RewardedVideoObject == purchaseObj) RewardedVideoObject = null;
		
		if (purchaseObj.id == "unemployed")
		{
			PlayCreateSound(CreateClips);
			ShowPopulationNotification();
		}
		else
		{
			PlayCreateSound(CreateClips);
			if (purchaseObj.id == "farmer") TutorialTrigger("CarryOn");
			else if (purchaseObj.type == "building" && ProfileGoalText.text == "BUY A STORAGE BUILDING FROM THE STOCK TAB") AdvanceGoal(CurrentGoal);
			
			if (purchaseObj.source != null) civData[purchaseObj.source].owned -= num;
			
			if (purchaseObj.onGain != null) purchaseObj.onGain(num);
			
			if (purchaseObj.type == "building")
			{
				// Each building uses one unit of free land. If land goes negative, mood drops by
				// 0.0025 for each unit of the larger of num and the deficit, halved with
				// codeoflaws. For example, num 4 leaving -10 gives -0.025, or -0.0125 with
				// codeoflaws.
				civData["freeLand"].owned -= num;
				if (civData["freeLand"].owned < 0) 
				{
					TickerLog(Loc.L("Overcrowding"));
					mood(Math.Max(num, -civData["freeLand"].owned) * -0.0025f * (civData["codeoflaws"].owned > 0 ? 0.5f : 1));
				}
				if (civData["freeLand"].owned < 50) TutorialTrigger("LowLand");
			}
		}
		
		if (BuildingAndResourceSpriteDictionary.ContainsKey(purchaseObj.id))
			StartCoroutine(BackdropAnimation(BuildingAndResourceSpriteDictionary[purchaseObj.id],num));
		if (purchaseObj.id == "unemployed") UpdatePopulation();
		
		UpdateStuffAfterPurchase(purchaseObj);
		return num;
	}
	
	/// <summary>
	/// Refreshes requirements, totals, population, every row group, upgrades and the raid menu.
	/// </summary>
	public virtual void UpdateStuffAfterPurchase(CivObj purchaseObj)
	{
		updateRequirements(purchaseObj);
		UpdateResourceTotals();
		UpdatePopulationUI();
		UpdateBuildingRows();
		UpdateUnitRows();
		UpdatePartyRows();
		UpdateUpgrades();
		UpdateRaidMenu();
	}
	
	/// <summary>
	/// Discards the returned string and keeps only the effect on the row's requirement slots, drawn
	/// in raid form.
	/// </summary>
	public virtual void updateRequirements(CivObj buildingObj) => getReqText(buildingObj);
}
