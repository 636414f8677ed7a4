public partial class Game : UnityEngine.MonoBehaviour
{
	internal sealed partial class CrewCheckGenerator : Boo.Lang.GenericGenerator<UnityEngine.WWW>
	{
		internal sealed partial class CrewCheckEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.WWW>, System.Collections.IEnumerator
		{
			/// <summary>
			/// Each MoveNext call runs one phase chosen by _state. A fresh enumerator falls through
			/// the switch and sends the check. State 2 handles the reply once Unity resumes the
			/// coroutine after the yielded WWW finishes. State 1 means the work is done. The reply
			/// decides which crew screen comes next, and LeaveCrew hands control back here after
			/// clearing the saved crew.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				// State 1 is set only by YieldDefault(1), so any call after the coroutine has
				// finished returns false at once.
				case 1:
					return false;
				case 2:
					// An empty error string means the download succeeded. The body is then matched
					// against fixed reply codes before any attempt to parse it as crew data, so a
					// code such as "-1" never reaches ParseYourCrew.
					if (string.IsNullOrEmpty(CheckRequest.error))
					{
						print(CheckRequest.text);
						// The replies "0", "00" and "-2" each map to their own CrewFormatError
						// code, so each failing case can be told apart on screen.
						if (CheckRequest.text == "0")
						{
							Owner.CrewFormatError("A1");
						}
						else if (CheckRequest.text == "00")
						{
							Owner.CrewFormatError("A2");
						}
						else if (CheckRequest.text == "-2")
						{
							Owner.CrewFormatError("A3");
						}
						else if (CheckRequest.text == "-1")
						{
							// "-1" is treated as not being in a crew. The chat cursor and the
							// saved CrewID, LastTowerGoal and CrewMembers are zeroed and saved
							// before CrewUnfilled starts, so a restart does not reload the old
							// crew state.
							Owner.CrewChatLastMessageID = 0;
							Saver.Set("CrewID", 0);
							Saver.Set("LastTowerGoal", 0);
							Saver.Set("CrewMembers", 0);
							Saver.Save();
							Owner.StartCoroutine(Owner.CrewUnfilled());
						}
						else if (Owner.ParseYourCrew(CheckRequest.text))
						{
							// A body that ParseYourCrew accepts leaves the parsed crew on Game for
							// InCrew to show.
							Owner.InCrew();
						}
						else
						{
							// Code "1" covers every body that is neither a known reply code nor
							// parseable crew data.
							Owner.CrewFormatError("1");
						}
					}
					else
					{
						Owner.CrewConnectionError();
					}
					// Reached after every reply, success or not, so the enumerator always ends in
					// the finished state.
					YieldDefault(1);
					return false;
				}
				// With no owned "crew" entry in civData, both crew menus are hidden and no request
				// is made.
				if (Game.civData["crew"].owned == 0)
				{
					Owner.CrewOutMenu.SetActive(false);
					Owner.CrewInMenu.SetActive(false);
					return false;
				}
				// GameTick adds one to TimeSinceLastCrewButton each second, so a new check goes
				// out at most once per 60 ticks. A call inside that window finishes without
				// touching the menus. LeaveCrew sets the counter to 60 before starting this
				// routine so that its check is not blocked.
				if (Owner.TimeSinceLastCrewButton < 60)
				{
					YieldDefault(1);
					return false;
				}
				// The counter is reset before the request is sent, so a check that fails still
				// starts a new 60-tick wait.
				Owner.TimeSinceLastCrewButton = 0;
				// Both menus stay hidden behind the loading wheel until the reply branch moves on
				// through InCrew, CrewUnfilled or an error handler.
				Owner.CrewLoadingWheel.SetActive(true);
				Owner.CrewOutMenu.SetActive(false);
				Owner.CrewInMenu.SetActive(false);
				CheckForm = new UnityEngine.WWWForm();
				CheckForm.AddField("DeviceID", Settings.DeviceID);
				CheckRequest = new UnityEngine.WWW("https://game-server.example/System/CivTapper/CrewCheck2.php", CheckForm);
				// Yielding the WWW lets Unity resume this enumerator when the download finishes,
				// and state 2 makes that resume enter the reply branch.
				return Yield(2, CheckRequest);
			}
		}
	}

	/// <summary>
	/// Coroutine that fetches the crews open for joining. Each GetEnumerator call gives a fresh
	/// enumerator bound to the same Game.
	/// </summary>
	[System.Serializable]
	internal sealed class CrewUnfilledGenerator : Boo.Lang.GenericGenerator<UnityEngine.WWW>
	{
		internal Game Owner;

		public CrewUnfilledGenerator(Game owner)
		{
			Owner = owner;
		}

		public override System.Collections.Generic.IEnumerator<UnityEngine.WWW> GetEnumerator()
		{
			return new CrewUnfilledEnumerator(Owner);
		}

		[System.Serializable]
		internal sealed class CrewUnfilledEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.WWW>, System.Collections.IEnumerator
		{
			/// <summary>
			/// Kept as a field because the request is created in one MoveNext call and read in the
			/// next.
			/// </summary>
			internal UnityEngine.WWW UnfilledRequest;

			internal Game Owner;

			public CrewUnfilledEnumerator(Game owner)
			{
				Owner = owner;
			}

			/// <summary>
			/// A fresh enumerator sends a plain GET without form fields. State 2 then hands the
			/// reply to ParseUnfilled, which fills ParsedUnfilledCrew.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					if (string.IsNullOrEmpty(UnfilledRequest.error))
					{
						print("CrewUnfilled(): " + UnfilledRequest.text);
						// When the list parses, both search buttons are disabled and the input is
						// cleared. A later JoinCrew therefore sends an empty invite code unless
						// the player types one.
						if (Owner.ParseUnfilled(UnfilledRequest.text))
						{
							Owner.CrewSearchButton.interactable = false;
							Owner.CrewSearchCancelButton.interactable = false;
							Owner.CrewSearchInput.text = string.Empty;
							Owner.ListJoinableCrews(Owner.ParsedUnfilledCrew, false);
						}
						else
						{
							// Format code "0" is used for a reply that ParseUnfilled rejects.
							Owner.CrewFormatError("0");
						}
					}
					else
					{
						Owner.CrewConnectionError();
					}
					YieldDefault(1);
					return false;
				}
				UnfilledRequest = new UnityEngine.WWW("https://game-server.example/System/CivTapper/CrewUnfilled2.php");
				return Yield(2, UnfilledRequest);
			}
		}
	}

	[System.Serializable]
	internal sealed class SearchCrewGenerator : Boo.Lang.GenericGenerator<UnityEngine.WWW>
	{
		internal Game Owner;

		public SearchCrewGenerator(Game owner)
		{
			Owner = owner;
		}

		public override System.Collections.Generic.IEnumerator<UnityEngine.WWW> GetEnumerator()
		{
			return new SearchCrewEnumerator(Owner);
		}

		[System.Serializable]
		internal sealed class SearchCrewEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.WWW>, System.Collections.IEnumerator
		{
			internal string SearchCode;

			internal UnityEngine.WWWForm SearchForm;

			internal UnityEngine.WWW SearchRequest;

			internal Game Owner;

			public SearchCrewEnumerator(Game owner)
			{
				Owner = owner;
			}

			/// <summary>
			/// Looks up crews by the invite code typed in CrewSearchInput. The code is read once
			/// when the request is built, so edits made while it is in flight do not change the
			/// search.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					if (string.IsNullOrEmpty(SearchRequest.error))
					{
						// "0" means no crew matched. After the popup, the list falls back to
						// UnfilledCrews with the same false flag that the unfilled listing uses.
						if (SearchRequest.text == "0")
						{
							Game.Menu.Popup(Loc.L("NoCode"));
							Owner.CrewSearchButton.interactable = false;
							Owner.ListJoinableCrews(Owner.UnfilledCrews, false);
						}
						else if (Owner.ParseUnfilled(SearchRequest.text))
						{
							// A matching result is listed with the flag set to true, where the
							// unfilled and no-match paths pass false.
							Owner.CrewSearchButton.interactable = false;
							Owner.ListJoinableCrews(Owner.ParsedUnfilledCrew, true);
						}
						else
						{
							// Code "2" is used for a reply that is neither "0" nor parseable.
							Owner.CrewFormatError("2");
						}
					}
					else
					{
						Owner.CrewConnectionError();
					}
					YieldDefault(1);
					return false;
				}
				// The search button is disabled for the whole round trip, and none of the reply
				// branches enables it again.
				Owner.CrewOutMenu.SetActive(false);
				Owner.CrewLoadingWheel.SetActive(true);
				Owner.CrewSearchButton.interactable = false;
				SearchCode = Owner.CrewSearchInput.text;
				print("SearchCrew(): " + SearchCode);
				SearchForm = new UnityEngine.WWWForm();
				SearchForm.AddField("InviteCode", SearchCode);
				SearchRequest = new UnityEngine.WWW("https://game-server.example/System/CivTapper/CrewSearch2.php", SearchForm);
				return Yield(2, SearchRequest);
			}
		}
	}

	[System.Serializable]
	internal sealed class RefreshJoinRowsGenerator : Boo.Lang.GenericGenerator<object>
	{
		internal Game Owner;

		public RefreshJoinRowsGenerator(Game owner)
		{
			Owner = owner;
		}

		public override System.Collections.Generic.IEnumerator<object> GetEnumerator()
		{
			return new RefreshJoinRowsEnumerator(Owner);
		}

		[System.Serializable]
		internal sealed class RefreshJoinRowsEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator
		{
			/// <summary>
			/// RowTops holds the title rect of each join row and RowTops2 a second copy used when
			/// the title scrolls. RowScrolls marks which rows scroll.
			/// </summary>
			internal UnityEngine.RectTransform[] RowTops;

			internal UnityEngine.RectTransform[] RowTops2;

			internal bool[] RowScrolls;

			internal int index;

			internal UnityEngine.Vector2 topPosition;

			internal UnityEngine.Vector2 copyPosition;

			internal UnityEngine.Vector2 scrollTopPosition;

			internal UnityEngine.Vector2 scrollCopyPosition;

			internal UnityEngine.Vector2 shiftedTopPosition;

			internal UnityEngine.Vector2 shiftedCopyPosition;

			internal UnityEngine.Vector2 wrapTopPosition;

			internal UnityEngine.Vector2 wrapCopyPosition;

			internal Game Owner;

			public RefreshJoinRowsEnumerator(Game owner)
			{
				Owner = owner;
			}

			/// <summary>
			/// Runs once per frame until stopped from outside. A fresh enumerator first yields once
			/// to wait a frame. State 2 then lays out the rows one time. Every later frame resumes
			/// in state 3, which skips the layout and only advances the scrolling titles before
			/// yielding again.
			/// </summary>
			public override bool MoveNext()
			{
				float rowWidth;
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					RowTops = new UnityEngine.RectTransform[Owner.JoinCrewTops.Length];
					RowTops2 = new UnityEngine.RectTransform[Owner.JoinCrewTops.Length];
					RowScrolls = new bool[Owner.JoinCrewTops.Length];
					index = 0;
					// The loop stops at the shorter of the row array and ListedCrews. Rows past
					// the listed crews keep null transforms and a false RowScrolls entry, which
					// the scroll loop skips.
					while (index < RowTops.Length && index < Owner.ListedCrews.Count)
					{
						RowTops[index] = Owner.JoinCrewTops[index].gameObject.GetComponent<UnityEngine.RectTransform>();
						RowTops2[index] = Owner.JoinCrewTops2[index].gameObject.GetComponent<UnityEngine.RectTransform>();
						// The available width is the sum of the row, purchase-center and
						// message-mask widths.
						rowWidth = Owner.CrewJoinRow.GetComponent<UnityEngine.RectTransform>().sizeDelta.x + Owner.CrewJoinPurchaseCenter.sizeDelta.x + Owner.CrewJoinPurchaseCenterMessageMask.sizeDelta.x;
						// A title narrower than the width minus 70 is centred and does not scroll.
						// Example: width 600 and title 400 gives 400 < 530, so x becomes 300 - 200
						// = 100. The copy is parked at x 9999, out of view.
						if (!(RowTops[index].sizeDelta.x >= rowWidth - 70))
						{
							RowScrolls[index] = false;
							topPosition = RowTops[index].anchoredPosition;
							topPosition.x = rowWidth / 2 - RowTops[index].sizeDelta.x / 2;
							RowTops[index].anchoredPosition = topPosition;
							copyPosition = RowTops2[index].anchoredPosition;
							copyPosition.x = 9999;
							RowTops2[index].anchoredPosition = copyPosition;
						}
						else
						{
							// A wide title starts at x 100, with its copy one title width plus a
							// 60 gap behind it. A 700-wide title puts the copy at 100 + 700 + 60 =
							// 860.
							RowScrolls[index] = true;
							scrollTopPosition = RowTops[index].anchoredPosition;
							scrollTopPosition.x = 100;
							RowTops[index].anchoredPosition = scrollTopPosition;
							scrollCopyPosition = RowTops2[index].anchoredPosition;
							scrollCopyPosition.x = RowTops[index].anchoredPosition.x + RowTops[index].sizeDelta.x + 60;
							RowTops2[index].anchoredPosition = scrollCopyPosition;
						}
						index++;
					}
					break;
				case 3:
					break;
				default:
					return YieldDefault(2);
				}
				for (index = 0; index < RowTops.Length; index++)
				{
					if (!RowScrolls[index])
					{
						continue;
					}
					shiftedTopPosition = RowTops[index].anchoredPosition;
					// Both copies move left 50 units per second, scaled by frame time and the
					// canvas scale factor. At 0.02 s per frame and scale 1, that is 1 unit per
					// frame.
					shiftedTopPosition.x = RowTops[index].anchoredPosition.x - 50 * UnityEngine.Time.deltaTime * Owner.TheCanvas.scaleFactor;
					RowTops[index].anchoredPosition = shiftedTopPosition;
					shiftedCopyPosition = RowTops2[index].anchoredPosition;
					shiftedCopyPosition.x = RowTops2[index].anchoredPosition.x - 50 * UnityEngine.Time.deltaTime * Owner.TheCanvas.scaleFactor;
					RowTops2[index].anchoredPosition = shiftedCopyPosition;
					rowWidth = Owner.CrewJoinRow.GetComponent<UnityEngine.RectTransform>().sizeDelta.x + Owner.CrewJoinPurchaseCenter.sizeDelta.x + Owner.CrewJoinPurchaseCenterMessageMask.sizeDelta.x;
					// Once a title is wholly left of x 0, it jumps to whichever is further right:
					// the row width, or 60 past the other copy's end. Example: both copies are 700
					// wide, the row is 600 and the copy sits at 159. The title moves to max(600,
					// 159 + 700 + 60) = 919, so the two copies keep chasing each other.
					if (!(RowTops[index].anchoredPosition.x >= -RowTops[index].sizeDelta.x))
					{
						wrapTopPosition = RowTops[index].anchoredPosition;
						wrapTopPosition.x = UnityEngine.Mathf.Max(rowWidth, RowTops2[index].anchoredPosition.x + RowTops2[index].sizeDelta.x + 60);
						RowTops[index].anchoredPosition = wrapTopPosition;
					}
					// The copy wraps the same way, measured against the title's position after any
					// wrap above.
					if (!(RowTops2[index].anchoredPosition.x >= -RowTops2[index].sizeDelta.x))
					{
						wrapCopyPosition = RowTops2[index].anchoredPosition;
						wrapCopyPosition.x = UnityEngine.Mathf.Max(rowWidth, RowTops[index].anchoredPosition.x + RowTops[index].sizeDelta.x + 60);
						RowTops2[index].anchoredPosition = wrapCopyPosition;
					}
				}
				// State 3 makes the next frame skip the layout block and run only this scroll
				// loop.
				return YieldDefault(3);
			}
		}
	}

	/// <summary>
	/// Holds the position in ListedCrews of the chosen crew. The enumerator reads that entry when
	/// it builds the request.
	/// </summary>
	[System.Serializable]
	internal sealed class JoinCrewGenerator : Boo.Lang.GenericGenerator<UnityEngine.WWW>
	{
		internal int CrewIndex;

		internal Game Owner;

		public JoinCrewGenerator(int index, Game owner)
		{
			CrewIndex = index;
			Owner = owner;
		}

		public override System.Collections.Generic.IEnumerator<UnityEngine.WWW> GetEnumerator()
		{
			return new JoinCrewEnumerator(CrewIndex, Owner);
		}

		[System.Serializable]
		internal sealed class JoinCrewEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.WWW>, System.Collections.IEnumerator
		{
			internal string CrewIdText;

			internal string PlayerNameEscaped;

			internal string InviteCodeText;

			internal UnityEngine.WWWForm JoinForm;

			internal UnityEngine.WWW JoinRequest;

			internal int CrewIndex;

			internal Game Owner;

			public JoinCrewEnumerator(int index, Game owner)
			{
				CrewIndex = index;
				Owner = owner;
			}

			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					if (string.IsNullOrEmpty(JoinRequest.error))
					{
						print(JoinRequest.text);
						// "-1" gets format code 3. "-2" means the crew is full: the wheel is
						// hidden and the out-of-crew menu is shown again so another crew can be
						// picked.
						if (JoinRequest.text == "-1")
						{
							Owner.CrewFormatError("3");
						}
						else if (JoinRequest.text == "-2")
						{
							Game.Menu.Popup("This clan is full");
							Owner.CrewLoadingWheel.SetActive(false);
							Owner.CrewOutMenu.SetActive(true);
						}
						else if (Owner.ParseYourCrew(JoinRequest.text))
						{
							// A reply that parses as crew data puts the player straight into the
							// in-crew view.
							Owner.InCrew();
						}
						else
						{
							// Code "4" is used for any other reply.
							Owner.CrewFormatError("4");
						}
					}
					else
					{
						Owner.CrewConnectionError();
					}
					YieldDefault(1);
					return false;
				}
				Owner.CrewOutMenu.SetActive(false);
				Owner.CrewLoadingWheel.SetActive(true);
				// CrewIndex must be a valid index into ListedCrews at this point, or the indexer
				// throws before any request is sent.
				CrewIdText = Owner.ListedCrews[CrewIndex].ID.ToString();
				// Player and civ names go through Menus.NEscapeURL before being added to the form.
				PlayerNameEscaped = Menus.NEscapeURL(Menus.PlayerName);
				// The current search input is sent as the invite code. After CrewUnfilled has run,
				// it is the empty string.
				InviteCodeText = Owner.CrewSearchInput.text;
				print("JoinCrew(): " + CrewIdText);
				JoinForm = new UnityEngine.WWWForm();
				JoinForm.AddField("DeviceID", Settings.DeviceID);
				JoinForm.AddField("PlayerName", PlayerNameEscaped);
				JoinForm.AddField("CivName", Menus.NEscapeURL(Owner.CivName));
				JoinForm.AddField("CrewID", CrewIdText);
				JoinForm.AddField("InviteCode", InviteCodeText);
				JoinRequest = new UnityEngine.WWW("https://game-server.example/System/CivTapper/CrewJoin2.php", JoinForm);
				return Yield(2, JoinRequest);
			}
		}
	}

	[System.Serializable]
	internal sealed class CreateCrewGenerator : Boo.Lang.GenericGenerator<UnityEngine.WWW>
	{
		internal Game Owner;

		public CreateCrewGenerator(Game owner)
		{
			Owner = owner;
		}

		public override System.Collections.Generic.IEnumerator<UnityEngine.WWW> GetEnumerator()
		{
			return new CreateCrewEnumerator(Owner);
		}

		[System.Serializable]
		internal sealed class CreateCrewEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.WWW>, System.Collections.IEnumerator
		{
			internal string PlayerNameEscaped;

			internal int PrivacyValue;

			internal UnityEngine.WWWForm CreateForm;

			internal UnityEngine.WWW CreateRequest;

			internal Game Owner;

			public CreateCrewEnumerator(Game owner)
			{
				Owner = owner;
			}

			/// <summary>
			/// Creates a crew from the create-form fields. As with joining, a reply that
			/// ParseYourCrew accepts counts as success.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					if (string.IsNullOrEmpty(CreateRequest.error))
					{
						if (Owner.ParseYourCrew(CreateRequest.text))
						{
							Owner.InCrew();
						}
						else
						{
							// Code "5" covers any reply that is not crew data.
							Owner.CrewFormatError("5");
						}
					}
					else
					{
						Owner.CrewConnectionError();
					}
					YieldDefault(1);
					return false;
				}
				// NeedToSubtractCost is set before the request goes out, whatever the reply turns
				// out to be.
				Owner.NeedToSubtractCost = true;
				Owner.CrewOutMenu.SetActive(false);
				Owner.CrewLoadingWheel.SetActive(true);
				PlayerNameEscaped = Menus.NEscapeURL(Menus.PlayerName);
				// The privacy toggle maps to 1 when on and 0 when off.
				PrivacyValue = 0;
				if (Owner.CreateCrewPrivacy.isOn)
				{
					PrivacyValue = 1;
				}
				CreateForm = new UnityEngine.WWWForm();
				CreateForm.AddField("DeviceID", Settings.DeviceID);
				CreateForm.AddField("PlayerName", PlayerNameEscaped);
				CreateForm.AddField("CrewName", Menus.NEscapeURL(Owner.CreateCrewName.text));
				CreateForm.AddField("CivName", Menus.NEscapeURL(Owner.CivName));
				CreateForm.AddField("CrewTag", Menus.NEscapeURL(Owner.CreateCrewTag.text));
				// The icon is sent as its numeric index without escaping, while the text fields
				// are escaped.
				CreateForm.AddField("CrewIcon", Owner.CreateCrewIconIndex.ToString());
				CreateForm.AddField("CrewMotto", Menus.NEscapeURL(Owner.CreateCrewMotto.text));
				CreateForm.AddField("CrewPrivacy", PrivacyValue.ToString());
				CreateRequest = new UnityEngine.WWW("https://game-server.example/System/CivTapper/CrewCreate2.php", CreateForm);
				return Yield(2, CreateRequest);
			}
		}
	}

	[System.Serializable]
	internal sealed class LeaveCrewGenerator : Boo.Lang.GenericGenerator<UnityEngine.WWW>
	{
		internal Game Owner;

		public LeaveCrewGenerator(Game owner)
		{
			Owner = owner;
		}

		public override System.Collections.Generic.IEnumerator<UnityEngine.WWW> GetEnumerator()
		{
			return new LeaveCrewEnumerator(Owner);
		}

		[System.Serializable]
		internal sealed class LeaveCrewEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.WWW>, System.Collections.IEnumerator
		{
			internal UnityEngine.WWWForm LeaveForm;

			internal string LeaveHash;

			internal UnityEngine.WWW LeaveRequest;

			internal Game Owner;

			public LeaveCrewEnumerator(Game owner)
			{
				Owner = owner;
			}

			/// <summary>
			/// Leaves the current crew. Any reply without a transport error counts as success, and
			/// the body is not inspected.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					if (string.IsNullOrEmpty(LeaveRequest.error))
					{
						// Local crew state is cleared. The chat lists are set to null and the
						// cursor to 0, and Skulls, CrewID, LastTowerGoal and CrewMembers are
						// zeroed in Saver and on Game.
						Owner.CrewChatPlayers = null;
						Owner.CrewChatMessages = null;
						Owner.CrewChatLastMessageID = 0;
						Saver.Set("Skulls", 0);
						Saver.Set("CrewID", 0);
						Saver.Set("LastTowerGoal", 0);
						Saver.Set("CrewMembers", 0);
						Owner.CrewMembers = 0;
						// CheckCrew blocks only counter values under 60, so setting it to 60 lets
						// the check started next send its request at once.
						Owner.TimeSinceLastCrewButton = 60;
						Saver.Save();
						Owner.StartCoroutine(Owner.CheckCrew());
					}
					else
					{
						Owner.CrewConnectionError();
					}
					YieldDefault(1);
					return false;
				}
				print("CrewLeave()");
				Owner.CrewLoadingWheel.SetActive(true);
				Owner.CrewInMenu.SetActive(false);
				LeaveForm = new UnityEngine.WWWForm();
				LeaveForm.AddField("DeviceID", Settings.DeviceID);
				// The scra field carries Menus.Hash of the device ID joined with a fixed string,
				// sent alongside the device ID.
				LeaveHash = Menus.Hash(Settings.DeviceID + "LEAVE_SALT_PLACEHOLDER");
				LeaveForm.AddField("scra", LeaveHash);
				LeaveRequest = new UnityEngine.WWW("https://game-server.example/System/CivTapper/CrewLeave2.php", LeaveForm);
				return Yield(2, LeaveRequest);
			}
		}
	}

	[System.Serializable]
	internal sealed class KickCrewGenerator : Boo.Lang.GenericGenerator<UnityEngine.WWW>
	{
		/// <summary>
		/// Index into YourCrew.Members of the member to remove.
		/// </summary>
		internal int MemberIndex;

		internal Game Owner;

		public KickCrewGenerator(int index, Game owner)
		{
			MemberIndex = index;
			Owner = owner;
		}

		public override System.Collections.Generic.IEnumerator<UnityEngine.WWW> GetEnumerator()
		{
			return new KickCrewEnumerator(MemberIndex, Owner);
		}

		[System.Serializable]
		internal sealed class KickCrewEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.WWW>, System.Collections.IEnumerator
		{
			internal UnityEngine.WWWForm KickForm;

			internal string KickHash;

			internal UnityEngine.WWW KickRequest;

			internal int MemberIndex;

			internal Game Owner;

			public KickCrewEnumerator(int index, Game owner)
			{
				MemberIndex = index;
				Owner = owner;
			}

			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					if (string.IsNullOrEmpty(KickRequest.error))
					{
						// "-1" and "-2" are refusal codes shown as popups. Only a reply that
						// parses as crew data refreshes the in-crew view.
						if (KickRequest.text == "-1")
						{
							Game.Menu.Popup("You are not the admin of this clan.");
						}
						else if (KickRequest.text == "-2")
						{
							Game.Menu.Popup("Could not find player with that name in your clan.");
						}
						else if (Owner.ParseYourCrew(KickRequest.text))
						{
							Owner.InCrew();
						}
						else
						{
							Owner.CrewFormatError("6");
						}
					}
					else
					{
						Owner.CrewConnectionError();
					}
					// HideKick runs after every outcome, including transport errors, so the kick
					// controls close whatever the reply.
					Owner.HideKick();
					YieldDefault(1);
					return false;
				}
				print("KickCrew: " + MemberIndex);
				KickForm = new UnityEngine.WWWForm();
				KickForm.AddField("DeviceID", Settings.DeviceID);
				// The crew id is read from Saver rather than from YourCrew, so Saver must still
				// hold the current crew.
				KickForm.AddField("CrewID", Saver.GetInt("CrewID"));
				KickForm.AddField("MemberToKick", Menus.NEscapeURL(Owner.YourCrew.Members[MemberIndex].Name));
				// The signature nests three hashes: Hash(Hash(deviceID + first string + crewID) +
				// second string + Hash(third string + escaped name)). The name is escaped the same
				// way as in the MemberToKick field, so both carry the same text.
				KickHash = Menus.Hash(Menus.Hash(Settings.DeviceID + "KICK_SALT_1_PLACEHOLDER" + Saver.GetInt("CrewID").ToString()) + "KICK_SALT_2_PLACEHOLDER" + Menus.Hash("KICK_SALT_3_PLACEHOLDER" + Menus.NEscapeURL(Owner.YourCrew.Members[MemberIndex].Name)));
				KickForm.AddField("scra", KickHash);
				KickRequest = new UnityEngine.WWW("https://game-server.example/System/CivTapper/CrewKick2.php", KickForm);
				return Yield(2, KickRequest);
			}
		}
	}

	[System.Serializable]
	internal sealed class ChatRefreshGenerator : Boo.Lang.GenericGenerator<UnityEngine.WWW>
	{
		internal Game Owner;

		public ChatRefreshGenerator(Game owner)
		{
			Owner = owner;
		}

		public override System.Collections.Generic.IEnumerator<UnityEngine.WWW> GetEnumerator()
		{
			return new ChatRefreshEnumerator(Owner);
		}

		[System.Serializable]
		internal sealed class ChatRefreshEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.WWW>, System.Collections.IEnumerator
		{
			internal UnityEngine.WWWForm ChatForm;

			internal string ChatHash;

			internal UnityEngine.WWW ChatRequest;

			internal string[] ChatParts;

			internal int lastMessageId;

			internal Game Owner;

			public ChatRefreshEnumerator(Game owner)
			{
				Owner = owner;
			}

			/// <summary>
			/// Opens the chat panel and fetches messages only when more than 30 ticks have passed
			/// since the last fetch. GameTick counts those ticks in LastCrewChatUpdate, and
			/// ChatAutoRefresh forces a fetch by setting the counter to 9999.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					if (string.IsNullOrEmpty(ChatRequest.error))
					{
						if (Owner.CrewChatMessageObjects == null)
						{
							Owner.CrewChatMessageObjects = new System.Collections.Generic.List<UnityEngine.UI.Text>();
						}
						// The reply is split on ":", and success needs exactly four parts: "1",
						// the new last message id, the message block and a new secret. Example:
						// "1:57:abc:xyz" sets the cursor to 57, shows "abc" and saves "xyz" as
						// Secret. A colon inside the message block changes the part count, and the
						// reply then shows an error.
						ChatParts = System.Text.RegularExpressions.Regex.Split(ChatRequest.text, ":");
						lastMessageId = 0;
						if (ChatParts.Length == 4 && ChatParts[0] == "1" && int.TryParse(ChatParts[1], out lastMessageId))
						{
							Owner.CrewChatLastMessageID = lastMessageId;
							Owner.CrewShowMessages(ChatParts[2]);
							Saver.Set("Secret", ChatParts[3]);
							Saver.Save();
						}
						else if (ChatParts.Length == 2 && ChatParts[0] == "-1")
						{
							// A two-part "-1" reply shows an error but still stores the new
							// Secret.
							Game.Menu.Popup("Error");
							Saver.Set("Secret", ChatParts[1]);
							Saver.Save();
						}
						else
						{
							Game.Menu.Popup("Error");
						}
					}
					else
					{
						Game.Menu.Popup("Error");
					}
					// The in-crew menu and the wheel are restored after every outcome.
					Owner.CrewInMenu.SetActive(true);
					Owner.CrewLoadingWheel.SetActive(false);
					YieldDefault(1);
					return false;
				}
				Owner.CrewBoardsMenu.SetActive(false);
				Owner.CrewChatMenu.SetActive(true);
				// Any coroutine started under the name "ChatRefresh" is stopped first, so the
				// restart below leaves only one running.
				Owner.StopCoroutine("ChatRefresh");
				// Within 30 ticks of the last fetch, no request is made and the panel shows the
				// messages already held.
				if (Owner.LastCrewChatUpdate <= 30)
				{
					Owner.StartCoroutine("ChatRefresh");
					Owner.CrewInMenu.SetActive(true);
					Owner.CrewLoadingWheel.SetActive(false);
					YieldDefault(1);
					return false;
				}
				// The counter resets before the request, so the 30-tick wait restarts even if the
				// fetch fails.
				Owner.LastCrewChatUpdate = 0;
				Owner.CrewLoadingWheel.SetActive(true);
				// The chat lists are created on first use, and again after LeaveCrew has set them
				// to null.
				if (Owner.CrewChatPlayers == null)
				{
					Owner.CrewChatPlayers = new System.Collections.Generic.List<string>();
					Owner.CrewChatMessages = new System.Collections.Generic.List<string>();
				}
				ChatForm = new UnityEngine.WWWForm();
				ChatForm.AddField("DeviceID", Settings.DeviceID);
				ChatForm.AddField("CrewID", Saver.GetInt("CrewID").ToString());
				// LastMID carries the cursor stored from the previous reply. It is 0 after leaving
				// a crew or after a "-1" from CrewCheck.
				ChatForm.AddField("LastMID", Owner.CrewChatLastMessageID.ToString());
				print(Owner.CrewChatLastMessageID);
				// The signature is Hash(Hash(deviceID + first string) + second string + crewID).
				ChatHash = Menus.Hash(Menus.Hash(Settings.DeviceID + "CHAT_SALT_1_PLACEHOLDER") + "CHAT_SALT_2_PLACEHOLDER" + Saver.GetInt("CrewID"));
				ChatForm.AddField("scra", ChatHash);
				ChatRequest = new UnityEngine.WWW("https://game-server.example/System/CivTapper/GetMessages.php", ChatForm);
				print("tryit");
				return Yield(2, ChatRequest);
			}
		}
	}

	[System.Serializable]
	internal sealed class ChatAutoRefreshGenerator : Boo.Lang.GenericGenerator<UnityEngine.WaitForSeconds>
	{
		internal Game Owner;

		public ChatAutoRefreshGenerator(Game owner)
		{
			Owner = owner;
		}

		public override System.Collections.Generic.IEnumerator<UnityEngine.WaitForSeconds> GetEnumerator()
		{
			return new ChatAutoRefreshEnumerator(Owner);
		}

		[System.Serializable]
		internal sealed class ChatAutoRefreshEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.WaitForSeconds>, System.Collections.IEnumerator
		{
			internal Game Owner;

			public ChatAutoRefreshEnumerator(Game owner)
			{
				Owner = owner;
			}

			/// <summary>
			/// A one-shot timer. A fresh enumerator waits one frame. If the chat panel is then
			/// visible, it waits TuneChatAutoRefresh seconds, and state 3 pushes LastCrewChatUpdate
			/// past the 30-tick gate so the CheckChat it starts will fetch. If the panel is hidden
			/// when checked, it ends without a fetch.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					if (Owner.CrewChatMenu.activeInHierarchy)
					{
						return Yield(3, new UnityEngine.WaitForSeconds(Menus.Tune("TuneChatAutoRefresh")));
					}
					YieldDefault(1);
					return false;
				case 3:
					Owner.LastCrewChatUpdate = 9999;
					Owner.StartCoroutine(Owner.CheckChat());
					return false;
				}
				return YieldDefault(2);
			}
		}
	}

	[System.Serializable]
	internal sealed partial class ChatSendGenerator : Boo.Lang.GenericGenerator<UnityEngine.WWW>
	{
		internal Game Owner;

		public ChatSendGenerator(Game owner)
		{
			Owner = owner;
		}

		public override System.Collections.Generic.IEnumerator<UnityEngine.WWW> GetEnumerator()
		{
			return new ChatSendEnumerator(Owner);
		}

		[System.Serializable]
		internal sealed partial class ChatSendEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.WWW>, System.Collections.IEnumerator
		{
			internal UnityEngine.WWWForm Form;

			internal string Hash;

			internal UnityEngine.WWW Request;

			internal string[] MessageParts;

			internal int NewLastMessageId;

			internal Game Owner;

			public ChatSendEnumerator(Game owner)
			{
				Owner = owner;
			}

			/// <summary>
			/// Created on the first MoveNext and advanced on each later one, so this enumerator
			/// yields what SendCrewMessage yields.
			/// </summary>
			internal System.Collections.IEnumerator Sender;

			// Sends through SendCrewMessage, the fuller twin of this routine.
			public override bool MoveNext()
			{
				if (Sender == null)
					Sender = Owner.SendCrewMessage();
				if (!Sender.MoveNext())
					return false;
				// Values that are not WWW become null through the as cast before being yielded.
				return Yield(2, Sender.Current as UnityEngine.WWW);
			}
		}
	}
}
