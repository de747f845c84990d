/// <summary>
/// Texts: NGUI's Localization for the UI and the game's own tables beside it, and the error box.
/// </summary>
public partial class Global
{
	public string GetLocalizationValue(string key)
	{
		return Localization.Get(key);
	}

	public string GetLocalizationErrorValue(string key)
	{
		return LocalizationError.Get(key);
	}

	public string GetLocalizationTutorial(string key)
	{
		return LocalizationTutorial.Get(key);
	}

	public string GetLocalizationEventName(string key)
	{
		return LocalizationEvent.Get(key);
	}

	public string GetLocalizationDataName(string key)
	{
		return LocalizationDataName.Get(key);
	}

	public string GetLocalizationRouletteGame(string key)
	{
		return LocalizationRouletteGame.Get(key);
	}

	public string GetLocalizationRookieMission(string key)
	{
		return LocalizationRookieMission.Get(key);
	}

	public string GetLocalizationMission(string key)
	{
		return LocalizationMission.Get(key);
	}

	public string GetLocalizationComment(string key)
	{
		return LocalizationComment.Get(key);
	}

	/// <summary>
	/// Switches NGUI's table and every one of the game's tables together, as the settings popup
	/// does.
	/// </summary>
	public void SetLanguage(string language)
	{
		Localization.language = language;
		LocalizationBettingHowTo.language = language;
		LocalizationComment.language = language;
		LocalizationDataName.language = language;
		LocalizationError.language = language;
		LocalizationEvent.language = language;
		LocalizationMission.language = language;
		LocalizationRouletteGame.language = language;
		LocalizationTutorial.language = language;
		LocalizationRookieMission.language = language;
	}

	/// <summary>
	/// The language as the server counts it: its place in Localization.knownLanguages, the number
	/// the user option packs too. A language not in the list reads 0.
	/// </summary>
	public int GetCurrentLanguageCode()
	{
		string[] languages = Localization.knownLanguages;
		for (int i = 0; i < languages.Length; ++i)
		{
			if (languages[i] == Localization.language)
			{
				return i;
			}
		}
		return 0;
	}

	/// <summary>
	/// The message box of an answer's result code: the text of "&lt;name&gt;_Err&lt;code&gt;" from the error
	/// table. Code 0 is a success, and its key holds the success text.
	/// </summary>
	public MsgBox ErrorMsgBox(string strName, int nErrorCode)
	{
		return ErrorMsgBox(GetLocalizationErrorValue(strName + "_Err" + nErrorCode));
	}

	/// <summary>
	/// A message box with the text and one OK button, shown at once (PopupManager.CreateMsgBox).
	/// </summary>
	public MsgBox ErrorMsgBox(string strMsg)
	{
		return PopupManager.CreateMsgBox(strMsg);
	}
}
