/*
 * Runs several frame-by-frame routines for Game. One animates the raid backdrop: it tints, faces
 * and depth-sorts the unit sprites once, then moves them every frame from a shared Advance value
 * that rises while a raid is on and falls after it ends, starting the dust, fade and zoom routines
 * as it goes. Another spawns dust puffs at random intervals during a raid, cycling a shared slot
 * index. Another posts tower progress and applies the reply to saved values. Two ticker routines
 * move news items right: one drains Owner.AmountToScroll, the other shifts the other items when
 * one item grows wider.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class Game : MonoBehaviour {

	internal sealed partial class IdleGenerator : Boo.Lang.GenericGenerator<object> {
		internal Game Owner;
		public IdleGenerator(Game owner) {
			Owner = owner;
		}
		public override IEnumerator<object> GetEnumerator() {
			return new IdleEnumerator(Owner);
		}
		/// <summary>
		/// MoveNext switches on _state. The default case runs the setup once and falls through to
		/// the per-frame update, and state 2 resumes with the update only. It always yields, so it
		/// never ends by itself, and all working values live in these fields so they persist
		/// between frames.
		/// </summary>
		[System.Serializable] internal sealed class IdleEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator {
			internal int FriendlyCount;
			internal int EnemyCount;
			internal RectTransform[] BackdropUnits;
			internal int UnitTypeIndex;
			internal int FacingSign;
			internal Color TroopTint;
			internal int UnitIndex;
			internal Vector2[] SpriteOffsets;
			internal float[] WavePhases;
			internal int SpriteIndex;
			internal int OtherIndex;
			internal bool DustStarted;
			internal bool ZoomStarted;
			internal bool StampedeStarted;
			/// <summary>
			/// Advance is 0 at the start and rises by 0.2 per second while the raid is on. When the
			/// raid ends it jumps to 1.3 and then falls, which drives both the march in and the
			/// stampede out.
			/// </summary>
			internal float Advance;
			internal float ArcherOffset;
			internal Vector3 ScaleBuffer;
			internal Color SpriteColor;
			internal Vector2 TargetBuffer;
			internal Vector2 LeftBuffer;
			internal Vector2 RightBuffer;
			internal Vector2 DragonBuffer;
			internal Vector2 GroundBuffer;
			internal Vector2 SlideBuffer;
			internal Vector3 MirrorBuffer;
			internal Game Owner;
			
			public IdleEnumerator(Game owner) : base() {
				Owner = owner;
			}
			public override bool MoveNext() {
				switch (_state) {
				case 1:
					return false;
				case 2:
					break;
				default:
					FriendlyCount = 0;
					EnemyCount = 0;
					BackdropUnits = null;
					// Types 0 to 3 pick the friendly count, enemy count and sprite array for
					// soldiers, archers, knights and dragons in turn.
					for (UnitTypeIndex = 0; UnitTypeIndex < 4; UnitTypeIndex++) {
						if (UnitTypeIndex == 0) {
							FriendlyCount = Owner.YourSoldierSprites;
							EnemyCount = Owner.TheirSoldierSprites;
							BackdropUnits = Owner.BackdropUnitSoldiers;
						}
						else if (UnitTypeIndex == 1) {
							FriendlyCount = Owner.YourArcherSprites;
							EnemyCount = Owner.TheirArcherSprites;
							BackdropUnits = Owner.BackdropUnitArchers;
						}
						else if (UnitTypeIndex == 2) {
							FriendlyCount = Owner.YourKnightSprites;
							EnemyCount = Owner.TheirKnightSprites;
							BackdropUnits = Owner.BackdropUnitKnights;
						}
						else {
							FriendlyCount = Owner.YourDragonSprites;
							EnemyCount = Owner.TheirDragonSprites;
							BackdropUnits = Owner.BackdropUnitDragons;
						}
						FacingSign = 0;
						TroopTint = default(Color);
						// Friendly units come first and enemy units follow, and the rest are
						// hidden. For example, with 3 friendly and 2 enemy in an array of 6,
						// indices 0 to 2 face +1 with a near-white tint, 3 and 4 face -1 with a
						// reddish tint, and 5 is deactivated.
						for (UnitIndex = 0; UnitIndex < BackdropUnits.Length; UnitIndex++) {
							if (UnitIndex < FriendlyCount) {
								FacingSign = 1;
								TroopTint = new Color(UnityEngine.Random.Range(0.9f, 1f), UnityEngine.Random.Range(0.9f, 1f), UnityEngine.Random.Range(0.9f, 1f), 1f);
							}
							else if (UnitIndex < FriendlyCount + EnemyCount) {
								FacingSign = -1;
								TroopTint = new Color(UnityEngine.Random.Range(0.95f, 1f), 0.7f, 0.7f, 1f);
							}
							if (UnitIndex < FriendlyCount + EnemyCount) {
								BackdropUnits[UnitIndex].gameObject.SetActive(true);
								ScaleBuffer = BackdropUnits[UnitIndex].transform.localScale;
								// The sign of localScale.x stores the facing, and the per-frame
								// loop reads it back to choose a side.
								ScaleBuffer.x = FacingSign;
								BackdropUnits[UnitIndex].transform.localScale = ScaleBuffer;
								BackdropUnits[UnitIndex].gameObject.GetComponent<UnityEngine.UI.Image>().color = TroopTint;
							}
							else {
								BackdropUnits[UnitIndex].gameObject.SetActive(false);
							}
						}
					}
					// Each sprite gets a random x and y in [0,1). A higher y darkens it by up to
					// 15 percent, shrinks it by up to 35 percent and raises it on screen.
					// WavePhases sets its bob speed.
					SpriteOffsets = new Vector2[Owner.ConquestSpritesAll.Count];
					WavePhases = new float[Owner.ConquestSpritesAll.Count];
					for (SpriteIndex = 0; SpriteIndex < Owner.ConquestSpritesAll.Count; SpriteIndex++) {
						SpriteOffsets[SpriteIndex] = new Vector2(UnityEngine.Random.value, UnityEngine.Random.value);
						UnityEngine.UI.Image image = Owner.ConquestSpritesAll[SpriteIndex].gameObject.GetComponent<UnityEngine.UI.Image>();
						// Multiplying a Color also scales alpha, so alpha is set back to 1 just
						// after.
						image.color = image.color * (1f - SpriteOffsets[SpriteIndex].y * 0.15f);
						SpriteColor = image.color;
						SpriteColor.a = 1;
						image.color = SpriteColor;
						// For example, y = 0.5 gives (60,68) * 0.825, which is (49.5, 56.1), and a
						// dragon gets a further factor of 1.35.
						Owner.ConquestSpritesAll[SpriteIndex].sizeDelta = new Vector2(60, 68) * (1f - SpriteOffsets[SpriteIndex].y * 0.35f);
						if (Owner.SpriteIsDragon(SpriteIndex)) {
							Owner.ConquestSpritesAll[SpriteIndex].sizeDelta = Owner.ConquestSpritesAll[SpriteIndex].sizeDelta * 1.35f;
						}
						WavePhases[SpriteIndex] = UnityEngine.Random.Range(0.5f, 1f);
					}
					// A sprite with a smaller y is moved after any sprite with a larger y, so
					// nearer, lower units draw on top. This is a single pass over all pairs.
					for (SpriteIndex = 0; SpriteIndex < Owner.ConquestSpritesAll.Count; SpriteIndex++) {
						for (OtherIndex = 0; OtherIndex < Owner.ConquestSpritesAll.Count; OtherIndex++) {
							if (SpriteOffsets[SpriteIndex].y < SpriteOffsets[OtherIndex].y && Owner.ConquestSpritesAll[SpriteIndex].GetSiblingIndex() < Owner.ConquestSpritesAll[OtherIndex].GetSiblingIndex()) {
								Owner.ConquestSpritesAll[SpriteIndex].SetSiblingIndex(Owner.ConquestSpritesAll[OtherIndex].GetSiblingIndex());
							}
						}
					}
					Owner.BackdropImagePanel.transform.localScale = Vector3.one;
					DustStarted = false;
					ZoomStarted = false;
					StampedeStarted = false;
					Advance = 0f;
					break;
				}
				// TroopsEntering is cleared each frame and set again while any sprite is still
				// more than 8 scaled units from the centre.
				Owner.TroopsEntering = false;
				for (UnitIndex = 0; UnitIndex < Owner.ConquestSpritesAll.Count; UnitIndex++) {
					RectTransform sprite = Owner.ConquestSpritesAll[UnitIndex];
					if (!sprite.gameObject.activeInHierarchy) {
						continue;
					}
					if (sprite.transform.localScale.x < 0) {
						FacingSign = 1;
					}
					else {
						FacingSign = -1;
					}
					if (!Owner.raiding.raiding || Owner.raiding.victory) {
						FacingSign *= -1;
					}
					ArcherOffset = 0;
					// The factor (1 + x*0.3 - Advance) reaches 0 at the centre. For example, with
					// a canvas width of 800, y = 0.5, x = 0.5 and Advance = 0, the result is (400
					// + 100) * 1.15 = 575, or -575 on the left. At Advance = 1.15 it is 0, and the
					// clamps below stop a sprite from crossing the centre when Advance goes past
					// that.
					TargetBuffer = sprite.anchoredPosition;
					TargetBuffer.x = (Owner.TheCanvasRect.sizeDelta.x / 2 + (1f - SpriteOffsets[UnitIndex].y * 1f) * 200) * (1f + SpriteOffsets[UnitIndex].x * 0.3f - Advance) * FacingSign + FacingSign * ArcherOffset;
					sprite.anchoredPosition = TargetBuffer;
					if (FacingSign == -1) {
						LeftBuffer = sprite.anchoredPosition;
						LeftBuffer.x = Mathf.Clamp(sprite.anchoredPosition.x, -99999, 0);
						sprite.anchoredPosition = LeftBuffer;
					}
					else {
						RightBuffer = sprite.anchoredPosition;
						RightBuffer.x = Mathf.Clamp(sprite.anchoredPosition.x, 0, 99999);
						sprite.anchoredPosition = RightBuffer;
					}
					if (Owner.SpriteIsDragon(UnitIndex)) {
						// The base height comes from depth. The sine bob has an amplitude of up to
						// 10 and shrinks with depth. An extra lift of 65 fades to 0 as Advance
						// goes from 0.85 to about 1.18, because (Advance - 0.85) * 3 reaches 1
						// there.
						DragonBuffer = sprite.anchoredPosition;
						DragonBuffer.y = -2 + SpriteOffsets[UnitIndex].y * 40 + Mathf.Sin(WavePhases[UnitIndex] * Advance * 20) * 10 * (1f - SpriteOffsets[UnitIndex].y * 0.5f) + 65 * (1f - Mathf.Clamp((Advance - 0.85f) * 3, 0, 1f));
						sprite.anchoredPosition = DragonBuffer;
					}
					else {
						// Taking the absolute value of the sine makes ground units hop upward
						// only, with an amplitude of up to 5, at four times the dragons'
						// frequency.
						GroundBuffer = sprite.anchoredPosition;
						GroundBuffer.y = -16 * Owner.TheCanvas.scaleFactor + SpriteOffsets[UnitIndex].y * 48 + Mathf.Abs(Mathf.Sin(WavePhases[UnitIndex] * Advance * 80) * 5 * (1f - SpriteOffsets[UnitIndex].y * 0.5f));
						sprite.anchoredPosition = GroundBuffer;
					}
					// The first sprite to come within range of the centre starts dust and the
					// battle fade. DustStarted keeps them from starting again during this run.
					if (Mathf.Abs(sprite.anchoredPosition.x) > 8 * Owner.TheCanvas.scaleFactor) {
						Owner.TroopsEntering = true;
					}
					else if (!DustStarted) {
						DustStarted = true;
						Owner.StartCoroutine(Owner.SpawnDust());
						Owner.StartCoroutine(Owner.FadeInBattle());
					}
					// After the clamp, each sprite is pushed outward by up to 20 scaled units
					// according to its x, so the units do not all stack at the centre.
					SlideBuffer = sprite.anchoredPosition;
					SlideBuffer.x = sprite.anchoredPosition.x + Mathf.Abs(SpriteOffsets[UnitIndex].x) * FacingSign * 20 * Owner.TheCanvas.scaleFactor;
					sprite.anchoredPosition = SlideBuffer;
				}
				// The zoom starts once, when Advance passes 0.8, which is about 4 seconds at 0.2
				// per second. Any zoom already running under that name is stopped first.
				if (Advance > 0.8f && !ZoomStarted) {
					ZoomStarted = true;
					Owner.StopCoroutine("BackdropZoom");
					Owner.StartCoroutine("BackdropZoom", 1.3f);
				}
				// On the first frame after the raid ends or is won, Advance jumps to 1.3, every
				// sprite is mirrored and the fade-out starts. As Advance then falls, the factor
				// turns positive again and the sprites run back outward.
				if (Owner.raiding.raiding && !Owner.raiding.victory) {
					Advance += Time.deltaTime * 0.2f;
				}
				else {
					if (!StampedeStarted) {
						Advance = 1.3f;
						StampedeStarted = true;
						for (UnitIndex = 0; UnitIndex < Owner.ConquestSpritesAll.Count; UnitIndex++) {
							MirrorBuffer = Owner.ConquestSpritesAll[UnitIndex].transform.localScale;
							MirrorBuffer.x = Owner.ConquestSpritesAll[UnitIndex].transform.localScale.x * -1;
							Owner.ConquestSpritesAll[UnitIndex].transform.localScale = MirrorBuffer;
						}
						Owner.StartCoroutine(Owner.FadeOutStampede());
					}
					Advance -= Time.deltaTime * 0.2f;
				}
				// The routine yields once per frame and resumes at state 2.
				return YieldDefault(2);
			}
			
		}
	}
	[System.Serializable]
	internal sealed class DustSpawnRoutine : Boo.Lang.GenericGenerator<WaitForSeconds> {
		[System.Serializable]
		internal sealed class DustLoopEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator {
			internal Game Owner;
			public DustLoopEnumerator(Game owner) : base() {
				Owner = owner;
			}
			public override bool MoveNext() {
				switch (_state) {
				case 1:
					return false;
				case 2:
					// BackdropDustIndex reuses the slots in turn. For example, with 5 rects, index
					// 4 starts MoveDust(4), and the index then wraps from 5 to 0.
					Owner.StartCoroutine(Owner.MoveDust(Owner.BackdropDustIndex));
					Owner.BackdropDustIndex = Owner.BackdropDustIndex + 1;
					if (Owner.BackdropDustIndex >= Owner.BackdropDustRects.Length) {
						Owner.BackdropDustIndex = 0;
					}
					break;
				}
				if (Owner.raiding.raiding && !Owner.raiding.victory) {
					Owner.BackdropDust.SetActive(false);
					return Yield(2, new WaitForSeconds(UnityEngine.Random.Range(0.1f, 0.3f)));
				}
				YieldDefault(1);
				return false;
			}
			
		}
		internal Game Owner;
		public DustSpawnRoutine(Game owner) : base() {
			Owner = owner;
		}
		public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator() {
			return new DustLoopEnumerator(Owner);
		}
	}
	[System.Serializable]
	internal sealed class TowerSubmitIterator : Boo.Lang.GenericGenerator<WWW> {
		[System.Serializable]
		internal sealed class TowerProgressRequestEnumerator : Boo.Lang.GenericGeneratorEnumerator<WWW>, System.Collections.IEnumerator {
			internal WWWForm Form;
			internal int Progress;
			internal WWW Request;
			internal string[] ResponseParts;
			internal Game Owner;
			public TowerProgressRequestEnumerator(Game owner) : base() {
				Owner = owner;
			}
			public override bool MoveNext() {
				switch (_state) {
				case 1:
					return false;
				case 2:
					break;
				default:
					Game.Menu.LoadingDark(Loc.L("Loading"));
					Form = new WWWForm();
					Progress = 1;
					Form.AddField("DeviceID", Settings.DeviceID);
					Form.AddField("Progress", Progress.ToString());
					Form.AddField("Secret", Saver.Get("Secret"));
					// The scra field is a chain of hashes over the device ID, the stored Secret
					// and 3 * (Progress + 13), which is 42 when Progress is 1.
					Form.AddField("scra", Menus.Hash(Menus.Hash("SALT_A" + Settings.DeviceID + "SALT_B") + "SALT_C" + Menus.Hash(Saver.Get("Secret") + "SALT_D" + (3 * (Progress + 13)).ToString() + Saver.Get("Secret"))));
					Request = new WWW("https://game-server.example/System/CivTapper/CrewTower2.php", Form);
					return Yield(2, Request);
				}
				// The reply is split on colons: part 0 is a status and part 1 a new Secret. Both
				// -1 and 1 store that Secret for the next request. On 1, part 2 becomes the crew
				// tower height, progress resets to 0 and the level count rises by 1 before
				// UpdateTower and the save. Any other status shows error 107, fewer than two parts
				// show error 94, and a network error shows the try-later popup.
				if (string.IsNullOrEmpty(Request.error)) {
					ResponseParts = System.Text.RegularExpressions.Regex.Split(Request.text, ":");
					if (ResponseParts.Length >= 2) {
						if (ResponseParts[0] == "-1") {
							Game.Menu.Popup(Loc.L("Error" + ". " + Loc.L("TryLater") + "."));
							Saver.Set("Secret", ResponseParts[1]);
							Saver.Save();
						}
						else if (ResponseParts[0] == "1") {
							Game.Menu.Popup("Tower level complete!");
							Saver.Set("Secret", ResponseParts[1]);
							Saver.Set("TowerProgress", 0f);
							Saver.Set("TowerLevels", Saver.GetInt("TowerLevels") + 1);
							Saver.Set("YourCrewTowerHeight", int.Parse(ResponseParts[2]));
							Owner.UpdateTower();
							Saver.Save();
						}
						else {
							Game.Menu.Popup(Loc.L("Error") + " 107");
						}
					}
					else {
						Game.Menu.Popup(Loc.L("Error") + " 94");
					}
				}
				else {
					Game.Menu.Popup(Loc.L("Error" + ". " + Loc.L("TryLater") + "."));
				}
				Menus.LoadingMenu.SetActive(false);
				YieldDefault(1);
				return false;
			}
			
		}
		internal Game Owner;
		public TowerSubmitIterator(Game owner) : base() {
			Owner = owner;
		}
		public override System.Collections.Generic.IEnumerator<WWW> GetEnumerator() {
			return new TowerProgressRequestEnumerator(Owner);
		}
	}
	[System.Serializable]
	internal sealed class TickerSlideIterator : Boo.Lang.GenericGenerator<object> {
		[System.Serializable]
		internal sealed class TickerScrollEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator {
			internal float ScrollStep;
			internal int TickerIndex;
			internal Vector2 TickerBuffer;
			internal Game Owner;
			public TickerScrollEnumerator(Game owner) : base() {
				Owner = owner;
			}
			public override bool MoveNext() {
				if (_state == 1) {
					return false;
				}
				if (Owner.AmountToScroll > 0) {
					ScrollStep = Mathf.Clamp(Owner.AmountToScroll / 10, 1f, 14f);
					for (TickerIndex = 0; TickerIndex < Owner.TickerRects.Length; TickerIndex++) {
						if (Owner.TickerRects[TickerIndex].gameObject.active) {
							TickerBuffer = Owner.TickerRects[TickerIndex].anchoredPosition;
							TickerBuffer.x = Owner.TickerRects[TickerIndex].anchoredPosition.x + ScrollStep;
							Owner.TickerRects[TickerIndex].anchoredPosition = TickerBuffer;
						}
						if (Owner.TickerRects[TickerIndex].anchoredPosition.x > Owner.TheCanvasRect.GetComponent<RectTransform>().sizeDelta.x + 10) {
							Owner.TickerRects[TickerIndex].gameObject.SetActive(false);
						}
					}
					Owner.AmountToScroll = Owner.AmountToScroll - ScrollStep;
					if (Owner.AmountToScroll < 0) {
						Owner.AmountToScroll = 0;
					}
				}
				return YieldDefault(2);
			}
			
		}
		internal Game Owner;
		public TickerSlideIterator(Game owner) : base() {
			Owner = owner;
		}
		public override System.Collections.Generic.IEnumerator<object> GetEnumerator() {
			return new TickerScrollEnumerator(Owner);
		}
	}
	[System.Serializable]
	internal sealed class TickerExtraSlideIterator : Boo.Lang.GenericGenerator<object> {
		[System.Serializable]
		internal sealed class TickerRealignEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator {
			internal float RemainingWidth;
			internal float ShiftStep;
			internal int OtherIndex;
			internal Vector2 ShiftBuffer;
			internal int Index;
			internal float PreviousWidth;
			internal Game Owner;
			/// <summary>
			/// Each enumerator copies the index and previous width from its iterator, so every run
			/// starts from the values it was given.
			/// </summary>
			public TickerRealignEnumerator(int index, float previousWidth, Game owner) : base() {
				Index = index;
				PreviousWidth = previousWidth;
				Owner = owner;
			}
			public override bool MoveNext() {
				switch (_state) {
				case 1:
					return false;
				case 2:
					RemainingWidth = Owner.TickerRects[Index].sizeDelta.x - PreviousWidth;
					break;
				case 3:
					break;
				default:
					return YieldDefault(2);
				}
				if (RemainingWidth > 0) {
					ShiftStep = Mathf.Clamp(RemainingWidth / 10, 1f, 14f);
					for (OtherIndex = 0; OtherIndex < Owner.TickerRects.Length; OtherIndex++) {
						if (Owner.TickerRects[OtherIndex].gameObject.active && OtherIndex != Index) {
							ShiftBuffer = Owner.TickerRects[OtherIndex].anchoredPosition;
							ShiftBuffer.x = Owner.TickerRects[OtherIndex].anchoredPosition.x + ShiftStep;
							Owner.TickerRects[OtherIndex].anchoredPosition = ShiftBuffer;
						}
					}
					RemainingWidth -= ShiftStep;
					if (RemainingWidth < 0) {
						RemainingWidth = 0;
					}
					return YieldDefault(3);
				}
				YieldDefault(1);
				return false;
			}
			
		}
		internal int Index;
		internal float PreviousWidth;
		internal Game Owner;
		public TickerExtraSlideIterator(int index, float previousWidth, Game owner) : base() {
			Index = index;
			PreviousWidth = previousWidth;
			Owner = owner;
		}
		public override System.Collections.Generic.IEnumerator<object> GetEnumerator() {
			return new TickerRealignEnumerator(Index, PreviousWidth, Owner);
		}
	}
}
