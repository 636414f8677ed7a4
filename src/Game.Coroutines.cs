/*
 * Runs the Game's long tasks as Unity coroutines, so each must be started with StartCoroutine and
 * pauses across frames at its yields. Four of them post a form to the game server, wait on the
 * request, split the plain-text reply on a delimiter and then update the UI. The fifth scrolls
 * backdrop sprites across the screen. The "Secret" value kept in Saver is shared state for two of
 * them: it goes into each request's "scra" hash, and the server replies can overwrite it.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public partial class Game : MonoBehaviour {
	/// <summary>
	/// Hides the chat and crew menus behind the loading wheel, posts the chat input, then restores
	/// the menus. StopCoroutine with a string only halts a ChatRefresh that was started by that
	/// same name, and nothing here restarts it.
	/// </summary>
	public IEnumerator SendCrewMessage() {
		CrewLoadingWheel.SetActive(true);
		CrewChatMenu.SetActive(false);
		CrewInMenu.SetActive(false);
		StopCoroutine("ChatRefresh");
		WWWForm form = new WWWForm();
		form.AddField("DeviceID",Settings.DeviceID);
		form.AddField("CrewID",Saver.GetInt("CrewID").ToString());
		form.AddField("PlayerName",Menus.NEscapeURL(Menus.PlayerName));
		form.AddField("Message",Menus.NEscapeURL(CrewChatInput.text));
		form.AddField("Secret",Saver.Get("Secret"));
		form.AddField("LastMID",CrewChatLastMessageID.ToString());
		// The escaped player name and message are the same values sent in the form fields, so both
		// sides hash identical text.
		string scra = Menus.Hash(Menus.Hash(Settings.DeviceID+"SALT_1"+Menus.NEscapeURL(Menus.PlayerName))+"SALT_2"+Menus.Hash(Saver.Get("Secret")+"SALT_3"+Menus.NEscapeURL(CrewChatInput.text)+"SALT_4"+Saver.GetInt("CrewID")));
		form.AddField("scra",scra);
		WWW w = new WWW("https://server.example/System/CivTapper/SendMessage.php",form);
		yield return w;
		if (string.IsNullOrEmpty(w.error)) {
			// A success reply has four colon-separated parts, "1:id:messages:newSecret";
			// "1:57:...:x" sets CrewChatLastMessageID to 57. If the message text itself holds a
			// colon, the count is no longer 4 and the reply falls to the error popup.
			string[] buckets = Regex.Split (w.text, ":");
			int messageId=0;
			if (buckets.Length == 4 && buckets[0]=="1" && int.TryParse(buckets[1],out messageId)) {
				CrewChatLastMessageID=messageId;
				CrewShowMessages (buckets[2]);
				CrewChatInput.text=string.Empty;
				Saver.Set("Secret",buckets[3]);
				Saver.Save();
			}
			else if (buckets.Length == 2 && buckets[0]=="-1") {
				Menu.Popup("Error");
				Saver.Set("Secret",buckets[1]);
				Saver.Save ();
			}
			else {
				Menu.Popup("Error");
			}
		}
		else {
			Menu.Popup("Error");
		}
		// Runs on every path after the request, because no branch exits early.
		CrewChatMenu.SetActive(true);
		CrewInMenu.SetActive(true);
		CrewLoadingWheel.SetActive(false);
	}
	/// <summary>
	/// List selects the board: 0 conquest, 1 career, any other value tower. A board whose update
	/// counter is below 60 is redrawn from its cached message and rank without a request. Otherwise
	/// the counter is reset to 0 and the board is fetched.
	/// </summary>
	public IEnumerator JumpToBoard(int List) {
		CrewLoadingWheel.SetActive(true);
		CrewInMenu.SetActive(false);
		CrewBoardsMenu.SetActive(false);
		BoardToShow = List;
		if (List == 0) {
			if (LastConquestBoardUpdate < 60) {
				ShowBoards(LastConquestMessage,LastConquestRank);
				yield break;
			}
			else 
				LastConquestBoardUpdate=0;
		}
		else if (List == 1) {
			if (LastCareerBoardUpdate < 60) {
				ShowBoards(LastCareerMessage,LastCareerRank);
				yield break;
			}
			else
				LastCareerBoardUpdate=0;
		}
		else if (List == 2) {
			if (LastTowerBoardUpdate < 60) {
				ShowBoards(LastTowerMessage,LastTowerRank);
				yield break;
			}
			else
				LastTowerBoardUpdate=0;
		}
		
		WWWForm form = new WWWForm();
		form.AddField("DeviceID",Settings.DeviceID);
		int isCareer;
		int isTower;
		// Values other than 0 or 1 count as tower here. For example, List 5 skips every cache
		// check above and sends IsCareer=0, IsTower=1.
		if (List == 0) {
			isCareer = 0;
			isTower = 0;
		}
		else if (List == 1) {
			isCareer = 1;
			isTower = 0;
		}
		else {
			isCareer = 0;
			isTower = 1;
		}
		form.AddField("IsCareer",isCareer.ToString());
		form.AddField("IsTower",isTower.ToString());
		WWW w = new WWW("https://server.example/System/CivTapper/CrewBoards3.php",form);
		yield return w;
		if (string.IsNullOrEmpty(w.error)) {
			print(w.text);
			// The reply must hold three backtick-separated parts: two crew lists and an integer
			// rank. A non-numeric rank makes int.Parse throw.
			string[] buckets = Regex.Split (w.text, "`");
			if (buckets.Length == 3 && ParseUnfilled(buckets[0]) && ParseUnfilled(buckets[1])) {
				List<Crew> crewFlip = new List<Crew>();
				// ParsedUnfilledCrew is read right after each ParseUnfilled call, so each list is
				// parsed again just before its entries are copied.
				ParseUnfilled (buckets[0]);
				for (var i =0 ; i < ParsedUnfilledCrew.Count; i++) {
					crewFlip.Add(ParsedUnfilledCrew[i]);
				}
				ParseUnfilled (buckets[1]);
				for (var i =0 ; i < ParsedUnfilledCrew.Count; i++) {
					// Swaps the first two entries of the second list: A,B,C is appended as B,A,C.
					// A single entry A is appended unchanged, since the Count > 1 test fails.
					if (i == 0 && ParsedUnfilledCrew.Count > 1) crewFlip.Add(ParsedUnfilledCrew[1]);
					else if (i == 1) crewFlip.Add(ParsedUnfilledCrew[0]);
					else crewFlip.Add(ParsedUnfilledCrew[i]);
				}
				ShowBoards(crewFlip,int.Parse (buckets[2]));
			}
			else {
				CrewFormatError("7");
			}
		}
		else {
			CrewConnectionError();
		}
	}
	/// <summary>
	/// Takes up to Num inactive sprites from Group, activates them with random tint, x position and
	/// motion values, and then moves them left every frame. Each sprite is hidden once it passes
	/// the left edge, and the coroutine ends when none are left moving. Group is matched by
	/// reference against the dictionary arrays to pick the motion style.
	/// </summary>
	public IEnumerator BackdropAnimation(RectTransform[] Group,int Num) {
		bool isUnemployed=false;
		bool isResource=false;
		if (Group==BuildingAndResourceSpriteDictionary["unemployed"]) isUnemployed=true;
		else if (Group==BuildingAndResourceSpriteDictionary["food"] || Group==BuildingAndResourceSpriteDictionary["wood"]  || Group==BuildingAndResourceSpriteDictionary["stone"]  ) isResource=true;
		// Caps the sprite count: below 5 it is kept, 5 to 19 becomes 5+Num/2 with integer division
		// (9 gives 9, 19 gives 14), and 20 or more becomes 15.
		if (Num<5) Num = Num;
		else if (Num<20) Num = 5+(Num/2);
		else Num=15;
		List<RectTransform> cells = new List<RectTransform>();
		int i;
		// Only inactive cells are taken, so sprites that another running animation has already
		// activated are left alone.
		for (i =0 ; i < Group.Length && cells.Count < Num;i++) {
			if (!Group[i].gameObject.activeSelf) {
				cells.Add(Group[i]);
				Group[i].gameObject.SetActive(true);
			}
		}
		if (cells.Count>0) {
			float[] BaseY = new float[cells.Count];
			bool[] AnimationState = new bool[cells.Count];
			float[] Animation1 = new float[cells.Count];
			float[] Animation2 = new float[cells.Count];
			float[] Rotation1 = new float[cells.Count];
			float[] Rotation2 = new float[cells.Count];
			for (i =0 ; i < cells.Count;i++) {
				if (isUnemployed) {
					Image Img = (Image)cells[i].gameObject.GetComponent(typeof(Image));
					Img.color = new Color (UnityEngine.Random.Range(0.85f,1),UnityEngine.Random.Range(0.85f,1),UnityEngine.Random.Range(0.85f,1),1);
					BaseY[i] = cells[i].anchoredPosition.y;
					Animation1[i] = UnityEngine.Random.Range(8f,20f);
					Animation2[i] = UnityEngine.Random.Range(3f,5f);
					Img.sprite=BackdropUnitSprites[UnityEngine.Random.Range(0,BackdropUnitSprites.Length)];
					Vector2 temp = cells[i].anchoredPosition;
					temp.x=UnityEngine.Random.Range(-0.6f,0.9f)*BackdropSpritePanel.rect.width/2;
					cells[i].anchoredPosition = temp;
				}
				else {
					BaseY[i] = cells[i].anchoredPosition.y;
					// The bounce height grows as the base y falls. y=-16 gives 1+1*15=16, and y=34
					// gives 1+0*15=1.
					Animation2[i] = 1+((1-((cells[i].anchoredPosition.y+16)/50))*15);
					Rotation1[i] = UnityEngine.Random.Range(-50,50);
					Rotation2[i] = UnityEngine.Random.Range(-100f,100f);
					((Image)cells[i].gameObject.GetComponent(typeof(Image))).color = (new Color (UnityEngine.Random.Range(0.8f,1),UnityEngine.Random.Range(0.8f,1),UnityEngine.Random.Range(0.8f,1),1));
					Vector2 temp = cells[i].anchoredPosition;
					temp.x=UnityEngine.Random.Range(-0.8f,0.8f)*BackdropSpritePanel.rect.width/2;
					cells[i].anchoredPosition = temp;
				}
			}
			float timeChange = 0;
			bool loopDone = true;
			// Marks cells already hidden by this run. loopDone is set again each frame by any cell
			// still moving, so the while loop exits on the first frame with none.
			bool[] CounterAddedRemoved = new bool[cells.Count];
			while (loopDone) {
				loopDone=false;
				timeChange+=Time.deltaTime;
				for (i =0 ; i < cells.Count;i++) {
					// A cell deactivated by other code is skipped, and if every cell is inactive
					// the loop stops.
					if (cells[i].gameObject.activeSelf) {
						// The exit line is half the panel width plus 100 units left of the centre,
						// both scaled by the canvas scale factor.
						if (cells[i].anchoredPosition.x > -TheCanvas.scaleFactor*BackdropSpritePanel.rect.width / 2 -100*TheCanvas.scaleFactor) {
							if (!CounterAddedRemoved[i]) {
								loopDone = true;
								if (isUnemployed) {
									Vector2 temp = cells[i].anchoredPosition;
									temp.x=cells[i].anchoredPosition.x - (ForegroundMoveSpeed*Time.deltaTime+Animation1[i]*Time.deltaTime*7);
									cells[i].anchoredPosition = temp;
									Vector2 position = cells[i].anchoredPosition;
									// The absolute sine keeps unemployed units hopping at or above
									// BaseY, at a rate set by Animation1.
									position.y=BaseY[i]+(Mathf.Abs(Mathf.Sin(timeChange*Animation1[i]))*Animation2[i]);
									cells[i].anchoredPosition = position;
								}
								else if (isResource) {
									// Resources bounce and spin until their y first drops below
									// BaseY. AnimationState then freezes their height and
									// rotation, and only the leftward scroll goes on.
									if (!AnimationState[i]) {
										Vector2 temp = cells[i].anchoredPosition;
										temp.y=BaseY[i]+(Mathf.Sin(timeChange*1*15)*Animation2[i]);
										cells[i].anchoredPosition = temp;
										cells[i].localRotation = Quaternion.Euler(new Vector3(0, 0, Rotation1[i]+(timeChange*Rotation2[i])));
									}
									if (cells[i].anchoredPosition.y < BaseY[i])
										AnimationState[i]=true;
									Vector2 position = cells[i].anchoredPosition;
									position.x=cells[i].anchoredPosition.x - ForegroundMoveSpeed*Time.deltaTime;
									cells[i].anchoredPosition = position;
								}
								else {
									Vector2 temp = cells[i].anchoredPosition;
									temp.x=cells[i].anchoredPosition.x - ForegroundMoveSpeed*Time.deltaTime;
									cells[i].anchoredPosition = temp;
								}
							}
						}
						else {
							// Puts y back at BaseY before hiding the cell, so a later run reads
							// the resting height as its base.
							if (isUnemployed || isResource) {
								Vector2 temp = cells[i].anchoredPosition;
								temp.y=BaseY[i];
								cells[i].anchoredPosition = temp;
							}
							cells[i].gameObject.SetActive(false);
							CounterAddedRemoved[i]=true;
						}
					}
				}
				yield return null;
			}
		}
	}
	/// <summary>
	/// Shows a loading screen with a "waves/number" counter while matchmaking. The request is sent
	/// once, and the counter loop runs only after a successful reply. If the player closes the
	/// loading menu during the loop, FoundMatch blocks the invasion but the loop still runs until
	/// all waves are counted.
	/// </summary>
	public IEnumerator BarbarianWavesSetUp(int CivSize) {
		Menu.LoadingExit(Loc.L("Finding match"));
		float time = 0;
		float timePerUnit = UnityEngine.Random.Range(4f,10f);
		bool FoundMatch = false;
		float lastTime = 0;
		float lastTime2 = 0;
		float lastRand = UnityEngine.Random.Range(0f,100f);
		float scaledTime = 0;
		int scaledTimeInt = 0;
		float cooldownBeforeStart = UnityEngine.Random.Range(0.1f,1f);
		// The integer Random.Range excludes its maximum, so TotalWaves is 2, 3 or 4.
		int TotalWaves = UnityEngine.Random.Range(2,5);
		Menu.LoadingMatchTextSet("0/0");
		float cooldown1 = UnityEngine.Random.Range(cooldownBeforeStart,1.5f);
		float cooldown2 = UnityEngine.Random.Range(cooldownBeforeStart,1f);
		WWWForm form = new WWWForm();
		form.AddField("DeviceID",Settings.DeviceID);
		WWW w = new WWW("https://server.example/System/CivTapper/Raid.php",form);
		bool isError = false;
		yield return w;
		if (!string.IsNullOrEmpty(w.error)) {
			if (Settings.Language != "English")
				Menu.Popup(Loc.L("MatchmakingFailed"));
			else
				Menu.Popup("Matchmaking failed. Please check your internet connection and try again later.");
		}
		else {
			while (scaledTimeInt < TotalWaves && !isError) {
				time+=Time.deltaTime;
				lastTime2 += Time.deltaTime;
				if (time > cooldownBeforeStart) {
					if (time > cooldown1) {
						scaledTimeInt++;
						cooldown1 = time+UnityEngine.Random.Range(0f,2f);
					}
					if (time > cooldown2) {
						cooldown2 = time+UnityEngine.Random.Range(0f,0.5f);
						lastRand = UnityEngine.Random.Range(0f,100f);
					}
					// The second counter grows at lastRand per second, and that rate is rerolled
					// between 0 and 100 at most every half second.
					lastTime += lastRand * Time.deltaTime;
				}
				Menu.LoadingMatchTextSet(scaledTimeInt.ToString()+"/"+Mathf.Round(lastTime).ToString());
				
				if (!Menus.LoadingMenu.activeInHierarchy)
					FoundMatch = true;
				yield return null;
			}
		}
		if (!FoundMatch && string.IsNullOrEmpty(w.error)) {
			// A valid reply has five backtick-separated parts. The first is not used, the fourth
			// is uppercased, and the fifth must parse as an integer.
			string[] buckets = Regex.Split (w.text, "`");
			if (buckets.Length == 5)
				invade (CivSize,buckets[1],buckets[2],buckets[3].ToUpper(),int.Parse(buckets[4]));
			else
				Menu.Popup(Loc.L("MatchmakingFailed"));
		}
		// The loading menu is hidden on every path, including failed requests.
		Menus.LoadingMenu.SetActive(false);
	}
	public IEnumerator Plunder() {
		string Announce="Raided:";
		PlunderSource.Play();
		ConquestPlunderButton.transform.parent.gameObject.SetActive(false);
		// The base skulls are round(0.5–0.8 × 15), which is 8 to 12. The base trophies are
		// round(0.5–0.8 × 5.2), which is 3 or 4. Both are clamped to their minimums and then
		// raised by TotalWonders(); 10 skulls and 3 trophies with 2 wonders become 12 and 5.
		SkullsFromRaid = (int)Mathf.Round(UnityEngine.Random.Range(0.5f,0.8f)*15);
		TrophiesFromRaid = (int)Mathf.Round(UnityEngine.Random.Range(0.5f,0.8f)*13*0.4f);
		SkullsFromRaid = Mathf.Clamp(SkullsFromRaid,4,9999) + TotalWonders();
		TrophiesFromRaid = Mathf.Clamp(TrophiesFromRaid,2,9999) + TotalWonders();
		// Raiding a level below RaidTargetMax subtracts the count of earlier raids at that level
		// and then increments it. A third raid there (count 2) turns 12 skulls into 10.
		if (raiding.last!=RaidTargetMax) {
			if (Settings.Language=="English" && !Saver.GetBoolean("SeenSmallerRaidWarning")) {
				Saver.Set("SeenSmallerRaidWarning",true);
				Menu.Popup("You earn progressively less for repeatedly raiding the smallest available civ. Raid larger civs to keep earning max Skulls and Trophies.");
			}
			int RaidsAtThisLevel = Saver.GetInt("RaidsAtLevel"+raiding.last);
			Saver.Set("RaidsAtLevel"+raiding.last,RaidsAtThisLevel+1);
			Saver.Save();
			SkullsFromRaid -= RaidsAtThisLevel;
			TrophiesFromRaid -= RaidsAtThisLevel;
		}
		SkullsFromRaid = Mathf.Clamp(SkullsFromRaid,1,999);
		TrophiesFromRaid = Mathf.Clamp(TrophiesFromRaid,1,999);
		// A player with no crew gets no skulls, and English text then shows "NO CLAN".
		if (Saver.GetInt("CrewID") == 0)
			SkullsFromRaid = 0;
		TimeSinceLastCrewButton=60;
		Saver.Set ("Skulls", Saver.GetInt("Skulls") + SkullsFromRaid);
		Saver.Set ("Trophies", Saver.GetInt("Trophies") + TrophiesFromRaid);
		int idx =Saver.GetInt("CrewID");
		// The reward sum enters the hash as 3*(skulls+trophies+7). For 10 skulls and 5 trophies
		// that is 66.
		string scra = Menus.Hash(Menus.Hash("SALT_5"+Settings.DeviceID+"SALT_6")+"SALT_7"+Menus.Hash(Menus.NEscapeURL(Menus.PlayerName)+"SALT_8"+(3*(SkullsFromRaid+TrophiesFromRaid+7))+Saver.Get("Secret")));
		WWWForm form = new WWWForm();
		form.AddField("DeviceID",Settings.DeviceID);
		form.AddField("PlayerName",Menus.NEscapeURL(Menus.PlayerName));
		form.AddField("Progress",SkullsFromRaid.ToString());
		form.AddField("Progress2",TrophiesFromRaid.ToString());
		form.AddField("Secret",Saver.Get("Secret"));
		form.AddField("CivName",Menus.NEscapeURL(CivName));
		form.AddField("scra",scra);
		WWW w = new WWW("https://server.example/System/CivTapper/CrewAdvance2.php",form);
		yield return w;
		if (string.IsNullOrEmpty(w.error)) {
			// Replies of "0", "00" or "000", and any failed request, leave the stored secret
			// unchanged. Any other reply replaces it.
			if (w.text != "0" && w.text != "00" && w.text != "000") {
				Saver.Set ("Secret", w.text);
				Saver.Save();
			}
		}
		PlunderMenu.SetActive(true);
		PlunderTrophies.text="+"+TrophiesFromRaid.ToString();
		PlunderLand.text="+"+ConvertStringToPlunderAmount("freeLand");
		if (Settings.Language=="English" && SkullsFromRaid==0)
			PlunderSkulls.text="NO CLAN";
		else
			PlunderSkulls.text="+"+SkullsFromRaid.ToString();
		PlunderFood.text="+"+ConvertStringToPlunderAmount("food");
		PlunderWood.text="+"+ConvertStringToPlunderAmount("wood");
		PlunderStone.text="+"+ConvertStringToPlunderAmount("stone");
		PlunderHerbs.text="+"+ConvertStringToPlunderAmount("herbs");
		PlunderSkins.text="+"+ConvertStringToPlunderAmount("skins");
		PlunderLeather.text="+"+ConvertStringToPlunderAmount("leather");
		PlunderOre.text="+"+ConvertStringToPlunderAmount("ore");
		PlunderMetal.text="+"+ConvertStringToPlunderAmount("metal");
		// Raiding the current maximum target unlocks the next size, up to the last index of
		// civSizes.
		if (RaidTargetMax !=civSizes.Length-1 && raiding.last==RaidTargetMax)
			RaidTargetMax=RaidTargetMax+1;
		mood((raiding.last+1)*0.01f);
		payFor(raiding.plunderLoot,-1);
		// Builds the Announce text as "Raided:" followed by a comma-separated list of each loot
		// entry's amount and quantity name.
		for (var i = 0; i < raiding.plunderLoot.Length; i++) {
			if (i != 0) Announce+=",";
			Announce+=" "+raiding.plunderLoot[i].Amount+" "+civData[raiding.plunderLoot[i].id].getQtyName(raiding.plunderLoot[i].Amount);
		}
		AdvanceGoal(21);
		// Comes after every use of raiding's fields above, including plunderLoot and last.
		resetRaiding();
		UpdateResourceTotals();
		UpdateRaidMenu();
	}
}
