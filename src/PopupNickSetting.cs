/*
 * Nickname popup for first-time setup. Enabling it clears the input and sends a start log. OnOK
 * validates the entry locally, sends a first-setting nickname request to the lobby and hides the
 * popup. Escape is swallowed, so OnOK is the only way out.
 */
using UnityEngine;


public class PopupNickSetting : PopupBase {

	[SerializeField]
	private UIInput			_inputNick;

	protected override void OnEnable()
	{
		base.OnEnable();

		_inputNick.value = string.Empty;	

		Global.Inst.SendInflowLog_ForFirstRun(1, (int)firstrun_tutorial2_inflowtype.InflowType.NICK_SERVER, "Nick_start", "New", 0);
	}

	protected override void OnReceiveEscape()
	{
	}

	public void OnOK()
	{
		// Length counts UTF-16 characters; fewer than 4 shows an error and clears the field.
		if(_inputNick.value.Length < 4)
		{
			Global.Inst.ErrorMsgBox(Global.Inst.GetLocalizationErrorValue("Nickname_SetErr1"));
			_inputNick.value = string.Empty;
			return;
		}

		if(CheckSymbol(_inputNick.value))
		{
			Global.Inst.ErrorMsgBox(Global.Inst.GetLocalizationErrorValue("Nickname_SetErr2"));
			_inputNick.value = string.Empty;
			return;
		}	

		Cmd_HorseRace_Update_NickName_Req req = new Cmd_HorseRace_Update_NickName_Req();
		req.nReqType = (int)PopupNickWorld.REQTYPE.REQ_FirstSettting;
		
		req.strNickName		= _inputNick.value;
		
		RCNet.SendToLobby(req);

		Hide();
	}

	private bool IsLetter( char c )
	{
		return( ( c >= 'a' && c <= 'z' ) || ( c >= 'A' && c <= 'Z' ) )? true : false;
	}
	
	//숫자인지 확인
	private bool IsDigit( char c )
	{
		return( ( c >= '0' && c <= '9' ) )? true : false;
	}

	//특수문자인지 확인
	private bool IsSymbol( char c )
	{
		// Matches printable ASCII from 33 to 126 that is neither a digit nor a letter, e.g. '!'
		// (33) or '_' (95); space (32) and non-ASCII characters do not count.
		if(c > 32 && c < 127 && IsDigit(c) == false && IsLetter(c) == false)		
			return true;
		
		return false;
	}

	public bool CheckSymbol(string str)
	{
		bool bResult = false;

		for( int i = 0; i < str.Length; i++ )
		{
			char c = str[i];
			
			if( IsSymbol( c ) )
			{
				bResult = true;
				break;
			}
		}
		return bResult;
	}
}
