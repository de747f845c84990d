using System;
using System.Collections.Generic;
using UnityEngine;

///////////////////////////////////////////
// 컴포넌트, 컨테이너
///////////////////////////////////////////


public class HorseRace_MyPersonalRace
{
	public HorseRace_MyPersonalRace()
	{
		listPersonalRaceInfo = new List<HorseRace_PersonalRace>();
	}	
	public List<HorseRace_PersonalRace>	listPersonalRaceInfo;
}

public class HorseRace_WorldAndRaceCount
{
	public HorseRace_WorldAndRaceCount(int nWorld, int nRaceCount)
	{
		this.nWorld = nWorld;
		this.nRaceCount = nRaceCount;
	}	
	public int nWorld;		// 월드
	public int nRaceCount;	// 경기수
}

public class HorseRace_WinCheckBeforeChangeChannel
{
	public HorseRace_WinCheckBeforeChangeChannel()
	{
		listWorldAndRaceCount = new List<HorseRace_WorldAndRaceCount>();
	}	
	public List<HorseRace_WorldAndRaceCount>	listWorldAndRaceCount;
}

public class MissionItemInfo
{
	public MissionItemInfo()
	{
	}

	public HorseRace_MissionMastInfo	_missionMaster;
	public HorseRace_MissionUserInfo _missionUser;

	//Prefab name
	public int nMissionItemPrefabType;

	//MissionItem Series texture information
	public int nTableNum;
	public int nTableCount;
	public string szTableTexName;
	
	//MissionItem Complete Image CountInfo
	public int nCurrentCnt;
	public int nClearCount;		//mission Table Count
	
	//Mission reward item info.
	public ENUM_MISSION_REWARD_TYPE eItemType;	// icon 타입
	public int nItemIndex;		// Grid의 몇번째?
	public int nItemIconNum;	// 이미지의 Save된 Index값을 가져온다...
	
	//Mission Explain 
	public string strTitle;
	public string strSubExplain;
	public string strDetailed;
}

public struct HorseRace_RankInfoHave
{
	public int							nRank;
	public string						strNick;
}

public struct HOURMIN
{
	public int							h, m;
}
	
public class UndoHist
{
	public UNDO_HIST					hist=new UNDO_HIST();
}

//-------
public class LobbyCenterDragCallBackData
{
	// LobbyCenter에서 외부로 날리는 스크롤뷰 Delegate 정보
	/// <summary>
	/// The did finish drag flag.
	/// </summary>
	public bool							bIsDragging;		// 스크롤 중
	public bool							bIsDraggingPanel;

	public UIDraggablePanel				panelScrollInfo;

	public float						deltaTime;

	public Vector3						rawMousePosition;	// 마우스 포지션 값
	public Vector3						localMousePosition;	// 마우스 포지션 값

	public Int64						llDragTick;			// 드래깅 시간 (Magnetic 이동 시간 계산용)

	public bool							bWorldShow;
}

////// Muzzle Loader
public class AcceptFriend
{
	public string						strReceiverId;
	public string						strMemberId;
	public string						strNickname;
}

/////// squeeze
public class CloseFriendGroup
{
	public string strFriends;
	public string strGroupName;

	public List<string> listFriend;
}

//////
[Serializable]
public class EmoticonData
{
	public int							id;
	public string						strEmoticon;
	public string						strEmoticonReplace;
	/// <summary>
	/// NonSerialized keeps both rectangles out of serialization, so they hold default values after
	/// loading until they are filled at run time.
	/// </summary>
	[NonSerialized] public Rect rectEmoticonPos;
	[NonSerialized] public Rect rectEmoticonSize;
}

////// MailList
public class Mail
{
	public string						strMail;
}

////// MarketList
public class ItemList
{
	public ITEMCATEGORY					eItemCategory;

	public int							nDisplayOrder;
	public int							nBestDisplayOrder;
	public int							nNewDisplayOrder;
}

public class BettingPanel
{
	public BettingPanel()
	{
		// int.MaxValue places a panel with no assigned order after every real one in an ascending
		// sort.
		nDisplayOrder = int.MaxValue;
		nBettingType = (int)ENUM_BETTING_TYPE.BT_NONE;

		nHorse1 = 0;
		nHorse2 = 0;

		animPanel = null;
	}

	public int							nDisplayOrder;

	public int							nBettingType;

	public int							nHorse1;
	public int							nHorse2;

	public UIAnimationPlayer			animPanel;
}

/////////////////// chatting
// chatChannel
public struct CHATMSG_DATA
{
    /// <summary>
    /// CHATMSG_DATA is a struct, so copies share the same chatMsgInfo object.
    /// </summary>
    public string						_whisperID;
    public HorseRace_ChatMsgInfo		chatMsgInfo;
}
//----
////
// squeezePopup 
public struct CloseFriend
{
	public string						strMemberId;
	public string						strName;
	public bool							bIsOnline;
}

// FacebookPopup
public struct Picture
{
	public string						prId;
	public string						prName;
	public string						prPicture;
}

/// <summary>
/// RACE_FRAME_DATA is a class without an Equals override, so list lookups compare references. The
/// constructor creates the list so positions can be added right away.
/// </summary>
public class RACE_FRAME_DATA
{
	public RACE_FRAME_DATA()
	{
		listHorsePos = new List<HORSE_POS>();
	}

	public float						fRaceTime;
	public List<HORSE_POS>				listHorsePos;
}

public struct RACE_FRAME_SINGLE_DATA		// 주의 pragma pack(1) 선언했으니 변경 시 반드시 몸통과 연계할 것
{
	public float						fRaceTime;
	public HORSE_POS					horsepos;
}

/// <summary>
/// HORSE_POS is a struct, so lists hold copies and a changed copy must be written back. fOffset
/// holds the decoded value, already divided by 1000.
/// </summary>
public struct HORSE_POS
{
	public float						fX;
	public float						fZ;
	public float						remainLength;
	public float						centerTF;
	public STRATEGY_TRACK				strategy;
	public float						fOffset;		//offset값 추가 ef) 명마스킬
}

public enum SELECT_BETTING_TYPE
{
	/// <summary>
	/// Values 0 to 4 match the indexes of _strBetTypeNameFromENUMs. SBT_MAX is 5, the number of bet
	/// types.
	/// </summary>
	SBT_NONE		= -1,
	SBT_WIN			= 0,
	SBT_SHOW		= 1,
	SBT_QUINELLA	= 2,
	SBT_EXOTIC_OE	= 3,
	SBT_EXOTIC_HL	= 4,
	SBT_MAX
}

public enum EDISPLAYING
{
	/// <summary>
	/// Each value is a single distinct bit; bit 0 is not used.
	/// </summary>
	Hide			= 0x00000002,
	Disabled		= 0x00000004,
	Pressing		= 0x00000008,
}

public enum COMMON_PAYTYPE
{
	PAYTYPE_EXCHANGE_CARROT		= 23,
}

public enum ENUM_SETTING_PUSH
{
	/// <summary>
	/// Each value is a distinct bit.
	/// </summary>
	OLD_PUSH_POSITION = 1,
	OLD_PUSH_REMIND   = 2,
	OLD_PUSH_EVENT    = 4,
}

public enum ALL_OPTION
{
	ALL_OPTION_SOUND			= 0,		// 사운드
	ALL_OPTION_FRIEND			= 1,		// 친구 요청
	ALL_OPTION_INVITE			= 2,		// 초대 요청
    ALL_OPTION_EFFECT           = 3,        // 경주장 이펙트
	ALL_OPTION_BGM				= 4,		// 배경 음악(BGM)
	ALL_OPTION_EFFECTS			= 5,		// 배경 효과(Effects)
	ALL_OPTION_TECHNICAL        = 6,        // TECHNICAL NOTICE
	/// <summary>
	/// ALL_OPTION_MAX is 7, the number of options above it.
	/// </summary>
	ALL_OPTION_MAX
}

public enum EPOPUP_TYPE
{
	NO_POPUP,
	BUY_TICKET,
	ANNOUNCEMENT_TICKET,
	POPUP_MAX				// end flag
}

public struct PopupInfo
{
	public int					iType;
	public int					iCarrot;
	public int					iGem;
	public int					iTicket;
    public int                  iMoney;
}

/// <summary>
/// Keys of the CommonDefine table, read by name; MAX is the key count that sizes the table.
/// </summary>
public enum COMMONDEFINE_KEY
{
	MaxGem,
	MaxHorseTicket,
	MaxCarrot,
	MaxMoney,
	SendCarrotInterval,
	NormalSeed,
	OrganicSeed,
	RareSeed,
	LegendarySeed,
	MaxAnnouncementTicket,
	MaxDozerCoin,
	MaxFriend,
	WorldChangeGemCount,
	NormalMemoLimitDay,
	EventMemoLimitDay,
	FreeTicketCount,
	LuckyDraw_Carrot1,
	LuckyDraw_Carrot2,
	MAX
}

/// <summary>
/// Index of the best-level entry in GlobalData._vecMyRankingInfo.
/// </summary>
public enum CLEAR_INFO
{
	BEST_LV		= 0,
}

/// <summary>
/// Slots of GlobalData's two event new marks.
/// </summary>
public enum ENUM_EVENT_NEWMARK
{
	NEWMARK_TIMEONLINE	= 0,
	NEWMARK_LEVELUP		= 1,
}

/// <summary>
/// Icon type of a MissionItemInfo reward; no code names a member.
/// </summary>
public enum ENUM_MISSION_REWARD_TYPE
{
}
