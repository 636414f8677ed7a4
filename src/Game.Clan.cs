/*
 * Drives the player's clan membership through a remote server: it checks status, lists and
 * searches joinable clans, and handles join, create, leave and kick, plus chat polling. Each
 * action is a coroutine that posts a WWWForm, usually keyed by Settings.DeviceID, and routes the
 * reply. Full clan records pass through ParseYourCrew and then InCrew, which fills the in-clan
 * panel. Lists of joinable clans pass through ParseUnfilled and then ListJoinableCrews. Failures
 * go to CrewConnectionError or CrewFormatError. State is shared through YourCrew, ListedCrews,
 * UnfilledCrews and the chat fields, and key values are saved through Saver.
 */
using System.Collections;
using System.Collections.Generic; 
using System.Linq;

using System;

using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

using UnityScript.Lang;
using Boo.Lang.Runtime;

public partial class Game : MonoBehaviour {
 /// <summary>
 /// Splits the reply on "~" and needs at least 16 fields; with fewer it returns false and changes
 /// nothing. Field 3 holds comma-separated name, skulls, trophies triples. Numeric fields go
 /// through int.Parse, so a non-numeric value throws instead of returning false. On success it
 /// writes several values through Saver and calls Saver.Save once at the end.
 /// </summary>
 public virtual bool ParseYourCrew(string Data) {
  print(Data);
  var Starts = Regex.Split(Data, "~");
  var IsParsed = false;
  
  if (Starts.Length >= 16) {
   YourCrew.ID = int.Parse(Starts[0]);
   Saver.Set("CrewID", YourCrew.ID); 
   
   YourCrew.Name = Menus.NUnEscapeURL(Starts[1]);
   
   Saver.Set("Skulls", int.Parse(Starts[2]));
   
   var Member_Stats = Regex.Split(Starts[3], ",");
   
   // The totals are zeroed first because YourCrew is reused across calls and the loop below adds
   // into it.
   YourCrew.Skulls = 0;
   YourCrew.Trophies = 0;
    
   var ParsedMembers = new List<CrewMember>();

   var i = 0;
   // Integer division drops an incomplete trailing triple: seven comma fields give two members,
   // and the seventh field is ignored.
   for (i = 0; i < Member_Stats.Length / 3; i++) {
    var Member = new CrewMember();
    Member.Name = Menus.NUnEscapeURL(Member_Stats[i * 3]);
    Member.Skulls = int.Parse(Member_Stats[(i * 3) + 1]);
    Member.Trophies = int.Parse(Member_Stats[(i * 3) + 2]);
    ParsedMembers.Add(Member);
    YourCrew.Skulls += Member.Skulls;
    YourCrew.Trophies += Member.Trophies;
  }
  // Sorted before copying, so Members and the rows drawn by InCrew share this order, which
  // CrewKick relies on when it indexes by row.
  ParsedMembers.Sort((a, b) => CrewSortMembers(a, b));
  
  YourCrew.Members = new CrewMember[ParsedMembers.Count];
  
  for (var ii = 0; ii < ParsedMembers.Count; ii++) {
   YourCrew.Members[ii] = new CrewMember();
   YourCrew.Members[ii].Name = ParsedMembers[ii].Name;
   YourCrew.Members[ii].Skulls = ParsedMembers[ii].Skulls;
   YourCrew.Members[ii].Trophies = ParsedMembers[ii].Trophies;
  }
  
  CrewMembers = YourCrew.Members.Length;
  Saver.Set("CrewMembers", CrewMembers); 
  
  YourCrew.InviteCode = Starts[4];
  Saver.Set("CrewInviteCode", YourCrew.InviteCode);
  
  // Clamping keeps the value a valid CrewIcons index: with 10 icons, 14 becomes 9 and -3 becomes
  // 0.
  YourCrew.Icon = Mathf.Clamp(int.Parse(Starts[5]), 0, CrewIcons.Length - 1);
  Saver.Set("CrewIcon", YourCrew.Icon);
  
  YourCrew.Tag = Menus.NUnEscapeURL(Starts[6]);
  YourCrew.Motto = Menus.NUnEscapeURL(Starts[7]);
  Saver.Set("CrewTag", YourCrew.Tag);

  YourCrew.AdminName = Menus.NUnEscapeURL(Starts[9]);
  print(Starts[10]);
  // Only the exact string "1" grants admin; any other value clears the flag.
  if (Starts[10] == "1") YourCrew.IsAdmin = true;
  else YourCrew.IsAdmin = false;
  
  Saver.Set("Trophies", int.Parse(Starts[11]));
  Menus.HighScore("totalTrophies", int.Parse(Starts[11]));
  
  YourCrew.FoundingDate = Starts[12]; 
  
  ConquestSecondsRemaining = int.Parse(Starts[13]);
  
  if (int.Parse(Starts[14]) == 1) YourCrew.IsPrivate = true;
  else YourCrew.IsPrivate = false;
   YourCrew.Tower = int.Parse(Starts[15]);
  Saver.Set("YourCrewTowerHeight", YourCrew.Tower); 
  Saver.Save();
  IsParsed = true;
 }
 return IsParsed;
 }
 
 /// <summary>
 /// Comparator for a descending order: more trophies sort first, and equal trophies fall back to
 /// skulls. Example: a has 5 trophies and 2 skulls, b has 5 trophies and 9 skulls. The trophies
 /// tie, so the result is 9.CompareTo(2) = 1 and b is placed before a. It returns 0 only when both
 /// values match.
 /// </summary>
 public virtual int CrewSortMembers(CrewMember a, CrewMember b) {
  var a_T = a.Trophies;
  var a_S = a.Skulls;
  var b_T = b.Trophies;
  var b_S = b.Skulls; 
  
  if (a_T == b_T) {
   a_T = a_S;
   b_T = b_S;
  }
  return b_T.CompareTo(a_T);
 }
 
 /// <summary>
 /// Rebuilds ParsedUnfilledCrew from "~"-separated entries. An entry of "0" adds a blank Crew; any
 /// other entry needs at least 11 comma fields. The first short entry stops the loop and returns
 /// false, but entries already added remain. An empty string splits into one empty entry with one
 /// field, so it returns false with an empty list.
 /// </summary>
 public virtual bool ParseUnfilled(string Data) {
  ParsedUnfilledCrew = new List<Crew>();
  var Parsed = true;
  
  var Starts = Regex.Split(Data, "~");
  
  for (var i = 0; i < Starts.Length; i++) {
   if (Starts[i] == "0") {
    ParsedUnfilledCrew.Add(new Crew());
    continue; 
   }
   var Stats = Regex.Split(Starts[i], ",");
   if (Stats.Length >= 11) { // Then we are Filling ParsedUnfilledCrew
    var Entry = new Crew(); 
    Entry.AdminName = Menus.NUnEscapeURL(Stats[0]);
    Entry.Name = Menus.NUnEscapeURL(Stats[1]);
    Entry.Skulls = int.Parse(Stats[2]);
    // Only the array's Length is used; ListJoinableCrews reads it as the member count.
    Entry.Members = new CrewMember[int.Parse(Stats[3])];
    Entry.Icon = Mathf.Clamp(int.Parse(Stats[4]), 0, CrewIcons.Length - 1);
    Entry.Tag = Menus.NUnEscapeURL(Stats[5]);
    Entry.Motto = Menus.NUnEscapeURL(Stats[6]);
    Entry.Trophies = int.Parse(Stats[7]);
    Entry.ID = int.Parse(Stats[8]);
    Entry.Tower = int.Parse(Stats[10]);
    ParsedUnfilledCrew.Add(Entry);
   } else { Parsed = false; break;}
  }
  
  // Any reply that yields no entries counts as a failure.
  if (ParsedUnfilledCrew.Count <= 0) Parsed = false;
  return Parsed;
 }
 
 /// <summary>
 /// Clears NeedToSubtractCost so a failed create never charges piety, hides every clan panel and
 /// shows a localized popup. Setting TimeSinceLastCrewButton to 55 keeps CheckCrew from sending a
 /// new request until that timer reaches 60 again.
 /// </summary>
 public virtual void CrewConnectionError() {
  print("CrewConnectionError()");
  NeedToSubtractCost = false;
  CrewLoadingWheel.SetActive(false);
  CrewOutMenu.SetActive(false);
  CrewInMenu.SetActive(false);
  Menu.Popup(Loc.L("Error") + ". " + Loc.L("TryLater") + ".");
  TimeSinceLastCrewButton = LastConquestBoardUpdate = LastCareerBoardUpdate = 55;
 }
 
 /// <summary>
 /// Same reset as CrewConnectionError, but the popup includes a short code that identifies which
 /// step failed.
 /// </summary>
 public virtual void CrewFormatError(string ErrorCode) {
  NeedToSubtractCost = false;
  CrewLoadingWheel.SetActive(false);
  CrewOutMenu.SetActive(false);
  CrewInMenu.SetActive(false);
  Menu.Popup(Loc.L("Error") + ". " + Loc.L("TryLater") + ". (" + ErrorCode + ")");
  TimeSinceLastCrewButton = LastConquestBoardUpdate = LastCareerBoardUpdate = 55;
 }
 
 public virtual void GainedCrewUpgrade() { StartCoroutine(CheckCrew()); }
 
 /// <summary>
 /// Hides both panels and stops if the crew upgrade is not owned. Otherwise it runs only when
 /// TimeSinceLastCrewButton is at least 60, then resets it to 0; calls before that do nothing.
 /// Replies of "0", "00" and "-2" map to error codes A1 to A3. "-1" means the player has no clan,
 /// and any other reply is parsed as a full clan record.
 /// </summary>
 public virtual IEnumerator CheckCrew() {
  if (civData["crew"].owned == 0) {
   CrewOutMenu.SetActive(false);
   CrewInMenu.SetActive(false);
   yield break;
  }
  
  if (TimeSinceLastCrewButton >= 60) {
   TimeSinceLastCrewButton = 0;
   CrewLoadingWheel.SetActive(true);
   CrewOutMenu.SetActive(false);
   CrewInMenu.SetActive(false);

   WWWForm Form = new WWWForm();
   Form.AddField("DeviceID", Settings.DeviceID);
   WWW Call = new WWW("https://game.example/System/CivTapper/CrewCheck2.php", Form);
   yield return Call;
   if (string.IsNullOrEmpty(Call.error)) {
    print(Call.text);
    if (Call.text == "0") CrewFormatError("A1");
    else if (Call.text == "00") CrewFormatError("A2");
    else if (Call.text == "-2") CrewFormatError("A3");
    else if (Call.text == "-1") { // Not in a Crew
      // The chat cursor is reset so CheckChat sends -1 and starts fresh for the next clan.
      CrewChatLastMessageID = 0;
      Saver.Set("CrewID", 0);
      Saver.Set("LastTowerGoal", 0);
      Saver.Set("CrewMembers", 0);
      Saver.Save();
     StartCoroutine(CrewUnfilled());
    } else if (ParseYourCrew(Call.text)) InCrew();
    else CrewFormatError("1");
   } else CrewConnectionError();
  }
 }

 /// <summary>
 /// Sends no form fields. An empty reply is accepted as well: ParseUnfilled returns false for it,
 /// and ListJoinableCrews then shows the panel but keeps the earlier rows because the list is
 /// empty.
 /// </summary>
 public virtual IEnumerator CrewUnfilled() {
  WWW Call = new WWW("https://game.example/System/CivTapper/CrewUnfilled2.php");
  yield return Call;
  if (string.IsNullOrEmpty(Call.error)) {
   print("CrewUnfilled(): " + Call.text);
   if (ParseUnfilled(Call.text) || Call.text == string.Empty) {
    CrewSearchButton.interactable = false;
    CrewSearchCancelButton.interactable = false;
    CrewSearchInput.text = string.Empty;
    ListJoinableCrews(ParsedUnfilledCrew, false);
   }
   else CrewFormatError("0");
  } else CrewConnectionError();
 }
 
 /// <summary>
 /// Looks up a clan by the invite code typed in CrewSearchInput. A reply of "0" means no match; the
 /// player sees a popup and the cached UnfilledCrews list is shown again.
 /// </summary>
 public virtual IEnumerator SearchCrew() {
  CrewOutMenu.SetActive(false);
  CrewLoadingWheel.SetActive(true);
  CrewSearchButton.interactable = false;
  var InviteCode = CrewSearchInput.text;
  print("SearchCrew(): " + InviteCode);
  WWWForm Form = new WWWForm();
  Form.AddField("InviteCode", InviteCode);
  WWW Call = new WWW("https://game.example/System/CivTapper/CrewSearch2.php", Form);
  yield return Call;
  if (string.IsNullOrEmpty(Call.error)) {
   if (Call.text == "0") {
    Menu.Popup(Loc.L("NoCode"));
    CrewSearchButton.interactable = false;
    ListJoinableCrews(UnfilledCrews, false);
   }
   else if (ParseUnfilled(Call.text)) {
    CrewSearchButton.interactable = false;
    // Marking these as search results sets ViewingSearchResults, which keeps the cancel button
    // enabled in CrewCheckSearchCode.
    ListJoinableCrews(ParsedUnfilledCrew, true);
   } else CrewFormatError("2");
  } else CrewConnectionError();
 }
 
 public virtual void SearchCrewButton() {
  StartCoroutine(SearchCrew()); 
 }
 
 /// <summary>
 /// Goes back to the cached public list without a network call and clears the typed code.
 /// </summary>
 public virtual void SearchCrewCancel() {
  CrewSearchButton.interactable = false;
  CrewSearchCancelButton.interactable = false;
  CrewSearchInput.text = string.Empty;
  ListJoinableCrews(UnfilledCrews, false);
 }
 
 /// <summary>
 /// Filters the input through Menu.KeyboardLetNum. Search is enabled only at exactly 8 characters.
 /// Cancel is enabled while any text is present or search results are on screen.
 /// </summary>
 public virtual void CrewCheckSearchCode() {
  CrewSearchInput.text = Menu.KeyboardLetNum(CrewSearchInput.text);
  if (CrewSearchInput.text.Length > 0 || ViewingSearchResults == true)  
   CrewSearchCancelButton.interactable = true;
  else CrewSearchCancelButton.interactable = false;
  if (CrewSearchInput.text.Length == 8) CrewSearchButton.interactable = true;
  else CrewSearchButton.interactable = false;
 }
 
 /// <summary>
 /// Fills five fixed rows, so crews past the fifth are not shown. A null or empty list shows the
 /// panel and returns before ListedCrews changes, leaving the earlier rows and indices in place.
 /// ListedCrews is the list that JoinCrew indexes into and that ScrollCrewJoinMottos reads.
 /// </summary>
 public virtual void ListJoinableCrews(List<Crew> Crews, bool IsSearchResult) {
  CrewLoadingWheel.SetActive(false);
  CrewOutMenu.SetActive(true);
  if (Crews == null || Crews.Count == 0) return;
  ListedCrews = Crews;
  if (IsSearchResult) {
   ViewingSearchResults = true;
   SearchedCrews = Crews;
  } else {
   ViewingSearchResults = false;
   UnfilledCrews = Crews;
  }
  for (var i = 0; i < 5; i++) {
   if (i < Crews.Count) {
    JoinCrewRows[i].SetActive(true);
    var LastColStart = "";
    var LastColEnd = "";
    // The motto is wrapped only when it is non-empty. Tag T, admin N and motto M give "(T) Lord N
    // - "M"", with "Lord" localized; with no motto the line ends after N.
    if (Crews[i].Motto != string.Empty) {
     LastColStart = " - \"";
     LastColEnd = "\"";
    }
    JoinCrewTops[i].text = "(" + Crews[i].Tag + ") " + Loc.L("Lord") + " " + Crews[i].AdminName + LastColStart + Crews[i].Motto + LastColEnd;
    // The second copy holds identical text so the marquee can loop without a gap.
    JoinCrewTops2[i].text = JoinCrewTops[i].text;
    JoinCrewNames[i].text = Crews[i].Name;
    JoinCrewTrophies[i].text = Crews[i].Trophies.ToString();
    JoinCrewSkulls[i].text = Crews[i].Skulls.ToString();
    JoinCrewTower[i].text = Crews[i].Tower.ToString();
    JoinCrewMembers[i].text = Crews[i].Members.Length + "/20";
    JoinCrewIcons[i].sprite = CrewIcons[Crews[i].Icon];
    JoinCrewTags[i].text = Crews[i].Tag;
   } else JoinCrewRows[i].SetActive(false);
  }
  // Both calls use the string name, because StopCoroutine with a string stops only coroutines
  // started by that string; this keeps a single scroller running.
  StopCoroutine("ScrollCrewJoinMottos");
  StartCoroutine("ScrollCrewJoinMottos");
 }
 
 /// <summary>
 /// Waits one frame so preferredWidth reflects the new text. A row whose text is narrower than its
 /// container minus 70 is centred, and its second copy is parked at x 9999. A wider row starts at x
 /// 100 with the copy 70 units after it. Each frame, wide rows then move left by 50 units per
 /// second times the canvas scale.
 /// </summary>
 public virtual IEnumerator ScrollCrewJoinMottos() {
  yield return null;
  for (var i = 0; i < 5; i++) {
   if (i < ListedCrews.Count) {
    if (JoinCrewTops[i].preferredWidth < JoinCrewTops2[i].transform.parent.parent.GetComponent<RectTransform>().sizeDelta.x - 70) {
     JoinCrewTops[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(JoinCrewTops[i].transform.parent.GetComponent<RectTransform>().sizeDelta.x / 2 - JoinCrewTops[i].GetComponent<RectTransform>().sizeDelta.x / 2, JoinCrewTops[i].GetComponent<RectTransform>().anchoredPosition.y);
     JoinCrewTops2[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(9999, JoinCrewTops2[i].GetComponent<RectTransform>().anchoredPosition.y);
     continue;
    }
    JoinCrewTops[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(100, JoinCrewTops[i].GetComponent<RectTransform>().anchoredPosition.y);
    JoinCrewTops2[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(JoinCrewTops[i].GetComponent<RectTransform>().anchoredPosition.x + JoinCrewTops[i].GetComponent<RectTransform>().sizeDelta.x + 70, JoinCrewTops2[i].GetComponent<RectTransform>().anchoredPosition.y);
   }
  }
  while (true) {
   for (var i = 0; i < 5; i++) {
    if (i < ListedCrews.Count) {
     if (JoinCrewTops[i].preferredWidth >= JoinCrewTops2[i].transform.parent.parent.GetComponent<RectTransform>().sizeDelta.x - 70) {
      JoinCrewTops[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(JoinCrewTops[i].GetComponent<RectTransform>().anchoredPosition.x - 50 * Time.deltaTime * TheCanvas.scaleFactor, JoinCrewTops[i].GetComponent<RectTransform>().anchoredPosition.y);
      JoinCrewTops2[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(JoinCrewTops2[i].GetComponent<RectTransform>().anchoredPosition.x - 50 * Time.deltaTime * TheCanvas.scaleFactor, JoinCrewTops2[i].GetComponent<RectTransform>().anchoredPosition.y);
      // A copy that has fully left the view (x below minus its own width) jumps behind the other
      // copy, or to the container's right edge if that is further. Example: width 400 wraps once x
      // drops below -400.
      if (JoinCrewTops[i].GetComponent<RectTransform>().anchoredPosition.x < -JoinCrewTops[i].GetComponent<RectTransform>().sizeDelta.x) JoinCrewTops[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(Mathf.Max(JoinCrewTops[i].transform.parent.GetComponent<RectTransform>().sizeDelta.x, JoinCrewTops2[i].GetComponent<RectTransform>().anchoredPosition.x + JoinCrewTops2[i].GetComponent<RectTransform>().sizeDelta.x + 70), JoinCrewTops[i].GetComponent<RectTransform>().anchoredPosition.y);
      if (JoinCrewTops2[i].GetComponent<RectTransform>().anchoredPosition.x < -JoinCrewTops2[i].GetComponent<RectTransform>().sizeDelta.x) JoinCrewTops2[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(Mathf.Max(JoinCrewTops[i].transform.parent.GetComponent<RectTransform>().sizeDelta.x, JoinCrewTops[i].GetComponent<RectTransform>().anchoredPosition.x + JoinCrewTops[i].GetComponent<RectTransform>().sizeDelta.x), JoinCrewTops2[i].GetComponent<RectTransform>().anchoredPosition.y);
     }
    }
   }
   yield return null;
  }
 }
 
 /// <summary>
 /// Index refers to ListedCrews, which matches the rows currently drawn. The invite code sent is
 /// whatever remains in the search box, which may be empty.
 /// </summary>
 public virtual IEnumerator JoinCrew(int Index) {
  CrewOutMenu.SetActive(false);
  CrewLoadingWheel.SetActive(true);
  var CrewID = ListedCrews[Index].ID.ToString();
  var UsableName = Menus.NEscapeURL(Menus.PlayerName);
  var InviteCode = CrewSearchInput.text;
  print("JoinCrew(): " + CrewID);
  WWWForm Form = new WWWForm();
  Form.AddField("DeviceID", Settings.DeviceID);
  Form.AddField("PlayerName", UsableName);
  Form.AddField("CivName", Menus.NEscapeURL(CivName));
  Form.AddField("CrewID", CrewID); 
  Form.AddField("InviteCode", InviteCode); 
  WWW Call = new WWW("https://game.example/System/CivTapper/CrewJoin2.php", Form);
  yield return Call;
  if (string.IsNullOrEmpty(Call.error)) {
   print(Call.text);
   if (Call.text    == "-1") CrewFormatError("3");
   else if (Call.text == "-2") { Menu.Popup("This clan is full"); CrewLoadingWheel.SetActive(false); CrewOutMenu.SetActive(true); }
   else if (ParseYourCrew(Call.text)) InCrew();
   else CrewFormatError("4");
  } else CrewConnectionError();
 }
 
 public virtual void JoinCrewButton(int Index) {
  StartCoroutine(JoinCrew(Index));
 }
 
 public virtual IEnumerator CrewCreate() {
   // Set before the request so that InCrew deducts the piety cost only after a successful create;
   // both error handlers clear it.
   NeedToSubtractCost = true;
   CrewOutMenu.SetActive(false);
   CrewLoadingWheel.SetActive(true);
   var UsableName = Menus.NEscapeURL(Menus.PlayerName);
   var Privacy = 0;
   if (CreateCrewPrivacy.isOn == true) Privacy = 1;
   
   WWWForm Form = new WWWForm();
   Form.AddField("DeviceID", Settings.DeviceID);
   Form.AddField("PlayerName", UsableName);
   Form.AddField("CrewName", Menus.NEscapeURL(CreateCrewName.text));
   Form.AddField("CivName", Menus.NEscapeURL(CivName));
   Form.AddField("CrewTag", Menus.NEscapeURL(CreateCrewTag.text));
   Form.AddField("CrewIcon", CreateCrewIconIndex.ToString()); 
   Form.AddField("CrewMotto", Menus.NEscapeURL(CreateCrewMotto.text));
   Form.AddField("CrewPrivacy", Privacy.ToString());
   WWW Call = new WWW("https://game.example/System/CivTapper/CrewCreate2.php", Form);
   yield return Call;
   if (string.IsNullOrEmpty(Call.error))  {
    if (ParseYourCrew(Call.text)) InCrew();
    else CrewFormatError("5");
   } else CrewConnectionError();
 }
 
 public virtual void CrewCreateButtonEvent() {
  StartCoroutine(CrewCreate());
 }
 
 /// <summary>
 /// The reply text is not inspected: any response without a transport error counts as leaving.
 /// Saved clan data and chat state are then cleared.
 /// </summary>
 public virtual IEnumerator CrewLeave() {
  print("CrewLeave()");
  CrewLoadingWheel.SetActive(true);
  CrewInMenu.SetActive(false);
  WWWForm Form = new WWWForm();
  Form.AddField("DeviceID", Settings.DeviceID);
  var scra = Menus.Hash(Settings.DeviceID + "<LEAVE_SALT>"); 
  Form.AddField("scra", scra);
  WWW Call = new WWW("https://game.example/System/CivTapper/CrewLeave2.php", Form);
  yield return Call;
  if (string.IsNullOrEmpty(Call.error)) {
   CrewChatPlayers = null;
   CrewChatMessages = null;
   CrewChatLastMessageID = 0;
   Saver.Set("Skulls", 0);
   Saver.Set("CrewID", 0);
   Saver.Set("LastTowerGoal", 0);
   Saver.Set("CrewMembers", 0);
   CrewMembers = 0;
   // Setting the timer to 60 lets the CheckCrew call that follows pass its throttle at once and
   // load the joinable list.
   TimeSinceLastCrewButton = 60;
   Saver.Save();
   StartCoroutine(CheckCrew());
  } else CrewConnectionError();
 }
 
 public virtual void CrewLeaveButtonEvent() {
  // Non-English players get a short localized prompt. The callback receives the player's choice as
  // a bool, and CrewLeaveConfirm acts only on true.
  if (Settings.Language != "English")
      Menu.Popup(Loc.L("Leave") + "?", CrewLeaveConfirm);
  else 
    Menu.Popup("Are you sure you want to leave your clan?", CrewLeaveConfirm);
 }
 
 public virtual void CrewLeaveConfirm(bool Which) {
  if (Which) StartCoroutine(CrewLeave());
 }
 
 /// <summary>
 /// Index is a position in YourCrew.Members, which matches the row order InCrew draws. The name is
 /// escaped the same way for the form field and for the hash input.
 /// </summary>
 public virtual IEnumerator CrewKick(int Index) {
  print("KickCrew: " + Index);
  WWWForm Form = new WWWForm();
  Form.AddField("DeviceID", Settings.DeviceID);
  Form.AddField("CrewID", Saver.GetInt("CrewID"));
  Form.AddField("MemberToKick", Menus.NEscapeURL(YourCrew.Members[Index].Name));
  var scra = Menus.Hash(Menus.Hash(Settings.DeviceID + "<KICK_SALT_1>" + Saver.GetInt("CrewID").ToString()) + "<KICK_SALT_2>" + Menus.Hash("<KICK_SALT_3>" + Menus.NEscapeURL(YourCrew.Members[Index].Name)));
  
  Form.AddField("scra", scra);
  WWW Call = new WWW("https://game.example/System/CivTapper/CrewKick2.php", Form);
  yield return Call;
  if (string.IsNullOrEmpty(Call.error)) {
   if (Call.text == "-1") Menu.Popup("You are not the admin of this clan.");
   else if (Call.text == "-2") Menu.Popup("Could not find player with that name in your clan.");
   else if (ParseYourCrew(Call.text)) InCrew();
   else CrewFormatError("6");
  } else CrewConnectionError();
  // HideKick runs after every outcome, including connection and format errors.
  HideKick();
 }

 public virtual void CrewKickButtonEvent(int Index) {
  StartCoroutine(CrewKick(Index));
 }
 
 /// <summary>
 /// Renders the in-clan panel from YourCrew and restarts the motto scroller. The piety cost is
 /// deducted only after a create, and only if enough piety is owned. The flag is cleared either
 /// way, so later refreshes never charge.
 /// </summary>
 public virtual void InCrew() {
  CrewLoadingWheel.SetActive(false);
  CrewOutMenu.SetActive(false);
  CrewInMenu.SetActive(true);
  ChangeInCrewCategory(0);
  StopCoroutine("ScrollMessage");
  StartCoroutine("ScrollMessage");
  if (NeedToSubtractCost && civData["piety"].owned >= CrewPietyRequirement) 
   civData["piety"].owned -= CrewPietyRequirement;
  NeedToSubtractCost = false;
  print(YourCrew.Members.Length);
  if (YourCrew.IsAdmin == true) {
   // An admin gets the kick button only when there is at least one other member to kick.
   if (YourCrew.Members.Length > 1)
    MyCrewKickButton.gameObject.SetActive(true);
   else
    MyCrewKickButton.gameObject.SetActive(false);
   MyCrewMottoButton.gameObject.SetActive(true);
  } else {
   MyCrewKickButton.gameObject.SetActive(false);
   MyCrewMottoButton.gameObject.SetActive(false);
  }
  MyCrewTag.text = YourCrew.Tag;
  MyCrewName.text = YourCrew.Name;
  MyCrewDescription.text = (((Settings.Language == "English") ? ("Founded") : ("")) + " " + YourCrew.FoundingDate.Replace("-", ".").Replace("-", "."));
  MyCrewMembersValue.text = YourCrew.Members.Length.ToString() + "/" + CrewMembersLimit.ToString();
  MyCrewInviteCodeValue.text = YourCrew.InviteCode;
  MyCrewIcon.sprite = CrewIcons[YourCrew.Icon];
  MyCrewTrophies.text = YourCrew.Trophies.ToString();
  MyCrewSkulls.text = YourCrew.Skulls.ToString();
  // The bonus is member count times CrewBonusPercentage, shown with one decimal: 4 members at 2.5
  // give "+10.0%".
  MyCrewProductionValue.text = "+" + (YourCrew.Members.Length * CrewBonusPercentage).ToString("F1") + "%";
  MyCrewProductionFormula.text = CrewBonusPercentage.ToString() + "% x " + YourCrew.Members.Length.ToString() + " " + Loc.L("Members");
  MyCrewShowMotto();
  // Draws CrewMembersLimit rows, so every row array indexed here must be at least that long. Rows
  // past the member count are dimmed to half alpha and show placeholders.
  for (var i = 0; i < CrewMembersLimit; i++) { 
   // The colour is reset each refresh before the player's own name is highlighted, so an earlier
   // highlight does not carry over to another row.
   MyCrewMembersNames[i].color = ResourceValueColor;
   if (i < YourCrew.Members.Length) {
    if (YourCrew.Members[i].Name == Menus.PlayerName)
     MyCrewMembersNames[i].color = new Color32(244, 236, 104, 255);    
    if (YourCrew.Members[i].Name == YourCrew.AdminName)
     MyCrewMembersNames[i].text = (i + 1).ToString() + ". [" + Loc.L("Lord") + "] " + YourCrew.Members[i].Name;
    else MyCrewMembersNames[i].text = (i + 1).ToString() + ". " + YourCrew.Members[i].Name;
    // Alpha is restored to 1 because unused rows were set to 0.5 on an earlier refresh.
    var NameColor = MyCrewMembersNames[i].color;
    NameColor.a = 1f;
    MyCrewMembersNames[i].color = NameColor;
    // Kick buttons change only for admins, and the admin's own row never gets one.
    if (YourCrew.IsAdmin == true) {
     // Kick Button Stuff
     if (YourCrew.Members[i].Name == Menus.PlayerName) CrewKickButtons[i].gameObject.SetActive(false);
     else {
      CrewKickButtons[i].gameObject.SetActive(true);
     
      CrewKickButtonTexts[i].text = YourCrew.Members[i].Name;
     }
    }
    var RowColor = MyCrewMemberRows[i].color;
    RowColor.a = 1f;
    MyCrewMemberRows[i].color = RowColor;
    MyCrewMembersSkulls[i].text = YourCrew.Members[i].Skulls.ToString();
    MyCrewMembersTrophies[i].text = YourCrew.Members[i].Trophies.ToString();
   } else {  
    if (YourCrew.IsAdmin == true) CrewKickButtons[i].gameObject.SetActive(false);
    var RowColor = MyCrewMemberRows[i].color;
    RowColor.a = 0.5f;
    MyCrewMemberRows[i].color = RowColor;
    var NameColor = MyCrewMembersNames[i].color;
    NameColor.a = 0.5f;
    MyCrewMembersNames[i].color = NameColor;
    MyCrewMembersNames[i].text = (i + 1).ToString() +  ".";
    MyCrewMembersSkulls[i].text = "-";
    MyCrewMembersTrophies[i].text = "-";
   }
  }
 } 
 
 /// <summary>
 /// Uses the same two-copy marquee as the join rows for a single message. A message that fits is
 /// centred and the coroutine ends; otherwise it loops until it is stopped by name.
 /// </summary>
 public virtual IEnumerator ScrollMessage() {
  yield return null;
  if (MyCrewMessageRect.sizeDelta.x < MyCrewMessageParent.sizeDelta.x - 70) {
   MyCrewMessageRect.anchoredPosition = new Vector2(MyCrewMessageParent.sizeDelta.x / 2 - MyCrewMessageRect.sizeDelta.x / 2, MyCrewMessageRect.anchoredPosition.y);
   MyCrewMessageRect2.anchoredPosition = new Vector2(9999, MyCrewMessageRect2.anchoredPosition.y);
   yield break;
  }
  MyCrewMessageRect.anchoredPosition = new Vector2(100, MyCrewMessageRect.anchoredPosition.y);
  MyCrewMessageRect2.anchoredPosition = new Vector2(MyCrewMessageRect.anchoredPosition.x + MyCrewMessageRect.sizeDelta.x + 70, MyCrewMessageRect2.anchoredPosition.y);
  while (true) {
   MyCrewMessageRect.anchoredPosition = new Vector2(MyCrewMessageRect.anchoredPosition.x - 50 * Time.deltaTime * TheCanvas.scaleFactor, MyCrewMessageRect.anchoredPosition.y);
   MyCrewMessageRect2.anchoredPosition = new Vector2(MyCrewMessageRect2.anchoredPosition.x - 50 * Time.deltaTime * TheCanvas.scaleFactor, MyCrewMessageRect2.anchoredPosition.y);
   if (MyCrewMessageRect.anchoredPosition.x < -MyCrewMessageRect.sizeDelta.x)
    MyCrewMessageRect.anchoredPosition = new Vector2(Mathf.Max(MyCrewMessageParent.sizeDelta.x, MyCrewMessageRect2.anchoredPosition.x + MyCrewMessageRect2.sizeDelta.x + 70), MyCrewMessageRect.anchoredPosition.y);
   if (MyCrewMessageRect2.anchoredPosition.x < -MyCrewMessageRect2.sizeDelta.x) 
    MyCrewMessageRect2.anchoredPosition = new Vector2(Mathf.Max(MyCrewMessageParent.sizeDelta.x, MyCrewMessageRect.anchoredPosition.x + MyCrewMessageRect.sizeDelta.x), MyCrewMessageRect2.anchoredPosition.y);
   yield return null;
  }
 }
 
 public virtual void MyCrewShowMotto() {
  var LastColStart = "";
  var LastColEnd = "";
  if (YourCrew.Motto != string.Empty) {
   LastColStart = " - \"";
   LastColEnd = "\"";
  }
  MyCrewMessage.text = "[" + Loc.L("Lord") + "] " + YourCrew.AdminName + LastColStart + YourCrew.Motto + LastColEnd;
  MyCrewMessage2.text = MyCrewMessage.text;
 }
 
 /// <summary>
 /// Polls for new chat messages after the stored cursor; an id of 0 or below is sent as -1. The
 /// reply must start with "|||", followed by "~"-separated messages. Each message is split on "*"
 /// into id, time, escaped name and escaped text. A transport error is ignored without any popup.
 /// </summary>
 public virtual IEnumerator CheckChat() {
  WWWForm Form = new WWWForm();
  Form.AddField("DeviceID", Settings.DeviceID);
  var LastMessageId = CrewChatLastMessageID;
  if (LastMessageId <= 0) LastMessageId = -1;
  Form.AddField("LastMessageID", LastMessageId);
  Form.AddField("LastMessageTime", CrewChatLastMessageTime.ToString());
  Form.AddField("CrewID", Saver.GetInt("CrewID"));
  var scra = Menus.Hash(Settings.DeviceID + "<CHAT_SALT_1>" + LastMessageId + "<CHAT_SALT_2>" + CrewChatLastMessageTime + "<CHAT_SALT_3>" + Saver.GetInt("CrewID"));
  Form.AddField("scra", scra);
  WWW Call = new WWW("https://game.example/System/CivTapper/CrewUpdateMessages.php", Form);
  yield return Call;
  if (string.IsNullOrEmpty(Call.error)) {
    if (Call.text.Length >= 3) {
      if (Call.text.Substring(0, 3) == "|||") {
        var Messages = Regex.Split(Call.text.Substring(3, Call.text.Length - 3), "~");
        // The lists are pre-sized with nulls so they can be assigned by index.
        CrewChatPlayers = new List<string>(new string[Messages.Length]);
        CrewChatMessages = new List<string>(new string[Messages.Length]);
        var MessageText = "";
        for (var i = 0; i < Messages.Length; i++) {
          var Fields = Regex.Split(Messages[i], "\\*");
          CrewChatPlayers[i] = Menus.NUnEscapeURL(Fields[2]) + ":";
          CrewChatMessages[i] = Menus.NUnEscapeURL(Fields[3]);
          // Shows the first CrewMaxMessagesShown minus one messages, then "...". With a limit of 3
          // and 5 messages, two lines appear and then "...".
          if (i == CrewMaxMessagesShown - 1) MessageText += "...";
          else if (i < CrewMaxMessagesShown - 1) MessageText += CrewChatPlayers[i] + " " + CrewChatMessages[i] + "\n";
          // The cursor updates on every message, so the last one processed sets the id and time
          // for the next poll.
          CrewChatLastMessageID = int.Parse(Fields[0]);
          CrewChatLastMessageTime = long.Parse(Fields[1]);
        }
        // Text is updated only while the chat menu is the one open.
        if (CrewChatPlayers.Count > 0 && IsMenuOpen && MenuOpening == "CrewChat") {
          CrewChatMessage.text = MessageText;
          CrewChatScroll.verticalNormalizedPosition = CrewChatScroll.verticalScrollbar.size;
        }
      } else CrewFormatError("7");
    } else CrewFormatError("8");
  }
 }
}
