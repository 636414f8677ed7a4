/*
 * Runs a raid from start to finish and manages wonder building and prestige, all on shared Game
 * state. invade rolls a random enemy army scaled to the target civilization, sets up the battle
 * backdrop and fills the plunder table. doRaid is then called repeatedly: each call resolves one
 * round of combat and checks for victory or defeat, and RaidFinished tears the battle scene down.
 * The raiding object, the civData unit counts and the ArchersOnly and KnightsOnly flags carry
 * state between these calls, and doRaid does nothing while TroopsEntering is set. The wonder
 * methods keep per-material bonus counters that prestige does not reset.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;
using Boo.Lang.Runtime;

public partial class Game : MonoBehaviour
	{
	
	/// <summary>
	/// Starts a raid against the civSizes entry at CivSizeIndex. It rolls an enemy army, adds it to
	/// the enemy unit counts, prepares the battle screen and fills raiding.plunderLoot. Both
	/// achievement flags start true here, and doRaid clears them on any round in which the player
	/// owns another unit type.
	/// </summary>
	public virtual void invade (int CivSizeIndex, string OpponentRulerName, string OpponentCivName, string OpponentTag, int OpponentCrewIcon)
		{
		ArchersOnly = true;
		KnightsOnly = true;
		
		// TroopsEntering holds doRaid off. RaidInProgress is written and saved at once, and
		// RaidFinished later writes it back to false.
		TroopsEntering = true;
		raiding.raiding = true;
		Saver.Set("RaidInProgress", true);
		Saver.Save();
		raiding.last = CivSizeIndex;
		raiding.epop = civSizes[CivSizeIndex].max_pop;
		
		// When max_pop equals 999999999, twice min_pop is used as the enemy population instead.
		if ((raiding.epop==999999999)) raiding.epop = civSizes[CivSizeIndex].min_pop * 2;
		// Army size is (ceil(epop × 0.04 × TuneArmyScalar) + 10) raised to the power TuneArmySize.
		// With both tunings at 1 and epop 1000 this is ceil(40) + 10 = 50.
		int army = (int)((Mathf.Pow((Mathf.Ceil((raiding.epop * 0.04f * Menus.Tune("TuneArmyScalar"))) + 10), Menus.Tune("TuneArmySize"))));
		int our_units = (int)((civData["soldier"].owned + civData["archer"].owned + civData["knight"].owned + civData["dragon"].owned));
		int esoldier = 0;
		int earcher = 0;
		int eknight = 0;
		int edragon = 0;
		// Random.Range with int arguments excludes the upper bound, so the army is split into 3 to
		// 9 groups.
		int groups = UnityEngine.Random.Range(3, 10);
		int h = 0;
		for (
		; (h < groups); h++ 		)
			{
			// Each group rolls 0–99: below 50 gives soldiers, 50–79 archers, 80–94 knights and
			// 95–99 dragons.
			int R = UnityEngine.Random.Range(0, 100);
			int amt = 0;
			if ((R < 50))
				{
				// army / groups is integer division, and each soldier group gets that share ±10%,
				// never less than 1. For army 50 and 5 groups the share is 10, so a group gets 9
				// to 11.
				amt = (int)((army / groups) * UnityEngine.Random.Range(0.9f, 1.1f));
				if ((amt < 1))  amt = 1;
				
				esoldier += amt;
				}
			else
				{
				if ((R < 80))
					{
					// An archer group gets the share divided by 1.5. For a share of 10 that is
					// 6.67 × 0.9–1.1, truncated to 6 or 7. A zero result decrements h, so the
					// group is rolled again instead of being lost.
					amt = (int)(((army / groups) / 1.5f) * UnityEngine.Random.Range(0.9f, 1.1f));
					if ((amt < 1))  --h;
					else
						earcher += amt;
					
					}
				else
					{
					if ((R < 95))
						{
						// Knights get a third of the share. (10 / 3) is the integer 3 before the
						// random factor is applied.
						amt = (int)(((army / groups) / 3) * UnityEngine.Random.Range(0.9f, 1.1f));
						if ((amt < 1))  --h;
						else
							eknight += amt;
						
						}
					else
						{
						// Both divisions are integer, so the dragon amount stays 0 until the
						// per-group share reaches 500, and any such roll is repeated.
						amt = (int)(((army / groups) / 500) * UnityEngine.Random.Range(0.9f, 1.1f));
						if ((amt < 1))  --h;
						else
							edragon += amt;
						
						}
					
					}
				
				}
			
			}
		
		if (((((esoldier==0) && (earcher==0)) && (eknight==0)) && (edragon==0) ))  esoldier = UnityEngine.Random.Range(1, 10);
		
		// Enemy counts are added to whatever enemy units civData already holds; they do not
		// replace them.
		civData["esoldier"].owned = civData["esoldier"].owned + esoldier;
		civData["earcher"].owned = civData["earcher"].owned + earcher;
		civData["eknight"].owned = civData["eknight"].owned + eknight;
		civData["edragon"].owned = civData["edragon"].owned + edragon;
		
		// A troop type's icon and count in the raid panel are shown only if the enemy rolled at
		// least one unit of that type.
		if ((esoldier > 0))
			{
			ConquestRaidTroopsImageSoldiers.SetActive(true);
			ConquestRaidTroopsSoldiers.gameObject.SetActive(true);
			
			}
		else
			{
			ConquestRaidTroopsImageSoldiers.SetActive(false);
			ConquestRaidTroopsSoldiers.gameObject.SetActive(false);
			
			}
		
		if ((earcher > 0))
			{
			ConquestRaidTroopsImageArchers.SetActive(true);
			ConquestRaidTroopsArchers.gameObject.SetActive(true);
			
			}
		else
			{
			ConquestRaidTroopsImageArchers.SetActive(false);
			ConquestRaidTroopsArchers.gameObject.SetActive(false);
			
			}
		
		if ((eknight > 0))
			{
			ConquestRaidTroopsImageKnights.SetActive(true);
			ConquestRaidTroopsKnights.gameObject.SetActive(true);
			
			}
		else
			{
			ConquestRaidTroopsImageKnights.SetActive(false);
			ConquestRaidTroopsKnights.gameObject.SetActive(false);
			
			}
		
		if ((edragon > 0))
			{
			ConquestRaidTroopsImageDragons.SetActive(true);
			ConquestRaidTroopsDragons.gameObject.SetActive(true);
			
			}
		else
			{
			ConquestRaidTroopsImageDragons.SetActive(false);
			ConquestRaidTroopsDragons.gameObject.SetActive(false);
			
			}
		
		// Shares of each unit type in the player's army and in the rolled enemy army. They decide
		// how the backdrop sprites are divided.
		float our_soldiers = civData["soldier"].owned / ((float)(our_units));
		float our_archers = civData["archer"].owned / ((float)(our_units));
		float our_knights = civData["knight"].owned / ((float)(our_units));
		float our_dragons = civData["dragon"].owned / ((float)(our_units));
		float their_soldiers = ((float)(esoldier)) / ((float)(army));
		float their_archers = ((float)(earcher)) / ((float)(army));
		float their_knights = ((float)(eknight)) / ((float)(army));
		float their_dragons = ((float)(edragon)) / ((float)(army));
		// Half of each backdrop sprite array goes to each side. A side gets its share of that
		// half, rounded up but capped at the units it has. With 20 soldier rects, a soldier share
		// of 0.5 and 3 enemy soldiers: min(ceil(10 × 0.5), 3) = 3.
		TheirSoldierSprites = (int)((Mathf.Min(Mathf.Ceil((BackdropUnitSoldiers.Length / 2) * their_soldiers), ((float)(esoldier)))));
		YourSoldierSprites = (int)((Mathf.Min(Mathf.Ceil((BackdropUnitSoldiers.Length / 2) * our_soldiers), ((float)(civData["soldier"].owned)))));
		TheirArcherSprites = (int)((Mathf.Min(Mathf.Ceil((BackdropUnitArchers.Length / 2) * their_archers), ((float)(earcher)))));
		YourArcherSprites = (int)((Mathf.Min(Mathf.Ceil((BackdropUnitArchers.Length / 2) * our_archers), ((float)(civData["archer"].owned)))));
		TheirKnightSprites = (int)((Mathf.Min(Mathf.Ceil((BackdropUnitKnights.Length / 2) * their_knights), ((float)(eknight)))));
		YourKnightSprites = (int)((Mathf.Min(Mathf.Ceil((BackdropUnitKnights.Length / 2) * our_knights), ((float)(civData["knight"].owned)))));
		TheirDragonSprites = (int)((Mathf.Min(Mathf.Ceil((BackdropUnitDragons.Length / 2) * their_dragons), ((float)(edragon)))));
		YourDragonSprites = (int)((Mathf.Min(Mathf.Ceil((BackdropUnitDragons.Length / 2) * our_dragons), ((float)(civData["dragon"].owned)))));
		
		// Shows the raid panel and starts the fanfare and the stampede fade-in.
		ConquestRaidMenu.SetActive(true);
		AudioFanfare.Play();
		StartCoroutine((FadeInStampede()));
		string OpponentsTag = string.Empty;
		// In one raid out of five the opponent shows no crew. The icon is hidden, the text is
		// centred, and OpponentsTag stays empty, so the ruler name is built without a tag.
		if ((UnityEngine.Random.value <= 0.2f))
			{
			ConquestRaidAdjustAlign.childAlignment = TextAnchor.MiddleCenter;
			ConquestRaidCrewIcon.gameObject.SetActive(false);
			
			}
		else
			{
			ConquestRaidAdjustAlign.childAlignment = TextAnchor.MiddleLeft;
			ConquestRaidCrewIcon.gameObject.SetActive(true);
			ConquestRaidCrewIcon.sprite = CrewIcons[OpponentCrewIcon];
			ConquestRaidCrewTag.text = OpponentTag;
			OpponentsTag = OpponentTag;
			
			}
		
		// The civilization name comes from min_pop + 10 of the target size, not from the rolled
		// enemy population.
		ConquestRaidCivName.text = GetProperCivName((civSizes[CivSizeIndex].min_pop + 10), OpponentCivName);
		ConquestRaidRulerName.text = GetProperRulerName(OpponentRulerName, OpponentsTag);
		// Each named coroutine is stopped by name before it is started again, so that only one
		// copy of the sprite, pane and backdrop animations runs.
		StopCoroutine("MoveSprites");
		StartCoroutine("MoveSprites");
		StopCoroutine("ConquestPaneSlide");
		StartCoroutine("ConquestPaneSlide");
		StopCoroutine("BackdropSlide");
		StartCoroutine("BackdropSlide");
		// Plunder slot 0 is always freeLand: epop × (1 + 0.5 per administration owned) ×
		// TuneRaidPayoutLand, e.g. 1000 × (1 + 0.5 × 2) × 1 = 2000. The other slots follow
		// lootable in order, each a random 0-to-epop amount scaled by TuneRaidPayoutResources and
		// rounded.
		int plun_mod = raiding.epop;
		raiding.plunderLoot = new Req[(lootable.Count + 1)];
		raiding.plunderLoot[0] = new Req("freeLand", (int)((plun_mod * ((1) + (civData["administration"].owned * 0.5f)) * Menus.Tune("TuneRaidPayoutLand"))));
		h = 0;
		for (
		; (h < lootable.Count); h++ 		)  raiding.plunderLoot[h + 1] = new Req(lootable[h].id, ((int)(Mathf.Round((((float)(plun_mod)) * UnityEngine.Random.value * Menus.Tune("TuneRaidPayoutResources")))))); 
		
		// Refreshes the raid panel and the party rows with the new enemy counts.
		UpdateRaidMenu();
		UpdatePartyRows();

		
		}
	
	
	/// <summary>
	/// Resolves one combat round at place between the attacker and defender combatant lists. It
	/// does nothing until a raid is active and TroopsEntering is cleared. The outcome checks run
	/// first, on the counts left by the previous round, and then every attacker unit trades losses
	/// with every defender unit.
	/// </summary>
	public virtual void doRaid (string place, string attackerID, string defenderID)
		{
		if ((raiding.raiding && !TroopsEntering)) 
			{
			List<CivObj> attackers = getCombatants(place, attackerID);
			List<CivObj> defenders = getCombatants(place, defenderID);
			// If attackers remain and no defenders do, every enemy unit at this place except
			// tsoldier and watcher is set to zero.
			if (((attackers.Count>0) && (defenders.Count==0)))
				{
				List<CivObj> forgetters = Filter(unitData, (delegate (CivObj elem) {
					return (((elem.id!="tsoldier") && (elem.id!="watcher")) && (elem.place==place) && elem.alignment.Contains("enemy"));
					}));
				forgetters.ForEach(delegate (CivObj elem) {
					elem.owned = 0;
					}
				);
				// The victory block runs only once; after raiding.victory is set, later calls only
				// repeat RaidFinished.
				if ((!(raiding.victory))) 
					{
					// When AsyncRaid is set the win is logged as a defence and the raid state is
					// cleared at once, with no plunder button.
					if (AsyncRaid)
						{
						if (Settings.Language=="English")  TickerLog((this.CivName + "!").Insert(0, "You defended " ));
						else 
							TickerLog(Loc.L("Victory"));
						
						{
							resetRaiding();
						}
						}
					else 
						{
						if (Settings.Language=="English")
							{
							TickerLog("Raid victorious!");
							AdvanceGoal(20);
							
							}
						else 
							TickerLog(Loc.L("Victory"));
						
						// The plunder button appears at quarter opacity and disabled;
						// ActivatePlunderButton enables it two seconds later.
						ConquestPlunderButton.transform.parent.gameObject.SetActive(true);
						ConquestPlunderText.color = new Color(ConquestPlunderText.color.r, ConquestPlunderText.color.g, ConquestPlunderText.color.b, 0.25f);
						ConquestPlunderButton.interactable = false;
						StartCoroutine(ActivatePlunderButton());
						// ArchersOnly is checked first. A raid won with archers only grants elven,
						// and chiv is checked only when ArchersOnly is false.
						if (ArchersOnly)
							Menu.Achievement("elven", 100);
						else if (KnightsOnly)
							Menu.Achievement("chiv", 100);
						
						raiding.victory = true;
						
						}
					
					}
				
				// RaidFinished leaves the raiding state alone, so after a normal victory
				// raiding.plunderLoot is still filled.
				RaidFinished();
				
				}
			
			
			// If no attackers remain and defenders do, the raid is lost. Enemy units at
			// raiding.place are zeroed, and the raid state is reset before RaidFinished.
			if (((attackers.Count==0) && (defenders.Count>0)))
				{
				List<CivObj> forgetters = Filter(unitData, (delegate (CivObj elem) {
					return ((((elem.id!="tsoldier") && (elem.id!="watcher")) && (elem.place==raiding.place)) && elem.alignment.Contains("enemy"));
					}));
				forgetters.ForEach(delegate (CivObj elem) {
					elem.owned = 0;
					}
				);
				// With AsyncRaid the loss goes to YouGotPlundered. Otherwise, in English, the
				// explanatory popup is shown only once, tracked by the saved SeenRaidLoss flag.
				if (AsyncRaid)  
					{
					YouGotPlundered();
					
					}
				else 
					{
					if (Settings.Language=="English")  
						{
						TickerLog("Raid defeated");
						if ((Saver.GetBoolean("SeenRaidLoss")==false)) 
							{
							Saver.Set("SeenRaidLoss", true);
							Menu.Popup("Your raid was defeated! You'll need more troops before you can succesfully raid a civilization of this size!", 1.5f);
							
							}
						
						}
					else 
						TickerLog(Loc.L("Defeat"));
					
					}
				
				resetRaiding();
				RaidFinished();
				
				}
			
			
			// This check runs every round, so owning even one unit of another type at any point
			// clears the flag. Among the methods shown, only invade sets it back to true.
			if ((ArchersOnly && (((civData["soldier"].owned>0) || (civData["dragon"].owned>0)) || (civData["knight"].owned>0))))  
				ArchersOnly = false;
			
			if ((KnightsOnly && (((civData["soldier"].owned>0) || (civData["dragon"].owned>0)) || (civData["archer"].owned>0))))  
				KnightsOnly = false;
			
			
			// Each attacker's attack is computed once, before it meets any defender, so it stays
			// the same for the whole round. Each defender's attack is taken fresh for every
			// pairing, before that defender's own losses. Losses are clamped between 0 and the
			// units owned: computed losses of 12 against 8 owned remove 8.
			attackers.ForEach(delegate (CivObj attacker) {
				if ((attacker.type=="unit"))  
					{
					float attAttk = calculateAttack((attacker.owned), attacker.getAttack());
					defenders.ForEach(delegate (CivObj defender) {
						if (defender.type=="unit") 
							{
							int myLosses;
							int defAttk = (int)((calculateAttack((defender.owned), defender.getAttack())));
							myLosses = (int)((Mathf.Clamp((grootAttack(defAttk, attTypes(attacker.id), (float)(attacker.owned)) * potency(attacker.id, defender.id) * getCasualtyMod(attacker.id, defender.id)), 0, attacker.owned)));
							applyLosses(attacker, myLosses);
							myLosses = (int)((Mathf.Clamp((grootAttack(attAttk, attTypes(defender.id), (defender.owned)) * potency(defender.id, attacker.id) * getCasualtyMod(defender.id, attacker.id)), 0, defender.owned)));
							applyLosses(defender, myLosses);
							
							}
						} );
					
					}
				} );
			
			}
		
		}
	
	
	/// <summary>
	/// Ends the battle scene: clears AsyncRaid, fades out the battle audio, hides the raid panel,
	/// zooms the backdrop back to scale 1 and saves RaidInProgress as false. The raiding fields are
	/// left as they are, and the callers reset them where needed.
	/// </summary>
	public virtual void RaidFinished ()
		{
		AsyncRaid = false;
		AudioBattleEnded.Play();
		StartCoroutine((FadeOutBattle()));
		ConquestRaidMenu.SetActive(false);
		StopCoroutine("BackdropZoom");
		StartCoroutine("BackdropZoom", 1f);
		StopCoroutine("ConquestPaneSlide");
		StartCoroutine("ConquestPaneSlide");
		StopCoroutine("BackdropSlide");
		StartCoroutine("BackdropSlide");
		Saver.Set("RaidInProgress", false);
		Saver.Save();
		
		}
	
	
	/// <summary>
	/// Waits two seconds, then restores full text opacity and makes the plunder button clickable.
	/// </summary>
	public virtual IEnumerator ActivatePlunderButton ()
		{
		yield return new WaitForSeconds(2);
		ConquestPlunderText.color = (new Color(ConquestPlunderText.color.r, ConquestPlunderText.color.g, ConquestPlunderText.color.b, 1f));
		ConquestPlunderButton.interactable = true;
		} 
		
	/// <summary>
	/// Returns the rounded amount of the first plunderLoot entry whose id equals Str, or "0" when
	/// none matches. plunderLoot must already have been filled by invade.
	/// </summary>
	public virtual string ConvertStringToPlunderAmount (string Str)
		{
		int H = 0;
		while ((H < raiding.plunderLoot.Length))  
			{
			if ((raiding.plunderLoot[H].id==Str))  
				{
				return Mathf.Round((float)((raiding.plunderLoot[H].Amount))).ToString();
				}
		 	H++;
			}
		return "0";
		}
	
	
	/// <summary>
	/// Starts the Plunder routine as a coroutine; plunder only hands back its enumerator.
	/// </summary>
	public virtual void PlunderButtonWasPressed ()
		{
		StartCoroutine((plunder()));
		}
	
	
	public virtual IEnumerator plunder ()
		{
		return Plunder();
	
		}
	
	/// <summary>
	/// Clears the raid flags and the enemy population. Only units whose alignment is exactly
	/// "enemy" and whose place is "party" are reset.
	/// </summary>
	public virtual void resetRaiding ()
		{
		raiding.raiding = false;
		raiding.victory = false;
		raiding.epop = 0;
		raiding.last = 0;
		foreach (CivObj it in unitData) {
			if ((((it.alignment=="enemy") && (it.place=="party")) ))  
				{
				it.reset();
				}
			}
		
		}
	
	
	/// <summary>
	/// Gives a 1% combat bonus per weaponry and per shields owned; 3 weaponry and 2 shields give
	/// 0.05.
	/// </summary>
	public virtual float calcCombatMods ()
		{
		return ((0.01f * ((civData["weaponry"].owned + civData["shields"].owned))));
		}
	
	
	/// <summary>
	/// Returns 1.5 when defender equals "cavalry" and attacker is not "wolf", and 1 otherwise. The
	/// object arguments are compared with the Boo runtime equality operator.
	/// </summary>
	public virtual float getCasualtyMod (object attacker, object defender)
		{
		return (((((RuntimeServices.EqualityOperator(defender, "cavalry")) || ((RuntimeServices.EqualityOperator(defender, "cavalry")))) && (!RuntimeServices.EqualityOperator(attacker, "wolf")))) ? 1.5f : 1);
		}
	
	
	/// <summary>
	/// Restarts the stampede loop at a random point in its first five seconds and raises its volume
	/// from 0.055 to 0.55. t climbs 0.2 per second from 0.1, so the ramp takes 4.5 seconds.
	/// </summary>
	public virtual IEnumerator FadeInStampede ()
		{
		AudioStampede.Stop();
		AudioStampede.time = UnityEngine.Random.Range(0f, 5f);
		AudioStampede.Play();
		float t = 0.1f;
		while ((t<1)) 
			{
			AudioStampede.volume = t * 0.55f;
			yield return null;
			t += (Time.deltaTime * 0.2f);
			}
	
		}
	
	
	/// <summary>
	/// After a 2.5-second pause, lowers the stampede from 0.55 to silence over five seconds and
	/// then stops it.
	/// </summary>
	public virtual IEnumerator FadeOutStampede ()
		{
		yield return new WaitForSeconds(2.5f);
		float t = 0;
		while ((t<1))  
			{
			AudioStampede.volume = (1 - t) * 0.55f;
			yield return null;
			t += (Time.deltaTime * 0.2f);
			}
		
		AudioStampede.Stop();
		
		}
	
	
	/// <summary>
	/// Uses the same ramp as the stampede, but starts at a random point in the first ten seconds
	/// and rises to full volume.
	/// </summary>
	public virtual IEnumerator FadeInBattle ()
		{
		AudioBattle.Stop();
		AudioBattle.time = UnityEngine.Random.Range(0f, 10f);
		AudioBattle.Play();
		float t = 0.1f;
		while ((t<1)) 
			{
			AudioBattle.volume = t;
			yield return null;
			t += Time.deltaTime * 0.2f;
			}
	
		}
	
	
	/// <summary>
	/// Fades the battle audio from full volume to 0 over about one second, then stops it.
	/// </summary>
	public virtual IEnumerator FadeOutBattle ()
		{
		float t = 0;
		while ((t < 1))  
			{
			AudioBattle.volume = (1 - t) * 1;
			yield return null;
			t += Time.deltaTime * 1;
			}
		
		AudioBattle.Stop();
		}
	
	
	/// <summary>
	/// Hands back the IdleGenerator enumerator, so the sprite movement can be started and stopped
	/// by name as a coroutine.
	/// </summary>
	public virtual IEnumerator MoveSprites ()
		{
		return new IdleGenerator(this).GetEnumerator();
	
		}
	
	/// <summary>
	/// Fades out backdrop sprites so that each side shows no more figures than it still owns. It is
	/// skipped when no raid is active or the raid is already won.
	/// </summary>
	public virtual void KillSprites ()
		{
		if ((((!(raiding.raiding)) || (raiding.victory))) )  return;
		int your_amount = 0;
		int their_amount = 0;
		RectTransform[] rectT = null;
		int your_owned = 0;
		int their_owned = 0;
		// Passes 0–3 select soldiers, archers, knights and dragons, each with the matching player
		// and enemy counts.
		for (int i = 0; i < 4; i += 1)
			{
			if ((i==0)) 
				{
				your_amount = YourSoldierSprites;
				their_amount = TheirSoldierSprites;
				rectT = BackdropUnitSoldiers;
				your_owned = (int)((civData["soldier"].owned));
				their_owned = (int)((civData["esoldier"].owned));
				}
			else
				{
				if ((i==1)) 
					{
					your_amount = YourArcherSprites;
					their_amount = TheirArcherSprites;
					rectT = BackdropUnitArchers;
					your_owned = (int)((civData["archer"].owned));
					their_owned = (int)((civData["earcher"].owned));
					}
				else
					{
					if ((i==2)) 
						{
						your_amount = YourKnightSprites;
						their_amount = TheirKnightSprites;
						rectT = BackdropUnitKnights;
						your_owned = (int)((civData["knight"].owned));
						their_owned = (int)((civData["eknight"].owned));
						}
					else
						{
						your_amount = YourDragonSprites;
						their_amount = TheirDragonSprites;
						rectT = BackdropUnitDragons;
						your_owned = (int)((civData["dragon"].owned));
						their_owned = (int)((civData["edragon"].owned));
						}
					
					}
				
				}
			
			int your_alive = 0;
			int their_alive = 0;
			// A rect with positive x scale counts as the player's, and any other rect as the
			// enemy's. Once a side's count passes its owned units, each further sprite starts
			// fading: with 3 player soldiers and 5 player-facing soldier rects, the 4th and 5th
			// fade.
			for (int j = 0; j < rectT.Length; j += 1)
				{
				if ((rectT[j].transform.localScale.x>0)) 
					{
					your_alive++;
					if ((your_alive>your_owned))  StartCoroutine((KillSprite(rectT[j])));
					
					}
				else
					{
					their_alive++;
					if ((their_alive>their_owned))  StartCoroutine((KillSprite(rectT[j])));
					
					}
				
				}
			
			}
		
		}
	
	
	/// <summary>
	/// Fades the image alpha from 1 to 0 over half a second, then deactivates the object.
	/// </summary>
	public virtual IEnumerator KillSprite (RectTransform Rec)
		{
		Image Img = (Image)Rec.GetComponent(typeof(Image));
		float t = 0;
		while ((t < 1))  
			{
			float a = 1 - t;
			Img.color = (new Color(Img.color.r, Img.color.g, Img.color.b, a));
			yield return null;
			t += Time.deltaTime * 2;
			}
		
		Img.gameObject.SetActive(false);
		
		}
	
	
	/// <summary>
	/// Moves the backdrop scale toward Zoom with a Lerp of 1.5 × deltaTime per frame. It stops once
	/// the x scale is within 0.05 of Zoom and does not snap to the exact value.
	/// </summary>
	public virtual IEnumerator BackdropZoom (float Zoom)
		{
		while ((Mathf.Abs(Mathf.Abs(BackdropImagePanel.transform.localScale.x) - Mathf.Abs(Zoom)) > 0.05f))  
			{
			BackdropImagePanel.transform.localScale = Vector3.Lerp(BackdropImagePanel.transform.localScale, Vector3.one * Zoom, Time.deltaTime * 1.5f);
			yield return null;
			}
		
		}
	
	/// <summary>
	/// Sprite indices run through soldiers, archers, knights and then dragons as one sequence. With
	/// 10 soldier and 8 archer rects, indices 10 to 17 are archers.
	/// </summary>
	public virtual bool SpriteIsArcher (int Index)
		{
		return (((Index>=(BackdropUnitSoldiers.Length)) && (Index<((BackdropUnitSoldiers.Length + BackdropUnitArchers.Length))) ));
		}
	
	
	/// <summary>
	/// Returns true for every index past the soldier, archer and knight rects; there is no upper
	/// bound.
	/// </summary>
	public virtual bool SpriteIsDragon (int Index)
		{
		return (Index >= ((BackdropUnitSoldiers.Length + BackdropUnitArchers.Length + BackdropUnitKnights.Length)));
		}
	
	
	/// <summary>
	/// Hands back the DustSpawnRoutine enumerator for use as a coroutine.
	/// </summary>
	public virtual IEnumerator SpawnDust ()
		{
		return new DustSpawnRoutine(this).GetEnumerator();
	
		}
	
	
	/// <summary>
	/// Animates dust puff Index for about one second. It starts near x −30 to 15 and y 34 to 74,
	/// and grows from 40 to 240 units times a random 1 to 1.25. It drifts faster as t rises, spins
	/// more slowly, and is hidden at the end.
	/// </summary>
	public virtual IEnumerator MoveDust (int Index)
		{
		BackdropDustRects[Index].gameObject.SetActive(true);
		BackdropDustRects[Index].anchoredPosition = new Vector2((UnityEngine.Random.Range(-1f, 0.5f) * 30f), (54 + UnityEngine.Random.Range(-1f, 1f) * 20));
		Vector2 RandomMove = new Vector2(UnityEngine.Random.Range(-4f, 4f), UnityEngine.Random.Range(-1f, 2f));
		float RandomSize = UnityEngine.Random.Range(1, 1.25f);
		float StartingRot = UnityEngine.Random.Range(0f, 360f);
		float RandomRot = UnityEngine.Random.Range(-1f, 1f);
		float t = 0;
		while ((t<1))  
			{
			{
				BackdropDustRects[Index].sizeDelta = Vector2.one * 200f * (t + 0.2f) * RandomSize;
				// The alpha rises quickly during the first half and falls from 1 to 0 during the
				// second.
				if ((t<0.5f)) 
					{
					float a = Mathf.Lerp(0, 4, t * 2);
					BackdropDustImages[Index].color = (new Color(BackdropDustImages[Index].color.r, BackdropDustImages[Index].color.g, BackdropDustImages[Index].color.b, a));
					}
				else
					{
					float a = Mathf.Lerp(1, 0, (t * 2) - 1);
					BackdropDustImages[Index].color = (new Color(BackdropDustImages[Index].color.r, BackdropDustImages[Index].color.g, BackdropDustImages[Index].color.b, a));
					}
				
				BackdropDustRects[Index].anchoredPosition = BackdropDustRects[Index].anchoredPosition + (RandomMove * Time.deltaTime * 80f *t);
				StartingRot += RandomRot * Time.deltaTime * 200f * (1 - t);
				BackdropDustRects[Index].transform.localRotation = Quaternion.Euler(new Vector3(0, 0, StartingRot));
				yield return null;
			}
			// t advances outside the inner block, once per frame after the yield.
			t += Time.deltaTime;
			}
	
		BackdropDustRects[Index].gameObject.SetActive(false);
		}
	
	
	/// <summary>
	/// Adds delta to Happiness only while population plus zombies is above zero, then bounds the
	/// result. Above 1.5 it becomes 1.5, or 1.6 when philosophy is owned, and below 0.5 it becomes
	/// 0.5. With philosophy, 1.45 + 0.1 gives 1.6.
	/// </summary>
	public virtual void mood (float delta)
		{
		if (((population.current + Zombies)>0)) 
			{
			
			Happiness += delta;
			if ((Happiness > (1 + 0.5f * 1)))  
				{
				if ((civData["philosophy"].owned==0))
					{
					Happiness = 1 + 0.5f * 1;
					}
				else
					{
					Happiness = 1 + 0.6f * 1;
					}
				}
			else
				if ((Happiness < (1 - 0.5f * 1)))
					{
					Happiness = 1 - 0.5f * 1;
					}
			
			Happiness = Mathf.Clamp(Happiness, 0.4f, 999999);
			UpdateHappiness();
			}
		}
	
	/// <summary>
	/// Starts building only when no wonder is under way and none is completed; otherwise nothing
	/// changes.
	/// </summary>
	public virtual void startWonder ()
		{
		if ((!(wonder.completed) && (!(wonder.building))) )  
			{
			wonder.building = true;
			
			UpdateWonder();
			
		}
	
		}
	
	/// <summary>
	/// Records a finished wonder by adding one to the counter for material. Any other string adds
	/// nothing but still logs in English and clears the progress and building flag.
	/// </summary>
	public virtual void wonderBonus (string material)
		{
		if (material == "food")  
			{
			wonder.food = wonder.food + 1;
		}
		else
			if (material == "wood")
				{
				wonder.wood = wonder.wood + 1;
				}
			else
				if (material == "stone")
					{
					wonder.stone = wonder.stone + 1;
					}
				else
					if (material == "skins")
						{
						wonder.skins = wonder.skins + 1;
						}
					else
						if (material == "herbs")
							{
							wonder.herbs = wonder.herbs + 1;
							}
						else
							if (material == "ore")
								{
								wonder.ore = wonder.ore + 1;
								}
							else
								if (material == "leather")
									{
									wonder.leather = wonder.leather + 1;
									}
								else
									if (material == "metal")
										{
										wonder.metal = wonder.metal + 1;
										}
									else
										if (material == "piety")
											{
											wonder.piety = wonder.piety + 1;
											}
		
		if ((Settings.Language=="English"))  TickerLog((("You now have a permanent bonus to " + material) + " production."));
		
		wonder.progress = 0;
		wonder.building = false;
		
		UpdateWonder();
		UpdateBuildingResourceTotals();
		}
	
	
	/// <summary>
	/// Sums all nine per-material wonder counters as an int.
	/// </summary>
	public virtual int TotalWonders ()
		{
		return System.Convert.ToInt32((wonder.food + wonder.wood + wonder.stone + wonder.skins + wonder.leather + wonder.ore + wonder.metal + wonder.herbs + wonder.piety));
		}
	
	/// <summary>
	/// Returns true only when every material has at least one wonder.
	/// </summary>
	public virtual bool HaveAllWonders ()
		{
		return (wonder.food > 0) && (wonder.wood > 0) && (wonder.stone > 0) && (wonder.skins > 0) && (wonder.leather > 0) && (wonder.ore > 0) && (wonder.metal > 0) && (wonder.herbs > 0) && (wonder.piety > 0);
		}
	
	
	/// <summary>
	/// Gives a bonus fraction of 0.15 per wonder once all nine are held (1 / 6.6666665), and 0.1
	/// otherwise. Two food wonders give 0.2, or 0.3 with all nine.
	/// </summary>
	public virtual float WonderBoost (int WonderVal)
		{
		return this.HaveAllWonders() ? WonderVal / 6.6666665f : WonderVal / 10f;
		}
	
	
	/// <summary>
	/// Shows why wonder progress is stalled. Missing labourers come first; otherwise it names the
	/// first resource under 1, in the order food, wood, stone, skins, herbs, ore, leather, piety,
	/// metal. The colour is reset on every call, but the text is written only when something is
	/// missing.
	/// </summary>
	public virtual void UpdateWonderLimited ()
		{
		WonderProgressLimit.color = AlmostWhite;
		if ((civData["labourer"].owned==0)) 
			{
			WonderProgressLimit.color = LightRed;
			if ((Settings.Language=="English"))  WonderProgressLimit.text = "(Labourers required)";
			else 
				WonderProgressLimit.text = ((("(" + Loc.L("WonderLimitation")) + ": ") + civData["labourer"].getQtyName(0)) + ")";
			
			}
		else 
			{
			String need = null;
			if ((civData["food"].owned<1)) 
				{
				need = civData["food"].getQtyName(0);
				}
			else
				if ((civData["wood"].owned<1))
					{
					need = civData["wood"].getQtyName(0);
					}
				else
					if ((civData["stone"].owned<1))
						{
						need = civData["stone"].getQtyName(0);
						}
					else
						if ((civData["skins"].owned<1))
							{
							need = civData["skins"].getQtyName(0);
							}
						else
							if ((civData["herbs"].owned<1))
								{
								need = civData["herbs"].getQtyName(0);
								}
							else
								if ((civData["ore"].owned<1))
									{
									need = civData["ore"].getQtyName(0);
									}
								else
									if ((civData["leather"].owned<1))
										{
										need = civData["leather"].getQtyName(0);
										}
									else
										if ((civData["piety"].owned<1))
											{
											need = civData["piety"].getQtyName(0);
											}
										else
											if ((civData["metal"].owned<1))
												{
												need = civData["metal"].getQtyName(0);
												}
			
			if ((!string.IsNullOrEmpty(need))) 
				{
				WonderProgressLimit.color = LightRed;
				WonderProgressLimit.text = ((("(" + Loc.L("WonderLimitation")) + " ") + need) + ")";
				}
			
			}
		
		}
	
	
	
	/// <summary>
	/// Matches the wonder panels to wonder.building and wonder.completed. It returns early unless
	/// the buildings pane is open, so on other panes nothing is updated.
	/// </summary>
	public virtual void UpdateWonder ()
		{
		if ((ActivePane!="buildings"))  return;
		WonderStartMenu.SetActive((((wonder.building==false) && (wonder.completed==false))) );
		LabourerRow.SetActive((((wonder.building==true) && (wonder.completed==false))) );
		WonderProgressText.SetActive(LabourerRow.active);
		WonderProgressBar.SetActive(LabourerRow.active);
		if (((wonder.building && (wonder.completed==false)) )) 
			{
			UnemployedWonderValue.gameObject.transform.parent.gameObject.SetActive(true);
			// progress runs from 0 to 100, so a value of 50 fills half the bar.
			float raw = ((float)(wonder.progress)) / 100f;
			Vector3 scale = WonderBarFill.localScale;
			scale.x = raw;
			WonderBarFill.localScale = scale;
			}
		else
			UnemployedWonderValue.gameObject.transform.parent.gameObject.SetActive(false);
		
		
		// The completed menu appears while both flags are set. It hides the choice for any
		// material that already has a wonder.
		WonderCompletedMenu.SetActive((((wonder.building==true) && wonder.completed)) );
		if (WonderCompletedMenu.activeSelf)  
			{
			if ((wonder.food>0))  WonderCompletedFood.SetActive(false);
			if ((wonder.wood>0))  WonderCompletedWood.SetActive(false);
			if ((wonder.stone>0))  WonderCompletedStone.SetActive(false);
			if ((wonder.skins>0))  WonderCompletedSkins.SetActive(false);
			if ((wonder.herbs>0))  WonderCompletedHerbs.SetActive(false);
			if ((wonder.ore>0))  WonderCompletedOre.SetActive(false);
			if ((wonder.leather>0))  WonderCompletedLeather.SetActive(false);
			if ((wonder.metal>0))  WonderCompletedMetal.SetActive(false);
			if ((wonder.piety>0))  WonderCompletedPiety.SetActive(false);
			}
		
		WonderChosenValue.gameObject.transform.parent.gameObject.SetActive((((wonder.building==false) && wonder.completed)) );
		}
	
	/// <summary>
	/// Asks for confirmation; BuildingsPrestigeConfirm receives the answer.
	/// </summary>
	public virtual void BuildingsPrestige ()
		{
		Menu.Popup("Are you sure you want to prestige?", new PopupCallback(this.BuildingsPrestigeConfirm));
		}
	
	
	/// <summary>
	/// On confirmation, resets the civilization for a new run. Every civData entry except gold, cat
	/// and crew returns to initOwned. Timers, healer cure counts and unit illness are cleared, and
	/// the run counters return to their defaults. The per-material wonder counters are not touched,
	/// so wonder bonuses carry over.
	/// </summary>
	public virtual void BuildingsPrestigeConfirm (bool Which)
		{
		if ((Which))  
			{
			foreach (string Key in civData.Keys)
					{
					CivObj Obj = civData[Key];
					if (((Obj.id != "gold") && (Obj.id != "cat")) && (Obj.id != "crew"))
						Obj.owned = Obj.initOwned;
					if ((Obj.HasTimer)) 
						{
						Obj.DurationStart = DateTime.MinValue;
						Obj.DurationTotal = 0;
						Obj.DurationQuantity = 0;
						Obj.DurationCost = 0;
						}
					
					if (Obj.id == "healer")
						{
						Obj.cureCount = 0;
						}
					
					if (Obj.type == "unit")
						{
						Obj.ill = 0;
						}
					
					}
			
			wonder.building = false;
			wonder.completed = false;
			wonder.progress = 0;
			TradeCounter = 0;
			Zombies = 0;
			AttackCounter = 0;
			OpenGraves = 0;
			Happiness = 1;
			RaidTargetMax = 0;
			SeenWonder = false;
			ChangeIncrement(1);
			ChangeBuildingCategory(0);
			// Holding all nine wonders adds one to the saved IncreasedWood before the high score
			// is written. That way this prestige counts in totalPrestiges = TotalWonders +
			// IncreasedWood.
			if ((HaveAllWonders()))  Saver.Set("IncreasedWood", (1 + Saver.GetInt("IncreasedWood")));
			
			Menus.HighScore("totalPrestiges", TotalWonders() + Saver.GetInt("IncreasedWood"));
			AddCurrency(50);
			// Every row whose object is an upgrade shows its purchase icon again.
			foreach (string RowKey in Rows.Keys)
				{
				if ((Rows[RowKey].Obj != null) && (Rows[RowKey].Obj.type == "upgrade"))
					{
					Rows[RowKey].PurchaseButtonIcon.gameObject.SetActive(true);
					}
				
				}
		
			// Clears the saved raid count for every civ size level before the game is saved.
			for (int i = 0; i < civSizes.Length; i += 1)
				Saver.Set("RaidsAtLevel" + i, 0);
			SaveGame();
			}
		
		}
	}
