/*
 * Links six language toggles to the localization language. Opening the panel ticks the toggle for
 * the current language. Closing it saves the language of the first ticked toggle, notifies
 * language listeners and hides the panel.
 */
using UnityEngine;

public class SelectLanguage : MonoBehaviour {

	[SerializeField]
	protected	UIToggle[]	_toggle;


	void OnEnable () {
		// Index order must match OnClickExit. An unknown language ticks no toggle.
		if		( Localization.language == "English"				)	_toggle[0].value = true;
		else if	( Localization.language == "Japanese"				)	_toggle[1].value = true;
		else if	( Localization.language == "SimplifiedChinese"		)	_toggle[2].value = true;
		else if	( Localization.language == "TraditionalChinese"		)	_toggle[3].value = true;
		else if	( Localization.language == "Korean"					)	_toggle[4].value = true;
		else if	( Localization.language == "BahasaMalaysia"			)	_toggle[5].value = true;
	}
	
	public void OnClickExit () {
		// If no toggle is ticked, English is kept. Checking stops at the first ticked toggle.
		string language = "English";

		if		( _toggle[0].value	)	language = "English";
		else if	( _toggle[1].value	)	language = "Japanese";
		else if	( _toggle[2].value	)	language = "SimplifiedChinese";
		else if	( _toggle[3].value	)	language = "TraditionalChinese";
		else if	( _toggle[4].value	)	language = "Korean";
		else if	( _toggle[5].value	)	language = "BahasaMalaysia";

		MonoSingleton<Global>.Inst.SetLanguage( language );

		// Saves the language first, then notifies listeners so they read the new value.
		MonoSingleton<Global>.Inst.UpdateDelegate( UPDATE_TYPE.Language );

		this.gameObject.SetActive( false );
	}
}
