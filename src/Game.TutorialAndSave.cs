/*
 * Runs the English-only goal journal and the one-shot tutorial popups, scrolls three parallax
 * backdrop layers, pulses the notification badges, and writes and reads the civilization's state
 * through Saver. AdvanceGoal only moves CurrentGoal forward, skips past goals whose condition is
 * already met, and stores the result. Tutorial, reached once per part through TutorialTrigger,
 * shows a popup and often calls AdvanceGoal. Flags stored in Saver keep each goal popup from
 * repeating. SaveGame packs each civData entry and the wonder into "name,value" pairs joined by
 * "~", and OpenGame splits them back, so the two methods must agree on keys and number formats.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public partial class Game : MonoBehaviour
{
    /// <summary>
    /// Moves the journal goal to Goal, never backwards, and refreshes ProfileGoalText. The ifs run
    /// in sequence: goals 8 to 12, 21 and 22 add one when their condition is already met, so the
    /// next if sees the new value in the same call. For example, AdvanceGoal(8) with masonry and
    /// trade owned but no battle standard ends on goal 10 and shows its text. Calling with the
    /// current goal shows its text again; a lower goal changes nothing.
    /// </summary>
    public virtual void AdvanceGoal(int Goal)
    {
        // Goals exist only in English; in other languages CurrentGoal and the journal panel are
        // left as they are.
        if (Settings.Language != "English")
        {
            return;
        }
        if (CurrentGoal < Goal)
        {
            CurrentGoal = Goal;
        }
        else if (Goal < CurrentGoal)
        {
            return;
        }
        // The panel is shown before the step checks so that goal 24 below can hide it again.
        ProfileGoal.SetActive(true);
        // Step 0
        if (CurrentGoal == 0)
        {
            ProfileGoalText.text = "TAP THE FOOD, WOOD, OR STONE RESOURCE ICONS.";
        }
        // Step 1
        if (CurrentGoal == 1)
        {
            ProfileGoalText.text = "TAP THE FOOD, WOOD, OR STONE RESOURCE ICONS.";
        }
        // Step 2
        if (CurrentGoal == 2)
        {
            ProfileGoalText.text = "VISIT THE JOURNAL MENU";
        }
        // Step 3
        if (CurrentGoal == 3)
        {
            ProfileGoalText.text = "GET 2 WOOD + 2 SKINS. GATHER FOOD TO FIND SKINS";
        }
        // Step 4
        if (CurrentGoal == 4)
        {
            ProfileGoalText.text = "MAKE A TENT FROM THE BUILDING MENU";
        }
        // Step 5
        if (CurrentGoal == 5)
        {
            ProfileGoalText.text = "HARVEST 20 FOOD";
        }
        // Step 6
        if (CurrentGoal == 6)
        {
            ProfileGoalText.text = "CREATE A WORKER FROM THE POPULATION MENU";
        }
        // Step 7
        if (CurrentGoal == 7)
        {
            ProfileGoalText.text = "EMPLOY A WORKER AS A FARMER";
        }
        // Step 8
        if (CurrentGoal == 8)
        {
            // Each SeenCG flag is set before its popup, so the popup and badge appear at most once
            // while the flag stays stored, but the goal text is rewritten on every call.
            if (civData["masonry"].owned == 0)
            {
                if (!Saver.GetBoolean("SeenCG8"))
                {
                    Saver.Set("SeenCG8", true);
                    Menu.Popup("Upgrades can boost production and unlock new items. Get the masonry upgrade now to unlock some new buildings!", 1.5f);
                    UpgradesNotification.SetActive(true);
                }
                ProfileGoalText.text = "UNLOCK THE MASONRY UPGRADE";
            }
            else
            {
                // Masonry is already owned, so this skips ahead and the step 9 check below runs in
                // this same call.
                CurrentGoal += 1;
            }
        }
        // Step 9
        if (CurrentGoal == 9)
        {
            if (civData["trade"].owned == 0)
            {
                if (!Saver.GetBoolean("SeenCG9"))
                {
                    Saver.Set("SeenCG9", true);
                    Menu.Popup("Trading is a great way to stock up on resources. Open up your very own trading post!", 1.5f);
                    TradeNotification.SetActive(true);
                }
                ProfileGoalText.text = "UNLOCK THE TRADING POST FROM THE TRADE MENU";
            }
            else
            {
                CurrentGoal += 1;
            }
        }
        // Step 10
        if (CurrentGoal == 10)
        {
            if (civData["standard"].owned == 0)
            {
                if (!Saver.GetBoolean("SeenCG10"))
                {
                    Saver.Set("SeenCG10", true);
                    Menu.Popup("Spend some time building up your civilization. Then, when you're ready, unlock battle standard to create your army!", 1.5f);
                    ConquestNotification.SetActive(true);
                }
                ProfileGoalText.text = "UNLOCK BATTLE STANDARD FROM THE BATTLE MENU";
            }
            else
            {
                CurrentGoal += 1;
            }
        }
        // Step 11
        if (CurrentGoal == 11)
        {
            if (civData["barracks"].owned == 0)
            {
                if (!Saver.GetBoolean("SeenCG11"))
                {
                    Saver.Set("SeenCG11", true);
                    Menu.Popup("You'll need troops to defend your civ and to do some raiding of your own. Build a barrack to house soldiers!", 1.5f);
                    BuildingsNotification.SetActive(true);
                }
                ProfileGoalText.text = "BUILD A BARRACK FROM THE WAR TAB";
            }
            else
            {
                CurrentGoal += 1;
            }
        }
        // Step 12
        if (CurrentGoal == 12)
        {
            if (civData["soldier"].owned == 0)
            {
                if (!Saver.GetBoolean("SeenCG12"))
                {
                    Saver.Set("SeenCG12", true);
                    Menu.Popup("Great! Now start building your army by creating soldiers.", 1.5f);
                    ConquestNotification.SetActive(true);
                }
                ProfileGoalText.text = "CREATE A SOLDIER. DON'T FORGET YOU'LL NEED AN UNEMPLOYED WORKER.";
            }
            else
            {
                CurrentGoal += 1;
            }
        }
        // Step 13
        if (CurrentGoal == 13)
        {
            // Goal 13 has no completion check here; it stays until AdvanceGoal is called with a
            // higher goal, such as 20.
            if (!Saver.GetBoolean("SeenCG13"))
            {
                Saver.Set("SeenCG13", true);
                Menu.Popup("You have the makings of a formidable army. Keep on recruiting troops. Once you are ready, begin your first raid.", 1.5f);
            }
            ProfileGoalText.text = "RAID A CIVILIZATION";
        }
        if (CurrentGoal == 20)
        {
            if (!Saver.GetBoolean("SeenCG20"))
            {
                Saver.Set("SeenCG20", true);
                Menu.Popup("You did it! Now plunder the civilization to steal resources, land, and battle trophies!", 1.5f);
            }
            ProfileGoalText.text = "TAP THE PLUNDER BUTTON ON THE BATTLE MENU";
        }
        if (CurrentGoal == 21)
        {
            // A CrewID of 0 counts as not being in a clan; any other value carries the goal
            // through 21 and 22 to 23 in one call.
            if (Saver.GetInt("CrewID") == 0)
            {
                if (!Saver.GetBoolean("SeenCG21"))
                {
                    Saver.Set("SeenCG21", true);
                    Menu.Popup("You won this battle, but there are larger civs with even better loot. You'll need some help, so unlock the clan hall!", 1.5f);
                    CrewNotification.SetActive(true);
                }
                ProfileGoalText.text = "UNLOCK THE CLAN HALL";
            }
            else
            {
                CurrentGoal += 1;
            }
        }
        if (CurrentGoal == 22)
        {
            // Goal 22 sets no goal text of its own, so the panel keeps whatever text it showed
            // before.
            if (Saver.GetInt("CrewID") == 0)
            {
                if (!Saver.GetBoolean("SeenCG22"))
                {
                    Saver.Set("SeenCG22", true);
                    Menu.Popup("Joining a clan increases resource production. Plus, you can play with your friends and collect skulls for a chance to win gold every week!", 1.5f);
                }
            }
            else
            {
                CurrentGoal += 1;
            }
        }
        if (CurrentGoal == 23)
        {
            // Unlike the other steps, this popup uses the default duration, and the flag is saved
            // right away.
            if (!Saver.GetBoolean("SeenDragonPopup"))
            {
                Menu.Popup("To become a truly elite civilization, you'll need some more... firepower. Begin your quest for a dragon!");
                Saver.Set("SeenDragonPopup", true);
                Saver.Save();
            }
            ProfileGoalText.text = "CREATE A DRAGON";
        }
        if (CurrentGoal == 24)
        {
            // Goal 24 is the end state, so the panel is hidden.
            ProfileGoal.SetActive(false);
        }
        // Once 24 is stored, CurrentGoal is not written back any more, so the finished state in
        // Saver stays fixed. Before that, every call stores the goal it reached, including chained
        // skips.
        if (Saver.GetInt("CurrentGoal") != 24)
        {
            Saver.Set("CurrentGoal", CurrentGoal);
            Saver.Save();
        }
    }
    
    /// <summary>
    /// Runs a tutorial part at most once. The flag "Tutorial"+Part is stored before Tutorial runs,
    /// so a part that shows nothing in the current language is still marked as seen.
    /// </summary>
    public virtual void TutorialTrigger(string Part)
    {
        if (!Saver.GetBoolean("Tutorial" + Part))
        {
            Saver.Set("Tutorial" + Part, true);
            Tutorial(Part);
        }
    }
    /// <summary>
    /// Dispatches on Part to show a popup and usually advance the journal. Most parts act only in
    /// English. Building, GetWorker and MadeWorker fall back to localized text from Loc.L, and
    /// Building and GetWorker light their menu badges in every language. An unknown Part does
    /// nothing.
    /// </summary>
    public virtual void Tutorial(string Part)
    {
        if (Part == "BasicResource")
        {
            if (Settings.Language == "English")
            {
                Menu.Popup("Nice work! Keep on harvesting. You never know what you might find...", 1.5f);
                AdvanceGoal(1);
                // ForceSpecialResource is left true for the gathering code to read; this method
                // never clears it.
                ForceSpecialResource = true;
            }
        }
        else if (Part == "SpecialResource")
        {
            if (Settings.Language == "English")
            {
                // Chooses the article: "an" for herb and ore, "a" for any other name.
                if (SpecialResourceName == "herb" || SpecialResourceName == "ore")
                {
                    Menu.Popup("You found an "+SpecialResourceName+"! When gathering, you will sometimes find special resources. Now, visit your journal to find your next goal.", 1.5f);
                }
                else
                {
                    Menu.Popup("You found a "+SpecialResourceName+"! When gathering, you will sometimes find special resources. Now, visit your journal to find your next goal.", 1.5f);
                }
                AdvanceGoal(2);
                // Lights the journal badge, which FlashNotifications keeps pulsing while it is
                // active.
                ProfileNotification.SetActive(true);
            }
        }
        else if (Part == "ViewedJournal")
        {
            if (Settings.Language == "English")
            {
                Menu.Popup("Time to build something! To do this, you'll need 2 wood and 2 skins. Collect food to find skins!", 1.5f);
                TapNotification.SetActive(true);
                AdvanceGoal(3);
            }
        }
        else if (Part == "Building")
        {
            if (Settings.Language == "English")
            {
                Menu.Popup("You have enough resources to purchase a building. Go get one!", 1.5f);
                AdvanceGoal(4);
            }
            else
            {
                Menu.Popup(Loc.L("Tutorial1"), 1.5f);
            }
            ShowBuildingNotification();
        }
        else if (Part == "MoreFood")
        {
            if (Settings.Language == "English")
            {
                Menu.Popup("You have a tent, but there is no one to use it! Collect 20 food so you can create your first worker.", 1.5f);
                AdvanceGoal(5);
                TapNotification.SetActive(true);
            }
        }
        else if (Part == "GetWorker")
        {
            if (Settings.Language == "English")
            {
                Menu.Popup("You can now create your first loyal subject. Make it happen!", 1.5f);
                AdvanceGoal(6);
            }
            else
            {
                Menu.Popup(Loc.L("Tutorial3"), 1.5f);
            }
            ShowPopulationNotification();
        }
        else if (Part == "MadeWorker")
        {
            if (Settings.Language == "English")
            {
                Menu.Popup("Your worker is eating food. Hire him as a farmer so he doesn't starve!", 1.5f);
                AdvanceGoal(7);
            }
            else
            {
                Menu.Popup(Loc.L("Tutorial4"), 1.5f);
            }
        }
        else if (Part == "CarryOn")
        {
            if (Settings.Language == "English")
            {
                // Asks a yes/no question; the answer goes to CivNamePopup through the
                // PopupCallback.
                Menu.Popup("Great! By the way, travelers called this land " + CivName + ". Now that you are the king, would you like to rename your civ?", "Sure!", "No", new PopupCallback(CivNamePopup));
            }
        }
        else if (Part == "Cap")
        {
            // Warns only while none of the three storage buildings is owned; owning any one of
            // them silences it. Without masonry the journal points to the upgrade, otherwise to
            // the stock tab. This replaces the normal goal text until AdvanceGoal rewrites it.
            if (civData["barn"].owned == 0 && civData["woodstock"].owned == 0 && civData["stonestock"].owned == 0)
            {
                if (Settings.Language == "English")
                {
                    if (civData["masonry"].owned == 0)
                    {
                        Menu.Popup("You ran out of basic resource storage! Purchase the Masonry upgrade to unlock storage buildings.", 1.5f);
                        ProfileGoal.SetActive(true);
                        ProfileGoalText.text = "GET THE MASONRY UPGRADE";
                        ShowUpgradeNotification();
                    }
                    else
                    {
                        Menu.Popup("You ran out of basic resource storage! Visit the STOCK categoy of the buildings menu to get more!", 1.5f);
                        ProfileGoal.SetActive(true);
                        ProfileGoalText.text = "BUY A STORAGE BUILDING FROM THE STOCK TAB";
                        ShowBuildingNotification();
                    }
                }
            }
        }
        else if (Part == "Unhappy")
        {
            if (Settings.Language == "English")
            {
                Menu.Popup("Your people are unhappy and will work less efficiently. Win raids to improve morale!", 1.5f);
                // The battle badge is lit only when the player is not already on the conquest
                // pane.
                if (ActivePane != "conquest")
                {
                    ConquestNotification.SetActive(true);
                }
            }
        }
        else if (Part == "LowLand")
        {
            if (Settings.Language == "English")
            {
                Menu.Popup("You are almost out of land. Overcrowding will reduce your people's mood. Win raids to conquer more land!", 1.5f);
                if (ActivePane != "conquest")
                {
                    ConquestNotification.SetActive(true);
                }
            }
        }
        else if (Part == "GoldSkip")
        {
            if (Settings.Language == "English")
            {
                Menu.Popup("You can accelerate certain projects by giving gold to your workers. Try it now!", 1.5f);
            }
        }
        else if (Part == "AsyncRaid")
        {
            if (Settings.Language == "English")
            {
                Menu.Popup("You are being raided by " + AsyncRaidPlayerName + " and The kingdom of " + AsyncRaidCivName + ". Quick, defend your civ!", 1.5f);
            }
        }
        else if (Part == "MassStarvation")
        {
            if (Settings.Language == "English")
            {
                Menu.Popup("Your people are dying from starvation! Make sure you have food available at all times.", 1.5f);
            }
        }
    }
    /// <summary>
    /// Flips the stored MuteIt flag, reads it back to set the global listener volume to 0 or 1,
    /// then saves so the choice is kept.
    /// </summary>
    public virtual void ToggleSound()
    {
        Saver.Set("MuteIt", !Saver.GetBoolean("MuteIt"));
        if (Saver.GetBoolean("MuteIt"))
        {
            AudioListener.volume = 0;
        }
        else
        {
            AudioListener.volume = 1;
        }
        Saver.Save();
    }
    /// <summary>
    /// Popup callback: only a true answer opens the rating flow, and false does nothing.
    /// </summary>
    public virtual void RatePopup(bool Which)
    {
        if (Which)
        {
            Menu.Rate();
        }
    }
    /// <summary>
    /// Records that the player has shared or rated the game and hides the rating reward entry.
    /// </summary>
    public virtual void RatedApp()
    {
        Saver.Set("HasShared", true);
        Saver.Save();
        ProfileRateReward.SetActive(false);
    }
    // Opens the support page.
    public virtual void ProfileHelp()
    {
        Application.OpenURL("https://developer.example/civcrafter/support/");
    }
    public virtual void ProfileBoards()
    {
        Menu.ShowLeaderboards();
    }
    // Opens the license page.
    public virtual void OpenLicensePage()
    {
        Application.OpenURL("https://developer.example/civcrafter/license");
    }
    /// <summary>
    /// Scrolls three parallax layers left each frame and recycles pieces that leave the screen. The
    /// middleground moves at a quarter and the skies at a tenth of ForegroundMoveSpeed. With a
    /// speed of 100 and a 0.02 second frame, that is 2, 0.5 and 0.2 units. Positions are anchored
    /// canvas units, compared against the width of TheCanvasRect.
    /// </summary>
    public virtual void Update()
    {
        // Repeat for each of the three layers.
        for (int q = 0; q < 3; q++)
        {
            RectTransform[] Backdrops = null;
            if (q == 0)
            {
                Backdrops = BackdropForegrounds;
            }
            else if (q == 1)
            {
                Backdrops = BackdropMiddlegrounds;
            }
            else
            {
                Backdrops = BackdropSkies;
            }
            // D is used to find the backdrop to the left.
            int D = 0;
            for (int i = 0; i < Backdrops.Length; i++)
            {
                // Layers are told apart by comparing array references, so each of the three fields
                // must hold its own array.
                if (Backdrops == BackdropForegrounds)
                {
                    // Move the foreground left.
                    Vector2 Temp = Backdrops[i].anchoredPosition;
                    Temp.x = Backdrops[i].anchoredPosition.x - (Time.deltaTime * ForegroundMoveSpeed);
                    Backdrops[i].anchoredPosition = Temp;
                }
                else if (Backdrops == BackdropMiddlegrounds)
                {
                    // Move the middleground left.
                    Vector2 Temp = Backdrops[i].anchoredPosition;
                    Temp.x = Backdrops[i].anchoredPosition.x - ((Time.deltaTime * ForegroundMoveSpeed) / 4);
                    Backdrops[i].anchoredPosition = Temp;
                }
                else
                {
                    // Move the skies left.
                    Vector2 Temp = Backdrops[i].anchoredPosition;
                    Temp.x = Backdrops[i].anchoredPosition.x - ((Time.deltaTime * ForegroundMoveSpeed) / 10);
                    Backdrops[i].anchoredPosition = Temp;
                }
            }
            // For each piece of backdrop.
            for (int i = 0; i < Backdrops.Length; i++)
            {
                // Set D to the piece to the left. If there is none, then set it to the piece
                // on the very opposite side; like the 0th piece's predecessor is the last piece.
                D = i - 1;
                if (D < 0)
                {
                    // Wraps around, so piece 0 treats the last piece as its predecessor.
                    D = Backdrops.Length - 1;
                }
                // Hide any pieces of backdrop that are too far left or too far right.
                if (Backdrops[i].anchoredPosition.x < -Backdrops[i].sizeDelta.x - TheCanvasRect.sizeDelta.x || Backdrops[i].anchoredPosition.x > TheCanvasRect.sizeDelta.x)
                {
                    if (Backdrops[i].gameObject.activeSelf)
                    {
                        Backdrops[i].gameObject.SetActive(false);
                    }
                }
                else
                {
                    if (!Backdrops[i].gameObject.activeSelf)
                    {
                        Backdrops[i].gameObject.SetActive(true);
                    }
                }
                // Set the new position.
                if (Backdrops[i].anchoredPosition.x < -Backdrops[i].sizeDelta.x - TheCanvasRect.sizeDelta.x)
                {
                    // First make the new position.
                    float NewPosition = (TheCanvasRect.sizeDelta.x + (Backdrops[D].anchoredPosition.x + Backdrops[D].sizeDelta.x));
                    // Then set the new position.
                    Vector2 SetPosition = Backdrops[i].anchoredPosition;
                    SetPosition.x = NewPosition;
                    Backdrops[i].anchoredPosition = SetPosition;
                }
            }
        }
    }
    /// <summary>
    /// Endless coroutine that pulses the alpha of five notification texts together; it never exits
    /// on its own.
    /// </summary>
    public virtual IEnumerator FlashNotifications()
    {
        while (true)
        {
            // PingPong turns time into a ramp from 0 to 1 and back every two seconds, and
            // SmoothStep eases it into the 0.5 to 1 range, so the badges never drop below half
            // opacity. At a ramp value of 0.5, the alpha is 0.75.
            float Fade = Mathf.SmoothStep(0.5f, 1.0f, Mathf.PingPong(Time.time * 1, 1.0f));
            // Each of the five objects must carry a Text component; the lookup is repeated every
            // frame.
            Color color = ProfileNotification.GetComponent<Text>().color;
            color.a = Fade;
            ProfileNotification.GetComponent<Text>().color = color;
            color = BuildingsNotification.GetComponent<Text>().color;
            color.a = Fade;
            BuildingsNotification.GetComponent<Text>().color = color;
            color = ConquestNotification.GetComponent<Text>().color;
            color.a = Fade;
            ConquestNotification.GetComponent<Text>().color = color;
            color = TradeNotification.GetComponent<Text>().color;
            color.a = Fade;
            TradeNotification.GetComponent<Text>().color = color;
            color = CrewNotification.GetComponent<Text>().color;
            color.a = Fade;
            CrewNotification.GetComponent<Text>().color = color;
            // Yields until the end of each frame, so the alpha is updated once per rendered frame.
            yield return new WaitForEndOfFrame();
        }
    }
    // Created in sets of four. The boolean, float, and int just have
    // the Set piece call the string one, to save coding.
    public virtual void SavePieceAdd(string Name, bool Value)
    {
        // A bool is written as "True" or "False", which bool.Parse accepts on load.
        SavePieceAdd(Name, Value.ToString());
    }
    public virtual void SavePieceAdd(string Name, float Value)
    {
        // The invariant culture keeps the decimal separator a point. A comma would collide with
        // the "," that splits name from value when OpenGame reads the pair back.
        SavePieceAdd(Name, Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
    }
    public virtual void SavePieceAdd(string Name, int Value)
    {
        SavePieceAdd(Name, Value.ToString());
    }
    /// <summary>
    /// Appends "Name,Value" to SavePiece, with "~" before every pair except the first, for example
    /// "owned,3~ill,0". Neither Name nor Value may contain "~" or ",", because OpenGame splits on
    /// both and keeps only the first two parts of a pair.
    /// </summary>
    public virtual void SavePieceAdd(string Name, string Value)
    {
        if (SavePiece != string.Empty)
        {
            SavePiece += "~";
        }
        SavePiece += Name + "," + Value;
    }
    /// <summary>
    /// Writes each civData entry as one packed string under its id, then the wonder under "wonder",
    /// then the plain civ values, and saves once at the end. Every field written here must be read
    /// back in OpenGame with a matching parser.
    /// </summary>
    public virtual void SaveGame()
    {
        SaveCounter = 0;
        foreach (string Reference in civData.Keys)
        {
            CivObj Obj = civData[Reference];
            // SavePiece is shared state, so it is cleared for each object; otherwise each entry
            // would also hold every earlier one.
            SavePiece = string.Empty;
            SavePieceAdd("owned", Obj.owned);
            if (Obj.HasTimer)
            {
                // The start time of a timed item.
                SavePieceAdd("DurationStart", Obj.DurationStart.ToString());
                // The duration of a single item, and how many you created.
                SavePieceAdd("DurationTotal", Obj.DurationTotal);
                SavePieceAdd("DurationQuantity", Obj.DurationQuantity);
                // The duration cost in gold.
                SavePieceAdd("DurationCost", Obj.DurationCost);
            }
            // Healers also store cureCount, and every unit stores ill. OpenGame reads these two
            // without a presence check, so they must be written for those objects.
            if (Obj.id == "healer")
            {
                SavePieceAdd("cureCount", Obj.cureCount);
            }
            if (Obj.type == "unit")
            {
                SavePieceAdd("ill", Obj.ill);
            }
            // Uses ~ and , as a differentiator between data, e.g. "owned,1~DurationTotal,0".
            Saver.Set(Obj.id, SavePiece);
        }
        // Repeat for wonder save
        SavePiece = string.Empty;
        // These names must match the keys OpenGame looks up. Booleans are written as True/False
        // and progress as an invariant float.
        SavePieceAdd("total", wonder.total);
        SavePieceAdd("food", wonder.food);
        SavePieceAdd("wood", wonder.wood);
        SavePieceAdd("stone", wonder.stone);
        SavePieceAdd("skins", wonder.skins);
        SavePieceAdd("herbs", wonder.herbs);
        SavePieceAdd("ore", wonder.ore);
        SavePieceAdd("leather", wonder.leather);
        SavePieceAdd("metal", wonder.metal);
        SavePieceAdd("piety", wonder.piety);
        SavePieceAdd("building", wonder.building);
        SavePieceAdd("completed", wonder.completed);
        SavePieceAdd("progress", wonder.progress);
        Saver.Set("wonder", SavePiece);
        // Stores the remaining civ values.
        Saver.Set("CivName", CivName);
        Saver.Set("RulerName", Menus.PlayerName);
        Saver.Set("TradeCounter", TradeCounter);
        Saver.Set("Trades", Trades);
        Saver.Set("Zombies", Zombies);
        Saver.Set("EnemiesSlain", EnemiesSlain);
        Saver.Set("AttackCounter", AttackCounter);
        Saver.Set("OpenGraves", OpenGraves);
        Saver.Set("Happiness", Happiness);
        Saver.Set("CrewMembers", CrewMembers);
        Saver.Set("RaidTargetMax", RaidTargetMax);
        Saver.Set("SeenWonder", SeenWonder);
        Saver.Save();
    }
    /// <summary>
    /// Reverses SaveGame, then zeroes the enemy unit counts and settles a raid that was
    /// interrupted. Objects whose stored text is empty are skipped and keep their current values.
    /// </summary>
    public virtual void OpenGame()
    {
        foreach (string Reference in civData.Keys)
        {
            CivObj Obj = civData[Reference];
            // Skip items without saved data.
            if (Saver.Get(Obj.id) == string.Empty)
            {
                continue;
            }
            // Split it into its key,value pieces.
            string[] Array = Regex.Split(Saver.Get(Obj.id), "~");
            // Create an empty STRING based dictionary.
            Dictionary<string, string> data = new Dictionary<string, string>();
            // Go through Array, splitting them at the "," char, and assigning them to
            // the dictionary.
            for (int i = 0; i < Array.Length; i++)
            {
                // Each pair needs a comma, or Pair[1] is out of range. If a name is repeated, the
                // later value overwrites the earlier one.
                string[] Pair = Regex.Split(Array[i], ",");
                data[Pair[0]] = Pair[1];
            }
            // Retrieve owned. The save value.
            Obj.owned = float.Parse(data["owned"], System.Globalization.CultureInfo.InvariantCulture);
            if (Obj.HasTimer)
            {
                // Check if these keys exist before trying to set the value.
                if (data.ContainsKey("DurationStart"))
                {
                    // The timer fields are optional, so entries saved without them still load and
                    // keep the object's existing values.
                    Obj.DurationStart = DateTime.Parse(data["DurationStart"]);
                }
                if (data.ContainsKey("DurationTotal"))
                {
                    Obj.DurationTotal = int.Parse(data["DurationTotal"]);
                }
                if (data.ContainsKey("DurationQuantity"))
                {
                    Obj.DurationQuantity = int.Parse(data["DurationQuantity"]);
                }
                if (data.ContainsKey("DurationCost"))
                {
                    Obj.DurationCost = int.Parse(data["DurationCost"]);
                }
            }
            if (Obj.id == "healer")
            {
                Obj.cureCount = float.Parse(data["cureCount"], System.Globalization.CultureInfo.InvariantCulture);
            }
            if (Obj.type == "unit")
            {
                Obj.ill = int.Parse(data["ill"]);
            }
        }
        // Repeat for wonder load.
        if (Saver.Get("wonder") != string.Empty)
        {
            string[] Array = Regex.Split(Saver.Get("wonder"), "~");
            Dictionary<string, string> data = new Dictionary<string, string>();
            for (int i = 0; i < Array.Length; i++)
            {
                string[] Pair = Regex.Split(Array[i], ",");
                data[Pair[0]] = Pair[1];
            }
            // Once the wonder entry exists, all thirteen fields are required. Total through piety
            // are ints, building and completed go through bool.Parse, and progress is an invariant
            // float.
            wonder.total = int.Parse(data["total"]);
            wonder.food = int.Parse(data["food"]);
            wonder.wood = int.Parse(data["wood"]);
            wonder.stone = int.Parse(data["stone"]);
            wonder.skins = int.Parse(data["skins"]);
            wonder.herbs = int.Parse(data["herbs"]);
            wonder.ore = int.Parse(data["ore"]);
            wonder.leather = int.Parse(data["leather"]);
            wonder.metal = int.Parse(data["metal"]);
            wonder.piety = int.Parse(data["piety"]);
            wonder.building = bool.Parse(data["building"]);
            wonder.completed = bool.Parse(data["completed"]);
            wonder.progress = float.Parse(data["progress"], System.Globalization.CultureInfo.InvariantCulture);
        }
        // Plain values are read with the typed getters that match the Set calls in SaveGame.
        CivName = Saver.Get("CivName");
        Menus.PlayerName = Saver.Get("RulerName");
        TradeCounter = Saver.GetInt("TradeCounter");
        Trades = Saver.GetInt("Trades");
        Zombies = Saver.GetInt("Zombies");
        EnemiesSlain = Saver.GetInt("EnemiesSlain");
        AttackCounter = Saver.GetInt("AttackCounter");
        OpenGraves = Saver.GetInt("OpenGraves");
        Happiness = Saver.GetFloat("Happiness");
        CrewMembers = Saver.GetInt("CrewMembers");
        RaidTargetMax = Saver.GetInt("RaidTargetMax");
        SeenWonder = Saver.GetBoolean("SeenWonder");
        // Enemy unit counts do not carry over between sessions; they are zeroed after loading,
        // even though SaveGame stores them with the rest of civData.
        civData["esoldier"].owned = 0;
        civData["earcher"].owned = 0;
        civData["eknight"].owned = 0;
        civData["edragon"].owned = 0;
        // The app was closed in the middle of a raid.
        if (Saver.GetBoolean("RaidInProgress"))
        {
            // When offline, the player's units in the raiding party are wiped and enemy-aligned
            // units are left alone. When online, the quit time is stored as LastRaidQuit and only
            // a warning is shown.
            if (Splash.PlayOffline)
            {
                Menu.Popup("You quit in the middle of a raid. The opposing civilzation destroyed your army.");
                foreach (CivObj Object in unitData)
                {
                    if (Object.place == "party" && Object.alignment != "enemy")
                    {
                        Object.owned = 0;
                    }
                }
            }
            else
            {
                Saver.Set("LastRaidQuit", NowTime().ToString());
                Menu.Popup("You exited the app in the middle of a raid. Please note that your army will be cleared if this happens repeatedly.");
            }
            // The flag is cleared and saved so the penalty or warning is applied once per
            // interrupted raid.
            Saver.Set("RaidInProgress", false);
            Saver.Save();
        }
    }
    /// <summary>
    /// Both overloads forward to the three-argument version: the ID form passes a null object, and
    /// the object form passes an empty ID.
    /// </summary>
    public virtual void AddToRowDictionary(string ID, GameObject Parent)
    {
        AddToRowDictionary(null, Parent, ID);
    }
    public virtual void AddToRowDictionary(CivObj Obj, GameObject Parent)
    {
        AddToRowDictionary(Obj, Parent, string.Empty);
    }
}
