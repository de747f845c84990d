using UnityEngine;

/// <summary>
/// One mini-game entry in the list. _strKey, set from the item's label key, decides what Enter
/// does.
/// </summary>
public class CarrotBoxItem : MonoBehaviour
{
	//UIButton 게임의 종류 (0 : UIButton, 1 : UIButton_baord, 2: UIButton_roulet)
	public UIButton[] _btnCarrotBox;
	//버튼
	public UIButton _btnEnter;
	public UIButton _btnHelp;
	//아이콘이미지
	public UISprite _spriteIcon;
	//미니게임 제목
	public UILabel[] _labelMiniGameTitle;
	//아이콘 위치를 정하기 위한 넘
	public GameObject _panelIcon;

	public UISprite _spriteIconNew;
	public UILabel _labelEnter;
	//disable상태의 버튼
	public UISprite _spriteDisable;
	//disable상태의 택스트
	public UILabel _labelDisable;
	//셀렉택된 택스트 (사용하지 않는 기능)
	public UISprite _spriteSel;

	[SerializeField]
	protected UISprite _spriteShadow;

	private Vector3 _vecIconEnablePos = new Vector3(0f, 67f, 0f);
	private Vector3 _vecIconDisablePos = new Vector3(0f, 29f, 0f);

	private int _index;
	private string _strKey = string.Empty;
	private int _nCarrot;

	//도움말 보여주려했으나 현재 사용하지 않음.
	private bool bMiniGameHelpShow;

	void OnEnable()
	{
		// The New-mark delegate is added only when logged in, and OnDisable removes it.
		if(MonoSingleton<Global>.Inst.IsLogined()) {
			MonoSingleton<Global>.Inst.AddDelegate(UPDATE_TYPE.CarrotFarmNew,	new Global.CallFunc(UpdateCarrotFarmNewIcon));
			UpdateCarrotFarmNewIcon();
		}
	}
	void OnDisable()
	{
		if(MonoSingleton<Global>.GetInstance()) {
			MonoSingleton<Global>.Inst.RemoveDelegate(UPDATE_TYPE.CarrotFarmNew,	new Global.CallFunc(UpdateCarrotFarmNewIcon));
		}
	}

	void UpdateCarrotFarmNewIcon()
	{
		// 로그인 다음에 호출됨. 그러므로 미리 없데이트한 ReadCount를 여기서 체크해도 됨.
		if(_index == 0){
			// Only the entry at list position 0 shows the New mark.
			bool bNew = Singleton<GlobalData>.Inst.IsCarrotFarmNewMark();
			_spriteIconNew.gameObject.SetActive(bNew);
		}
	}

	//입장 클릭
	public void OnClickEnter()
	{
		// A key matching none of the three does nothing.
		if(_strKey == "CarrotBox_CarrotFarm")	
		{
			GoToLinkedScene();
		}
		else if(_strKey == "CarrotBox_LuckyBox")
		{
			MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_Start_LuckyDraw_Req();
		}
		else if(_strKey == "CarrotBox_RouletteGame")
		{
			MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_Start_Roulette_Req();
		}

	}

	//도움말 (사용 안함)
	public void OnClickHelp()
	{
		CarrotBoxScene minigame = FindObjectOfType<CarrotBoxScene>();
		if(minigame != null)
		{
			minigame._miniGameHelp.ToggleMiniGameHelp(_strKey);
		}
		
	}

	// Link
	public void GoToLinkedScene()
	{
		// Picks the listData row by _index, the list position.
		MonoSingleton<Global>.Inst.SceneControl.GoToScene(Singleton<Storage>.Inst.CarrotBox.listData[_index].linkedscene);
	}
	
	//아이템 값 셋팅
	// index : 리스트 존재 인덱스, xmlindex : xml로 읽어 온 인덱스
	public void SetItemInfo(int index, int xmlindex)
	{
		// index is the position in the shown list and drives the New mark and the scene link.
		// xmlindex picks the data row. icontype must be a valid index into both _btnCarrotBox and
		// _labelMiniGameTitle.
		_index = index;
		
		//버튼 다 끄기
		for(int i = 0; i < _btnCarrotBox.Length; i++)
		{
			// All button variants are hidden first, so only the one for this item's icontype stays
			// on.
			_btnCarrotBox[i].gameObject.SetActive(false);
		}

		//버튼 종류 set
		int icontype = Singleton<Storage>.Inst.CarrotBox.listData[xmlindex].icontype;
		
		//disable 상태
		if(Singleton<Storage>.Inst.CarrotBox.listData[xmlindex].disableitem == true)
		{
			//해당 버튼타입 온
			_btnCarrotBox[icontype].gameObject.SetActive(true);
			//false로 만들고
			_btnCarrotBox[icontype].isEnabled = false;

			//버튼들 끔
			_btnEnter.gameObject.SetActive(false);
			_spriteShadow.gameObject.SetActive(false);
			_btnHelp.gameObject.SetActive(false);

			//Disable일 경우만 집토끼 보임
			_spriteDisable.gameObject.SetActive(true);

			//아이콘 셋팅하기위한 위치
			_spriteIcon.gameObject.transform.localPosition =_vecIconDisablePos;
		}
		else
		{
			//버튼 타입 온
			_btnCarrotBox[icontype].gameObject.SetActive(true);
			//버튼 셋팅
			_btnCarrotBox[icontype].isEnabled = true;

			//버튼들 킴
			_btnEnter.gameObject.SetActive(true);
			_spriteShadow.gameObject.SetActive(true);
			_btnHelp.gameObject.SetActive(true);

			//Disable이 아닌 경우는  버튼은 보이지만 집토끼 안보임
			_spriteDisable.gameObject.SetActive(false);
			//아이콘 위치
			_spriteIcon.gameObject.transform.localPosition =_vecIconEnablePos;
		}

		//버튼이 항상 온인 이유는.. 아이콘이 없을 경우는 버튼 꺼둠
		if(0 < icontype)
		{
			// icontype 0 has no icon, so the icon panel is hidden for it.
			_panelIcon.gameObject.SetActive(true);
		}
		else
		{
			_panelIcon.gameObject.SetActive(false);
		}		
	
		//아이콘 이미지 찾아서 넣음
		//tuto_Icon_1 -> tuto_Icon_Farm 변경된 스프라이트 네임 , 4셀 14셀 16셀 다른 색...
		//원래는 문제를 풀어서 어쩌구 하려 했으나, 아이콘 이미지를 바꿀려고 했는데 
		//이펙트 팀에서 바로 머티리얼 받아구려했기 떄문에 이런식으로 코딩함...
		_spriteIcon.spriteName = Singleton<Storage>.Inst.CarrotBox.listData[xmlindex].stritemiconspritename;
		_spriteIcon.MakePixelPerfect();

		
		//미니게임 제목 셋팅
		
		// 키값이 not used 이면 타이틀 안씀..
		if(Singleton<Storage>.Inst.CarrotBox.listData[xmlindex].stritemlabelkey == "not used")
		{
			// A "not used" key hides the title and leaves _strKey as it was, so Enter keeps acting
			// on the previous key.
			_labelMiniGameTitle[icontype].gameObject.SetActive(false);
		}
		else  //키 값에 있는 제목으로 셋팅..
		{
			_labelMiniGameTitle[icontype].gameObject.SetActive(true);
			_strKey = Singleton<Storage>.Inst.CarrotBox.listData[xmlindex].stritemlabelkey;
			_labelMiniGameTitle[icontype].gameObject.GetComponent<UILocalize>().key = _strKey;
		}
		
		//당근농장의 경우만, 확인여부에 따라 new 표시
		if(_index == 0){
			bool bNew = Singleton<GlobalData>.Inst.IsCarrotFarmNewMark();
			_spriteIconNew.gameObject.SetActive(bNew);
		}else{
			_spriteIconNew.gameObject.SetActive(false);
		}
		
		//선택되었는지 여부 (사용하지 않음)
		_spriteSel.gameObject.SetActive(false);
	}

	//미니게임 제목을 반환(중복실행하지 않기 위해)
	public string GetCarrotBoxItemKey()
	{
		return _strKey;
	}
	
}
