using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// One of the game's own text tables beside NGUI's Localization: the text asset
/// Resources/&lt;name&gt;.txt in NGUI's CSV layout, a header row "KEY,English,Japanese,..." and then
/// one row a key. A key with no text in the current language answers the key itself.
/// </summary>
internal class LocalizationTable
{
	private readonly string _strAssetName;
	private TextAsset _asset;
	private string[] _languages = new string[0];
	private Dictionary<string, string[]> _dictionary = new Dictionary<string, string[]>();

	public LocalizationTable(string strAssetName)
	{
		_strAssetName = strAssetName;
	}

	/// <summary>
	/// The language a table shows before SetLanguage names one: the one NGUI keeps in PlayerPrefs.
	/// </summary>
	public static string DefaultLanguage()
	{
		return PlayerPrefs.GetString("Language", "English");
	}

	public string Get(string key, string language)
	{
		Load();

		string[] values;
		if (key == null || !_dictionary.TryGetValue(key, out values))
		{
			return key;
		}

		// A language the header does not name reads the first column.
		int column = System.Array.IndexOf(_languages, language);
		if (column < 0)
		{
			column = 0;
		}

		if (column >= values.Length || string.IsNullOrEmpty(values[column]))
		{
			return key;
		}

		return values[column];
	}

	/// <summary>
	/// The table is read again whenever the loaded text asset is another one than last time.
	/// </summary>
	private void Load()
	{
		TextAsset asset = Resources.Load<TextAsset>(_strAssetName);
		if (ReferenceEquals(asset, _asset))
		{
			return;
		}

		_asset = asset;
		_languages = new string[0];
		_dictionary = new Dictionary<string, string[]>();

		if (asset == null)
		{
			return;
		}

		List<string[]> rows = ReadCsv(asset.text);
		if (rows.Count == 0)
		{
			return;
		}

		string[] header = rows[0];
		_languages = new string[header.Length - 1];
		System.Array.Copy(header, 1, _languages, 0, _languages.Length);

		for (int r = 1; r < rows.Count; ++r)
		{
			string[] row = rows[r];
			if (string.IsNullOrEmpty(row[0]))
			{
				continue;
			}

			string[] values = new string[_languages.Length];
			for (int i = 0; i < values.Length && i + 1 < row.Length; ++i)
			{
				values[i] = row[i + 1];
			}
			_dictionary[row[0]] = values;
		}
	}

	/// <summary>
	/// Rows of fields; a field in double quotes may hold commas, line breaks and doubled quotes.
	/// </summary>
	private static List<string[]> ReadCsv(string text)
	{
		List<string[]> rows = new List<string[]>();
		List<string> fields = new List<string>();
		StringBuilder field = new StringBuilder();
		bool bQuoted = false;
		bool bRowHasContent = false;

		for (int i = 0; i < text.Length; ++i)
		{
			char c = text[i];
			if (bQuoted)
			{
				if (c == '"')
				{
					if (i + 1 < text.Length && text[i + 1] == '"')
					{
						field.Append('"');
						++i;
					}
					else
					{
						bQuoted = false;
					}
				}
				else
				{
					field.Append(c);
				}
			}
			else if (c == '"')
			{
				bQuoted = true;
				bRowHasContent = true;
			}
			else if (c == ',')
			{
				fields.Add(field.ToString());
				field.Length = 0;
				bRowHasContent = true;
			}
			else if (c == '\n')
			{
				if (bRowHasContent || field.Length > 0)
				{
					fields.Add(field.ToString());
					rows.Add(fields.ToArray());
				}
				fields.Clear();
				field.Length = 0;
				bRowHasContent = false;
			}
			else if (c != '\r')
			{
				field.Append(c);
				bRowHasContent = true;
			}
		}

		if (bRowHasContent || field.Length > 0)
		{
			fields.Add(field.ToString());
			rows.Add(fields.ToArray());
		}

		return rows;
	}
}

/// <summary>
/// Base of the game's own text tables: each table class reads Resources/&lt;its class name&gt;.txt and
/// switches its language apart from the others.
/// </summary>
public abstract class LocalizationTable<T>
{
	private static readonly LocalizationTable s_table = new LocalizationTable(typeof(T).Name);
	private static string s_language = null;

	public static string language
	{
		get { return s_language ?? LocalizationTable.DefaultLanguage(); }
		set { s_language = value; }
	}

	public static string Get(string key)
	{
		return s_table.Get(key, language);
	}
}

/// <summary>
/// Error and result messages, keyed "&lt;name&gt;_Err&lt;code&gt;" (Global.ErrorMsgBox) or by their own
/// key (Network_Err1, System_Err7, ...).
/// </summary>
public sealed class LocalizationError : LocalizationTable<LocalizationError> { }

/// <summary>
/// Texts of the tutorials (Tutorial_Text...).
/// </summary>
public sealed class LocalizationTutorial : LocalizationTable<LocalizationTutorial> { }

/// <summary>
/// Event and system message formats: chat notices by message number, memo titles.
/// </summary>
public sealed class LocalizationEvent : LocalizationTable<LocalizationEvent> { }

/// <summary>
/// Names of horses and jockeys, keyed by their sequence number.
/// </summary>
public sealed class LocalizationDataName : LocalizationTable<LocalizationDataName> { }

/// <summary>
/// Texts of the roulette mini game (BetNotice_...).
/// </summary>
public sealed class LocalizationRouletteGame : LocalizationTable<LocalizationRouletteGame> { }

/// <summary>
/// Rookie mission texts, keyed by mission number and "&lt;number&gt;_Location".
/// </summary>
public sealed class LocalizationRookieMission : LocalizationTable<LocalizationRookieMission> { }

/// <summary>
/// Daily and world mission texts, keyed "name_&lt;number&gt;" and "desc_&lt;number&gt;".
/// </summary>
public sealed class LocalizationMission : LocalizationTable<LocalizationMission> { }

/// <summary>
/// Race commentary lines, keyed by SOUNDFILE_KEY names and number words.
/// </summary>
public sealed class LocalizationComment : LocalizationTable<LocalizationComment> { }

/// <summary>
/// The betting guide's table. Only its language is switched with the others; no code reads a text
/// from it.
/// </summary>
public static class LocalizationBettingHowTo
{
	private static string s_language = null;

	public static string language
	{
		get { return s_language ?? LocalizationTable.DefaultLanguage(); }
		set { s_language = value; }
	}
}
