// Part of the replacement for the NGUI toolkit: Localization, the key/value table read from the CSV text asset "Localization".
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// Reads Resources/Localization (first line "KEY,English,...", then one row a key; fields may be quoted)
/// and answers the value of the current language's column. The language is kept in PlayerPrefs "Language".
/// </summary>
public static class Localization
{
	static TextAsset mAsset;
	static string[] mLanguages = new string[0];
	static Dictionary<string, string[]> mDictionary = new Dictionary<string, string[]>();

	/// <summary>The language names of the table's header, in column order.</summary>
	public static string[] knownLanguages
	{
		get
		{
			Load();
			return mLanguages;
		}
	}

	/// <summary>The current language ("English" until one is chosen).</summary>
	public static string language
	{
		get { return PlayerPrefs.GetString("Language", "English"); }
		set
		{
			PlayerPrefs.SetString("Language", value);
			UILocalize.LocalizeAll();
		}
	}

	/// <summary>The value of the key in the current language; the key itself when it has none.</summary>
	public static string Get(string key)
	{
		Load();
		if (key == null) return null;
		string[] values;
		if (!mDictionary.TryGetValue(key, out values)) return key;

		int column = System.Array.IndexOf(mLanguages, language);
		if (column < 0) column = 0;
		if (column >= values.Length || string.IsNullOrEmpty(values[column])) return key;
		return values[column];
	}

	/// <summary>Reads the table again whenever the text asset is not the one read last (a new run of the engine).</summary>
	static void Load()
	{
		TextAsset asset = Resources.Load<TextAsset>("Localization");
		if (ReferenceEquals(asset, mAsset)) return;
		mAsset = asset;
		mDictionary = new Dictionary<string, string[]>();
		mLanguages = new string[0];
		if (asset == null) return;

		List<string[]> rows = ReadCsv(asset.text);
		if (rows.Count == 0) return;

		string[] header = rows[0];
		mLanguages = new string[header.Length - 1];
		System.Array.Copy(header, 1, mLanguages, 0, mLanguages.Length);

		for (int r = 1; r < rows.Count; ++r)
		{
			string[] row = rows[r];
			if (row.Length < 1 || string.IsNullOrEmpty(row[0])) continue;
			string[] values = new string[mLanguages.Length];
			for (int i = 0; i < values.Length && i + 1 < row.Length; ++i) values[i] = row[i + 1];
			mDictionary[row[0]] = values;
		}
	}

	/// <summary>Splits CSV text into rows of fields; a quoted field may hold commas, line breaks and doubled quotes.</summary>
	static List<string[]> ReadCsv(string text)
	{
		List<string[]> rows = new List<string[]>();
		List<string> fields = new List<string>();
		StringBuilder field = new StringBuilder();
		bool quoted = false;
		bool rowHasContent = false;

		for (int i = 0; i < text.Length; ++i)
		{
			char c = text[i];
			if (quoted)
			{
				if (c == '"')
				{
					if (i + 1 < text.Length && text[i + 1] == '"') { field.Append('"'); ++i; }
					else quoted = false;
				}
				else field.Append(c);
			}
			else if (c == '"') { quoted = true; rowHasContent = true; }
			else if (c == ',') { fields.Add(field.ToString()); field.Length = 0; rowHasContent = true; }
			else if (c == '\r') { }
			else if (c == '\n')
			{
				if (rowHasContent || field.Length > 0) { fields.Add(field.ToString()); rows.Add(fields.ToArray()); }
				fields.Clear(); field.Length = 0; rowHasContent = false;
			}
			else { field.Append(c); rowHasContent = true; }
		}
		if (rowHasContent || field.Length > 0) { fields.Add(field.ToString()); rows.Add(fields.ToArray()); }
		return rows;
	}
}
