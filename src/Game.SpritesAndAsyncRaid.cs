/*
 * Wires the purchase rows, backdrop sprites, asynchronous raids, popup callbacks and currency or
 * experience gains into the game. AddToRowDictionary looks up a row's widgets by fixed child paths
 * and stores them in Rows under the object's id. CreateSprites fills
 * BuildingAndResourceSpriteDictionary, the flat sprite lists, the unit groups and the dust pool. A
 * live raid runs ExecuteAsyncRaid, which reads its attacker from the stored "NextRaidData" string
 * through GatherAsyncRaidData. An offline raid runs YouGotPlundered, which compares troop strength
 * with a scaled enemy army and then removes troops and resources. AddCurrency and AddXP change
 * gold and rank and save at once.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;

public partial class Game : MonoBehaviour
{
	/// <summary>
	/// Every widget lookup is optional: a path missing from the row prefab leaves its RowData field
	/// null, so callers must null-check before use. The row is keyed by Obj.id when Obj is given,
	/// otherwise by ID, and an existing entry with the same key is replaced.
	/// </summary>
	public virtual void AddToRowDictionary(CivObj Obj, GameObject Parent, string ID)
	{
		Transform child = null;
		RowData Row = new RowData();
		Row.Row = Parent;
		Row.Obj = Obj;
		// Transform.Find with a slash path walks down from Parent by child names and returns null
		// when any segment is missing.
		child = Parent.transform.Find("PurchaseCenter/PurchaseCenterTop");
		if (child != null)
		{
			Row.Top = (Text)child.GetComponent(typeof(Text));
		}
		child = Parent.transform.Find("PurchaseCenter/PurchaseCenterName");
		if (child != null)
		{
			Row.Name = (Text)child.GetComponent(typeof(Text));
		}
		child = Parent.transform.Find("PurchaseCenter/PurchaseCenterValue");
		if (child != null)
		{
			Row.Value = (Text)child.GetComponent(typeof(Text));
		}
		child = Parent.transform.Find("PurchaseCenter/PurchaseCenterImage");
		if (child != null)
		{
			Row.Image = (Image)child.GetComponent(typeof(Image));
		}
		child = Parent.transform.Find("PurchaseButtonPositive");
		if (child != null)
		{
			Row.PurchaseButtonP = (Button)child.GetComponent(typeof(Button));
		}
		child = Parent.transform.Find("PurchaseButtonPositive/ValueRow/PurchaseButtonValuePositive");
		if (child != null)
		{
			Row.PurchaseValuePText = (Text)child.GetComponent(typeof(Text));
		}
		child = Parent.transform.Find("PurchaseButtonNegative");
		if (child != null)
		{
			Row.PurchaseButtonN = (Button)child.GetComponent(typeof(Button));
		}
		child = Parent.transform.Find("PurchaseButtonNegative/ValueRow/PurchaseButtonValueNegative");
		if (child != null)
		{
			Row.PurchaseValueNText = (Text)child.GetComponent(typeof(Text));
		}
		child = Parent.transform.Find("PurchaseButtonPositive/ValueRow/PurchaseButtonIcon");
		if (child != null)
		{
			Row.PurchaseButtonIcon = (Image)child.GetComponent(typeof(Image));
		}
		child = Parent.transform.Find("PurchaseCenter/Requirements");
		if (child != null)
		{
			Row.Requirements = child.gameObject;
		}
		// Requirement slots are only allocated when the Requirements container exists; both arrays
		// are always four long, and a slot whose AmountN or ImageN child is missing stays null.
		if (Row.Requirements != null)
		{
			Row.ReqAmounts = new Text[4];
			child = Parent.transform.Find("PurchaseCenter/Requirements/Amount0");
			if (child != null)
			{
				Row.ReqAmounts[0] = (Text)child.GetComponent(typeof(Text));
			}
			child = Parent.transform.Find("PurchaseCenter/Requirements/Amount1");
			if (child != null)
			{
				Row.ReqAmounts[1] = (Text)child.GetComponent(typeof(Text));
			}
			child = Parent.transform.Find("PurchaseCenter/Requirements/Amount2");
			if (child != null)
			{
				Row.ReqAmounts[2] = (Text)child.GetComponent(typeof(Text));
			}
			child = Parent.transform.Find("PurchaseCenter/Requirements/Amount3");
			if (child != null)
			{
				Row.ReqAmounts[3] = (Text)child.GetComponent(typeof(Text));
			}
			Row.ReqImages = new Image[4];
			child = Parent.transform.Find("PurchaseCenter/Requirements/Image0");
			if (child != null)
			{
				Row.ReqImages[0] = (Image)child.GetComponent(typeof(Image));
			}
			child = Parent.transform.Find("PurchaseCenter/Requirements/Image1");
			if (child != null)
			{
				Row.ReqImages[1] = (Image)child.GetComponent(typeof(Image));
			}
			child = Parent.transform.Find("PurchaseCenter/Requirements/Image2");
			if (child != null)
			{
				Row.ReqImages[2] = (Image)child.GetComponent(typeof(Image));
			}
			child = Parent.transform.Find("PurchaseCenter/Requirements/Image3");
			if (child != null)
			{
				Row.ReqImages[3] = (Image)child.GetComponent(typeof(Image));
			}
		}
		child = Parent.transform.Find("PurchaseButtonPositive/DurationCounter");
		if (child != null)
		{
			Row.DurationCounter = (Text)child.GetComponent(typeof(Text));
		}
		child = Parent.transform.Find("PurchaseButtonPositive/ValueRow/GoldPanel/DurationGold");
		if (child != null)
		{
			Row.DurationGold = (Image)child.GetComponent(typeof(Image));
			// Hides the GoldPanel that holds DurationGold, and the duration bar below, so rows
			// start without any timer display.
			Row.DurationGold.transform.parent.gameObject.SetActive(false);
		}
		child = Parent.transform.Find("PurchaseCenter/DurationBar");
		if (child != null)
		{
			Row.DurationBar = child.gameObject;
			Row.DurationBar.SetActive(false);
		}
		child = Parent.transform.Find("PurchaseCenter/DurationBar/DurationFillPanel/DurationFill");
		if (child != null)
		{
			Row.DurationFill = (RectTransform)child.GetComponent(typeof(RectTransform));
		}
		// Instantiate names clones "<prefab>(Clone)", so this matches IAP rows, whose name text
		// sits under NamePanel and replaces the Name found earlier.
		if (Parent.name == "PurchaseRowIAP(Clone)")
		{
			child = Parent.transform.Find("PurchaseCenter/NamePanel/PurchaseCenterName");
			if (child != null)
			{
				Row.Name = (Text)child.GetComponent(typeof(Text));
			}
		}
		if (Obj != null)
		{
			if (Row.Top != null)
			{
				Row.Top.text = Row.Obj.effectText().ToUpper();
			}
			if (Row.Name != null)
			{
				Row.Name.text = Row.Obj.getQtyName(0).ToUpper();
			}
			if (Row.Image != null && Row.Obj.image != null)
			{
				Row.Image.sprite = Row.Obj.image;
				// In debug builds, non-upgrade images get a Button that prints the object's id
				// when clicked.
				if (Debug.isDebugBuild && Row.Obj.type != "upgrade")
				{
					Button component = (Button)Row.Image.gameObject.AddComponent(typeof(Button));
					component.onClick.AddListener(delegate {
						print(Obj.id);
					});
				}
			}
			// The "unemployed" row gets no purchase listeners.
			if (Obj.id != "unemployed")
			{
				if (Row.PurchaseButtonP != null)
				{
					// The delegates capture Row, so PurchaseQuantityP and PurchaseQuantityN are
					// read at click time; later quantity changes apply without re-registering.
					Row.PurchaseButtonP.onClick.AddListener(delegate {
						doPurchase(Obj, Row.PurchaseQuantityP, false);
					});
				}
				if (Row.PurchaseButtonN != null)
				{
					Row.PurchaseButtonN.onClick.AddListener(delegate {
						doPurchase(Row.Obj, Row.PurchaseQuantityN);
					});
				}
			}
			Rows[Obj.id] = Row;
		}
		else
		{
			Rows[ID] = Row;
		}
	}

	/// <summary>
	/// Each building type gets 30 sprites and structure, unemployed and the three resources get 40
	/// each: 16×30 + 5×40 = 680 entries in BuildingAndResourceSpritesAll.
	/// </summary>
	public virtual void CreateSprites()
	{
		BuildingAndResourceSpriteDictionary = new System.Collections.Generic.Dictionary<string, RectTransform[]>();
		BuildingAndResourceSpritesAll = new System.Collections.Generic.List<RectTransform>();
		AddBuildingAndResourceSprites(BackdropBuildingApothecary, "apothecary", 30);
		AddBuildingAndResourceSprites(BackdropBuildingArmory, "armory", 30);
		AddBuildingAndResourceSprites(BackdropBuildingBarn, "barn", 30);
		AddBuildingAndResourceSprites(BackdropBuildingBarracks, "barracks", 30);
		AddBuildingAndResourceSprites(BackdropBuildingCave, "cave", 30);
		AddBuildingAndResourceSprites(BackdropBuildingGraveyard, "graveyard", 30);
		AddBuildingAndResourceSprites(BackdropBuildingHouse, "house", 30);
		AddBuildingAndResourceSprites(BackdropBuildingHut, "hut", 30);
		AddBuildingAndResourceSprites(BackdropBuildingMansion, "mansion", 30);
		AddBuildingAndResourceSprites(BackdropBuildingRange, "range", 30);
		AddBuildingAndResourceSprites(BackdropBuildingSmithy, "smithy", 30);
		AddBuildingAndResourceSprites(BackdropBuildingStonestock, "stonestock", 30);
		AddBuildingAndResourceSprites(BackdropBuildingTannery, "tannery", 30);
		AddBuildingAndResourceSprites(BackdropBuildingTemple, "temple", 30);
		AddBuildingAndResourceSprites(BackdropBuildingTent, "tent", 30);
		AddBuildingAndResourceSprites(BackdropBuildingWoodstock, "woodstock", 30);
		AddBuildingAndResourceSprites(BackdropBuildingStructure, "structure", 40);
		AddBuildingAndResourceSprites(BackdropUnitUnemployed, "unemployed", 40);
		AddBuildingAndResourceSprites(BackdropResourceFood, "food", 40);
		AddBuildingAndResourceSprites(BackdropResourceWood, "wood", 40);
		AddBuildingAndResourceSprites(BackdropResourceStone, "stone", 40);
		int i = 0;
		for (; i < BuildingAndResourceSpritesAll.Count; i++)
		{
			// One random depth sets both height and size: y = -16 + depth×50 spans -16..34, and
			// scale is multiplied by (1 - 0.6×depth)×1.5, from 1.5× at depth 0 to 0.6× at depth 1.
			// For example, depth 0.5 gives y = 9 and scale ×1.05.
			float depth = UnityEngine.Random.value;
			Vector2 anchoredPosition = BuildingAndResourceSpritesAll[i].anchoredPosition;
			anchoredPosition.y = -16 + depth * 50;
			BuildingAndResourceSpritesAll[i].anchoredPosition = anchoredPosition;
			BuildingAndResourceSpritesAll[i].transform.localScale = BuildingAndResourceSpritesAll[i].transform.localScale * (((1f - depth * 0.6f) * 1.5f));
		}
		i = 0;
		// Pairwise pass over all 680 sprites: a sprite lower than another yet earlier in sibling
		// order is moved to that sibling's index, so it draws later. Lower, larger sprites
		// therefore draw over higher, smaller ones.
		for (; i < BuildingAndResourceSpritesAll.Count; i++)
		{
			int j = 0;
			for (; j < BuildingAndResourceSpritesAll.Count; j++)
			{
				if (!(BuildingAndResourceSpritesAll[i].anchoredPosition.y >= BuildingAndResourceSpritesAll[j].anchoredPosition.y) && BuildingAndResourceSpritesAll[i].GetSiblingIndex() < BuildingAndResourceSpritesAll[j].GetSiblingIndex())
				{
					BuildingAndResourceSpritesAll[i].SetSiblingIndex(BuildingAndResourceSpritesAll[j].GetSiblingIndex());
				}
			}
		}
		// All four unit groups share the soldier array's length of 30 and are filled in place by
		// AddConquestSprites.
		BackdropUnitSoldiers = new RectTransform[30];
		BackdropUnitArchers = new RectTransform[BackdropUnitSoldiers.Length];
		BackdropUnitKnights = new RectTransform[BackdropUnitSoldiers.Length];
		BackdropUnitDragons = new RectTransform[BackdropUnitSoldiers.Length];
		ConquestSpritesAll = new System.Collections.Generic.List<RectTransform>();
		AddConquestSprites(BackdropUnitSoldier, BackdropUnitSoldiers);
		AddConquestSprites(BackdropUnitArcher, BackdropUnitArchers);
		AddConquestSprites(BackdropUnitKnight, BackdropUnitKnights);
		AddConquestSprites(BackdropUnitDragon, BackdropUnitDragons);
		BackdropDustRects = new RectTransform[30];
		BackdropDustImages = new Image[BackdropDustRects.Length];
		// The template is deactivated before cloning, so each of the 30 dust clones also starts
		// inactive.
		BackdropDust.SetActive(false);
		i = 0;
		for (; i < BackdropDustRects.Length; i++)
		{
			GameObject dust = UnityEngine.Object.Instantiate<GameObject>(BackdropDust);
			dust.transform.parent = BackdropDust.transform.parent;
			dust.transform.localScale = Vector3.one;
			dust.transform.localPosition = BackdropDust.transform.localPosition;
			BackdropDustRects[i] = (RectTransform)dust.GetComponent(typeof(RectTransform));
			BackdropDustImages[i] = (Image)dust.GetComponent(typeof(Image));
		}
	}

	/// <summary>
	/// Slot 0 reuses Original itself, so Num objects exist in total rather than Num clones plus the
	/// template. Each starts inactive. BuildingAndResourceSpritesAll and
	/// BuildingAndResourceSpriteDictionary must already exist, as CreateSprites ensures.
	/// </summary>
	public virtual void AddBuildingAndResourceSprites(GameObject Original, string ID, int Num)
	{
		RectTransform[] sprites = new RectTransform[Num];
		int i = 0;
		for (; i < sprites.Length; i++)
		{
			GameObject sprite;
			if (i == 0)
			{
				sprite = Original;
			}
			else
			{
				sprite = UnityEngine.Object.Instantiate<GameObject>(Original);
			}
			sprite.transform.parent = Original.transform.parent;
			sprite.transform.localScale = Original.transform.localScale;
			sprite.transform.localPosition = Original.transform.localPosition;
			sprite.SetActive(false);
			// About half the sprites mirror their x position about the parent's origin, spreading
			// copies to both sides.
			if (!(UnityEngine.Random.value >= 0.5f))
			{
				float x = sprite.transform.localPosition.x * -1;
				Vector3 localPosition = sprite.transform.localPosition;
				localPosition.x = x;
				sprite.transform.localPosition = localPosition;
			}
			sprites[i] = (RectTransform)sprite.GetComponent(typeof(RectTransform));
			BuildingAndResourceSpritesAll.Add(sprites[i]);
		}
		// Dictionary.Add throws on a repeated ID, so each ID may be added only once per
		// CreateSprites call.
		BuildingAndResourceSpriteDictionary.Add(ID, sprites);
	}

	/// <summary>
	/// Unlike the building version, Original only serves as the template: every slot of Group is a
	/// new clone with scale reset to one, and each is also appended to ConquestSpritesAll.
	/// </summary>
	public virtual void AddConquestSprites(GameObject Original, RectTransform[] Group)
	{
		Original.SetActive(false);
		int i = 0;
		for (; i < Group.Length; i++)
		{
			GameObject sprite = UnityEngine.Object.Instantiate<GameObject>(Original);
			sprite.transform.parent = Original.transform.parent;
			sprite.transform.localScale = Vector3.one;
			sprite.transform.localPosition = Original.transform.localPosition;
			Group[i] = (RectTransform)sprite.GetComponent(typeof(RectTransform));
			ConquestSpritesAll.Add(Group[i]);
		}
	}

	/// <summary>
	/// TickCiv starts this once per tick, and each call builds a fresh enumerator over this Game.
	/// </summary>
	public virtual IEnumerator CheckAsyncRaid(bool OpeningCheck)
	{
		return new AsyncRaidGenerator(this).GetEnumerator();
	}

	/// <summary>
	/// Restarts the session raid timer and clears the notification and the stored raid data. It
	/// saves immediately so the cleared data outlasts a restart.
	/// </summary>
	public virtual void ResetAsyncRaid()
	{
		ScheduleAsyncSessionRaid();
		ClearRaidNotification();
		AsyncRaidDataGrabCounter = 0;
		Saver.Set("NextRaidData", string.Empty);
		Saver.Save();
	}

	public virtual void ScheduleAsyncSessionRaid()
	{
		// The integer overload of Random.Range excludes its maximum, so the roll is 60..1199
		// before scaling. For example, a roll of 600 with a tune of 0.5 gives 300. TickCiv
		// advances AsyncSessionRaidCounter once per second toward this trigger.
		AsyncSessionRaidTrigger = (int)(UnityEngine.Random.Range(60, 1200) * Menus.Tune("TuneAsyncRaidSession"));
		AsyncSessionRaidCounter = 0;
		print("esssiontriggertimer: " + AsyncSessionRaidTrigger);
	}

	public virtual void GatherAsyncRaidData()
	{
		// The stored record is split on backticks, and field 0 is not read. Fields 1–4 are the
		// player name, civ name, tag and icon number, so the record needs at least five fields and
		// an integer in field 4, or indexing or int.Parse throws.
		string[] list = System.Text.RegularExpressions.Regex.Split(Saver.Get("NextRaidData"), "`");
		AsyncRaid = true;
		AsyncRaidPlayerName = list[1];
		AsyncRaidCivName = list[2];
		AsyncRaidTag = list[3].ToUpper();
		AsyncRaidIcon = int.Parse(list[4]);
	}

	public virtual void ExecuteAsyncRaid()
	{
		GatherAsyncRaidData();
		// Only English plays the "AsyncRaid" tutorial; other languages just log the localized
		// "Raided".
		if (Settings.Language == "English")
		{
			TutorialTrigger("AsyncRaid");
			TickerLog("You are being raided!");
		}
		else
		{
			TickerLog(Loc.L("Raided") + "!");
		}
		if (ActivePane != "conquest")
		{
			ConquestNotification.SetActive(true);
		}
		// The first argument is RaidTargetMax - 1 clamped to 0..999, so a RaidTargetMax of 0 still
		// passes 0.
		invade(Mathf.Clamp(RaidTargetMax - 1, 0, 999), AsyncRaidPlayerName, AsyncRaidCivName, AsyncRaidTag.ToUpper(), AsyncRaidIcon);
	}

	public virtual void YouGotPlundered()
	{
		// The top civ size uses 999999999 as its max_pop, which is replaced by twice that size's
		// min_pop so the army stays finite.
		int civPop = GetCivSize(population.current).max_pop;
		if (civPop == 999999999)
		{
			civPop = civSizes[civSizes.Length - 1].min_pop * 2;
		}
		// Enemy army = (ceil(civPop × 0.04 × TuneArmyScalar) + 10) ^ TuneArmySize. For example,
		// civPop 1000 with both tunes at 1 gives 40 + 10 = 50.
		int army = (int)Mathf.Pow(Mathf.Ceil(civPop * 0.04f * Menus.Tune("TuneArmyScalar")) + 10, Menus.Tune("TuneArmySize"));
		string tagText = string.Empty;
		// The attacker's tag is shown with about 80% chance.
		if (!(UnityEngine.Random.value <= 0.2f))
		{
			tagText = "(" + AsyncRaidTag.ToUpper() + ")";
		}
		int soldiersKilled = 0;
		int archersKilled = 0;
		int knightsKilled = 0;
		if (civData["soldier"].owned == 0 && civData["archer"].owned == 0 && civData["knight"].owned == 0 && civData["dragon"].owned == 0)
		{
			print("000");
		}
		else
		{
			// Defense weighs soldiers 0.8, archers 0.9, knights 1.2 and dragons 2. When that total
			// beats the army, troops are lost and the method returns early, so no resources are
			// looted.
			if (!(civData["soldier"].owned * 0.8f + civData["archer"].owned * 0.9f + civData["knight"].owned * 1.2f + civData["dragon"].owned * 2f <= army))
			{
				print("111");
				// Loss caps are 70% of soldiers, 50% of archers and 40% of knights, times
				// TuneOfflineRaidKills and floored. For example, 100 soldiers with a roll of 0.35
				// and tune 1 lose 35. Dragons are never removed.
				soldiersKilled = (int)Mathf.Floor(UnityEngine.Random.Range(0f, 0.7f) * civData["soldier"].owned * Menus.Tune("TuneOfflineRaidKills"));
				archersKilled = (int)Mathf.Floor(UnityEngine.Random.Range(0f, 0.5f) * civData["archer"].owned * Menus.Tune("TuneOfflineRaidKills"));
				knightsKilled = (int)Mathf.Floor(UnityEngine.Random.Range(0f, 0.4f) * civData["knight"].owned * Menus.Tune("TuneOfflineRaidKills"));
				civData["soldier"].owned = civData["soldier"].owned - soldiersKilled;
				civData["archer"].owned = civData["archer"].owned - archersKilled;
				civData["knight"].owned = civData["knight"].owned - knightsKilled;
				if (Settings.Language == "English")
				{
					Menu.Popup("You were raided by " + tagText + AsyncRaidPlayerName + ". The kingdom of " + AsyncRaidCivName + " killed " + (soldiersKilled + archersKilled + knightsKilled).ToString() + " troops, but your army fought them off!", 1.5f);
				}
				else
				{
					Menu.Popup(Loc.L("Raided") + ": " + tagText + AsyncRaidPlayerName, 1.5f);
				}
				return;
			}
			print("222");
			soldiersKilled = (int)Mathf.Floor(UnityEngine.Random.Range(0f, 0.7f) * civData["soldier"].owned * Menus.Tune("TuneOfflineRaidKills"));
			archersKilled = (int)Mathf.Floor(UnityEngine.Random.Range(0f, 0.5f) * civData["archer"].owned * Menus.Tune("TuneOfflineRaidKills"));
			knightsKilled = (int)Mathf.Floor(UnityEngine.Random.Range(0f, 0.4f) * civData["knight"].owned * Menus.Tune("TuneOfflineRaidKills"));
			civData["soldier"].owned = civData["soldier"].owned - soldiersKilled;
			civData["archer"].owned = civData["archer"].owned - archersKilled;
			civData["knight"].owned = civData["knight"].owned - knightsKilled;
		}
		string lootText = string.Empty;
		bool stoleAny = false;
		Req[] loot = new Req[lootable.Count];
		int i = 0;
		for (; i < lootable.Count; i++)
		{
			// Loot per resource is round(civPop × random × TuneOfflineRaidLoot), capped at the
			// amount owned. For example, civPop 1000, roll 0.3 and tune 0.1 give 30, cut to 20 if
			// only 20 are owned. Entries with zero amount leave their loot slot null.
			int amount = (int)Mathf.Floor(Mathf.Min(Mathf.Round((float)civPop * UnityEngine.Random.value * Menus.Tune("TuneOfflineRaidLoot")), civData[lootable[i].id].owned));
			if (amount > 0)
			{
				stoleAny = true;
				if (!(lootText == string.Empty))
				{
					lootText += ", ";
				}
				loot[i] = new Req(lootable[i].id, amount);
				// These four languages put the number before the quantity name; all others put the
				// name first.
				if (Settings.Language == "English" || Settings.Language == "German" || Settings.Language == "Spanish" || Settings.Language == "Russian")
				{
					lootText += loot[i].Amount.ToString() + " " + civData[loot[i].id].getQtyName(loot[i].Amount);
				}
				else
				{
					lootText += civData[loot[i].id].getQtyName(loot[i].Amount) + " " + loot[i].Amount.ToString();
				}
				civData[loot[i].id].owned = civData[loot[i].id].owned - loot[i].Amount;
			}
		}
		// killedAny ends as 1 when any of the three kill counts is positive.
		int killedAny = ((soldiersKilled > 0) ? 1 : 0);
		if (killedAny == 0)
		{
			killedAny = ((archersKilled > 0) ? 1 : 0);
		}
		if (killedAny == 0)
		{
			killedAny = ((knightsKilled > 0) ? 1 : 0);
		}
		bool troopsKilled = killedAny != 0;
		// The popup covers three cases: nothing lost, loot taken (with any kills included), or
		// troops killed without loot.
		if (!stoleAny && !troopsKilled)
		{
			if (Settings.Language == "English")
			{
				Menu.Popup("You were raided by " + tagText + AsyncRaidPlayerName + ", but they came up empty!", 1.5f);
			}
			else
			{
				Menu.Popup(Loc.L("Raided") + "! ", 1.5f);
			}
		}
		else if (stoleAny)
		{
			if (Settings.Language == "English")
			{
				Menu.Popup("You were raided by " + tagText + AsyncRaidPlayerName + ". The kingdom of " + AsyncRaidCivName + " killed " + (soldiersKilled + archersKilled + knightsKilled).ToString() + " troops and stole: " + lootText, 1.5f);
			}
			else
			{
				Menu.Popup(Loc.L("Raided") + ": " + tagText + AsyncRaidPlayerName, 1.5f);
			}
		}
		else if (Settings.Language == "English")
		{
			Menu.Popup("You were raided by " + tagText + AsyncRaidPlayerName + ". The kingdom of " + AsyncRaidCivName + " killed " + (soldiersKilled + archersKilled + knightsKilled).ToString() + " troops.", 1.5f);
		}
		else
		{
			Menu.Popup(Loc.L("Raided") + ": " + tagText + AsyncRaidPlayerName, 1.5f);
		}
	}

	/// <summary>
	/// While a name is being typed, tapping the bubble refocuses the input. Otherwise the popup
	/// closes only when its exit button is interactable.
	/// </summary>
	public virtual void PopupSpeechBubblePressed()
	{
		if (EnteringPopupName)
		{
			PopupNameEntry.Select();
		}
		else if (PopupExit.interactable)
		{
			PopupMenu.SetActive(false);
		}
	}

	public virtual void PopupGetMoreGold(bool Which)
	{
		if (Which)
		{
			paneSelect("trade");
		}
	}

	/// <summary>
	/// Carries out the purchase saved before the confirmation popup, passing true as the third
	/// argument.
	/// </summary>
	public virtual void PopupCompleteProject(bool Which)
	{
		if (Which)
		{
			doPurchase(ObjectToSkipAfterConfirmation, AmountAfterConfirmation, true);
		}
	}

	/// <summary>
	/// The codes gold0–gold4 match the listeners set up in Start and index IAPAmounts. "trader"
	/// pays the trader's offer and counts a trade. HoldTraderForIAP is cleared for every message,
	/// including unknown ones.
	/// </summary>
	public virtual void CompletePurchase(string message)
	{
		if (message == "gold0")
		{
			AddCurrency(IAPAmounts[0]);
		}
		else if (message == "gold1")
		{
			AddCurrency(IAPAmounts[1]);
		}
		else if (message == "gold2")
		{
			AddCurrency(IAPAmounts[2]);
		}
		else if (message == "gold3")
		{
			AddCurrency(IAPAmounts[3]);
		}
		else if (message == "gold4")
		{
			AddCurrency(IAPAmounts[4]);
		}
		else if (message == "trader")
		{
			Trades++;
			AddCurrency(trader.offeredamount);
			Menus.Score("totalTrades");
		}
		HoldTraderForIAP = false;
	}

	public virtual void FinishedRewardedVideo(bool DidComplete)
	{
		if (DidComplete && RewardedVideoObject != null)
		{
			RewardedVideoObject.DurationTotal = 0;
		}
	}

	/// <summary>
	/// There is no range check, so a negative Amount lowers gold. SaveCounter is reset because a
	/// save follows right away.
	/// </summary>
	public virtual void AddCurrency(int Amount)
	{
		civData["gold"].owned = civData["gold"].owned + Amount;
		UpdateResourceTotals();
		SaveCounter = 0;
		SaveGame();
	}

	public virtual void UnibillPurchaseFailed()
	{
		HoldTraderForIAP = false;
	}

	public virtual void UnibillPurchaseCancelled()
	{
		HoldTraderForIAP = false;
	}

	/// <summary>
	/// The rank bar is 395 units wide at full progress, so 0.5 progress gives 197.5. Crossing a
	/// level plays a sound and grants gold equal to the new level. Start calls this with 0 just to
	/// draw the bar.
	/// </summary>
	public virtual void AddXP(int Change)
	{
		int oldLevel = Menu.Level();
		Menu.AddExperience(Change);
		float x = Menu.Progress() * 395;
		Vector2 sizeDelta = TapBannerRankFill.sizeDelta;
		sizeDelta.x = x;
		TapBannerRankFill.sizeDelta = sizeDelta;
		int newLevel = Menu.Level();
		TapBannerRank.text = Menu.Level().ToString();
		if (newLevel != oldLevel)
		{
			PopupSource.Play();
			TickerLog("Leveled up! +" + newLevel.ToString() + " Gold!");
			AddCurrency(newLevel);
		}
	}
}
