using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

// Localised UI strings from the embedded table Strings.tsv: one line per key, one column per language.
// An empty cell falls back to English; a key missing from the table is shown as itself.
public static class Loc
{
	private static Dictionary<string, string[]> Rows;
	private static string[] Languages = new string[0];

	public static string L(string key)
	{
		if (Rows == null) Load();
		string[] Row;
		if (key == null || !Rows.TryGetValue(key, out Row)) return key;
		int Column = Array.IndexOf(Languages, Settings.Language);
		string Text = Column > 0 && Column < Row.Length ? Row[Column] : string.Empty;
		return Text != string.Empty ? Text : (Row.Length > 1 ? Row[1] : string.Empty);
	}

	private static void Load()
	{
		Rows = new Dictionary<string, string[]>();
		Stream Resource = Assembly.GetExecutingAssembly().GetManifestResourceStream("Strings.tsv");
		if (Resource == null) return;
		using (StreamReader Reader = new StreamReader(Resource))
		{
			string Line = Reader.ReadLine();
			if (Line != null) Languages = Line.TrimEnd('\r').Split('\t');
			while ((Line = Reader.ReadLine()) != null)
			{
				string[] Cells = Line.TrimEnd('\r').Split('\t');
				if (Cells[0] != string.Empty) Rows[Cells[0]] = Cells;
			}
		}
	}
}
