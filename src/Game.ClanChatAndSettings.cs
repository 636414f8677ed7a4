/*
 * Drives the clan screens: chat, leaderboards, the create-clan form, motto editing, invites and
 * the kick list. Server calls are coroutines that post a WWWForm carrying the device ID and an
 * "scra" value built from nested Menus.Hash calls over fixed salts and the request's own fields.
 * Replies are plain text, with records split on ";" and fields on ",". CrewBoards hands its parsed
 * crews to ShowBoards, which remembers the last list and rank for each board in fields. The
 * create-form checks share CrewNameApproved and CrewTagApproved, and CrewCheckBadge reads both to
 * unlock the later form controls.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;

public partial class Game : MonoBehaviour {

  /// <summary>
  /// Waits one frame, then runs the loop body at most once because of the yield break, so one start
  /// gives at most one refresh. Further refreshes need ChatRefresh to be started again, as
  /// CrewShowMessages does. The menu is checked only before the wait, not after it.
  /// </summary>
  public IEnumerator ChatRefresh () {
    yield return null;

    while (CrewChatMenu.activeInHierarchy) {
      // The delay comes from the tuning table, so the refresh interval can change without a code
      // change.
      yield return new WaitForSeconds(Menus.Tune("TuneChatAutoRefresh"));
      LastCrewChatUpdate = 9999;
      StartCoroutine(new ChatRefreshGenerator(this).GetEnumerator());
      yield break;
    }
  }

  /// <summary>
  /// Empty input and a single space are ignored; any other text, including several spaces, goes on
  /// to the send coroutine.
  /// </summary>
  public void CrewSendMessagePressed () {
    if ((CrewChatInput.text == "") || (CrewChatInput.text == " "))
      return;

    StartCoroutine(SendCrewMessage());
  }

  public IEnumerator CrewSendMessage () {
    // Sets the same sentinel value that ChatRefresh writes before it starts a refresh.
    LastCrewChatUpdate = 9999;

    WWWForm FormData = new WWWForm();
    FormData.AddField("DeviceID", Settings.DeviceID);
    FormData.AddField("CrewID", Saver.GetInt("CrewID").ToString());
    // The escaped text is both the posted field and the input to the hash below, so the two must
    // stay identical.
    string EscapedMessage = Menus.NEscapeURL(CrewChatInput.text);
    FormData.AddField("Message", EscapedMessage);
    // Binds the request to this device ID and to this exact escaped message; changing either field
    // without rebuilding this value gives a different scra.
    string scra = Menus.Hash(Menus.Hash("<SALT_A>" + Settings.DeviceID + "<SALT_B>") + "<SALT_C>" + Menus.Hash(EscapedMessage + "<SALT_D>"));
    FormData.AddField("scra", scra);
    WWW Web = new WWW("https://clan-server.example/System/CivTapper/ChatReceive.php", FormData);
    yield return Web;

    // The chat is re-read only after the post has finished, so the new message can appear in the
    // result.
    StartCoroutine(CheckChat());
  }

  /// <summary>
  /// Expects records like "player,message;player,message" with both parts URL-escaped. Any record
  /// that does not split into exactly two fields is skipped, so an empty reply adds nothing. New
  /// entries are appended to CrewChatPlayers and CrewChatMessages, and the display shows those
  /// lists from the start.
  /// </summary>
  public void CrewShowMessages (string Messages) {
    string[] Split = Regex.Split(Messages, ";");
    for (int i = 0; i < Split.Length; i++) {
      string[] SubSplit = Regex.Split(Split[i], ",");
      if (SubSplit.Length == 2) {
        CrewChatPlayers.Add(Menus.NUnEscapeURL(SubSplit[0]));
        CrewChatMessages.Add(Menus.NUnEscapeURL(SubSplit[1]));
      }
    }

    // Grows the pool of Text rows by cloning the template under the same parent until there is one
    // row per entry; the pool never shrinks.
    while (CrewChatMessageObjects.Count < CrewChatPlayers.Count) {
      GameObject NewObj = Instantiate(CrewChatMessageObject);
      NewObj.transform.parent = CrewChatMessageObject.transform.parent;
      NewObj.transform.localScale = Vector3.one;
      // Keeps the clone's x and y and forces z to 0 after reparenting.
      NewObj.transform.localPosition = new Vector3(NewObj.transform.localPosition.x, NewObj.transform.localPosition.y, 0); 
      NewObj.transform.localRotation = Quaternion.identity;
      CrewChatMessageObjects.Add((Text)NewObj.GetComponent(typeof(Text)));
    }

    // Rows past the number of entries are hidden rather than destroyed, so they can be reused on
    // the next call.
    for (int i = 0; i < CrewChatMessageObjects.Count; i++)
      if (i < CrewChatPlayers.Count) {
        CrewChatMessageObjects[i].gameObject.SetActive(true);
        CrewChatMessageObjects[i].text = "<color=#f8dcb1><b>" + CrewChatPlayers[i] + "</b></color> <color=#fff2dd>" + CrewChatMessages[i] + "</color>";
      }
      else
        CrewChatMessageObjects[i].gameObject.SetActive(false);

    // Started by name, which lets it be stopped by that same string.
    StartCoroutine("ChatRefresh");
  }

  /// <summary>
  /// List 0 asks for Conquest, 1 for Career, and any other value for Tower. The board name is
  /// posted and also appended to the hashed string.
  /// </summary>
  public IEnumerator CrewBoards (int List) {
    BoardToShow = List;
    CrewLoadingWheel.SetActive(true);

    WWWForm FormData = new WWWForm();
    FormData.AddField("DeviceID", Settings.DeviceID);
    string ToHash = "<SALT_A>" + Settings.DeviceID;

    if (List == 0) {
      FormData.AddField("List", "Conquest");
      ToHash += "Conquest";
    } else if (List == 1) {
      FormData.AddField("List", "Career");
      ToHash += "Career";
    } else {
      FormData.AddField("List", "Tower");
      ToHash += "Tower";
    }

    // The third hash has only a salt here because this request carries no free text.
    string scra = Menus.Hash(Menus.Hash(ToHash + "<SALT_B>") + "<SALT_C>" + Menus.Hash("<SALT_D>"));
    FormData.AddField("scra", scra);

    WWW Web = new WWW("https://clan-server.example/System/CivTapper/CrewBoards.php", FormData);
    yield return Web;

    string Message = Web.text;
    if (Settings.Debug) {
      Debug.Log("Crew: " + Web.url + "?" + Web.text);
    }

    // The reply's first record is your own crew and the later records are board entries; each must
    // have exactly 7 fields, with only the first field URL-unescaped.
    string[] Split = Regex.Split(Message, ";");

    if (Split.Length > 0) {
      List<Crew> Crews = new List<Crew>();

      string[] CrewSplit = Regex.Split(Split[0], ",");
      // When the first record is malformed, YourCrew keeps its earlier value.
      if (CrewSplit.Length == 7) {
        // Your Crew Info
        YourCrew = new Crew(new List<string> {
          Menus.NUnEscapeURL(CrewSplit[0]), CrewSplit[1],
          CrewSplit[2], CrewSplit[3],
          CrewSplit[4], CrewSplit[5],
          CrewSplit[6]
        });
      }

      // Crew Board List
      for (int i = 1; i < Split.Length; i++) {
        CrewSplit = Regex.Split(Split[i], ",");
        if (CrewSplit.Length == 7) {
          Crews.Add(new Crew(new List<string> {
            Menus.NUnEscapeURL(CrewSplit[0]), CrewSplit[1],
            CrewSplit[2], CrewSplit[3],
            CrewSplit[4], CrewSplit[5],
            CrewSplit[6]
          }));

        }
      }

      // 999 is the fallback rank when the reply has no 14th valid entry. If it does, that entry's
      // name field holds your crew's rank and is removed, so at most 13 crews reach ShowBoards.
      int Rank = 999;
      if (Crews.Count > 13) {
        Rank = int.Parse(Crews[13].Name);
        Crews.RemoveAt(13);
      }

      ShowBoards(Crews, Rank);
    }
  }

  /// <summary>
  /// Rows 0 to 9 are ranked 1 to 10. Rows 10 to 12 show the ranks just above, at and below your
  /// crew; with YourCrewRank 42 they read 41, 42 and 43.
  /// </summary>
  public void ShowBoards (List<Crew> Crews, int YourCrewRank) {
    CrewLoadingWheel.SetActive(false);
    CrewInMenu.SetActive(true);
    CrewBoardsMenu.SetActive(true);
    // Every banner and the chat menu are turned off first, so only the banner for BoardToShow is
    // left on.
    CrewBoardsConquestBanner.SetActive(false);
    CrewBoardsCareerBanner.SetActive(false);
    CrewBoardsTowerBanner.SetActive(false);
    CrewChatMenu.SetActive(false);

    if (BoardToShow == 0) {
      LastConquestMessage = Crews;
      LastConquestRank = YourCrewRank;
      CrewBoardsConquestBanner.SetActive(true);
      // The Tower branch calls this too, because the method writes both the Conquest and Tower end
      // labels.
      CrewUpdateConquestSecondsRemaining();
    } else if (BoardToShow == 1) {
      LastCareerMessage = Crews;
      LastCareerRank = YourCrewRank;
      CrewBoardsCareerBanner.SetActive(true);
    } else {
      LastTowerMessage = Crews;
      LastTowerRank = YourCrewRank;
      CrewBoardsTowerBanner.SetActive(true);
      CrewUpdateConquestSecondsRemaining();
    }

    // Only entries with a non-null name get a row; the others hide theirs. Row i pairs with
    // Crews[i], so the row arrays must be at least as long as the list.
    for (int i = 0; i < Crews.Count; i++)

      if (Crews[i].Name != null) {
        CrewBoardsRows[i].SetActive(true);

        if (i < 10)
          CrewBoardsNumbers[i].text = "" + (i + 1);
        else if (i == 10)
          CrewBoardsNumbers[i].text = "" + (YourCrewRank - 1);
        else if (i == 11)
          CrewBoardsNumbers[i].text = "" + YourCrewRank;
        else if (i == 12)
          CrewBoardsNumbers[i].text = "" + (YourCrewRank + 1);

        CrewBoardsNames[i].text = Crews[i].Name;

        if (BoardToShow == 0) {
          CrewBoardsValueBoxes[i].sprite = CrewBoardsSkullsBox;
          CrewBoardsValues[i].text = "" + Crews[i].Skulls;
        } else if (BoardToShow == 1) {
          CrewBoardsValueBoxes[i].sprite = CrewBoardsTrophiesBox;
          CrewBoardsValues[i].text = "" + Crews[i].Trophies;
        } else {
          CrewBoardsValueBoxes[i].sprite = CrewBoardsTowerBox;
          CrewBoardsValues[i].text = "" + Crews[i].Tower;
        }

        CrewBoardsTags[i].text = Crews[i].Tag;
        // Icon is used as an index into CrewIcons and must be within that array.
        CrewBoardsIcons[i].sprite = CrewIcons[Crews[i].Icon];
      } else
        CrewBoardsRows[i].SetActive(false);
  }

  /// <summary>
  /// Splits the remaining seconds into days, hours, minutes and seconds. For example, 90061 gives 1
  /// day, 3661 seconds left over, then 1 hour, 61 seconds, then 1 minute and 1 second, shown as "1d
  /// 1h 1m 1s".
  /// </summary>
  public void CrewUpdateConquestSecondsRemaining () {
    int days = (int) Mathf.Floor(ConquestSecondsRemaining / 86400);
    int hours = (int) Mathf.Floor((ConquestSecondsRemaining % 86400) / 3600);
    int minutes = (int) Mathf.Floor((ConquestSecondsRemaining % 86400) % 3600 / 60);
    int seconds = (int) (((ConquestSecondsRemaining % 86400) % 3600) % 60);
    CrewBoardsConquestEnds.text = "" + days + "d " + hours + "h " + minutes + "m " + seconds + "s";
    CrewBoardsTowerEnds.text = "" + days + "d " + hours + "h " + minutes + "m " + seconds + "s";
  }

  /// <summary>
  /// Returns the create form to its start: both approvals cleared, fields empty, errors hidden, and
  /// every later control disabled with its title dimmed to 0.25 alpha.
  /// </summary>
  public void CrewCreateReset () {
    CrewNameApproved = false;
    CrewTagApproved = false;

    CreateCrewName.text = "";

    CreateCrewNameError.gameObject.SetActive(false);

    CreateCrewTag.interactable = false;
    CreateCrewTag.text = "";
    // Color is a struct, so the alpha is changed on a copy and written back; this keeps the RGB
    // and changes only the opacity.
    Color TagColor = CreateCrewTagTitle.color;
    TagColor.a = 0.25f;
    CreateCrewTagTitle.color = TagColor;
    CreateCrewTagError.gameObject.SetActive(false);

    CreateCrewPrivacy.interactable = false;
    Color PrivacyColor = CreateCrewPrivacyTitle.color;
    PrivacyColor.a = 0.25f;
    CreateCrewPrivacyTitle.color = PrivacyColor;

    CreateCrewIcon.interactable = false;
    Color IconTitleColor = CreateCrewIconTitle.color;
    IconTitleColor.a = 0.25f;
    CreateCrewIconTitle.color = IconTitleColor;
    Color BadgeTagColor = CrewCreateIconTag.color;
    BadgeTagColor.a = 0.25f;
    CrewCreateIconTag.color = BadgeTagColor;
    Color IconImageColor = CreateCrewIconImage.color;
    IconImageColor.a = 0.25f;
    CreateCrewIconImage.color = IconImageColor;

    CrewCreateButton.interactable = false;
    Color ButtonTextColor = CrewCreateButtonText.color;
    ButtonTextColor.a = 0.25f;
    CrewCreateButtonText.color = ButtonTextColor;

    CreateCrewMotto.interactable = false;
    Color MottoTitleColor = CreateCrewMottoTitle.color;
    MottoTitleColor.a = 0.25f;
    CreateCrewMottoTitle.color = MottoTitleColor;

    CrewCreateIconTag.text = "";
  }

  /// <summary>
  /// Filters the name to letters, digits and spaces. Each pass turns a pair of spaces into one
  /// space, so a run of four spaces becomes two. Names shorter than 4 characters, spaces included,
  /// lock the tag field and the create button. Longer names unlock the tag field.
  /// </summary>
  public void CrewCheckName () {
    CreateCrewName.text = Menu.KeyboardLetNumSpace(CreateCrewName.text);
    CreateCrewName.text = CreateCrewName.text.Replace("  ", " ");
    if (CreateCrewName.text.Length == 1 && CreateCrewName.text == " ")
      CreateCrewName.text = "";

    if (CreateCrewName.text.Length < 4) {
      CrewNameApproved = false;
      CreateCrewNameError.gameObject.SetActive(true);

      Color TagColor = CreateCrewTagTitle.color;
      TagColor.a = 0.5f;
      CreateCrewTagTitle.color = TagColor;
      CreateCrewTag.interactable = false;

      CrewCreateButton.interactable = false;
      Color ButtonTextColor = CrewCreateButtonText.color;
      ButtonTextColor.a = 0.25f;
      CrewCreateButtonText.color = ButtonTextColor;
    } else {
      CrewNameApproved = true;
      CreateCrewNameError.gameObject.SetActive(false);

      Color TagColor = CreateCrewTagTitle.color;
      TagColor.a = 1;
      CreateCrewTagTitle.color = TagColor;
      CreateCrewTag.interactable = true;
    }

    CrewCheckBadge();
  }

  /// <summary>
  /// The tag is filtered like the name and upper-cased. Length is checked before it is cut to 3, so
  /// "ABCD" is approved and then becomes "ABC". The result is copied onto the badge preview.
  /// </summary>
  public void CrewCheckTag () {
    CreateCrewTag.text = Menu.KeyboardLetNumSpace(CreateCrewTag.text);
    CreateCrewTag.text = CreateCrewTag.text.Replace("  ", " ");
    CreateCrewTag.text = CreateCrewTag.text.ToUpper();
    if (CreateCrewTag.text.Length == 1 && CreateCrewTag.text == " ")
      CreateCrewTag.text = "";

    if (CreateCrewTag.text.Length < 3) {
      CrewTagApproved = false;
      CrewCreateButton.interactable = false;
      Color ButtonTextColor = CrewCreateButtonText.color;
      ButtonTextColor.a = 0.25f;
      CrewCreateButtonText.color = ButtonTextColor;

      CreateCrewTagError.gameObject.SetActive(true);
    } else {
      CrewTagApproved = true;
      CreateCrewTagError.gameObject.SetActive(false);
    }

    if (CreateCrewTag.text.Length > 3)
      CreateCrewTag.text = CreateCrewTag.text.Substring(0, 3);

    CrewCreateIconTag.text = CreateCrewTag.text;

    CrewCheckBadge();
  }

  /// <summary>
  /// Privacy, icon and motto unlock at full opacity only when both the name and the tag are
  /// approved; otherwise they are locked and dimmed. The create button is not changed here.
  /// </summary>
  public void CrewCheckBadge () {
    if (CrewNameApproved && CrewTagApproved) {
      CreateCrewPrivacy.interactable = true;
      Color PrivacyColor = CreateCrewPrivacyTitle.color;
      PrivacyColor.a = 1;
      CreateCrewPrivacyTitle.color = PrivacyColor;

      CreateCrewIcon.interactable = true;
      Color IconTitleColor = CreateCrewIconTitle.color;
      IconTitleColor.a = 1;
      CreateCrewIconTitle.color = IconTitleColor;
      Color BadgeTagColor = CrewCreateIconTag.color;
      BadgeTagColor.a = 1;
      CrewCreateIconTag.color = BadgeTagColor;
      Color IconImageColor = CreateCrewIconImage.color;
      IconImageColor.a = 1;
      CreateCrewIconImage.color = IconImageColor;

      CreateCrewMotto.interactable = true;
      Color MottoTitleColor = CreateCrewMottoTitle.color;
      MottoTitleColor.a = 1;
      CreateCrewMottoTitle.color = MottoTitleColor;
    } else {
      CreateCrewPrivacy.interactable = false;
      Color PrivacyColor = CreateCrewPrivacyTitle.color;
      PrivacyColor.a = 0.25f;
      CreateCrewPrivacyTitle.color = PrivacyColor;

      CreateCrewIcon.interactable = false;
      Color IconTitleColor = CreateCrewIconTitle.color;
      IconTitleColor.a = 0.25f;
      CreateCrewIconTitle.color = IconTitleColor;
      Color BadgeTagColor = CrewCreateIconTag.color;
      BadgeTagColor.a = 0.25f;
      CrewCreateIconTag.color = BadgeTagColor;
      Color IconImageColor = CreateCrewIconImage.color;
      IconImageColor.a = 0.25f;
      CreateCrewIconImage.color = IconImageColor;

      CreateCrewMotto.interactable = false;
      Color MottoTitleColor = CreateCrewMottoTitle.color;
      MottoTitleColor.a = 0.25f;
      CreateCrewMottoTitle.color = MottoTitleColor;
    }
  }

  public void CrewChooseIcon () {
    CrewChooseIconMenu.SetActive(true);
  }

  /// <summary>
  /// Shows the chosen sprite on the badge and stores the index for creation; IconIndex must be
  /// valid for CrewIcons.
  /// </summary>
  public void CrewChooseIconSelect (int IconIndex) {
    CrewCreateIconBadge.sprite = CrewIcons[IconIndex];
    CrewChooseIconMenu.SetActive(false);
    CreateCrewIconIndex = IconIndex;
  }

  public void CrewChooseIconHide () {
    CrewChooseIconMenu.SetActive(false);
  }

  public void ShowKickCrew () {
    CrewKickMenu.SetActive(true);
  }

  public void HideKick () {
    CrewKickMenu.SetActive(false);
  }
  
  public void CrewShowMotto () {
    CrewMottoMenu.SetActive(true);
    CrewMottoSubmitBox.text = YourCrew.Motto;
  }

  /// <summary>
  /// The escaped motto is posted and hashed, while the unescaped box text is stored in YourCrew and
  /// shown at once. The request is created here but not awaited.
  /// </summary>
  public void CrewMottoSubmit () {
    WWWForm FormData = new WWWForm();
    string EscapedMotto = Menus.NEscapeURL(CrewMottoSubmitBox.text);
    string scra = Menus.Hash(Menus.Hash("<SALT_A>" + Settings.DeviceID + "<SALT_B>") + "<SALT_C>" + Menus.Hash(EscapedMotto + "<SALT_D>"));

    FormData.AddField("DeviceID", Settings.DeviceID);
    FormData.AddField("CrewMotto", EscapedMotto);
    FormData.AddField("CrewID", Saver.GetInt("CrewID").ToString());
    FormData.AddField("scra", scra);
    WWW Web = new WWW("https://clan-server.example/System/CivTapper/CrewMotto2.php", FormData);

    CrewMottoMenu.SetActive(false);
    YourCrew.Motto = CrewMottoSubmitBox.text;
    MyCrewShowMotto();
  }

  /// <summary>
  /// Each channel string is tested separately. Names that match none of "Email", "Text", "Tweet" or
  /// "Share" do nothing. Only the Facebook share omits the invite code and sends the link alone.
  /// </summary>
  public void CrewInvite (string Channel) {
    if (Channel == "Email") {
      string Subject = "Join my clan in " + App.Name;
      string Body = "Join my clan in " + App.Name + " with invite code " + Saver.Get("CrewInviteCode") + ". It's free!\n";
      Body += Menus.GenerateAllLinks();
      Menus.SendEmail(Subject, Body);
    }

    if (Channel == "Text")
      Menus.SendText("Join my clan in " + App.Name + " with invite code " + Saver.Get("CrewInviteCode") + ". It's free! https://clan-server.example/" + App.EvbebexURL + "/");

    if (Channel == "Tweet")
      Menu.ShareTwitter("Join my clan in " + App.Name + " with invite code " + Saver.Get("CrewInviteCode") + ". It's free! https://clan-server.example/" + App.EvbebexURL + "/");

    if (Channel == "Share")
      Menu.ShareFacebook("https://clan-server.example/" + App.EvbebexURL + "/");
  }

  /// <summary>
  /// The menu's first child is used as slot 0 and as the template for the other CrewMembersLimit -
  /// 1 slots. Each slot is named KickButtonN and wired to its matching KickCrewSlotN handler. Slots
  /// with index 20 or above get no listener.
  /// </summary>
  public void AddCrewKickButtons () {
    CrewKickButtons = new Button[CrewMembersLimit];
    CrewKickButtonTexts = new Text[CrewMembersLimit];
    Transform FirstTransform = CrewKickMenu.transform.GetChild(0);

    for (int i = 0; i < CrewMembersLimit; i++) {
      GameObject Obj = null;
      if (i == 0)
        Obj = FirstTransform.gameObject;
      else {
        Obj = Instantiate(FirstTransform.gameObject);
        Obj.transform.parent = FirstTransform.parent;
        // Resets scale and z after reparenting, as CrewShowMessages does for chat rows.
        Obj.GetComponent<RectTransform>().localScale = Vector3.one;
        Obj.GetComponent<RectTransform>().localPosition =
          new Vector3(Obj.GetComponent<RectTransform>().localPosition.x, Obj.GetComponent<RectTransform>().localPosition.y, 0);
      }

      Obj.name = "KickButton" + i;
      CrewKickButtons[i] = (Button)Obj.GetComponent(typeof(Button));
      CrewKickButtonTexts[i] = (Text)Obj.transform.GetChild(0).gameObject.GetComponent(typeof(Text));

      if (i == 0)
        CrewKickButtons[i].onClick.AddListener(KickCrewSlot0);
      else if (i == 1)
        CrewKickButtons[i].onClick.AddListener(KickCrewSlot1);
      else if (i == 2)
        CrewKickButtons[i].onClick.AddListener(KickCrewSlot2);
      else if (i == 3)
        CrewKickButtons[i].onClick.AddListener(KickCrewSlot3);
      else if (i == 4)
        CrewKickButtons[i].onClick.AddListener(KickCrewSlot4);
      else if (i == 5)
        CrewKickButtons[i].onClick.AddListener(KickCrewSlot5);
      else if (i == 6)
        CrewKickButtons[i].onClick.AddListener(KickCrewSlot6);
      else if (i == 7)
        CrewKickButtons[i].onClick.AddListener(KickCrewSlot7);
      else if (i == 8)
        CrewKickButtons[i].onClick.AddListener(KickCrewSlot8);
      else if (i == 9)
        CrewKickButtons[i].onClick.AddListener(KickCrewSlot9);
      else if (i == 10)
        CrewKickButtons[i].onClick.AddListener(KickCrewSlot10);
      else if (i == 11)
        CrewKickButtons[i].onClick.AddListener(KickCrewSlot11);
      else if (i == 12)
        CrewKickButtons[i].onClick.AddListener(KickCrewSlot12);
      else if (i == 13)
        CrewKickButtons[i].onClick.AddListener(KickCrewSlot13);
      else if (i == 14)
        CrewKickButtons[i].onClick.AddListener(KickCrewSlot14);
      else if (i == 15)
        CrewKickButtons[i].onClick.AddListener(KickCrewSlot15);
      else if (i == 16)
        CrewKickButtons[i].onClick.AddListener(KickCrewSlot16);
      else if (i == 17)
        CrewKickButtons[i].onClick.AddListener(KickCrewSlot17);
      else if (i == 18)
        CrewKickButtons[i].onClick.AddListener(KickCrewSlot18);
      else if (i == 19)
        CrewKickButtons[i].onClick.AddListener(KickCrewSlot19);
    }
  }
}
