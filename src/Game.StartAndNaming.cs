/*
 * Sets up the whole game and then runs its once-per-second simulation. Start needs Menu first. It
 * then builds the data, caches the ticker and plus-text pools, and sorts civData into category
 * lists. Next it creates purchase, upgrade and IAP rows, places the parallax backdrop and branches
 * between first launch and a returning player, before starting TickCiv. TickCiv repeats forever:
 * it finishes timed purchases, runs the job and raid steps, clamps resources, refreshes the UI,
 * advances counters and saves. The naming popups share one input field: a start method sets
 * EnteringPopupName and starts a mirroring coroutine by name, and the matching Confirm method
 * clears the flag, stops that coroutine and reads the mirrored text.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
    
public partial class Game : MonoBehaviour
{
public virtual void Start()
{
// Menu must be fetched first, because later steps call it for popups, ads, fades and experience.
Menu = (Menus)GetComponent(typeof(Menus));
InitializeTune();
SetupCivData();
LocalizeCivData();
YourCrew = new Crew();
population = new PopulationClass();
wonder = new WonderClass();
raiding = new RaidingClass();
trader = new TraderClass();
PlusesMenu.SetActive(true);
// Each child of the pluses and ticker menus becomes a pooled slot: its Text and RectTransform are
// cached at the same index, and the child is hidden until used.
Pluses = new Text[PlusesMenu.transform.childCount];
PlusRects = new RectTransform[PlusesMenu.transform.childCount];
int ChildIndex = 0;
foreach (Transform PlusTransform in PlusesMenu.transform)
{
Pluses[ChildIndex] = PlusTransform.gameObject.GetComponent<Text>();
PlusRects[ChildIndex] = PlusTransform.gameObject.GetComponent<RectTransform>();
PlusTransform.gameObject.SetActive(false);
ChildIndex++;
}
ChildIndex = 0;
TickerMenu.SetActive(true);
TickerTexts = new Text[TickerMenu.transform.childCount];
TickerRects = new RectTransform[TickerMenu.transform.childCount];

			foreach (Transform TickerTransform in TickerMenu.transform)
			{
				TickerTexts[ChildIndex] = TickerTransform.gameObject.GetComponent<Text>();
				TickerRects[ChildIndex] = TickerTransform.gameObject.GetComponent<RectTransform>();
				TickerTransform.gameObject.SetActive(false);
				ChildIndex++;
			}
			resourceData = new List<CivObj>();
			buildingData = new List<CivObj>();
			upgradeData = new List<CivObj>();
			unitData = new List<CivObj>();
			sackable = new List<CivObj>();
			lootable = new List<CivObj>();
			killable = new List<CivObj>();
			HaveTimers = new List<CivObj>();
			
				
			// One object can land in several lists: by type, in sackable, lootable or killable
			// when vulnerable, and in HaveTimers. Building and upgrade are exclusive through
			// else-if.
			foreach (string key in civData.Keys)
			{
				if (civData[key].type == "resource") {resourceData.Add(civData[key]);}
				if (civData[key].type == "building") {buildingData.Add(civData[key]);}
				else if (civData[key].type == "upgrade") {upgradeData.Add(civData[key]);}
				if (civData[key].type == "unit") {unitData.Add(civData[key]);}
				if (civData[key].type == "building" && civData[key].vulnerable()) {sackable.Add(civData[key]);}
				if (civData[key].type == "resource" && civData[key].vulnerable()) {lootable.Add(civData[key]);}
				if (civData[key].type == "unit" && civData[key].vulnerable()) {killable.Add(civData[key]);}
				if (civData[key].HasTimer) {HaveTimers.Add(civData[key]);}
				if(civData[key].image == null)
				{
					// Objects without an image load a sprite named type followed by id, e.g. type
					// "resource" with id "food" loads "resourcefood". A failed load leaves image
					// null.
					Sprite Spr = ((Sprite) (Resources.Load(civData[key].type+civData[key].id, typeof(Sprite))));
					if (Spr != null)
					{
						civData[key].image = Spr;
					}
				}
			}
			Rows = new Dictionary<string,RowData>();
			AddToRowDictionary(civData["unemployed"],PopulationPurchaseRow);
			
						foreach (CivObj Building in buildingData)
						{
							// Only "normal" and "land" building subtypes get purchase rows.
							if (Building.subType == "normal" || Building.subType == "land")
							{
								GameObject R = Instantiate(PurchaseRowBuildingPrefab);
								R.transform.parent = BuildingsPanePanel.transform;
								AddToRowDictionary(Building,R);
							}
						}
						foreach (CivObj Unit in unitData)
						{
							if (Unit.place == "home" && Unit.id != "unemployed" && Unit.id != "totalSick" && Unit.id != "cat")
							{
								GameObject R = Instantiate(PurchaseRowUnitPrefab);
								R.transform.parent = PopulationPanePanel.transform;
								AddToRowDictionary(Unit,R);
							}
						}
						foreach (CivObj Unit in unitData)
						{
							if (Unit.place == "party" && Unit.alignment == "player")
							{
								GameObject R = Instantiate(PurchaseRowConquestPrefab);
								R.transform.parent = ConquestPanePanel.transform;
								// After reparenting, R is the last child, so index childCount-5
								// places it ahead of the four children that were last before it.
								R.transform.SetSiblingIndex(ConquestPanePanel.transform.childCount-5);
								AddToRowDictionary(Unit,R);
								
								// Dragon rows hide their negative (sell) button.
								if (Unit.id == "dragon"){Rows[Unit.id].PurchaseButtonN.gameObject.SetActive(false);}
							}
						}
						foreach (CivObj Unit in unitData)
						{
							if (Unit.place == "wonder")
							{
								GameObject R = Instantiate(PurchaseRowUnitPrefab);
								R.transform.parent = WonderMenu.transform;
								R.transform.SetSiblingIndex(2);
								AddToRowDictionary(Unit,R);
								
								// LabourerRow ends up holding the last wonder row created.
								LabourerRow = R;
							}
						}
						// Upgrade rows are built before being parented, so each is placed by its
						// id: standard to conquest, trade to trade, crew to crew and all others to
						// upgrades. The prefab must provide PurchaseButtonIcon and
						// PurchaseValuePText, since both are used unchecked.
						foreach (CivObj Upgrade in upgradeData)
						{
							GameObject R = Instantiate(PurchaseRowBuildingPrefab);
							AddToRowDictionary(Upgrade,R);
							Rows[Upgrade.id].PurchaseButtonIcon.gameObject.SetActive(true);
							Rows[Upgrade.id].PurchaseValuePText.gameObject.SetActive(true);
							
							if (Upgrade.id == "standard")
							{
								Rows[Upgrade.id].PurchaseButtonIcon.sprite = PurchaseIconConquest;
								R.transform.parent = ConquestPanePanel.transform;
							}
							else if(Upgrade.id == "trade")
							{
								Rows[Upgrade.id].PurchaseButtonIcon.sprite = PurchaseIconTrade;
								R.transform.parent = TradePanePanel.transform;
							}
							else if(Upgrade.id == "crew")
							{
								Rows[Upgrade.id].PurchaseButtonIcon.sprite = PurchaseIconCrew;
								R.transform.parent = CrewPanePanel.transform;
							}
							else
							{
								Rows[Upgrade.id].PurchaseButtonIcon.sprite = PurchaseIconUpgrade;
								R.transform.parent = UpgradesPanePanel.transform;
							}
						}
						AddCrewMenus();
						AddCrewKickButtons();
						CreateSprites();
						ProfileGoal.SetActive(false);
						CurrentGoal = Saver.GetInt("CurrentGoal");
						AdvanceGoal(CurrentGoal);
						if (Settings.Language != "English"){ProfileHistoryText.text = string.Empty;}
						ProfileLog = new List<string>();
						
							
							// Assigning transform.parent keeps world placement, which can leave
							// odd local scale and z; every row is reset to unit scale and z = 0
							// after reparenting.
							foreach (string Entry in Rows.Keys)
							{
								RectTransform RowRect = (RectTransform)Rows[Entry].Row.GetComponent(typeof(RectTransform));
								RowRect.localScale = Vector3.one;
								Vector3 RowPosition = RowRect.localPosition;
								RowPosition.z = 0;
								RowRect.localPosition = RowPosition;
							}
							// The array is sized by TradeIAPImages but five entries are written,
							// so that array must hold at least five images.
							IAPAmounts = new int[TradeIAPImages.Length];
							IAPAmounts[0] = 200;
							IAPAmounts[1] = 600;
							IAPAmounts[2] = 2500;
							IAPAmounts[3] = 6500;
							IAPAmounts[4] = 20000;
							IAPRows = new List<RowData>();
							
								for (int IAPIndex = 0; IAPIndex < 5; IAPIndex++)
								{
									GameObject R = Instantiate(PurchaseRowIAPPrefab);
									R.transform.parent = TradeTraderPurchaseRow.transform.parent;
									R.transform.localScale = Vector3.one;
									Vector3 IAPPosition = R.transform.localPosition;
									IAPPosition.z = 0;
									R.transform.localPosition = IAPPosition;
									AddToRowDictionary("Gold"+IAPIndex.ToString(),R);
									RowData Row = Rows["Gold"+IAPIndex.ToString()];
									IAPRows.Add(Row);
									Row.Image.sprite = TradeIAPImages[IAPIndex];
									Row.Name.text = "+"+IAPAmounts[IAPIndex].ToString();
									if (Settings.Language != "English"){Row.Top.text = string.Empty;}
									else{Row.Top.text = App.IAPProducts[IAPIndex].NameLocalized().ToUpper();}
									Row.PurchaseButtonIcon.sprite = PurchaseIconTrade;
									Row.PurchaseButtonIcon.gameObject.SetActive(true);
									Row.PurchaseValuePText.gameObject.SetActive(false);
									Row.Value.text = string.Empty;
									
										
										// Each branch binds a literal product code, because a
										// lambda using the for-loop variable would see its final
										// value. The codes match those CompletePurchase accepts.
										if (IAPIndex==0)
										{
											Row.PurchaseButtonP.onClick.AddListener(delegate() {Menu.Purchase("gold0");});
										}
										else if (IAPIndex==1)
										{
											Row.PurchaseButtonP.onClick.AddListener(delegate() {Menu.Purchase("gold1");});
										}
										else if (IAPIndex==2)
										{
											Row.PurchaseButtonP.onClick.AddListener(delegate() {Menu.Purchase("gold2");});
										}
										else if (IAPIndex==3)
										{
											Row.PurchaseButtonP.onClick.AddListener(delegate() {Menu.Purchase("gold3");});
										}
										else
										{
											Row.PurchaseButtonP.onClick.AddListener(delegate() {Menu.Purchase("gold4");});
										}
								}
							TradeHalfTimersPurchaseRow.SetActive(false);
							ProfileRateReward.SetActive(false);
							if (Saver.GetBoolean("MuteIt")){AudioListener.volume = 0.0F;}
							else {AudioListener.volume = 1.0F;}
							PlayNewSong(true);
							StartCoroutine(TickerSlideIn());
							StartCoroutine(FlashNotifications());							
							// Adding zero experience only redraws the rank bar and label.
							AddXP(0);
							bool FirstTimeHappy = false;
							// On first launch, a random town and ruler name are set and every civ
							// object is initialized to 0. In English, the name prompt opens and
							// the title banner is hidden until CivNamingComplete. LaunchedBefore
							// is saved right away, so the prompt is offered only once.
							if (!Saver.GetBoolean("LaunchedBefore"))
							{
								CivName = TownNames.TownNameList[UnityEngine.Random.Range(0, TownNames.TownNameList.Length)];
								Menus.PlayerName = RulerNames.Names[UnityEngine.Random.Range(0, RulerNames.Names.Length)];
								foreach (string CivDataKey in civData.Keys)
								{
									civData[CivDataKey].init(0);
								}
								if (Settings.Language == "English")
								{
									Menu.Popup("Welcome, traveler! Pleased to meet you. Would you kindly tell me your name?", "Sure!", "No", NamePopup);
									TapBannerTitle.transform.parent.gameObject.SetActive(false);
								}
								Saver.Set("LaunchedBefore",true);
								Saver.Save();
							}
							else 
							{
								// FirstTimeHappy marks a returning player and later randomizes the
								// first backdrop tile.
								FirstTimeHappy = true;
								OpenGame();
							}
							Menu.FirstAd();
							if (Settings.Language != "English")
							{
								for (int Counter = 0; Counter < civSizes.Length; Counter++)
								{
									civSizes[Counter].name = Loc.L("CivSize_"+Counter);
								}
							}
							if (Settings.Language=="Russian")
							{
								ResourceHappinessTitle.gameObject.SetActive(false);
							}
							paneSelect("tap");
							ChangePopulationCategory(0);
							ChangeBuildingCategory(0);
							ChangeNotInCrewCategory(0);
							ChangeInCrewCategory(0);
							ChangeIncrement(1);
							Backdrop.anchoredPosition = new Vector2(Backdrop.anchoredPosition.x, 0.0F);
							ConquestRaidMenu.SetActive(false);
							ConquestPlunderButton.transform.parent.gameObject.SetActive(false);
							ConquestRaidRally.SetActive(false);
							
								// Each of the three parallax layers is a row of tiles. Tile 0
								// starts at x = 0 for a new player, or at a random offset in
								// [-(tile width + canvas width) × tile count, 0] for a returning
								// one. Each later tile starts at the previous tile's x plus its
								// width plus the canvas width. For example, previous x 0, width
								// 800 and canvas 1000 give 1800.
								for (int Layer = 0; Layer < 3; Layer++)
								{
									RectTransform[] SelectedArray;
									if (Layer==0)
									{
										SelectedArray = BackdropForegrounds;
									}
									else if (Layer==1)
									{
										SelectedArray = BackdropMiddlegrounds;
									}
									else
									{
										SelectedArray = BackdropSkies;
									}
									
										for (int SubLayer = 0; SubLayer < SelectedArray.Length; SubLayer++)
										{
											if (SubLayer==0)
											{
												if (FirstTimeHappy)
												{
													SelectedArray[SubLayer].anchoredPosition = new Vector2(UnityEngine.Random.Range((-SelectedArray[SubLayer].sizeDelta.x-TheCanvasRect.sizeDelta.x)*SelectedArray.Length,0.0F), SelectedArray[SubLayer].anchoredPosition.y);
												}
												else 
												{
													SelectedArray[SubLayer].anchoredPosition = new Vector2(0.0F, SelectedArray[SubLayer].anchoredPosition.y);
												}
											}
											else
											{
												SelectedArray[SubLayer].anchoredPosition = new Vector2(TheCanvasRect.sizeDelta.x+(SelectedArray[SubLayer-1].anchoredPosition.x+SelectedArray[SubLayer-1].sizeDelta.x), SelectedArray[SubLayer].anchoredPosition.y);
											}
										}
								}
							ScheduleAsyncSessionRaid();
							StartCoroutine(TickCiv());
							StartCoroutine(Menu.Fade(0.0F));
}


/// <summary>
/// One pass runs about every second, and the counters below count these passes.
/// </summary>
public virtual IEnumerator TickCiv()
{
	
	for(;;)
	{
		// A timed purchase with a pending quantity updates its cost while Duration() is positive
		// and is finished once Duration() reaches zero.
		HaveTimers.ForEach(delegate(CivObj elem) {
		if (elem.DurationQuantity > 0)
		{
			if (elem.Duration()>0)
			{
				UpdateDurationCost(elem);
			}
			else
			{
				FinishPurchase(elem,elem.DurationQuantity);
			}
		}
 		});
		doFarmers();
		doWoodcutters();
		doMiners();
		doBlacksmiths();
		doTanners();
		doClerics();
		DoStarve();
		doMobs();
		doRaid("party","player","enemy");
		KillSprites();
		doGraveyards();
		doHealers();
		doCorpses();
		doLabourers();
		// Any resource above its limit is cut back to it, which triggers the "Cap" tutorial.
		resourceData.ForEach(delegate(CivObj elem) {
		if (elem.owned > elem.limit())
		{
			elem.owned = elem.limit();
			TutorialTrigger("Cap");
		}
	});
		
		tickTraders();
		UpdateResourceTotals();
		UpdateUpgrades();
		// Building rows refresh only while the buildings pane is open; the other panels refresh
		// every pass.
		if (ActivePane == "buildings"){UpdateBuildingRows();}
		UpdatePopulationUI();
		UpdateRaidMenu();
		UpdateWonder();
		UpdateTower();
		TimeSinceLastCrewButton++;
		LastConquestBoardUpdate++;
		LastCareerBoardUpdate++;
		LastTowerBoardUpdate++;
		LastCrewChatUpdate++;
		ConquestSecondsRemaining--;
		if (ConquestSecondsRemaining<0){ConquestSecondsRemaining = 0;}
		CrewUpdateConquestSecondsRemaining();
		// A nonzero conquest week tune that differs from the saved week resets Skulls once and
		// then stores the new week.
		if (Menus.Tune("TuneConquestWeek")!=0 && Mathf.Round(Menus.Tune("TuneConquestWeek"))!=Saver.GetInt("ConquestWeek"))
		{
			Saver.Set("Skulls",0);
			int WeekInt = ((int) (Mathf.Round(Menus.Tune("TuneConquestWeek"))));
			Saver.Set("ConquestWeek",WeekInt);
		}
		if (population.current >= 20){Menu.Achievement("growing",100.0F);}
		if (population.current >= 100000){Menu.Achievement("metropolis",100.0F);}
		if (civData["piety"].owned >= 10000){Menu.Achievement("pious",100.0F);}
		SaveCounter++;
		MasterCounter++;
		TimeSinceLastAd++;
		TimeSinceLastRewardedVideo++;
		AsyncRaidDataGrabCounter++;
		AsyncSessionRaidCounter++;
		RaidButtonsActiveTime++;
		PopulationLeaderboardCounter++;
		
		// The population score is submitted every 121 passes.
		if (PopulationLeaderboardCounter>120)
		{
			PopulationLeaderboardCounter = 0;
			Menus.HighScore("totalPopulation",((int) (Mathf.Ceil((float) (population.current / 1000)))));
		}
		
		// SaveGame runs on each pass once SaveCounter exceeds 1.
		if (SaveCounter>1)
		{
			SaveGame();
		}
		// Prestiges are reported once, on pass 20, and only if any wonders exist.
		if (MasterCounter == 20 && !Saver.GetBoolean("ReportedPrestiges") && TotalWonders()>0)
		{
			Saver.Set("ReportedPrestiges",true);
			Menus.HighScore("totalPrestiges",TotalWonders());
		}
		if (!MenuMusic.isPlaying){PlayNewSong(false);}
		// A new raid check coroutine is started on every pass.
		StartCoroutine(CheckAsyncRaid(false));
		// Granted stone and gold are applied once. Each tune is then zeroed in memory and in Saver
		// so it is not applied again.
		if (Menus.Tune("TuneStoneAdded")>0)
		{
			civData["stone"].owned = civData["stone"].owned+Mathf.Round(Menus.Tune("TuneStoneAdded"));
			Menus.Tunes["TuneStoneAdded"] = 0.0F;
			Saver.Set("TuneStoneAdded",0);
			Saver.Save();
			SaveGame();
		}
		if (Menus.Tune("TuneGoldAdded")>0)
		{
			AddCurrency( ((int) (Mathf.Round(Menus.Tune("TuneGoldAdded")))) );
			Menus.Tunes["TuneGoldAdded"] = 0.0F;
			Saver.Set("TuneGoldAdded",0);
		}
		TowerPrize.text = "+"+Menus.Tune("TuneTowerPrizeFixedVersion").ToString();
		TowerTag.text = Saver.Get("CrewTag");
		TowerIcon.sprite = CrewIcons[Saver.GetInt("CrewIcon")];
		yield return new WaitForSeconds(1.0F);
	}
}

public static DateTime NowTime()
{
// Once Splash has verified the time and the kill switch is off, time runs from that verified
// moment plus seconds since ReVerifySubtraction. For example, Time.time 100 with
// ReVerifySubtraction 40 adds 60 s. Otherwise the local clock is used.
return (Splash.Verified && !Splash.VerifyKillSwitch) ? Splash.TheTime.AddSeconds(Time.time-ReVerifySubtraction) : DateTime.Now;
}

public virtual IEnumerator OnApplicationPause(bool pause)
{
	
	// On resume, the time offset is reset unless the app was opened from a notification. In that
	// case the flag is only cleared.
	if (!pause)
	{
		if (!Globals.OpenedFromNotification)
		{
			ReVerifySubtraction = (int)Time.time;
		}
		else 
		{
			Globals.OpenedFromNotification = false;
		}
	}
	yield break;
}

public virtual void PlayNewSong(bool FirstTime)
{
// The very first song ever played is the last in Songs. A first play in later sessions picks from
// 1..Length-1 and skips index 0, because the integer Random.Range excludes its maximum. Later
// picks may be any song.
if (!Saver.GetBoolean("PlayedSongEver")) 
{
PreviousSong = Songs.Length-1;
Saver.Set("PlayedSongEver",true);
}
else if (FirstTime) 
{
PreviousSong = UnityEngine.Random.Range(1, Songs.Length);
}
else 
{
PreviousSong = UnityEngine.Random.Range(0, Songs.Length);
}
MenuMusic.clip = Songs[PreviousSong];
MenuMusic.Play();
}

/// <summary>
/// Declining skips straight to NamingComplete. Accepting opens the entry popup with a 12-character
/// limit and starts EnteringName by its string name, so ConfirmName can stop it by that name.
/// </summary>
public virtual void NamePopup(bool Which)
{
if (!Which) 
{
NamingComplete();
}
else 
{
Menu.Popup(string.Empty, ConfirmName);
PopupNameEntryPlaceholder.text = "...";
PopupNameEntry.gameObject.SetActive(true);
PopupNameEntry.characterLimit = 12;
PopupNameEntry.Select();
EnteringPopupName = true;
StartCoroutine("EnteringName");
}
}

/// <summary>
/// Unlike NamePopup, this clears the field first.
/// </summary>
public virtual void CivNamePopup(bool Which)
{
if (!Which) 
{
CivNamingComplete();
}
else 
{
Menu.Popup(string.Empty, ConfirmCivName);
PopupNameEntryPlaceholder.text = "...";
PopupNameEntry.text = string.Empty;
PopupNameEntry.gameObject.SetActive(true);
PopupNameEntry.characterLimit = 12;
PopupNameEntry.Select();
EnteringPopupName = true;
StartCoroutine("EnteringCivName");
}
}

/// <summary>
/// Each frame it copies the input into the display text: the "..." placeholder becomes a caret or
/// an empty string, and a focused field gets "|" appended. The loop exits when EnteringPopupName is
/// cleared.
/// </summary>
public virtual IEnumerator EnteringName()
{
	
	for(;;)
	{
		if (EnteringPopupName)
		{
			if (PopupNameEntryText.text=="...")
			{
				if (PopupNameEntry.isFocused){PopupNameEntryText.text = "|";}
				else {PopupNameEntryText.text = string.Empty;}
			}
			else if(PopupNameEntry.isFocused)
			{
				PopupNameEntryText.text = PopupNameEntry.text + "|";
			}
			else 
			{
				PopupNameEntryText.text = PopupNameEntry.text;
			}
		}
		else {break;}
		yield return 0;
	}
	yield break;
}

/// <summary>
/// Same mirroring as EnteringName, kept as a separate coroutine so each popup can stop its own by
/// name.
/// </summary>
public virtual IEnumerator EnteringCivName()
{
	
	for(;;)
	{
		if (EnteringPopupName)
		{
			if (PopupNameEntryText.text=="...")
			{
				if (PopupNameEntry.isFocused){PopupNameEntryText.text = "|";}
				else {PopupNameEntryText.text = string.Empty;}
			}
			else if(PopupNameEntry.isFocused)
			{
				PopupNameEntryText.text = PopupNameEntry.text + "|";
			}
			else 
			{
				PopupNameEntryText.text = PopupNameEntry.text;
			}
		}
		else {break;}
		yield return 0;
	}
	yield break;
}

/// <summary>
/// The flag is cleared and the coroutine stopped before the mirrored display text is read as the
/// name. PopupButton1 is re-enabled afterward.
/// </summary>
public virtual void ConfirmName(bool Which)
{
EnteringPopupName = false;
StopCoroutine("EnteringName");
if (Which) 
{
Menus.PlayerName = PopupNameEntryText.text;
}
NamingComplete();
PopupButton1.interactable = true;
}

/// <summary>
/// Only English sets goal 0 here; other languages only show the localized first tutorial line.
/// </summary>
public virtual void NamingComplete()
{
if (Settings.Language=="English") 
{
Menu.Popup("We are famished and need your help. Please tap a resource button to collect supplies!", 1.5f);
AdvanceGoal(0);
}
else 
{
Menu.Popup(Loc.L("Tutorial0"), 1.5f);
}
}

public virtual void ConfirmCivName(bool Which)
{
EnteringPopupName = false;
StopCoroutine("EnteringCivName");
if (Which) 
{
CivName = PopupNameEntryText.text;
}
CivNamingComplete();
PopupButton1.interactable = true;
}

/// <summary>
/// The title banner hidden on first launch is shown again here in every language.
/// </summary>
public virtual void CivNamingComplete()
{
if (Settings.Language=="English") 
{
AdvanceGoal(8);
}
TapBannerTitle.transform.parent.gameObject.SetActive(true);
}

public virtual void Rename()
{
Menu.Popup(string.Empty, ConfirmRename);
PopupNameEntryPlaceholder.text = "...";
PopupNameEntry.gameObject.SetActive(true);
PopupNameEntry.characterLimit = 12;
PopupNameEntry.Select();
EnteringPopupName = true;
StartCoroutine("EnteringName");
}

/// <summary>
/// RenameCiv runs whether or not the new player name was accepted, so a player rename always
/// continues into a civ rename.
/// </summary>
public virtual void ConfirmRename(bool Which)
{
EnteringPopupName = false;
StopCoroutine("EnteringName");
if (Which) 
{
Menus.PlayerName = PopupNameEntryText.text;
}
RenameCiv();
PopupButton1.interactable = true;
}

public virtual void RenameCiv()
{
Menu.Popup(string.Empty, ConfirmCivRename);
PopupNameEntryPlaceholder.text = "...";
PopupNameEntry.text = string.Empty;
PopupNameEntry.gameObject.SetActive(true);
PopupNameEntry.characterLimit = 12;
PopupNameEntry.Select();
EnteringPopupName = true;
StartCoroutine("EnteringCivName");
}

/// <summary>
/// Ends the rename chain: it stores the civ name only if accepted and starts nothing further.
/// </summary>
public virtual void ConfirmCivRename(bool Which)
{
EnteringPopupName = false;
StopCoroutine("EnteringCivName");
if (Which) 
{
CivName = PopupNameEntryText.text;
}
PopupButton1.interactable = true;
}
}
