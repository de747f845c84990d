/*
 * Singleton popup where a new player picks a nickname and one of two worlds. Enabling it styles
 * the world buttons, preselects the least-populated world that is not offline, writes a random
 * nickname into the input label and asks the server whether that name is free. The answer reaches
 * CheckNickAns through the network handler. CheckNickAns colors the text, toggles the
 * possible/impossible marks and OK buttons, and tries another random name until one is accepted.
 * Each edit is checked again, and OnClickOK sends the nickname label with a 1-based world number.
 */
using UnityEngine;

public class PopupNickWorld : PopupBase
{	
	protected static PopupNickWorld	s_instance = null;	
	public static PopupNickWorld Inst	{ get { return s_instance; }}

	[SerializeField]
	private ButtonWorld[]	_buttonWorld;
	[SerializeField]
	private UIInput			_inputNick;
	[SerializeField]
	private GameObject		_goNickPossible;
	[SerializeField]
	private GameObject		_goNickImpossible;
	[SerializeField]
	private GameObject		_btnOK;
	[SerializeField]
	private GameObject		_btnOK_Disabled;
	[SerializeField]
	private UILabel			_labelNick;
	
	private bool			_bCreateRandomNickComplete;	// 랜덤 닉네임 생성 완료인지
	private	int				_nSelectWorld;
	private string			_strRandomNick = string.Empty;

	public enum REQTYPE : int
	{
		REQ_FirstSettting = 0,	// 최초 생성시의 설정
		REQ_UseItemSetting,		// 아이템을 사용해서 변경하기 위한 설정		
	}
	enum RET_CHECKNICKANS : int
	{
		RET_AVAILABLE = 0,	// 해당 닉 이름은 사용 가능한 닉 이름이다.
		RET_UNAVAILABLE   = 1	// 해당 닉 이름은 사용 불가능한 닉 이름이다.
	};
	public enum WORLD : int
	{
		WORLD_DARLEY = 0,
		WORLD_BYERLEY = 1
	}
	
	private const int MIN_NICKLENGTH = 4;
	private const int MAX_NICKLENGTH = 12;

	/// <summary>
	/// A second call while an instance exists fails the assert and returns the existing popup.
	/// </summary>
	public static PopupNickWorld Create()
	{
		if( null == s_instance )
		{
			s_instance = MibeRel.Instantiate_UIRoot<PopupNickWorld>( "Prefabs/Popups/PopupNickWorld" );
		}
		else
		{	
			CAssert.Test(false);
		}
		
		return s_instance;
	}
	
	public static void Destroy()
	{
		if( null != s_instance )
		{						
			Destroy( s_instance.gameObject );
			s_instance = null;
		}
	}
	
	/// <summary>
	/// Clears the static reference even when the object is destroyed by another path than
	/// Destroy(), and removes the nickname-answer handler added in Awake.
	/// </summary>
	protected override void OnDestroy()
	{
		base.OnDestroy();	

		if( this == s_instance )
		{
			s_instance = null;
		}

		Global.RemoveDelegateEx(UPDATE_TYPE_EX.Cmd_HorseRace_Check_NickName_Ans, OnNet_Cmd_HorseRace_Check_NickName_Ans);
	}

	protected override void Awake()
	{	
		base.Awake();

		// This handler lives for the whole object lifetime; the world-info handler is added in
		// OnEnable and removed in OnDisable.
		Global.AddDelegateEx(UPDATE_TYPE_EX.Cmd_HorseRace_Check_NickName_Ans, OnNet_Cmd_HorseRace_Check_NickName_Ans);
	}

	protected override void OnDisable()
	{	
		if(Global.GetInstance())
			Global.Inst.RemoveDelegate(UPDATE_TYPE.WorldInfo, UpdateWorldInfo);

		_inputNick.value = string.Empty;

		base.OnDisable();
	}

	protected override void OnReceiveEscape()
	{
		if(Global.Inst.SceneControl.m_CurScene != SCENE.LoginScene)
			Destroy();
	}

	protected override void OnEnable()
	{
		if(Global.Inst.IsLogined())	// Login
		Global.Inst.AddDelegate(UPDATE_TYPE.WorldInfo, UpdateWorldInfo);


		UpdateWorldInfo();

		Global.Inst.SendInflowLog_ForFirstRun(1, (int)firstrun_tutorial2_inflowtype.InflowType.NICK_SERVER, "Nick_start", "New", 0);
		Global.Inst.SendInflowLog_ForFirstRun(1, (int)firstrun_tutorial2_inflowtype.InflowType.WORLD_SERVER, "World_start", "New", 0);

		// The value must be empty and the flag false before the next call:
		// CreateAndCheckRandomNickname returns early on a non-empty value, and the flag keeps
		// CheckNickAns from running its local checks on the random name.
		_inputNick.value = string.Empty;
		_bCreateRandomNickComplete = false;			// 첨에는 랜덤 닉네임 생성을 안한 상태
		CreateAndCheckRandomNickname();

		base.OnEnable();
	}

	/// <summary>
	/// Local checks apply only after a name has been accepted. The random name is written to the
	/// input's label, not its value, so the value is still empty and would fail the length check.
	/// Before that point, an unavailable answer triggers a new random name; after it, an
	/// unavailable answer only recolors the text and disables OK.
	/// </summary>
	public void CheckNickAns(int nErrorCode)
	{
		// 입력 닉네임 최소 크기 조정
		if(_inputNick.value.Length < MIN_NICKLENGTH && _bCreateRandomNickComplete == true)
			nErrorCode = (int)RET_CHECKNICKANS.RET_UNAVAILABLE;

		// 입력 닉네임에 공백 들어있는 것도 체크
		if(_inputNick.value.Contains(" ") && _bCreateRandomNickComplete == true)
			nErrorCode = (int)RET_CHECKNICKANS.RET_UNAVAILABLE;

		if(nErrorCode == (int)RET_CHECKNICKANS.RET_AVAILABLE)
		{
			float red = 00f / 255f;
			float green = 240f / 255f;
			float blue = 255f / 255f;
			
			_inputNick.activeTextColor = new Color(red, green, blue);
			_inputNick.label.color = new Color(red, green, blue);
			
			_goNickPossible.SetActive(true);
			_goNickImpossible.SetActive(false);
			
			// 정상적으로 첨에 생성 완료된 것이므로, true로 만들어준다.
			_bCreateRandomNickComplete = true;
			_btnOK.SetActive(true);
			_btnOK_Disabled.SetActive(false);
		}
		else
		{
			float red = 170f / 255f;
			float green = 13f / 255f;
			float blue = 83f / 255f;
			
			_inputNick.activeTextColor = new Color(red, green, blue);
			_inputNick.label.color = new Color(red, green, blue);
			
			// 랜덤 닉네임을 생성을 완료하지 못한채 실패한 경우라면 다시 생성한다.
			if(_bCreateRandomNickComplete == false)
				CreateAndCheckRandomNickname();
			
			_goNickPossible.SetActive(false);
			_goNickImpossible.SetActive(true);
			_btnOK.SetActive(false);
			_btnOK_Disabled.SetActive(true);
		}
	}

	void CheckNickAns(RET_CHECKNICKANS checkNickAns)
	{
		CheckNickAns((int)checkNickAns);
	}

	public void UpdateWorldInfo()
	{
		// Selects the non-offline world with the smallest nWorldUserCount. The comparison is
		// strict, so ties keep the earlier index; e.g. online counts 120 and 80 select index 1.
		// Worlds beyond the button array are ignored. If every world is offline, or the list is
		// empty, the selection stays 0.
		if(Singleton<GlobalData>.Inst._vecWorldInfo != null && Singleton<GlobalData>.Inst._vecWorldInfo.Count != 0)
		{
			int worldMin = int.MaxValue;
			_nSelectWorld = 0;

			for(int i = 0; i < Singleton<GlobalData>.Inst._vecWorldInfo.Count; i++)
			{
				if(i >= _buttonWorld.Length)
					break;

				_buttonWorld[i].SetButtonWorldType(Singleton<GlobalData>.Inst._vecWorldInfo[i].nWorldState);

				if(Singleton<GlobalData>.Inst._vecWorldInfo[i].nWorldState == (int)Cmd_HorseRace_WorldInfo_Ans.OnlineState.Offline)
					continue;

				if(Singleton<GlobalData>.Inst._vecWorldInfo[i].nWorldUserCount < worldMin)
				{
					_nSelectWorld = i;
					worldMin = Singleton<GlobalData>.Inst._vecWorldInfo[i].nWorldUserCount;
				}
			}
		}
		else
		{
			_nSelectWorld = 0;		// Server Err -> Darley use
		}

		ShowSelectWorld();
	}

	void ShowSelectWorld()
	{
		for(int i = 0; i<_buttonWorld.Length; i++)
		{
			if(_nSelectWorld == i)
			{
				_buttonWorld[i].SelectWorld(true);
			}
			else
			{
				_buttonWorld[i].SelectWorld(false);
			}
		}
	}

	public void OnClickWorld1()
	{
		_nSelectWorld = 0;

		ShowSelectWorld();
	}

	public void OnClickWorld2()
	{
		_nSelectWorld = 1;

		ShowSelectWorld();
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
		// 33 to 126 is printable ASCII without space; taking out digits and letters leaves
		// punctuation such as '!' or '#', while spaces and non-ASCII characters pass.
		if(c > 32 && c < 127 && IsDigit(c) == false && IsLetter(c) == false)		
			return true;
		
		return false;
	}
	
	//확인 버튼
	public void OnClickOK()
	{
		Global.Inst.SendInflowLog_ForFirstRun(1, (int)firstrun_tutorial2_inflowtype.InflowType.WORLD_SERVER, "World_confirm", string.Empty, 0);

		// Reads _labelNick.text, not _inputNick.value; empty text shows a notice and keeps the
		// popup open.
		string str = _labelNick.text;

		if(str == string.Empty)
		{
			MsgBox msgBox = PopupManager.CreateMsgBox();
			msgBox.SetButtonType(0);
			msgBox.SetTitleText(Global.Inst.GetLocalizationValue("Notice"));
			msgBox.SetMsg(Global.Inst.GetLocalizationValue("MailBox_MsgSearchFriend"));
			msgBox.InstantShow();
			return;
		}

		// Converts the world index to 1-based: the first button (0) is sent as 1.
		SendPacketProcessing.Inst.Cmd_HorseRace_Update_NickAndWorld_Req(str, _nSelectWorld+1);
		Destroy();
	}

	public void OnChangeNickValue()
	{
		_strRandomNick = string.Empty;

		string strNick = _inputNick.value;

		// Names under 4 characters are marked unavailable locally without a server request; longer
		// names go to the server.
		if(strNick.Length < MIN_NICKLENGTH)
		{
			CheckNickAns(RET_CHECKNICKANS.RET_UNAVAILABLE);
			return;
		}

		CheckRandomNickname(strNick);
	}

	public void OnNet_Cmd_HorseRace_Check_NickName_Ans(XDR.IMessage msg)
	{
		Cmd_HorseRace_Check_NickName_Ans ans = (Cmd_HorseRace_Check_NickName_Ans)msg;

		CheckNickAns(ans.nErrorCode);
	}

	// 랜덤 닉네임 생성
	private void CreateAndCheckRandomNickname()
	{
		// Does nothing once the user has typed, so a later unavailable answer never overwrites
		// their input.
		if(_inputNick.value.Length != 0)
			return;

		_inputNick.label.text = RandomNickname();
		_strRandomNick = _inputNick.label.text;
		CheckRandomNickname(_inputNick.label.text);
	}

	private void CheckRandomNickname(string strNick)
	{
		SendPacketProcessing.Inst.Cmd_HorseRace_Check_NickName_Req(strNick);
	}

	private string RandomNickname()
	{
		int nNickSize = Random.Range(MIN_NICKLENGTH, MAX_NICKLENGTH);
		return RandomString(nNickSize);
	}




	/// <summary>
	/// Integer power by repeated multiplication. A negative exponent logs a warning and returns 0,
	/// and exponent 0 returns 1; e.g. Pow(10, 4) starts at 10 and multiplies three more times to
	/// reach 10000.
	/// </summary>
	private int Pow(int nBase, int nExponent)
	{
		int nResult;

		if(nExponent < 0)
		{
			Debug.LogWarning("PopupNickWorld::Pow : nExponent < 0");
			nResult = 0;
		}
		else
		{
			if(nExponent == 0)
			{
				nResult = 1; //10^0 = 1
			}
			else
			{
				nResult = nBase;	//10^1 = 10
				for (int i=1;  i < nExponent; i++)
				{
					nResult *= nBase;
				}
			}
		}

		return nResult;
	}

	private string RandomString(int size)
	{
		string[] namePool = {
			"Finley", "Peyton", "Chris", "Golden", "Kerry", 
			"Avery", "Kendall", "Andrea", "Robbie", "Jackie", 
			"Elisha", "Aubrey", "Maxie", "Jaime", "Shea", 
			"Claudie", "Theo", "Frankie", "Jammie", "Casey", 
			"Blair", "Jessie", "Carey", "Jody", "Olie", 
			"Carrol", "Jonnie", "Stevie", "Leslie", "Rene", 
			"Jordan", "Taylor", "Marion", "Cleo", "Phoenix", 
			"Lennie", "Devon", "Dana", "Shanon", "Jaden", 
			"Ariel", "Lee", "Dakota", "Tracy", "Terry", 
			"Britt", "Morgan", "Brook", "Mickey", "Loren", 
			"Kelly", "Alexis", "Robin", "Sandy", "Stacy", 
			"Shelby", "Akira", "Toby", "Clare", "Lesley", 
			"Cameron", "Eddie", "Cecil", "Louie", "Tristan", 
			"Rossie", "Kay", "Jerry", "Lindsay", "Erin", 
			"Raven", "Pearl", "Joe", "Bobby", "Ryan", 
			"Trinity", "Ashley", "Gabriel", "Laurel", "Blake", 
			"June", "Claire", "Cody", "Randy", "Hazel", 
			"Billy", "Audrey", "Ruby", "Doris", "George", 
			"Bell", "Henry", "Dean", "Michael", "James", 
			"Jason", "Robert", "Alma", "Leo", "Shane",
				};

		System.Text.StringBuilder	builder = new System.Text.StringBuilder();
		
		string name = namePool[Random.Range(0, namePool.Length)];
		builder.Append(name);

		int nResult;
		int nRandomNumberSize = 4;		//random number size

		// Names longer than 8 characters get fewer digits so the total stays within 12; e.g. a
		// 10-letter name gets 2 digits, with an upper bound of Pow(10, 2) - 1 = 99.
		if(name.Length > MAX_NICKLENGTH - nRandomNumberSize)
		{				
			nRandomNumberSize = MAX_NICKLENGTH - name.Length;

			nResult = Pow(10, nRandomNumberSize) - 1;
		}
		else
		{
			nResult = Pow(10, nRandomNumberSize) - 1;
		}
		
		// Integer Random.Range excludes its maximum, so with 4 digits the number runs from 0 to
		// 9998. It is not zero-padded, so "Lee" can become "Lee7", which still meets the
		// 4-character minimum.
		int rand = Random.Range(0, nResult);		
		builder.Append(rand);

		return builder.ToString();
	}
}
