/*
 * Runs the game's popups, loading overlay and fade, and thinly wraps the save store, the app
 * store, ads, game services and URL opening for the Game component on the same object. Awake must
 * run first, because it finds TheGame, sets LoadingMenu and wires the buttons that every popup
 * depends on. Show and PopupAnswer together keep one popup on screen. They use Callback, Current
 * and Waiting to decide what waits, what gets pushed aside and what is replayed next. Tunes,
 * PlayerName and LoadingMenu are static, so every instance shares them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Services;

// The menus beside Game on the scene object: popups, the loading overlay, tunes, experience,
// text helpers, and the store, ads, game services and sharing the game reaches through it.
[System.Serializable]
public class Menus : MonoBehaviour
{
	public Button PopupButton2;
	public Text PopupButton1Text;
	public Text PopupButton2Text;
	public Text PopupTitle;
	public Image PopupImage;
	public GameObject LoadingPanel;
	public Text LoadingText;
	public Text LoadingMatchText;
	public Button LoadingExitButton;
	public Image FadeImage;

	[NonSerialized] public static string PlayerName = string.Empty;
	[NonSerialized] public static Dictionary<string, float> Tunes = new Dictionary<string, float>();
	/// <summary>
	/// Copied from LoadingPanel in Awake so that static code can reach the overlay; if several
	/// instances wake, the last Awake wins.
	/// </summary>
	[NonSerialized] public static GameObject LoadingMenu;

	private Game TheGame;
	/// <summary>
	/// The handler of the question on screen. It is null while a plain message or no popup shows,
	/// and Show reads it to decide whether a new popup must wait.
	/// </summary>
	private PopupCallback Callback;
	// Popups asked for while another is open wait their turn; a question goes before information.
	private List<Action> Waiting = new List<Action>();
	/// <summary>
	/// A replay of the popup last shown, so that a question taking the screen can put the popup it
	/// hides back at the front of Waiting.
	/// </summary>
	private Action Current;

	public virtual void Awake()
	{
		TheGame = (Game)GetComponent(typeof(Game));
		LoadingMenu = LoadingPanel;
		LoadingMenu.SetActive(false);
		TheGame.PopupMenu.SetActive(false);
		TheGame.PopupButton1.onClick.AddListener(delegate { PopupAnswer(true); });
		PopupButton2.onClick.AddListener(delegate { PopupAnswer(false); });
		// The second button and the exit button both answer false, so closing a question counts as
		// its No.
		TheGame.PopupExit.onClick.AddListener(delegate { PopupAnswer(false); });
		LoadingExitButton.onClick.AddListener(delegate { LoadingMenu.SetActive(false); });
	}

	// Popups

	public virtual void Popup(string Message) { Show(string.Empty, Message, "OK", null, null, null); }

	// Shows the message after Delay seconds.
	public virtual void Popup(string Message, float Delay) { StartCoroutine(DelayedPopup(Message, Delay)); }

	public virtual void Popup(string Message, PopupCallback Answer) { Show(string.Empty, Message, "Yes", Loc.L("No"), null, Answer); }

	public virtual void Popup(string Message, string Yes, string No, PopupCallback Answer) { Show(string.Empty, Message, Yes, No, null, Answer); }

	public virtual void Popup(string Title, string Body, string Yes, string No, Sprite Icon, PopupCallback Answer) { Show(Title, Body, Yes, No, Icon, Answer); }

	private IEnumerator DelayedPopup(string Message, float Delay)
	{
		yield return new WaitForSeconds(Delay);
		Popup(Message);
	}

	private void Show(string Title, string Body, string Yes, string No, Sprite Icon, PopupCallback Answer)
	{
		// With a popup already open, a message, or any popup while a question is open, goes to the
		// end of Waiting. Only a question arriving over a plain message takes the screen at once.
		if (TheGame.PopupMenu.activeSelf)
		{
			if (Answer == null || Callback != null)
			{
				// The body is compared only with the popup on screen, so a repeat of what is
				// showing is dropped, while repeats of queued popups still queue.
				if (Body != TheGame.PopupText.text) Waiting.Add(delegate { Show(Title, Body, Yes, No, Icon, Answer); });
				return;
			}
			// For example, message A is open and question Q arrives: A's replay goes to Waiting[0]
			// and Q shows. Answering Q closes it, and PopupAnswer then replays A.
			Waiting.Insert(0, Current);
		}
		Current = delegate { Show(Title, Body, Yes, No, Icon, Answer); };
		Callback = Answer;
		TheGame.PopupMenu.SetActive(true);
		TheGame.PopupNameEntry.gameObject.SetActive(false);
		PopupTitle.text = Title;
		TheGame.PopupText.text = Body;
		PopupButton1Text.text = Yes;
		PopupButton2.gameObject.SetActive(No != null);
		PopupButton2Text.text = No ?? string.Empty;
		PopupImage.gameObject.SetActive(Icon != null);
		PopupImage.sprite = Icon;
		TheGame.PopupExit.interactable = Answer == null;
	}

	// The answer to the open popup: it closes, then its question, if any, gets the answer.
	public virtual void PopupAnswer(bool Which)
	{
		// Callback is cleared and the menu hidden before the handler runs, so a popup the handler
		// opens shows at once instead of queueing.
		PopupCallback Answer = Callback;
		Callback = null;
		TheGame.PopupMenu.SetActive(false);
		if (Answer != null) Answer(Which);
		// If the handler opened a popup, the queue waits for that one's answer; otherwise the
		// oldest waiting popup is replayed through Show.
		if (!TheGame.PopupMenu.activeSelf && Waiting.Count > 0)
		{
			Action Next = Waiting[0];
			Waiting.RemoveAt(0);
			Next();
		}
	}

	// Loading overlay

	public virtual void LoadingDark(string Message)
	{
		LoadingMenu.SetActive(true);
		LoadingText.text = Message;
		LoadingMatchText.text = string.Empty;
		LoadingExitButton.gameObject.SetActive(false);
	}

	// The overlay with an exit button: leaving it closes the overlay.
	public virtual void LoadingExit(string Message)
	{
		LoadingDark(Message);
		LoadingExitButton.gameObject.SetActive(true);
	}

	public virtual void LoadingMatchTextSet(string Message) { LoadingMatchText.text = Message; }

	/// <summary>
	/// Eases FadeImage's alpha from its current value to Target over half a second of frames,
	/// keeping its colour. The final assignment sets Target exactly, since t stops short of 0.5. At
	/// Target 0 the image is deactivated.
	/// </summary>
	public virtual IEnumerator Fade(float Target)
	{
		Color Start = FadeImage.color;
		for (float t = 0; t < 0.5f; t += Time.deltaTime)
		{
			FadeImage.color = new Color(Start.r, Start.g, Start.b, Mathf.Lerp(Start.a, Target, t / 0.5f));
			yield return null;
		}
		FadeImage.color = new Color(Start.r, Start.g, Start.b, Target);
		FadeImage.gameObject.SetActive(Target > 0);
	}

	// Tunes: the game's balance values by name.

	public static float Tune(string Name)
	{
		float Value;
		// An unknown name reads as 0, the same as a tune set to 0.
		return Tunes.TryGetValue(Name, out Value) ? Value : 0f;
	}

	// Adds a tune; a value already there stays.
	public static void TuneAdd(string Name, float Value)
	{
		if (!Tunes.ContainsKey(Name)) Tunes[Name] = Value;
	}

	// Experience: level L starts at 25*L*(L-1) points.

	private static int LevelStart(int Level) { return 25 * Level * (Level - 1); }

	/// <summary>
	/// Counts up from level 1 while the next level's start is reached. With 200 points, the starts
	/// 50 and 150 are passed and 300 is not, giving level 3; a negative total stays at level 1.
	/// </summary>
	public virtual int Level()
	{
		int Experience = Saver.GetInt("Experience");
		int L = 1;
		while (LevelStart(L + 1) <= Experience) L++;
		return L;
	}

	public virtual void AddExperience(int Change)
	{
		Saver.Set("Experience", Saver.GetInt("Experience") + Change);
	}

	// How far the player is through the current level, 0 to 1.
	public virtual float Progress()
	{
		int L = Level();
		// Each level spans 50*L points, so the divisor is never 0. For example, 200 points at
		// level 3 gives (200-150)/(300-150) = 0.33, and a negative total gives a negative value.
		return (Saver.GetInt("Experience") - LevelStart(L)) * 1f / (LevelStart(L + 1) - LevelStart(L));
	}

	// Text helpers

	public static string Hash(string Text)
	{
		// Lowercase hex of the MD5 digest of the UTF-8 bytes, always 32 characters; a null Text
		// throws.
		byte[] Digest = MD5.HashData(Encoding.UTF8.GetBytes(Text));
		StringBuilder Hex = new StringBuilder();
		foreach (byte b in Digest) Hex.Append(b.ToString("x2"));
		return Hex.ToString();
	}

	// Escapes every character but letters, digits and - _ . so that the server's separators
	// (~ , ; : ` and %) never stand in an escaped value.
	public static string NEscapeURL(string Text)
	{
		// Uri.EscapeDataString leaves ~ as it is, so it is replaced by hand. A null Text gives an
		// empty string.
		return Uri.EscapeDataString(Text ?? string.Empty).Replace("~", "%7E");
	}

	public static string NUnEscapeURL(string Text)
	{
		return Uri.UnescapeDataString(Text ?? string.Empty);
	}

	public virtual string KeyboardLetNum(string Text) { return Keep(Text, false); }

	public virtual string KeyboardLetNumSpace(string Text) { return Keep(Text, true); }

	private static string Keep(string Text, bool Spaces)
	{
		StringBuilder Kept = new StringBuilder();
		// char.IsLetterOrDigit accepts any Unicode letter or digit, so accented and non-Latin text
		// passes; a null Text throws.
		foreach (char c in Text) if (char.IsLetterOrDigit(c) || (Spaces && c == ' ')) Kept.Append(c);
		return Kept.ToString();
	}

	public static void AddButtonListener(Button TheButton, ButtonClickHandler Handler, int Index)
	{
		// Each call captures its own Index, so buttons wired in a loop each report their own
		// number.
		TheButton.onClick.AddListener(delegate { Handler(Index); });
	}

	// Store

	public static bool UnibillIsReady { get { return Store.IsReady; } }

	public virtual string PurchasableItemCost(string ID) { return Store.Price(ID); }

	public virtual void Purchase(string ID)
	{
		Store.Purchase(ID, TheGame.CompletePurchase, TheGame.UnibillPurchaseFailed);
	}

	public virtual void Rate()
	{
		Application.OpenURL("https://store.example/apps/" + App.SystemName);
		TheGame.RatedApp();
		TheGame.AddCurrency(20);
	}

	// Ads

	public virtual void FirstAd() { Ads.ShowInterstitial(); }

	public virtual void MenuReturnAd() { Ads.ShowInterstitial(); }

	public virtual bool CachedVideo() { return Ads.IsVideoCached(); }

	public virtual void RunVideo() { Ads.ShowRewardedVideo(TheGame.FinishedRewardedVideo); }

	// Game services

	public virtual void Achievement(string ID, float Percent) { GameServices.ReportAchievement(ID, Percent); }

	public static void HighScore(string Board, int Score) { GameServices.ReportScore(Board, Score); }

	// Counts one more on a board and reports the count.
	public static void Score(string Board)
	{
		// The count is saved under "Score" plus the board name and rises by 1 per call; the new
		// total is then reported as the board's score.
		Saver.Set("Score" + Board, Saver.GetInt("Score" + Board) + 1);
		HighScore(Board, Saver.GetInt("Score" + Board));
	}

	public virtual void ShowLeaderboards() { GameServices.ShowLeaderboards(); }

	// Sharing

	public static string GenerateAllLinks() { return "https://clan-server.example/" + App.EvbebexURL + "/\n"; }

	public static void SendEmail(string Subject, string Body)
	{
		Application.OpenURL("mailto:?subject=" + NEscapeURL(Subject) + "&body=" + NEscapeURL(Body));
	}

	public static void SendText(string Message) { Application.OpenURL("sms:?body=" + NEscapeURL(Message)); }

	public virtual void ShareTwitter(string Message) { Application.OpenURL("https://twitter.com/intent/tweet?text=" + NEscapeURL(Message)); }

	public virtual void ShareFacebook(string Link) { Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=" + NEscapeURL(Link)); }
}
