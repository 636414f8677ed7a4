/*
 * Handles raider actions against the settlement, wonder labour, tab switching, floating plus
 * numbers and the news ticker for Game. doHavoc picks slaughter, loot or sack at random, and each
 * one changes counts in civData, writes a ticker line through TickerLog and refreshes totals.
 * paneSelect hides every pane, shows one, records it in ActivePane, refreshes that pane's rows and
 * restarts BackdropSlide, which reads ActivePane to choose its target height. TickerLog writes
 * into a ring of ticker slots and into ProfileLog, which the profile pane later shows newest
 * first. TickerHandleSlide adds each new item's width to AmountToScroll, which the scroll routine
 * then drains.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;
using UnityEngine.UI;
using Runtime = Boo.Lang.Runtime;

public partial class Game : MonoBehaviour {

    /// <summary>
    /// Removes one healthy worker if randomHealthyWorker returns a name. An empty name means there
    /// is no target, and then the attackers lose part of their number instead. Animals "eat" their
    /// victim and leave no corpse; other attackers "kill" it and add a corpse.
    /// </summary>
    public virtual void doSlaughter(CivObj attacker)
    {
        string action = attacker.species == "animal" ? "eaten" : "killed";
        string targetName = randomHealthyWorker();
        if (targetName != string.Empty)
        {
            // Random.value lies in [0,1], so the attacker loses one unit after a kill with
            // probability killExhaustion. For example, 0.25 costs a unit about one kill in four.
            if (UnityEngine.Random.value < attacker.killExhaustion)
                attacker.owned = attacker.owned - 1;
            civData[targetName].owned = civData[targetName].owned - 1;
            if (attacker.species != "animal")
                civData["corpses"].owned = civData["corpses"].owned + 1;
            if (Settings.Language == "English")
                TickerLog(civData[targetName].getQtyName(1) + " " + action + " by " + attacker.getQtyName(1));
            else
                TickerLog(civData[targetName].getQtyName(1) + " " + Loc.L("Killed_2") + " " + attacker.getQtyName(1));
        }
        else
        {
            // With nothing to kill, up to a killFatigue share of the attackers is lost, rounded
            // up. For example, 10 owned, random 0.5 and fatigue 0.3 give ceil(1.5) = 2 lost.
            float lost = Mathf.Ceil(attacker.owned * UnityEngine.Random.value * attacker.killFatigue);
            attacker.owned = attacker.owned - lost;
        }
        UpdatePopulation();
    }

    public virtual void doLoot(CivObj attacker)
    {
        // The integer Random.Range excludes its upper bound, so this picks an index from 0 to
        // Count - 1. lootable must hold at least one entry.
        CivObj lootTarget = lootable[UnityEngine.Random.Range(0, lootable.Count)];
        // Takes 0 to 999 units, capped at the whole units the target owns. For example, random
        // 0.4567 gives 456, and a target holding 300.7 caps it at 300.
        float lootAmount = Mathf.Floor(UnityEngine.Random.value * 1000);
        lootAmount = Math.Min(lootAmount, Mathf.Floor(lootTarget.owned));
        // No ticker line is written when nothing was taken.
        if (lootAmount > 0)
            if (Settings.Language == "English")
                TickerLog(lootAmount + " " + lootTarget.getQtyName((int)lootAmount) + " stolen by " + attacker.getQtyName((int)attacker.owned));
            else
                TickerLog(lootTarget.getQtyName((int)lootAmount) + " " + Loc.L("Stolen_2") + " " + attacker.getQtyName((int)attacker.owned));
        lootTarget.owned = lootTarget.owned - lootAmount;
        // Emptying the target costs the attackers up to a lootFatigue share of their number,
        // rounded up.
        if (lootTarget.owned <= 0)
        {
            float lost = Mathf.Ceil(attacker.owned * UnityEngine.Random.value * attacker.lootFatigue);
            attacker.owned = attacker.owned - lost;
        }
        // Every loot action also costs the attackers one unit, and the count is floored at zero.
        if (!((attacker.owned = attacker.owned - 1) >= 0))
            attacker.owned = 0;
        UpdateResourceTotals();
    }

    public virtual void doSack(CivObj attacker)
    {
        // Picks a random sackable building the same way doLoot picks a lootable resource, so
        // sackable must not be empty.
        CivObj sackTarget = sackable[UnityEngine.Random.Range(0, sackable.Count)];
        String action = "burned";
        if (sackTarget.owned > 0)
        {
            // Burning one building returns its plot to freeLand.
            sackTarget.owned = sackTarget.owned - 1;
            civData["freeLand"].owned = civData["freeLand"].owned + 1;
            if (Settings.Language == "English")
                TickerLog(sackTarget.getQtyName(1) + " " + action + " by " + attacker.getQtyName((int)attacker.owned));
        }
        else
        {
            float lost = Mathf.Ceil(attacker.owned * UnityEngine.Random.value * 0);
            attacker.owned = attacker.owned - lost;
        }
        if (!((attacker.owned = attacker.owned - 1) >= 0))
            attacker.owned = 0;
        // The target's count changed, so its requirements are recomputed before the totals and
        // population are refreshed.
        updateRequirements(sackTarget);
        UpdateResourceTotals();
        UpdatePopulation();
    }

    /// <summary>
    /// Splits one random roll three ways: below 0.3 slaughters, 0.3 to 0.6 loots, and the rest
    /// sacks, which is about 30, 30 and 40 percent. An attacker that is not already a CivObj is
    /// converted through the Boo runtime before the call.
    /// </summary>
    public virtual void doHavoc(object attacker)
    {
        float rand = UnityEngine.Random.value;
        if (!(rand >= 0.3f))
            doSlaughter(((attacker is CivObj) ? ((CivObj)attacker) : ((CivObj)Runtime.RuntimeServices.Coerce(attacker, typeof(CivObj)))));
        else if (!(rand >= 0.6f))
            doLoot(((CivObj)(attacker is CivObj ? attacker : Runtime.RuntimeServices.Coerce(attacker, typeof(CivObj)))));
        else
            doSack(((CivObj)(attacker is CivObj ? attacker : Runtime.RuntimeServices.Coerce(attacker, typeof(CivObj)))));
    }

    /// <summary>
    /// Runs only while a wonder is being built. Each call either finishes the wonder or uses
    /// labourers to consume equal amounts of nine resources and turn them into progress.
    /// </summary>
    public virtual void doLabourers()
    {
        CivObj[] resources = new CivObj[] { civData["food"], civData["wood"], civData["stone"], civData["skins"], civData["herbs"], civData["ore"], civData["leather"], civData["metal"], civData["piety"] };
        if (!(wonder.building))
            return;
        // At 100 progress, all labourers and their ill counts move to unemployed, and the wonder
        // is marked completed.
        if (wonder.progress >= 100)
        {
            civData["unemployed"].owned = civData["unemployed"].owned + civData["labourer"].owned;
            civData["unemployed"].ill = civData["unemployed"].ill + civData["labourer"].ill;
            civData["labourer"].owned = 0;
            civData["labourer"].ill = 0;
            UpdatePopulation();
            WonderProgressLimit.gameObject.SetActive(false);
            wonder.completed = true;
            // When every wonder is done, progress and the building flag are cleared so no further
            // wonder continues.
            if (HaveAllWonders())
            {
                wonder.progress = 0;
                wonder.building = false;
                UpdateWonder();
                UpdateBuildingResourceTotals();
            }
            Menu.Achievement("firstwonder", 100);
        }
        else
        {
            // labour becomes the smallest of the labourer count and every listed resource,
            // truncated to a whole number. For example, 50 labourers with 20.7 stone and plenty of
            // everything else give 20.
            int labour = (int)civData["labourer"].owned;
            int i;
            for (i = 0; i < resources.Length; ++i)
                labour = (int)Math.Min(((float)labour), ((float)resources[i].owned));
            // Each of the nine resources loses the same labour amount.
            for (i = 0; i < resources.Length; ++i)
                resources[i].owned = resources[i].owned - labour;
            // Each call adds labour / (1,000,000 * 1.5^total) to progress, so every completed
            // wonder makes the next one 1.5 times slower. For example, labour 100 with total 2
            // adds 100 / 2,250,000, about 0.000044. Debug builds multiply the gain by 100000.
            if (Debug.isDebugBuild)
                wonder.progress = (float)(wonder.progress + (labour / (1000000 * Math.Pow(1.5, wonder.total)) * 100000));
            else
                wonder.progress = (float)(wonder.progress + (labour / (1000000 * Math.Pow(1.5, wonder.total))));
            // The limit indicator shows when resources capped labour below the labourer count, or
            // when there are no labourers.
            WonderProgressLimit.gameObject.SetActive(labour < civData["labourer"].owned || civData["labourer"].owned == 0);
            UpdateWonderLimited();
        }
        UpdateWonder();
    }

    /// <summary>
    /// Resets every pane to hidden and every tab button to clickable, then shows only the named
    /// pane and disables its button. A name that matches none leaves every pane hidden.
    /// </summary>
    public virtual void paneSelect(string name)
    {
        TapPane.SetActive(false);
        PopulationPane.SetActive(false);
        BuildingsPane.SetActive(false);
        UpgradesPane.SetActive(false);
        ConquestPane.SetActive(false);
        TradePane.SetActive(false);
        CrewPane.SetActive(false);
        ProfilePane.SetActive(false);
        TapPaneButton.interactable = true;
        PopulationPaneButton.interactable = true;
        BuildingsPaneButton.interactable = true;
        UpgradesPaneButton.interactable = true;
        ConquestPaneButton.interactable = true;
        TradePaneButton.interactable = true;
        CrewPaneButton.interactable = true;
        ProfilePaneButton.interactable = true;
        // Shows the return ad once TimeSinceLastAd passes 800, but never during a raid, and
        // restarts the counter.
        if (TimeSinceLastAd > 800 && !raiding.raiding)
        {
            TimeSinceLastAd = 0;
            Menu.MenuReturnAd();
        }
        if (name == "tap")
        {
            TapPane.SetActive(true);
            TapPaneButton.interactable = false;
            TapNotification.SetActive(false);
        }
        else if (name == "population")
        {
            PopulationPane.SetActive(true);
            PopulationPaneButton.interactable = false;
        }
        else if (name == "buildings")
        {
            BuildingsPane.SetActive(true);
            BuildingsPaneButton.interactable = false;
        }
        else if (name == "upgrades")
        {
            UpgradesPane.SetActive(true);
            UpgradesPaneButton.interactable = false;
        }
        else if (name == "conquest")
        {
            ConquestPane.SetActive(true);
            ConquestPaneButton.interactable = false;
        }
        else if (name == "trade")
        {
            TradePane.SetActive(true);
            TradePaneButton.interactable = false;
        }
        else if (name == "crew")
        {
            CrewPane.SetActive(true);
            CrewPaneButton.interactable = false;
            CrewNotification.SetActive(false);
        }
        else if (name == "profile")
        {
            ProfilePane.SetActive(true);
            ProfilePaneButton.interactable = false;
            if (Settings.Language == "English")
                ProfileFriendCode.text = "Friend Code: " + Saver.Get("code") + " - Based on work by Alex Morgan";
            else
                ProfileFriendCode.text = Loc.L("MY FRIEND CODE") + ": " + Saver.Get("code");
            if (Saver.GetBoolean("TutorialSpecialResource") && !Saver.GetBoolean("TutorialBuilding"))
                TutorialTrigger("ViewedJournal");
            // Builds the journal newest first, with a newline before every entry except the first.
            // For example, a log of a, b, c shows "• c", "• b", "• a" on separate lines. English
            // text gets one leading blank line.
            string JournalText = string.Empty;
            if (Settings.Language == "English")
                JournalText = "\n";
            int i;
            for (i = ProfileLog.Count - 1; i >= 0; --i)
            {
                if (i != ProfileLog.Count-1)
                    JournalText = JournalText + "\n";
                JournalText = JournalText + "• " + ProfileLog[i];
            }
            ProfileLogText.text = JournalText;
            // Moves the journal text back to y = 0, keeping its x and z, so it opens at the top.
            int LogScrollTo = 0;
            ((RectTransform)ProfileLogText.GetComponent(typeof(RectTransform))).localPosition = new Vector3(((RectTransform)ProfileLogText.GetComponent(typeof(RectTransform))).localPosition.x, LogScrollTo, ((RectTransform)ProfileLogText.GetComponent(typeof(RectTransform))).localPosition.z);
        }
        // Goal 22 advances to goal 23 on any pane switch.
        if (CurrentGoal == 22)
            AdvanceGoal(23);
        // ActivePane is set before ChangeIncrement and BackdropSlide run, because BackdropSlide
        // reads it to choose its target.
        ActivePane = name;
        ChangeIncrement(Increment);
        if (name == "tap")
        {
        }
        else if (name == "conquest")
        {
            ConquestNotification.SetActive(false);
            UpdateUpgrades();
            UpdatePartyRows();
            UpdateRaidMenu();
        }
        else if (name == "buildings")
        {
            UpdateLabourerRow();
            UpdateResourceTotals();
            UpdateBuildingRows();
            UpdateBuildingResourceTotals();
            BuildingsNotification.SetActive(false);
            // Category 5 holds the crew tower, so a player whose CrewID is 0 is moved back to
            // category 0.
            if (BuildingCategory == 5 && Saver.GetInt("CrewID") == 0)
                ChangeBuildingCategory(0);
        }
        else if (name == "population")
        {
            UpdateUnitRows();
            PopulationNotification.SetActive(false);
        }
        else if (name == "upgrades")
        {
            UpdateUpgrades();
            UpgradesNotification.SetActive(false);
        }
        else if (name == "trade")
        {
            UpdateUpgrades();
            UpdateTradeResourceTotals();
            TradeNotification.SetActive(false);
            // Fills the purchase prices once, after Menus reports the store ready, and
            // TradeAddedPrices stops it running again. Column 0 of row i shows the cost of item
            // "gold" + i, every other column is cleared, and every requirement image is hidden.
            if (!TradeAddedPrices && Menus.UnibillIsReady)
            {
                TradeAddedPrices = true;
                int i;
                for (i = 0; i < IAPRows.Count; ++i)
                {
                    int j;
                    for (j = 0; j < IAPRows[i].ReqAmounts.Length; ++j)
                    {
                        if(j == 0)
                            IAPRows[i].ReqAmounts[j].text = Menu.PurchasableItemCost("gold" + i);
                        else
                            IAPRows[i].ReqAmounts[j].text = string.Empty;
                        IAPRows[i].ReqImages[j].enabled = false;
                    }
                }
            }
        }
        else if (name == "crew")
            StartCoroutine(CheckCrew());
        else if (name == "profile")
            ProfileNotification.SetActive(false);
        // Every pane except tap has rows and population figures to refresh.
        if (ActivePane != "tap")
        {
            UpdateRowValues();
            UpdatePopulationUI();
        }
        // FirstPop keeps the pop sound from playing on the first switch only.
        if (!FirstPop)
            PopSource.Play();
        FirstPop = false;
        // The slide is stopped by name and started again, so only one runs and it eases from the
        // backdrop's current position toward the new target.
        StopCoroutine("BackdropSlide");
        StartCoroutine("BackdropSlide");
    }

    /// <summary>
    /// Eases the backdrop to a height chosen by ActivePane: -412 for population, -336 for profile,
    /// crew and trade, -374 for buildings and any other name, and -394 for conquest, or -474 during
    /// an unwon raid. The tab strip shows only for population, buildings and conquest.
    /// </summary>
    public virtual IEnumerator BackdropSlide()
    {
        float Target = 0;
        bool HeadingDown = false;
        BackdropTopTabs.SetActive(false);
        WoodBackground.enabled = true;
        if (ActivePane == "tap")
        {
        }
        else if (ActivePane == "population")
        {
            Target = -412;
            BackdropTopTabs.SetActive(true);
        }
        else if (ActivePane == "profile" || ActivePane == "crew" || ActivePane == "trade")
            Target = -336;
        else if (ActivePane == "buildings")
        {
            BackdropTopTabs.SetActive(true);
            Target = -374;
        }
        else if (ActivePane == "conquest")
        {
            BackdropTopTabs.SetActive(true);
            if(!raiding.raiding || raiding.victory)
                Target = -394;
            else
                Target = -474;
        }
        else
            Target = -374;
        // Screens narrower than the canvas reference need more vertical room. For example, a
        // 720x1280 reference (0.5625) on a 1080x2340 screen (about 0.4615) gives a ratio of about
        // 1.219. Wider screens are held at 1.
        float ReferenceResolutionRatio = ((CanvasScaler)TheCanvas.GetComponent(typeof(CanvasScaler))).referenceResolution.x / ((CanvasScaler)TheCanvas.GetComponent(typeof(CanvasScaler))).referenceResolution.y;
        float CurrentResolutionRatio = Screen.width * 1f / Screen.height;
        float ResolutionDifferenceRatio = ReferenceResolutionRatio / CurrentResolutionRatio;
        if (ResolutionDifferenceRatio < 1)
            ResolutionDifferenceRatio = 1;
        // Converts the y value from SafeArea.GetSafeArea from screen pixels into reference units
        // and scales it by that ratio. For example, 100 pixels on a 2340-pixel-high screen with a
        // 1280 reference gives about 54.7, times 1.219, which is about 66.7.
        float UsableSafeSpaceOffset = ResolutionDifferenceRatio * (((CanvasScaler)TheCanvas.GetComponent(typeof(CanvasScaler))).referenceResolution.y * SafeArea.GetSafeArea().y / Screen.height);
        if (ActivePane != "tap")
        {
            Target = Target - UsableSafeSpaceOffset;
        }
        else
        {
            // For tap, the backdrop drops by the full scaled reference height, leaving 88 units
            // plus the safe offset showing.
            Target = -((CanvasScaler)TheCanvas.GetComponent(typeof(CanvasScaler))).referenceResolution.y * ResolutionDifferenceRatio + 88 + UsableSafeSpaceOffset;
        }
        // The direction is fixed once. The loop then moves a 7 * deltaTime share of the remaining
        // gap each frame, which eases in, and stops within 0.2 of the target.
        if (Target < Backdrop.anchoredPosition.y)
            HeadingDown = true;
        while ((HeadingDown && Backdrop.anchoredPosition.y > Target + 0.2f) || (!HeadingDown && Backdrop.anchoredPosition.y < Target - 0.2f))
        {
            Backdrop.anchoredPosition = new Vector2(Backdrop.anchoredPosition.x, Mathf.Lerp(Backdrop.anchoredPosition.y, Target, Time.deltaTime * 7));
            yield return null;
        }
        // The wood background is hidden only after the slide to tap has finished, so it stays
        // visible during the move.
        if (ActivePane == "tap")
            WoodBackground.enabled = false;
    }

    /// <summary>
    /// Uses the same easing as BackdropSlide for the conquest panel: -500 during an unwon raid,
    /// -420 otherwise.
    /// </summary>
    public virtual IEnumerator ConquestPaneSlide()
    {
        float Target;
        if(raiding.raiding && !raiding.victory)
            Target = -500;
        else
            Target = -420;
        bool HeadingDown = false;
        RectTransform TheRect = (RectTransform)ConquestPanePanel.GetComponent(typeof(RectTransform));
        if (Target < TheRect.anchoredPosition.y)
            HeadingDown = true;
        while ((HeadingDown && TheRect.anchoredPosition.y > Target + 0.2f) || (!HeadingDown && TheRect.anchoredPosition.y < Target - 0.2f))
        {
            TheRect.anchoredPosition = new Vector2(TheRect.anchoredPosition.x, Mathf.Lerp(TheRect.anchoredPosition.y, Target, Time.deltaTime * 7));
            yield return null;
        }
    }

    /// <summary>
    /// There are two tabs: 0 opens the join menu, and any other value resets and opens the create
    /// menu.
    /// </summary>
    public virtual void ChangeNotInCrewCategory(int Cat)
    {
        CrewCategory = Cat;
        int i;
        for (i = 0; i < 2; ++i)
            if (i == Cat)
                CrewOutCategoryTabs[i].interactable = false;
            else
                CrewOutCategoryTabs[i].interactable = true;
        if (Cat == 0)
        {
            CrewCreateMenu.SetActive(false);
            CrewJoinMenu.SetActive(true);
        }
        else
        {
            CrewCreateReset();
            CrewCreateMenu.SetActive(true);
            CrewJoinMenu.SetActive(false);
        }
    }

    /// <summary>
    /// Hides all three crew menus before showing the one for the category. Categories 1, 2 and 4
    /// open boards 0, 1 and 2, 3 starts the chat refresh, and 0 shows your own crew.
    /// </summary>
    public virtual void ChangeInCrewCategory(int Cat)
    {
        InCrewCategory = Cat;
        int i;
        for (i = 0; i < CrewInCategoryTabs.Length; ++i)
            if (i == Cat)
                CrewInCategoryTabs[i].interactable = false;
            else
                CrewInCategoryTabs[i].interactable = true;
        MyCrewMenu.SetActive(false);
        CrewBoardsMenu.SetActive(false);
        CrewChatMenu.SetActive(false);
        StopCoroutine("ChatRefresh");
        if(Cat == 0)
            MyCrewMenu.SetActive(true);
        else if(Cat == 1)
            StartCoroutine(JumpToBoard(0));
        else if(Cat == 2)
            StartCoroutine(JumpToBoard(1));
        else if(Cat == 3)
            StartCoroutine(new ChatRefreshGenerator(this).GetEnumerator());
        else if(Cat == 4)
            StartCoroutine(JumpToBoard(2));
    }

    public virtual void ChangePopulationCategory(int Cat)
    {
        PopulationCategory = Cat;
        int i;
        for (i = 0; i < 2; ++i)
            if (i == Cat)
                PopulationCategoryTabs[i].interactable = false;
            else
                PopulationCategoryTabs[i].interactable = true;
        UpdateUnitRows();
    }

    /// <summary>
    /// Category 4 opens the wonder menu and shows its explanation once per session, only in
    /// English, while no wonder has been started or completed. Category 5 opens the tower menu, and
    /// a saved flag limits its explanation to a single showing. Category 1 shows the building
    /// limits.
    /// </summary>
    public virtual void ChangeBuildingCategory(int Cat)
    {
        BuildingCategory = Cat;
        int i;
        for(i = 0; i < BuildingsCategoryTabs.Length; ++i)
            if(i == Cat)
                BuildingsCategoryTabs[i].interactable = false;
            else
                BuildingsCategoryTabs[i].interactable = true;
        if(Cat == 4)
        {
            if(!wonder.building && !wonder.completed && !SeenWonderPopupThisSession && Settings.Language == "English")
            {
                SeenWonderPopupThisSession = true;
                Menu.Popup("Wonders take many ages to build, but they grant you a permanent resource bonus upon completion.", 1.5f);
            }
            WonderMenu.SetActive(true);
        }
        else
            WonderMenu.SetActive(false);
        if(Cat == 5)
        {
            TowerMenu.SetActive(true);
            if(Settings.Language == "English" && !Saver.GetBoolean("SeenTowerDescription2"))
            {
                Saver.Set("SeenTowerDescription2", true);
                Menu.Popup("Build a tower with your clan. Each time you complete a story, it gets added to your clan's tower.", 1.5f);
            }
        }
        else
            TowerMenu.SetActive(false);
        if(Cat == 1)
            BuildingLimits.SetActive(true);
        else
            BuildingLimits.SetActive(false);
        UpdateBuildingRows();
    }

    /// <summary>
    /// The badge is raised only when its pane is not already open, and paneSelect clears it on
    /// opening.
    /// </summary>
    public virtual void ShowPopulationNotification()
    {
        if(ActivePane != "population")
            PopulationNotification.SetActive(true);
    }

    public virtual void ShowBuildingNotification()
    {
        if(ActivePane != "buildings")
            BuildingsNotification.SetActive(true);
    }

    public virtual void ShowUpgradeNotification()
    {
        if(ActivePane != "upgrades")
            UpgradesNotification.SetActive(true);
    }

    public virtual void PlusThing(int AmountAdded) =>
        PlusThing(AmountAdded, false);

    /// <summary>
    /// Pluses is a ring, and the index wraps before it is used. A negative amount already carries
    /// its minus sign, so only zero and positive amounts get a "+"; zero shows "+0".
    /// </summary>
    public virtual void PlusThing(int AmountAdded, bool IsUpgrade)
    {
        if(PlusesIndex >= Pluses.Length)
            PlusesIndex = 0;
        if(AmountAdded < 0)
            Pluses[PlusesIndex].text = AmountAdded.ToString();
        else
            Pluses[PlusesIndex].text = "+" + AmountAdded.ToString();
        StartCoroutine(HandlePlus(PlusesIndex));
        PlusesIndex++;
    }

    /// <summary>
    /// Places the number at the first touch that ended this frame, or at the mouse position
    /// otherwise, converting pixels to canvas units measured from the centre. For example, touch x
    /// 810 on a 1080-wide screen with scale factor 1.5 gives (810 - 540) / 1.5 = 180. It then rises
    /// 5 units a frame for about a second, and after 0.25 s it fades by 2 alpha per second, so it
    /// is transparent by about 0.75 s.
    /// </summary>
    public virtual IEnumerator HandlePlus(int Index)
    {
        Pluses[Index].gameObject.SetActive(true);
        bool Ended = false;
        float i = 0;
        foreach (UnityEngine.Touch t in Input.touches)
            if (t.phase == TouchPhase.Ended)
            {
                Ended = true;
                PlusRects[Index].localPosition = new Vector3(((t.position.x - Screen.width / 2) / TheCanvas.scaleFactor), PlusRects[Index].localPosition.y, PlusRects[Index].localPosition.z);
                PlusRects[Index].localPosition = new Vector3(PlusRects[Index].localPosition.x, ((t.position.y - Screen.height / 2) / TheCanvas.scaleFactor), PlusRects[Index].localPosition.z);
                break;
            }
        if (!Ended)
        {
            PlusRects[Index].localPosition = new Vector3(((Input.mousePosition.x - Screen.width / 2) / TheCanvas.scaleFactor), PlusRects[Index].localPosition.y, PlusRects[Index].localPosition.z);
            PlusRects[Index].localPosition = new Vector3(PlusRects[Index].localPosition.x, ((Input.mousePosition.y - Screen.height / 2) / TheCanvas.scaleFactor), PlusRects[Index].localPosition.z);
        }
        Pluses[Index].color = new Color(Pluses[Index].color.r, Pluses[Index].color.g, Pluses[Index].color.b, 1f);
        for(i = 0; i < 1f; i += Time.deltaTime)
        {
            PlusRects[Index].localPosition = new Vector3(PlusRects[Index].localPosition.x, PlusRects[Index].localPosition.y + 5, PlusRects[Index].localPosition.z);
            if(i > 0.25f)
                Pluses[Index].color = new Color(Pluses[Index].color.r, Pluses[Index].color.g, Pluses[Index].color.b, Pluses[Index].color.a - Time.deltaTime * 2f);
            yield return null;
        }
        Pluses[Index].gameObject.SetActive(false);
    }

    /// <summary>
    /// Messages are compared in upper case. A repeat of the last message adds a count to its
    /// existing ticker slot and journal entry instead of adding a new one. For example, a third
    /// identical message sets TheRepeat to 2 and shows "(3)".
    /// </summary>
    public virtual void TickerLog(string message)
    {
        message = message.ToUpper();
        if(message == LastMessage)
        {
            TheRepeat++;
            // TickerIndex has already moved past the last slot written, so the repeated slot is
            // one before it, wrapping to the end of the ring.
            int RepeatedEventIndex = TickerIndex - 1;
            if(RepeatedEventIndex < 0)
                RepeatedEventIndex = TickerTexts.Length - 1;
            float PreviousWidth = TickerRects[RepeatedEventIndex].sizeDelta.x;
            TickerTexts[RepeatedEventIndex].text = LastMessage + " (" + (TheRepeat + 1).ToString() + ")";
            // Only the first repeat starts the realign slide, because adding " (2)" is what widens
            // the item from its original width.
            if(TheRepeat == 1)
                StartCoroutine(TickerExtraSlide(RepeatedEventIndex, PreviousWidth));
            ProfileLog[ProfileLog.Count - 1] = LastMessage + " (" + (TheRepeat + 1).ToString() + ")";
        }
        else
        {
            TheRepeat = 0;
            // A new item starts far off screen at -9999 until TickerHandleSlide places it on the
            // next frame.
            TickerRects[TickerIndex].anchoredPosition = new Vector2(-9999, TickerRects[TickerIndex].anchoredPosition.y);
            TickerTexts[TickerIndex].text = message;
            TickerRects[TickerIndex].gameObject.SetActive(true);
            StartCoroutine(TickerHandleSlide(TickerIndex));
            TickerIndex++;
            if(TickerIndex >= TickerTexts.Length)
                TickerIndex = 0;
            // An entry is removed only when the count exceeds 100 before the add, so the journal
            // holds at most 101 entries.
            if(ProfileLog.Count > 100)
                ProfileLog.RemoveAt(0);
            ProfileLog.Add(message);
        }
        LastMessage = message;
    }
    
    public virtual IEnumerator TickerSlideIn() =>
        new TickerSlideIterator(this).GetEnumerator();

    /// <summary>
    /// Waits one frame so the layout can set the new item's width. It then adds width plus 40 to
    /// AmountToScroll and places the item that far left, plus 6, so the scroll routine brings it in
    /// behind the others. For example, a 200-wide item with nothing pending gives AmountToScroll
    /// 240 and x = -234.
    /// </summary>
    public virtual IEnumerator TickerHandleSlide(int Index)
    {
        yield return null;
        float TheWidth = TickerRects[Index].sizeDelta.x;
        float SpaceBetweenEvents = 40;
        AmountToScroll += TheWidth + SpaceBetweenEvents;
        float ExtraLeftIndentation = 6;
        TickerRects[Index].anchoredPosition = new Vector2(-AmountToScroll + ExtraLeftIndentation, TickerRects[Index].anchoredPosition.y);
    }

    /// <summary>
    /// Shifts the other active items right by the growth in this item's width, at 1 to 14 units per
    /// frame.
    /// </summary>
    public virtual IEnumerator TickerExtraSlide(int Index, float PreviousWidth) =>
        new TickerExtraSlideIterator(Index, PreviousWidth, this).GetEnumerator();

    /// <summary>
    /// Works only in debug builds, adding 10,000,000 to a resource and 1,000,000 to any other type.
    /// </summary>
    public virtual void Cheat(string Type)
    {
        if(Debug.isDebugBuild)
        {
            CivObj ResourceToCheat = civData[Type];
            if(ResourceToCheat.type == "resource")
                ResourceToCheat.owned = ResourceToCheat.owned + 10000000;
            else
                ResourceToCheat.owned = ResourceToCheat.owned + 1000000;
            UpdateResourceTotals();
        }
    }

}
