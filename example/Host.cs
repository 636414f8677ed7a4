// The host's part of the game: what a Unity player and its loaded scene do. It builds the scene
// object with Game and Menus, fills their serialized fields with blank objects as a loaded scene
// would, sets what the device gives, calls Awake and Start, runs frames, and turns each typed
// command into what a player's tap does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Host
{
	// Frame length of simulated time.
	public const float Step = 0.1f;

	// Arrays the scene holds, by the code's highest index; others get three elements.
	static readonly Dictionary<string, int> ArraySizes = new Dictionary<string, int> {
		{ "TradeIAPImages", 5 }, { "BuildingsCategoryTabs", 6 }, { "CrewInCategoryTabs", 5 }, { "CrewOutCategoryTabs", 2 },
		{ "PopulationCategoryTabs", 2 }, { "ConquestRaidImages", 12 }, { "CrewIcons", 8 } };

	// Containers whose children the code walks.
	static readonly string[] Containers = { "PlusesMenu", "TickerMenu", "CrewKickMenu" };

	// Objects the scene holds inside one whose name doesn't begin theirs (by name prefix): the clan
	// pane's menus, the trader's parts in its row, the row in the trade pane.
	static readonly Dictionary<string, string> Inside = new Dictionary<string, string> {
		{ "CrewOutMenu", "CrewPane" }, { "CrewInMenu", "CrewPane" }, { "CrewLoadingWheel", "CrewPane" }, { "CrewJoinMenu", "CrewOutMenu" },
		{ "CrewCreateMenu", "CrewOutMenu" }, { "MyCrewMenu", "CrewInMenu" }, { "CrewBoardsMenu", "CrewInMenu" }, { "CrewChatMenu", "CrewInMenu" },
		{ "CrewBoardsConquestEnds", "CrewBoardsConquestBanner" }, { "CrewBoardsTowerEnds", "CrewBoardsTowerBanner" },
		{ "TradeTrader", "TradeTraderPurchaseRow" }, { "TradeTraderPurchaseRow", "TradePanePanel" } };

	public Game Game;
	public Menus Menu;
	readonly TextWriter Out;
	readonly GameObject Canvas = new GameObject("Canvas");
	readonly Dictionary<string, GameObject> Objects = new Dictionary<string, GameObject>();
	List<string> LastLog = new List<string>();
	string LastPopup = string.Empty;

	Host(TextWriter output) { Out = output; }

	// Loads the scene and starts the game, as a player's launch does.
	public static Host Load(string language, TextWriter output)
	{
		Engine.Reset();
		PlayerPrefs.Reload();
		Settings.Language = language;
		if (!PlayerPrefs.HasKey("DeviceID"))
		{
			PlayerPrefs.SetString("DeviceID", Guid.NewGuid().ToString("N"));
			PlayerPrefs.Save();
		}
		Settings.DeviceID = PlayerPrefs.GetString("DeviceID");
		Host host = new Host(output);
		GameObject scene = new GameObject("Game");
		host.Game = scene.AddComponent<Game>();
		host.Menu = scene.AddComponent<Menus>();
		host.Fill(host.Game);
		host.Fill(host.Menu);
		host.Nest();
		host.Call(host.Menu, "Awake");
		host.Call(host.Game, "Start");
		Engine.Step(Step);
		host.Report();
		return host;
	}

	void Call(MonoBehaviour behaviour, string name)
	{
		MethodInfo m = behaviour.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
		if (m == null) return;
		object result = m.Invoke(behaviour, null);
		if (result is IEnumerator) behaviour.StartCoroutine((IEnumerator)result);
	}

	// Every serialized field that is null gets a blank object of its type, named after the field.
	void Fill(MonoBehaviour behaviour)
	{
		foreach (FieldInfo f in behaviour.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			if (f.GetCustomAttribute<NonSerializedAttribute>() != null || f.GetValue(behaviour) != null) continue;
			Type t = f.FieldType;
			if (t.IsArray)
			{
				int n;
				if (!ArraySizes.TryGetValue(f.Name, out n)) n = 3;
				Array a = Array.CreateInstance(t.GetElementType(), n);
				for (int i = 0; i < n; i++) a.SetValue(Blank(t.GetElementType(), f.Name + i), i);
				f.SetValue(behaviour, a);
			}
			else if (t == typeof(string)) f.SetValue(behaviour, string.Empty);
			else f.SetValue(behaviour, Blank(t, f.Name));
		}
	}

	object Blank(Type t, string name)
	{
		if (t == typeof(Sprite) || t == typeof(AudioClip))
		{
			UnityEngine.Object o = (UnityEngine.Object)Activator.CreateInstance(t);
			o.name = name;
			return o;
		}
		if (t != typeof(GameObject) && !typeof(Component).IsAssignableFrom(t)) return null;
		// Each object stands in its own holder, so that the code may hide its parent.
		GameObject holder = new GameObject(name + "Holder");
		holder.transform.parent = Canvas.transform;
		GameObject go = new GameObject(name);
		go.transform.parent = holder.transform;
		if (Array.IndexOf(Containers, name) >= 0)
			for (int i = 0; i < 5; i++)
			{
				GameObject child = new GameObject(name + "Child" + i);
				child.transform.parent = go.transform;
				new GameObject("Text").transform.parent = child.transform;
			}
		Objects[name] = go;
		if (t == typeof(GameObject)) return go;
		return go.GetComponent(t);
	}

	// As in the scene, an object stands inside the GameObject whose name begins its own
	// (BuildingsPanePanel inside BuildingsPane, PopupText inside PopupMenu), so hiding a pane or a
	// menu hides what is in it; the pane's tab button and notification stand outside.
	void Nest()
	{
		foreach (KeyValuePair<string, GameObject> o in Objects)
		{
			if (o.Key.EndsWith("PaneButton") || o.Key.EndsWith("Notification")) continue;
			string parent = null, prefix = null;
			foreach (string p in Objects.Keys)
			{
				string k = p.EndsWith("Menu") && p.Length > 8 ? p.Substring(0, p.Length - 4) : p;
				if (p != o.Key && o.Key.StartsWith(k) && (prefix == null || k.Length > prefix.Length) && Field(p) is GameObject) { parent = p; prefix = k; }
			}
			foreach (KeyValuePair<string, string> i in Inside) if (o.Key.StartsWith(i.Key) && o.Key != i.Value) parent = i.Value;
			if (parent != null) o.Value.transform.parent.parent = Objects[parent].transform;
		}
	}

	// Runs one command line; prints what a player would see change.
	public void Command(string line)
	{
		string[] parts = line.Trim().Split(new[] { ' ' }, 2);
		string verb = parts[0];
		string arg = parts.Length > 1 ? parts[1].Trim() : null;
		try
		{
			if (verb == "") return;
			else if (verb == "wait") Wait(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture));
			else if (verb == "show") Show();
			else if (verb == "yes") Tap(Game.PopupButton1);
			else if (verb == "no") Tap(Menu.PopupButton2);
			else if (verb == "type") TypeText(arg ?? string.Empty);
			else if (verb == "click") Click(arg);
			else if (verb == "plus" || verb == "minus") Row(verb, arg);
			else Invoke(verb, arg);
		}
		catch (Exception e)
		{
			Out.WriteLine("! " + (e is TargetInvocationException ? e.InnerException : e).Message);
		}
		Report();
	}

	// Runs frames for that many seconds; a popup that opens on the way is printed.
	void Wait(float seconds)
	{
		for (float t = 0; t < seconds - Step / 2; t += Step)
		{
			Engine.Step(Step);
			ReportPopup();
		}
	}

	// A tap: the focus leaves the input, a frame passes, then the button's onClick runs.
	public void Tap(Button button)
	{
		if (!button.gameObject.activeInHierarchy) { Out.WriteLine("(" + button.name + " is not shown)"); return; }
		if (!button.interactable) { Out.WriteLine("(" + button.name + " can't be pressed now)"); return; }
		EventSystem.Deselect();
		Engine.Step(Step);
		button.onClick.Invoke();
	}

	void TypeText(string text)
	{
		InputField input = EventSystem.selected == null ? null : EventSystem.selected.GetComponent<InputField>();
		if (input == null || !input.isFocused) { Out.WriteLine("(no input has the focus: click one first)"); return; }
		input.Type(text);
	}

	// click Field [index]: taps a button, or focuses an input field.
	void Click(string arg)
	{
		string[] a = (arg ?? string.Empty).Split(' ');
		object value = Field(a[0]);
		if (value is Array) value = ((Array)value).GetValue(int.Parse(a[1]));
		if (value is InputField) { ((InputField)value).Select(); return; }
		if (!(value is Button)) { Out.WriteLine("(no button " + arg + ")"); return; }
		Tap((Button)value);
	}

	object Field(string name)
	{
		FieldInfo f = typeof(Game).GetField(name, BindingFlags.Instance | BindingFlags.Public);
		if (f != null) return f.GetValue(Game);
		f = typeof(Menus).GetField(name, BindingFlags.Instance | BindingFlags.Public);
		return f == null ? null : f.GetValue(Menu);
	}

	void Row(string verb, string id)
	{
		RowData row;
		if (id == null || !Game.Rows.TryGetValue(id, out row)) { Out.WriteLine("(no row " + id + ")"); return; }
		Tap(verb == "plus" ? row.PurchaseButtonP : row.PurchaseButtonN);
	}

	// Method [arg]: what a button of the scene does, a public method of Game or Menus.
	void Invoke(string name, string arg)
	{
		int count = arg == null ? 0 : 1;
		MonoBehaviour target = Game;
		MethodInfo m = typeof(Game).GetMethods().FirstOrDefault(x => x.Name == name && x.GetParameters().Length == count);
		if (m == null) { target = Menu; m = typeof(Menus).GetMethods().FirstOrDefault(x => x.Name == name && x.GetParameters().Length == count); }
		if (m == null) { Out.WriteLine("(no such command: " + name + ")"); return; }
		object[] args = count == 0 ? new object[0] : new object[] { Convert.ChangeType(arg, m.GetParameters()[0].ParameterType, System.Globalization.CultureInfo.InvariantCulture) };
		object result = m.Invoke(target, args);
		if (result is IEnumerator) target.StartCoroutine((IEnumerator)result);
	}

	// Prints the popup when a new one opens and the journal lines added since the last command.
	void Report()
	{
		ReportPopup();
		List<string> log = Journal();
		foreach (string l in NewLines(LastLog, log)) Out.WriteLine("> " + l);
		LastLog = new List<string>(log);
	}

	void ReportPopup()
	{
		string popup = Game.PopupMenu.activeInHierarchy ? PopupLine() : string.Empty;
		if (popup != LastPopup && popup != string.Empty) Out.WriteLine(popup);
		LastPopup = popup;
	}

	string PopupLine()
	{
		string buttons = "[" + Menu.PopupButton1Text.text + "]" + (Menu.PopupButton2.gameObject.activeSelf ? " [" + Menu.PopupButton2Text.text + "]" : string.Empty);
		string entry = Game.PopupNameEntry.gameObject.activeSelf ? " {" + Game.PopupNameEntryText.text + "}" : string.Empty;
		return "Popup: " + (Menu.PopupTitle.text != string.Empty ? Menu.PopupTitle.text + ": " : string.Empty) + Game.PopupText.text.Replace("\n", " ") + entry + " " + buttons;
	}

	public List<string> Journal()
	{
		List<string> log = (List<string>)typeof(Game).GetField("ProfileLog", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Game);
		return log ?? new List<string>();
	}

	// The lines of cur after those it shares with prev (prev may have lost its oldest lines,
	// and its newest may have grown a repeat count).
	static List<string> NewLines(List<string> prev, List<string> cur)
	{
		for (int d = 0; d <= prev.Count; d++)
		{
			int n = prev.Count - d;
			if (n > cur.Count) continue;
			bool same = true;
			for (int i = 0; i < n - 1 && same; i++) same = prev[d + i] == cur[i];
			if (!same) continue;
			int start = n == 0 ? 0 : (prev[d + n - 1] == cur[n - 1] ? n : n - 1);
			return cur.GetRange(start, cur.Count - start);
		}
		return cur;
	}

	// What a player sees: the popup, the ticker, the Text fields shown and the rows of the open pane.
	void Show()
	{
		if (Game.PopupMenu.activeInHierarchy) Out.WriteLine(PopupLine());
		foreach (Transform t in Game.PlusesMenu.transform) if (t.gameObject.activeInHierarchy) Out.WriteLine("Plus: " + t.GetComponent<Text>().text);
		foreach (Transform t in Game.TickerMenu.transform) if (t.gameObject.activeInHierarchy) Out.WriteLine("Ticker: " + t.GetComponent<Text>().text);
		foreach (FieldInfo f in typeof(Game).GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			Text t = f.GetValue(Game) as Text;
			if (t != null && t.gameObject.activeInHierarchy && !string.IsNullOrEmpty(t.text)) Out.WriteLine(f.Name + ": " + t.text.Replace("\n", " "));
		}
		// The lists of texts the code fills (clan rows, members, boards, chat), one line each.
		foreach (FieldInfo f in typeof(Game).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
		{
			IEnumerable<Text> list = f.Name == "Pluses" || f.Name == "TickerTexts" ? null : f.GetValue(Game) as IEnumerable<Text>;
			string shown = list == null ? string.Empty : string.Join(" | ", list.Where(t => t != null && t.gameObject.activeInHierarchy && t.text != string.Empty).Select(t => t.text.Replace("\n", " ")));
			if (shown != string.Empty) Out.WriteLine(f.Name + ": " + shown);
		}
		foreach (KeyValuePair<string, RowData> r in Game.Rows)
		{
			RowData row = r.Value;
			if (!row.Row.activeInHierarchy || row.Row.transform.parent == null) continue;
			string timer = row.DurationBar != null && row.DurationBar.activeInHierarchy ? " timer " + row.DurationCounter.text : string.Empty;
			string req = row.ReqAmounts == null ? string.Empty : string.Concat(row.ReqAmounts.Select(a => Text(a) == string.Empty ? string.Empty : " " + Text(a)));
			Out.WriteLine("Row " + r.Key + ": " + Text(row.Top) + " | " + Text(row.Name) + " | " + Text(row.Value) + " | +" + Text(row.PurchaseValuePText) + " -" + Text(row.PurchaseValueNText) + timer + (req == string.Empty ? string.Empty : " | costs" + req));
		}
	}

	static string Text(Text t) { return t == null || !t.gameObject.activeInHierarchy ? string.Empty : t.text.Replace("\n", " "); }

	// What Unity does when the player quits.
	public void Quit() { Engine.Quit(); }
}
