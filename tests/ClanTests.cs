/*
 * Tests the clan pane end to end. Each test starts a TestServer and drives one or more Play
 * sessions with text commands through Do. It reads what the game shows through the `show` output,
 * through UI fields or through PlayerPrefs, and checks stored state by posting to the server
 * directly. Game.civData, Settings.DeviceID, PlayerPrefs and the GAME_SERVER environment variable
 * are static and shared between sessions. The order of steps therefore matters: resources are set
 * before the pane opens, and a device id is read before the next player replaces it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ClanTests
{
	// A player who owns the clan upgrade and the piety a new clan costs.
	static Play Member(string name) { return Open(Play.Named(name)); }

	// The clan pane opened.
	static Play Open(Play p)
	{
		// Game.civData is static, so these values hold for whichever session opens the pane next.
		// They are set again each time Open is called for a reloaded player.
		Game.civData["crew"].owned = 1;
		// 200 piety covers the 90 that creating a clan takes: CreatingAClan goes from 200 to 110,
		// and CreateNeeds enables the button at 90 but not at 89.
		Game.civData["piety"].owned = 200;
		return p.Do("paneSelect crew", "wait 1");
	}

	// The create tab filled in and its button pressed.
	static Play Create(Play p, string name, string tag)
	{
		// The order matters: each value is typed into the field just clicked and then checked
		// before the next field. Icon 3 is chosen here, and CreatingAClan expects that 3 back in
		// field 5 of the server's reply.
		return p.Do("ChangeNotInCrewCategory 1", "click CreateCrewName", "type " + name, "CrewCheckName", "click CreateCrewTag", "type " + tag, "CrewCheckTag",
			"CrewChooseIcon", "CrewChooseIconSelect 3", "click CreateCrewMotto", "type We howl", "wait 1", "CrewCreateButtonEvent", "wait 1");
	}

	// What `show` prints for that name.
	static string Shown(Play p, string name)
	{
		// Records where the output stood before `show`, so only the new dump is searched and older
		// dumps of the same name can't match.
		int start = p.Output.GetStringBuilder().Length;
		p.Do("show");
		// The first line starting with "name: " wins; null comes back when no such line was
		// printed. For example "MyCrewTag: WLF" gives "WLF", with any trailing '\r' removed.
		string line = p.Output.ToString().Substring(start).Split('\n').FirstOrDefault(l => l.StartsWith(name + ": "));
		return line == null ? null : line.Substring(name.Length + 2).TrimEnd('\r');
	}

	static int MemberRow(Play p, string name)
	{
		// Finds the row whose text ends in " " + name, so "1. Yan | 2. [Lord] Zed | 3. Ada" gives
		// 2 for Ada and -1 for a name not shown.
		return Shown(p, "MyCrewMembersNames").Split(" | ").ToList().FindIndex(r => r.EndsWith(" " + name));
	}

	[Fact]
	public void WithNoClanTheOpenClansAreListed()
	{
		using TestServer s = new TestServer();
		Play p = Member("Ada");
		// With no clan on the server the out-of-clan menu is open, and the empty list must not be
		// reported as a failure.
		Assert.True(p.Game.CrewOutMenu.activeInHierarchy);
		Assert.DoesNotContain("Try again later", p.Output.ToString());
		for (int i = 1; i <= 6; i++) s.Crew("z" + i, "Clan" + i);
		p.Do("wait 70", "paneSelect crew", "wait 1");
		// Six clans exist but only five are expected, in reverse order of creation, so Clan1 is
		// left out.
		Assert.Equal("Clan6 | Clan5 | Clan4 | Clan3 | Clan2", Shown(p, "JoinCrewNames"));
		Assert.Equal("(CLA) Lord z6 - \"Be brave\"", Shown(p, "JoinCrewTops").Split(" | ")[0]);
	}

	[Fact]
	public void SearchFindsAClanByItsInviteCode()
	{
		using TestServer s = new TestServer();
		s.Crew("z1", "Open");
		// Index 4 of what s.Crew returns is used as the invite code and index 0 as the clan id
		// passed to Join. The clan made with the extra 1 is the one that only a code search finds;
		// after SearchCrewCancel the list shows just "Open".
		string code = s.Crew("z2", "Hidden", 1)[4];
		Play p = Member("Ada").Do("click CrewSearchInput", "type ZZZZ0000", "CrewCheckSearchCode", "SearchCrewButton", "wait 1");
		Assert.Contains("Popup: No clan found with that code", p.Output.ToString());
		// The typed value is three code characters, a hyphen and four more. The field is expected
		// to keep those seven code characters without the hyphen, and the button stays off until
		// the whole code is typed.
		p.Do("yes", "click CrewSearchInput", "type " + code.Substring(0, 3) + "-" + code.Substring(3, 4), "CrewCheckSearchCode");
		Assert.Equal(code.Substring(0, 7), p.Game.CrewSearchInput.text);
		Assert.False(p.Game.CrewSearchButton.interactable);
		p.Do("type " + code, "CrewCheckSearchCode");
		Assert.True(p.Game.CrewSearchButton.interactable);
		p.Do("SearchCrewButton", "wait 1");
		Assert.Equal("Hidden", Shown(p, "JoinCrewNames"));
		p.Do("SearchCrewCancel");
		Assert.Equal("Open", Shown(p, "JoinCrewNames"));
	}

	[Fact]
	public void JoiningAListedClanAndAFullOneSaysSo()
	{
		using TestServer s = new TestServer();
		string[] full = s.Crew("z0", "Full");
		// The creator plus 19 joins puts 20 members in "Full", matching the "/20" cap shown for
		// member counts.
		for (int i = 1; i < 20; i++) s.Join("f" + i, full[0]);
		s.Crew("z1", "Open");
		Play p = Member("Bob").Do("click CrewSearchInput", "type " + full[4], "CrewCheckSearchCode", "SearchCrewButton", "wait 1", "JoinCrewButton 0", "wait 1");
		Assert.Contains("Popup: This clan is full", p.Output.ToString());
		Assert.True(p.Game.CrewOutMenu.activeSelf);
		p.Do("yes", "SearchCrewCancel", "JoinCrewButton 0", "wait 1");
		Assert.Equal("Open", Shown(p, "MyCrewName"));
		// Two members: the creator z1 and Bob.
		Assert.Equal("2/20", Shown(p, "MyCrewMembersValue"));
	}

	[Fact]
	public void CreatingAClanMakesTheAdminAndPaysOnce()
	{
		using TestServer s = new TestServer();
		// The typed name and tag are expected back as "Wolf Pack" without the '!', and as "WLF"
		// cut to three letters and upper-cased.
		Play p = Create(Member("Ada"), "Wolf Pack!", "wlfx");
		Assert.Equal("Wolf Pack", Shown(p, "MyCrewName"));
		Assert.Equal("WLF", Shown(p, "MyCrewTag"));
		string[] crew = s.Post("CrewCheck2.php", "DeviceID=" + Settings.DeviceID).Split('~');
		// Fields come back '~'-separated, with the name percent-encoded.
		Assert.Equal(new[] { "Wolf%20Pack", "Ada", "1", "3" }, new[] { crew[1], crew[9], crew[10], crew[5] });
		Assert.Equal(110, Game.civData["piety"].owned);
		p.Do("wait 70", "paneSelect crew", "wait 1");
		// Reopening the pane after the wait leaves piety at 110, so the 90 is taken only once.
		Assert.Equal(110, Game.civData["piety"].owned);
	}

	[Fact]
	public void CreateNeedsANameOfFourAndATagOfThree()
	{
		using TestServer s = new TestServer();
		Play p = Member("Ada").Do("ChangeNotInCrewCategory 1", "click CreateCrewName", "type Wol", "CrewCheckName");
		// A three-letter name keeps the tag field disabled.
		Assert.False(p.Game.CreateCrewTag.interactable);
		p.Do("type Wolf", "CrewCheckName", "click CreateCrewTag", "type wl", "CrewCheckTag", "wait 1");
		Assert.False(p.Game.CrewCreateButton.interactable);
		Game.civData["piety"].owned = 89;
		p.Do("type wlf", "CrewCheckTag", "wait 1");
		Assert.False(p.Game.CrewCreateButton.interactable);
		Game.civData["piety"].owned = 90;
		// Only "wait 1" passes here, with no new check command, yet the button turns on once piety
		// reaches 90.
		p.Do("wait 1");
		Assert.True(p.Game.CrewCreateButton.interactable);
	}

	[Fact]
	public void MyClanSortsTheMembersAndMarksTheOwnRow()
	{
		using TestServer s = new TestServer();
		string[] crew = s.Crew("Zed", "Pack");
		s.Join("Yan", crew[0]);
		s.Advance("Zed", 1, 5);
		s.Advance("Yan", 3, 5);
		s.Post("CrewTower2.php", "DeviceID=Zed");
		Play p = Member("Ada").Do("JoinCrewButton 0", "wait 1");
		// Yan ranks above Zed with 3 skulls against 1, Ada has 0, and the fourth row is empty ("-"
		// in the skulls column).
		Assert.StartsWith("1. Yan | 2. [Lord] Zed | 3. Ada | 4. |", Shown(p, "MyCrewMembersNames"));
		Assert.StartsWith("3 | 1 | 0 | - |", Shown(p, "MyCrewMembersSkulls"));
		// The row texts sit in a non-public instance field, so reflection reads them.
		Text[] names = (Text[])typeof(Game).GetField("MyCrewMembersNames", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(p.Game);
		// The cast to Color32 rounds each channel to a byte, so the own row (index 2, Ada)
		// compares equal even if its float colour is not exact.
		Assert.Equal(new Color32(244, 236, 104, 255), (Color32)names[2].color);
		Assert.NotEqual(names[2].color, names[1].color);
		Assert.Equal(crew[4], Shown(p, "MyCrewInviteCodeValue"));
		Assert.Equal("[Lord] Zed - \"Be brave\"", Shown(p, "MyCrewMessage"));
		// The clan total 4 is 3 + 1 + 0 from the three rows.
		Assert.Equal("4", Shown(p, "MyCrewSkulls"));
		Assert.Equal(1, PlayerPrefs.GetInt("YourCrewTowerHeight"));
	}

	[Fact]
	public void LeavingListsTheOpenClansAgain()
	{
		using TestServer s = new TestServer();
		s.Crew("z1", "Open");
		Play p = Member("Ada").Do("JoinCrewButton 0", "wait 1", "CrewLeaveButtonEvent");
		Assert.Contains("Popup: Are you sure you want to leave your clan? [Yes] [No]", p.Output.ToString());
		p.Do("yes", "wait 1");
		Assert.True(p.Game.CrewOutMenu.activeInHierarchy);
		Assert.Equal("Open", Shown(p, "JoinCrewNames"));
		// "-1" is what CrewCheck2 answers for a device that belongs to no clan.
		Assert.Equal("-1", s.Post("CrewCheck2.php", "DeviceID=" + Settings.DeviceID));
	}

	[Fact]
	public void TheAdminKicksAMemberAndOthersCant()
	{
		using TestServer s = new TestServer();
		Play ada = Create(Member("Ada"), "Wolf Pack", "WLF");
		ada.Host.Quit();
		Play bob = Member("Bob").Do("JoinCrewButton 0", "wait 1");
		// Bob's kick button is hidden, so the event is called directly to show that the server
		// refuses it too.
		Assert.False(bob.Game.MyCrewKickButton.gameObject.activeSelf);
		bob.Do("CrewKickButtonEvent " + MemberRow(bob, "Ada"), "wait 1");
		Assert.Contains("Popup: You are not the admin of this clan.", bob.Output.ToString());
		bob.Host.Quit();
		// Ada's session is rebuilt from her save file, and Open restores the shared civData values
		// that Bob's session also set.
		ada = Open(new Play(ada.SaveFile));
		ada.Do("ShowKickCrew", "CrewKickButtonEvent " + MemberRow(ada, "Bob"), "wait 1");
		Assert.Equal("1/20", Shown(ada, "MyCrewMembersValue"));
		Assert.False(ada.Game.CrewKickMenu.activeSelf);
	}

	[Fact]
	public void KickingSomeoneWhoLeftSaysSo()
	{
		using TestServer s = new TestServer();
		Play p = Play.Named("Ada");
		s.Post("CrewCreate2.php", "DeviceID=" + Settings.DeviceID, "PlayerName=Ada", "CrewName=Pack", "CrewTag=PAK", "CrewIcon=0", "CrewPrivacy=0");
		// "1" is the id of the clan just created on this fresh server.
		s.Join("Bob", "1");
		Open(p);
		// Bob leaves after the pane has loaded, so his row is still listed when Ada kicks him.
		s.Post("CrewLeave2.php", "DeviceID=Bob");
		p.Do("CrewKickButtonEvent " + MemberRow(p, "Bob"), "wait 1");
		Assert.Contains("Popup: Could not find player with that name in your clan.", p.Output.ToString());
	}

	[Fact]
	public void TheMottoChangesForEveryMember()
	{
		using TestServer s = new TestServer();
		Play p = Create(Member("Ada"), "Wolf Pack", "WLF");
		s.Join("Bob", "1");
		p.Do("CrewShowMotto", "click CrewMottoSubmitBox", "type Stone and song", "CrewMottoSubmit");
		Assert.Equal("[Lord] Ada - \"Stone and song\"", Shown(p, "MyCrewMessage"));
		// Another member's server record holds the new motto in field 7, percent-encoded.
		Assert.Equal("Stone%20and%20song", s.Post("CrewCheck2.php", "DeviceID=Bob").Split('~')[7]);
	}

	[Fact]
	public void TheInviteCarriesTheCode()
	{
		using TestServer s = new TestServer();
		string code = s.Crew("Zed", "Pack")[4];
		Play p = Member("Ada").Do("JoinCrewButton 0", "wait 1");
		StringWriter opened = new StringWriter();
		TextWriter console = Console.Out;
		// Application.OpenURL in the stub writes "OpenURL: " lines to Console.Out, so redirecting
		// it captures the four links; the finally restores the console.
		Console.SetOut(opened);
		try { p.Do("CrewInvite Email", "CrewInvite Text", "CrewInvite Tweet", "CrewInvite Share"); }
		finally { Console.SetOut(console); }
		string[] urls = opened.ToString().Split('\n').Where(l => l.StartsWith("OpenURL: ")).ToArray();
		Assert.Equal(4, urls.Length);
		// Only the first three links are checked for the code; the fourth is the Facebook share
		// link.
		Assert.All(urls.Take(3), u => Assert.Contains("invite%20code%20" + code, u));
		Assert.StartsWith("OpenURL: mailto:?subject=Join%20my%20clan", urls[0]);
		Assert.StartsWith("OpenURL: https://www.facebook.com/sharer/", urls[3]);
	}

	[Fact]
	public void TheBoardsShowTheTopClansAndTheOwnRank()
	{
		using TestServer s = new TestServer();
		s.Crew("a", "Aces");
		s.Crew("b", "Bees");
		s.Crew("c", "Cats");
		s.Advance("a", 9, 1);
		s.Advance("b", 0, 7);
		// Three tower posts give Cats the lead on the board for category 4.
		for (int i = 0; i < 3; i++) s.Post("CrewTower2.php", "DeviceID=c");
		Play p = Member("Ada").Do("JoinCrewButton 1", "wait 1", "ChangeInCrewCategory 1", "wait 1");
		Assert.Equal("Aces | Bees | Cats | Aces | Bees | Cats", Shown(p, "CrewBoardsNames"));
		Assert.Equal("1 | 2 | 3 | 1 | 2 | 3", Shown(p, "CrewBoardsNumbers"));
		Assert.Equal("9 | 0 | 0 | 9 | 0 | 0", Shown(p, "CrewBoardsValues"));
		p.Do("ChangeInCrewCategory 2", "wait 1");
		// Category 2 orders by the second value given to Advance: Bees 7, Aces 1, Cats 0.
		Assert.Equal("Bees | Aces | Cats | Bees | Aces", Shown(p, "CrewBoardsNames"));
		p.Do("ChangeInCrewCategory 4", "wait 1");
		Assert.Equal("Cats | Aces | Bees | Aces | Bees", Shown(p, "CrewBoardsNames"));
		Assert.Equal("1 | 2 | 3 | 2 | 3", Shown(p, "CrewBoardsNumbers"));
	}

	[Fact]
	public void ChatMessagesReachTheOtherMember()
	{
		using TestServer s = new TestServer();
		Play ada = Create(Member("Ada"), "Wolf Pack", "WLF").Do("ChangeInCrewCategory 3", "wait 1", "click CrewChatInput", "type Hello: 100% ~Bob~", "CrewSendMessagePressed", "wait 1");
		// The id is captured before Member("Bob") replaces Settings.DeviceID.
		string adaID = Settings.DeviceID;
		Assert.EndsWith("<b>Ada</b></color> <color=#fff2dd>Hello: 100% ~Bob~</color>", Shown(ada, "CrewChatMessageObjects"));
		ada.Host.Quit();
		Play bob = Member("Bob").Do("JoinCrewButton 0", "wait 1", "ChangeInCrewCategory 3", "wait 1");
		Assert.Contains("Hello: 100% ~Bob~", Shown(bob, "CrewChatMessageObjects"));
		s.Post("SendMessage.php", "DeviceID=" + adaID, "CrewID=1", "PlayerName=Ada", "Message=Again", "LastMID=1");
		bob.Do("wait 10");
		// A message posted straight to the server is expected to stay hidden after 10 seconds of
		// waiting and to appear by 21 seconds in total.
		Assert.DoesNotContain("Again", Shown(bob, "CrewChatMessageObjects"));
		bob.Do("wait 11");
		Assert.EndsWith("<b>Ada</b></color> <color=#fff2dd>Again</color>", Shown(bob, "CrewChatMessageObjects"));
	}

	[Fact]
	public void TowerTapsFillTheBarAndAGoalPaysGold()
	{
		using TestServer s = new TestServer();
		s.Crew("Zed", "Pack");
		for (int i = 0; i < 99; i++) s.Post("CrewTower2.php", "DeviceID=Zed");
		Play p = Member("Ada").Do("JoinCrewButton 0", "wait 1", "paneSelect buildings", "ChangeBuildingCategory 5", "wait 1");
		Game.civData["stone"].owned = 150;
		p.Do("TowerBuild");
		// One TowerBuild takes 100 stone, 150 down to 50, and adds progress of about 0.01.
		Assert.Equal(50, Game.civData["stone"].owned);
		Assert.InRange(PlayerPrefs.GetFloat("TowerProgress"), 0.005f, 0.015f);
		PlayerPrefs.SetFloat("TowerProgress", 99.999f);
		// Progress set to 99.999 crosses 100 on the next tap, which reaches a goal. The reply
		// "100" in field 15 is Zed's 99 posts plus Ada's one tap.
		p.Do("TowerBuild", "wait 2").CloseInfoPopups();
		Assert.Equal("100/200", Shown(p, "TowerHeight"));
		Assert.Equal(55, Game.civData["gold"].owned);
		Assert.Contains("Popup: Congratulations! Your clan reached a new tower goal. You each earned 5 gold!", p.Output.ToString());
		Assert.Equal("100", s.Post("CrewCheck2.php", "DeviceID=Zed").Split('~')[15]);
	}

	[Fact]
	public void ServerDownShowsTryLater()
	{
		Play p;
		// The server is disposed before the checks below, so later requests meet no server.
		using (TestServer s = new TestServer())
		{
			s.Crew("Zed", "Pack");
			p = Member("Ada").Do("JoinCrewButton 0", "wait 1");
		}
		// A free port has no listener, so every request fails. The finally clears the process-wide
		// variable for later tests.
		Environment.SetEnvironmentVariable("GAME_SERVER", "http://127.0.0.1:" + TestServer.FreePort());
		try
		{
			p.Do("ChangeInCrewCategory 3", "wait 1");
			Assert.Contains("Popup: Error [OK]", p.Output.ToString());
			p.Do("yes", "wait 70", "paneSelect crew", "wait 1");
			Assert.Contains("Popup: Error. Please try again later. [OK]", p.Output.ToString());
			Assert.False(p.Game.CrewInMenu.activeSelf);
		}
		finally { Environment.SetEnvironmentVariable("GAME_SERVER", null); }
	}
}
