/*
 * Keeps the client-side game state that arrives from the server in one shared singleton: the user
 * profile and currencies, missions, levels, race frames, bets, friends, mail, chat, market items
 * and the like. Most incoming answers go through a property setter or a Set method that stores the
 * value and then calls Global.Inst.UpdateDelegate with an UPDATE_TYPE, so UI listeners can
 * refresh. Many getters read _myInfo without a null check, so the enter-race-course answer has to
 * be stored before they are called. Race frames come in two forms, decoded StreamData lists or
 * flat float packets, and both end up as RACE_FRAME_DATA entries in _listRaceFrameData. Mission
 * and level master tables are loaded from files under the master path and written back when a new
 * one is set.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using XDR;

public class GlobalData : Singleton<GlobalData> {
    /// <summary>
    /// ISO codes compared against _strCurrencyIsoCode; isCurrencyJPY is true only for an exact
    /// "JPY" match.
    /// </summary>
    public const string CURRENCY_ISOCODE_JPY = "JPY";
    public const string CURRENCY_ISOCODE_USD = "USD";
    public const int MAX_RADARCHART_VALUE = 5;
	/// <summary>
	/// Suffixes that GetMarketCode looks for inside a game version string to tell which store a
	/// build belongs to.
	/// </summary>
	public const string sClientVersionKG_post = ".KG";
	public const string sClientVersionKI_post = ".KI";
	public const string sClientVersionKF_post = ".KF";
	public const int UseTicketGemCount			= 5;		// 경주 티켓 바로 충전 버튼 누를 때 차감 되는 보석 수

	public const string keyTutorialComplete = "TUTORIALCOMPLETE";
	public const string keyFriendTutorialComplete = "FRIENDTUTORIALCOMPLETE";
	public const string keyCarrotBoxTutorialComplete = "CARROTBOXTUTORIALCOMPLETE";
	public const string keyCarrotFarmTutorialComplete = "CARROTFARMTUTORIALCOMPLETE";
	public const string keyCollectionTutorialComplete = "COLLECTIONTUTORIALCOMPLETE";

    /// <summary>
    /// Reference resolution constants; the ratio works out to 1280 / 720 = 1.777..., the 16:9
    /// shape.
    /// </summary>
    public const float STANDARD_RESOLUTION_WIDTH = 1280.0f;
    public const float STANDARD_RESOLUTION_HEIGHT = 720.0f;
    public const float STANDARD_RESOLUTION_RATIO = STANDARD_RESOLUTION_WIDTH / STANDARD_RESOLUTION_HEIGHT;

    public const string keyTimeonlineDontShowToday = "TimeonlineEventNotShowToday";
    public const string keyInvateFriendDontShowToday = "InvateFriendEventNotShowToday";
    public const string keySNSEventDontShowToday = "SNSEventNotShowToday";

    public const string strSpritePastCell1 = "skin_raceinfo_pastcell_bg(3.3)(3.3)";
    public const string strSpritePastCell2 = "skin_raceinfo_pastcell2_bg(3.3)(3.3)";
    public const string strSpriteLiveCell1 = "skin_raceinfo_livecell_bg(3.3)(3.3)";
    public const string strSpriteLiveCell2 = "skin_raceinfo_livecell2_bg(3.3)(3.3)";
    public const string strSpriteNextCell1 = "skin_raceinfo_nextcell_bg(3.3)(3.3)";
    public const string strSpriteNextCell2 = "skin_raceinfo_nextcell2_bg(3.3)(3.3)";

    /// <summary>
    /// Cap used by every Add*MsgInfo method. Each one drops the oldest entries while the list holds
    /// more than this, and then appends.
    /// </summary>
    public const int _MaxChatMsg = 30;

    public bool                         _bClickedSNSEvent = false;

    /// <summary>
    /// Club K table keyed by level 1 to 10, with the key repeated as m_nLevel. Levels 1 to 5 pay
    /// ticket rewards and levels 6 to 10 pay gem rewards; required money rises with the level.
    /// </summary>
    public readonly Dictionary<int, ClubKMasterData> CLUBK_MASTER_DATA = new Dictionary<int, ClubKMasterData>
        {
                    {1, new ClubKMasterData(1,	 3300L,			ENUM_REWARD_TYPE.REWARD_TYPE_TICKET,	5)},
                    {2, new ClubKMasterData(2,	 10000L,		ENUM_REWARD_TYPE.REWARD_TYPE_TICKET,	10)},
                    {3, new ClubKMasterData(3,	 45000L,		ENUM_REWARD_TYPE.REWARD_TYPE_TICKET,	30)},
                    {4, new ClubKMasterData(4,	 100000L,		ENUM_REWARD_TYPE.REWARD_TYPE_TICKET,	50)},
                    {5, new ClubKMasterData(5,	 200000L,		ENUM_REWARD_TYPE.REWARD_TYPE_TICKET,	100)},
                    {6, new ClubKMasterData(6,	 500000L,		ENUM_REWARD_TYPE.REWARD_TYPE_GEM,		10)},
                    {7, new ClubKMasterData(7,	 1000000L,		ENUM_REWARD_TYPE.REWARD_TYPE_GEM,		15)},
                    {8, new ClubKMasterData(8,	 3000000L,		ENUM_REWARD_TYPE.REWARD_TYPE_GEM,		250)},
                    {9, new ClubKMasterData(9,	 5000000L,		ENUM_REWARD_TYPE.REWARD_TYPE_GEM,		500)},
                    {10,new ClubKMasterData(10,	 10000000L,		ENUM_REWARD_TYPE.REWARD_TYPE_GEM,		1000)},
        };

    /// <summary>
    /// Cleared by the _userMissionUpdate setter whenever a mission in the matching list changes, so
    /// the list is re-sorted. Setting them back to true is left to callers.
    /// </summary>
    public bool                         _bMissionDailySorted		= false;
	public bool                         _bMissionWorldSorted		= false;

	/// <summary>
	/// Set true by the _userMissionUpdate setter when a daily or world mission changes. Clearing
	/// them is left to callers.
	/// </summary>
	public bool							_bMissionDailyChange		= false;
	public bool							_bMissionWorldChange		= false;

    public int[]                        _nTutorialRewardCount = {
                                                                   0,
                                                                   100, 
                                                                   10,
                                                                   50
                                                               };

	/// <summary>
	/// Minute thresholds for the connection-time reward, indexed by _nTimeOnlineIndex. Index 4 is
	/// one past the last entry, and both time-event methods return before they would index it.
	/// </summary>
	public int[]						_nTimeEventRewardTime = {
																	30, 
																	60, 
																	120, 
																	180
																};

    // 채널 승리 보너스_20140107
    public int[]                        _nChannelListWinningBonus = {
                                                                           0,
                                                                           1,
                                                                           3
                                                                       };

	/// <summary>
	/// Fifty ascending cumulative values starting at 0. The level checks further down read
	/// _levelMaster, not this table.
	/// </summary>
	public long[]						_llTargetExp			= {
																			0,
																			75,
																			165,
																			273,
																			403,
																			560,
																			750,
																			980,
																			1259,
																			1599,
																			2014,
																			2522,
																			3145,
																			3910,
																			4852,
																			6014,
																			7450,
																			9229,
																			11437,
																			14183,
																			17605,
																			21878,
																			27225,
																			33929,
																			42352,
																			52956,
																			66332,
																			83239,
																			104651,
																			131823,
																			166374,
																			210396,
																			266597,
																			338490,
																			430641,
																			548995,
																			701307,
																			897712,
																			1151481,
																			1480024,
																			1906225,
																			2460218,
																			3181760,
																			4123404,
																			5354749,
																			7571170,
																			11580675,
																			18870135,
																			32188964,
																			56645942
																		};

	/// <summary>
	/// One slot for each ENUM_EVENT_NEWMARK member. The Set and Get methods check the enum value
	/// against Length before indexing.
	/// </summary>
	private bool[]						_bEventNewMark = new bool[2];

	/// <summary>
	/// Moment the last connection-time answer arrived. The time-event methods add the whole minutes
	/// since then to _nTodayConnectionTime.
	/// </summary>
	private DateTime					_receiveEventTime			= DateTime.Now;
	/// <summary>
	/// Today's connection time in minutes. -1 means no answer yet, which IsReceiveTimeEvent checks.
	/// </summary>
	private int							_nTodayConnectionTime		= -1;
	/// <summary>
	/// Reward step returned by Global.GetTimeOnlineIndex for the stored minutes. It indexes
	/// _nTimeEventRewardTime.
	/// </summary>
	private int							_nTimeOnlineIndex;

	public int							_nNewRaceOrder				= -1;				// 자기가 가지고 있는 마지막 경주의 순서

	/// <summary>
	/// Cache filled on the first GetVersionName call. While it is non-empty, later calls return it
	/// unchanged.
	/// </summary>
	public string						_versionName				= String.Empty;

	/// <summary>
	/// Price display defaults used until something else overwrites them. The ISO code starts as
	/// USD.
	/// </summary>
	public string						_strPriceLocale				= "US";
	public string						_strCurrencyCode			= "$";
	public string						_strCurrencyIsoCode			= CURRENCY_ISOCODE_USD;

    public float[]						_fQuinellaValue				= { 0.0f, 12.6f, 15.5f, 18.0f, 19.9f, 21.9f, 23.4f, 26.2f, 29.3f, 42.0f, 100.0f };				// 배당 값
    public float[]						_fWinValue					= {	0.0f, 5.9f, 7.2f, 8.4f, 9.4f, 10.4f, 11.5f, 12.8f, 15.1f, 25.0f, 100.0f };						// 배당  값
    public float[]						_fFrontValue				= {	0.0f, 0.258f, 0.301f, 0.35f, 0.425f, 0.52f, 0.584f, 0.634f, 0.682f, 0.74f, 1 };					// 배당 값
    public float[]						_fCloserValue				= {	0.0f, 0.316f, 0.364f, 0.388f, 0.432f, 0.47f, 0.538f, 0.62f, 0.682f, 0.72f, 1 };					// 배당 값

	public float						_fCondition_Down			= 1.0f;
	public float						_fCondition_Mid				= 5.0f;
	public float						_fCondition_Up				= 8.0f;

	public float						_fMaxValue					= 10.0f;

	public float						_fResultShowTimeForShowRank		= 2.0f;
	public float						_fJackpotShowTimeForShowRank	= 10.0f;

	////
	public string[]						_strBetTypeNames			= { 
																			"BookBetting_BetType_Exotic_OE", 
																			"BookBetting_BetType_Exotic_HL", 
																			"BookBetting_BetType_Win", 
																			"BookBetting_BetType_Show", 
																			"BookBetting_BetType_Quinella" 
																		};
	////
	public string[]						_strBetTypeNameFromENUMs	= {
																			"BookBetting_BetType_Win", 
																			"BookBetting_BetType_Show", 
																			"BookBetting_BetType_Quinella",
																			"BookBetting_BetType_Exotic_OE",  
																			"BookBetting_BetType_Exotic_HL" 
																		};

	/// <summary>
	/// Bets the user holds in the current race. SetMyBetList and SetBettingInfo append to it,
	/// ClearMyBet empties it, and GetBetTicketCount sums it.
	/// </summary>
	public List<HorseRace_BettingInfo>	_vecUserBettingInfo			= new List<HorseRace_BettingInfo>();
	public List<Win_BettingInfo>		_vecWinBettingInfo			= new List<Win_BettingInfo>();

    public int                          _nBettingCount              = 0;        // 베팅 횟수
    public long                         _llRemainTicketCountCurRace = 0;
    public long                         _llPreBetTicketCount = 0;   // 베팅 전 티켓 잔여량 체크

	public int							m_nEventSceneStatus			= -1;		// Login->Lobby Event Status

	/// <summary>
	/// Decoded race frames in arrival order. _llCurrentFrameRaceNo and _listGetFrameOrderInfo track
	/// which race and which packet orders the float packets have filled in.
	/// </summary>
	public List<RACE_FRAME_DATA>		_listRaceFrameData			= new List<RACE_FRAME_DATA>();
	public long							_llCurrentFrameRaceNo		= 0;
	// 서버 이벤트 프레임 받는 작업용 ( 파일 단위로 받기에 )
	public List<int>					_listGetFrameOrderInfo		= new List<int>();

	/// <summary>
	/// Server zone. GetVersionName adds ".Dev" or ".Alpha" for those zones and adds nothing for
	/// Real.
	/// </summary>
	public Zone							_zone = Zone.Real;

	/// <summary>
	/// Both dictionaries are keyed by nMissionNo. Dictionary.Add throws on a duplicate key, so
	/// SetMissionItemUserInfo clears each one before rebuilding it.
	/// </summary>
	public Dictionary<int, MissionItemUserInfo> _dicDailyMissionItem = new Dictionary<int, MissionItemUserInfo>();
	public Dictionary<int, MissionItemUserInfo> _dicWorldMissionItem = new Dictionary<int, MissionItemUserInfo>();

	/// <summary>
	/// Loaded by LoadMissionMaster or LoadLevelMaster and replaced by SetMissionMaster or
	/// SetLevelMaster. The mission builders index their vectors directly, so they need a non-null
	/// value.
	/// </summary>
	public Cmd_HorseRace_Master_Mission_Sig _missionMaster;
	public Cmd_HorseRace_Master_Level_Sig _levelMaster;

	public List<HorseRace_WorldInfo>		_vecWorldInfo;
	/// <summary>
	/// Enter-race-course answer. Most getters and setters below dereference it and its
	/// UserDetailInfo without checking for null.
	/// </summary>
	public Cmd_HorseRace_EnterRaceCourse_Ans _myInfo;

	/// <summary>
	/// Added on top of the real ticket and G-coin counts by GetMyTicketCount and GetMyGCoinCount
	/// while Global.Inst.IsTutorial() is true.
	/// </summary>
	public long							_llTutorialTicket			= 200;
	public long							_llTutorialMoney			= 30000;

	// 예치금 변경 시 변경 전 채널 레벨과 구별하기
	public bool							_bChangeChannelLevelForChangeMoney		= false;
	public bool							_bChangeChannelLevel		= false;

	/// <summary>
	/// Three 18-entry flag arrays. Only _bCustomSelect is saved and restored, through the
	/// "CUSTOMSELECT" PlayerPrefs string.
	/// </summary>
	public bool[]						_bBasicSelect				= {
																											true, true, true, true, false, true, false, false, true, true, true, 
																											false, false, false, false, false, false, true
																									};

	public bool[]						_bCustomSelect				= {
																											true, true, true, true, false, true, false, false, true, true, true, 
																											false, false, false, false, false, false, true
																									};

	public bool[]						_bBasicSortType_AscendingOrder = { 
																											true, false, false, false, true, true, false, true, true, true, true, 
																											true, false, false, false, true, true, true
																									 };

	public RACEINFO_SORTTYPE			raceInfoSortType			= RACEINFO_SORTTYPE.NONE;
	public bool							bSortTypeValue				= false;

	public List<UNDO_HIST>				_listUndoHist				= new List<UNDO_HIST>();

	/// <summary>
	/// Five per-horse rankings that SetRaceInfoRank clears and rebuilds for the current main race.
	/// </summary>
	public List<Rank>					_rankAverageRecord			= new List<Rank>();
	public List<Rank>					_rankWWinRatio				= new List<Rank>();
	public List<Rank>					_rankQWinRatio				= new List<Rank>();
	public List<Rank>					_rankFrontRunnerPower		= new List<Rank>();
	public List<Rank>					_rankCloserRunnerPower		= new List<Rank>();

	public bool[]						_bShowTabRaceInfo			= new bool[4];

	/// <summary>
	/// Money won in the race that has not yet been confirmed. GetMyGCoinCount adds it on the race
	/// track scene until SetChangeUserInfoInRace sets the received flag and zeroes both amounts.
	/// </summary>
	public bool							_bReceiveBettingResult			= false;
	public bool							_bWaitReceiveBettingResult		= false;
	public long							_llBettingResultMoney			= 0;
	public long							_llJackpotResultMoney			= 0;

    public int                          _nChatChannelCategory = 0;

    public bool isCurrencyJPY()
	{
		return (_strCurrencyIsoCode == CURRENCY_ISOCODE_JPY);
	}

	/// <summary>
	/// Out-of-range enum values are ignored, with no store and no EventNew update.
	/// </summary>
	public void SetEventNewMark( ENUM_EVENT_NEWMARK eEventNewMark, bool bValue )
	{
		if(_bEventNewMark.Length > (int)eEventNewMark)
		{
			_bEventNewMark[(int)eEventNewMark] =  bValue;
			Global.Inst.UpdateDelegate(UPDATE_TYPE.EventNew);
		}

	}

	/// <summary>
	/// Returns false for an enum value past the array, matching the guard in SetEventNewMark.
	/// </summary>
	public bool GetEventNewMark( ENUM_EVENT_NEWMARK eEventNewMark )
	{
		if(_bEventNewMark.Length > (int)eEventNewMark)
		{
			return _bEventNewMark[(int)eEventNewMark];
		}

		return false;
	}

	// 버전 정보 가져오기
	public string GetVersionName()
	{
		// The cached string is reused, so if _zone changes later the result does not change unless
		// _versionName is reset to String.Empty. For example, version "1.2" and time "30" in the
		// Dev zone give "1.2.30.Dev".
		if( _versionName != String.Empty)
		{
			return _versionName;
		}

		StringBuilder build = new StringBuilder();
		build.Append(BundleVersion.version);
		build.Append(".");
		build.Append(BundleVersion.time);

		if(Singleton<GlobalData>.Inst._zone == Zone.Dev)
		{
			build.Append(".Dev");

		}else if(Singleton<GlobalData>.Inst._zone == Zone.Alpha)
		{
			build.Append(".Alpha");
		}

		_versionName = build.ToString();

		return _versionName;
	}

	// 시간 받았는지 체크
	public bool IsReceiveTimeEvent() {
		if( _nTodayConnectionTime == -1) {
			return false;
		}
		return true;
	}

	// 현재 날부터의 누적 시간 받음
	public void SetReceiveTimeEvent( Cmd_HorseRace_ConnectionTimeEventInfo_Ans timeEventAns)
	{
		// The timestamp is taken first so that the elapsed-minute arithmetic in IsUpdateTimeEvnet
		// and GetTimeEventRewarNeedMinute counts from this answer.
		_receiveEventTime		= DateTime.Now;

		// The server value is in seconds, and integer division drops the remainder, so 3599
		// seconds becomes 59 minutes.
		_nTodayConnectionTime	= timeEventAns.nTodayConnectionTime / 60;

		// The step index is worked out from the stored minutes, and the new-mark state is updated
		// from the server's received-state vector.
		_nTimeOnlineIndex		= Global.Inst.GetTimeOnlineIndex( _nTodayConnectionTime);
		Global.Inst.SetTimeOnlineNewMark( _nTimeOnlineIndex, timeEventAns.vecReceivedStates);
	}

	// 업데이트
	public void IsUpdateTimeEvnet()
	{
		// Runs on a poll. It does nothing once the last step is reached or when less than a minute
		// has passed since the last answer.
		if( _nTimeOnlineIndex == 4) {
			return;
		}

		DateTime now		= DateTime.Now;
		TimeSpan nowTime	= now - _receiveEventTime;

		// 1분 이하면 업뎃 안함
		if(1 > nowTime.TotalMinutes) {
			return;
		}

		// 다음 단계 필요 시간 계산
		int needTime = _nTimeEventRewardTime[_nTimeOnlineIndex] - _nTodayConnectionTime;
		// Minutes still needed to reach the current step's threshold. With 50 stored minutes and a
		// step whose threshold is 60, 10 more minutes must pass before the check goes on.
		if(needTime > nowTime.TotalMinutes)
		{
			return;
		}

		// Recomputes the step from stored plus elapsed minutes. A different step does not move the
		// index here; the client asks the server for fresh connection-time info instead.
		int index = Global.Inst.GetTimeOnlineIndex( _nTodayConnectionTime + (int)nowTime.TotalMinutes);
		if(index != _nTimeOnlineIndex)
		{
			MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_ConnectionTimeEventInfo_Req();
		}
	}

	/// <summary>
	/// Minutes left until the next threshold above the current total. With 50 stored minutes and 25
	/// elapsed, the total is 75, the first threshold above it is 120, and 45 is returned. A total
	/// past the last threshold returns 0.
	/// </summary>
	public int GetTimeEventRewarNeedMinute()
	{
		if( _nTimeOnlineIndex == 4) {
			return 0;
		}

		DateTime now		= DateTime.Now;
		TimeSpan nowTime	= now - _receiveEventTime;

		int resultTime = 0;
		int minute = _nTodayConnectionTime + (int)nowTime.TotalMinutes;

		for(int i=0; i<_nTimeEventRewardTime.Length; ++i) {
			if( _nTimeEventRewardTime[i] > minute ) {
				resultTime = _nTimeEventRewardTime[i] - minute;
				break;
			}
		}
		return resultTime;
	}

	/// <summary>
	/// Checks the suffixes in a fixed order and returns a store name for the first one found, or
	/// String.Empty. A null version string throws on IndexOf.
	/// </summary>
	public string GetMarketCode(string strGameVersion) {
		if( strGameVersion.IndexOf( sClientVersionKG_post) != -1) {
			return "Google";
		}
		if( strGameVersion.IndexOf( sClientVersionKI_post) != -1) {
			return "Apple";
		}
		if( strGameVersion.IndexOf( sClientVersionKF_post) != -1) {
			return "Facebook";
		}
		return String.Empty;
	}

	/// <summary>
	/// Saves the login type under the "LoginType" PlayerPrefs key and notifies LoginType listeners.
	/// </summary>
	public void MappingTypeSet(string type)
	{
		PlayerPrefs.SetString("LoginType", type);
		Global.Inst.UpdateDelegate(UPDATE_TYPE.LoginType);
	}

	/// <summary>
	/// Returns String.Empty when no login type has been saved.
	/// </summary>
	public string MappingTypeGet()
	{
		string strType = PlayerPrefs.GetString("LoginType", String.Empty);
		return strType;
	}
	//--------------------------------------------
    //Frame Data 저장
    public void InitRaceFrameData()
    {
        // Clears the frames, the received packet orders and the race number. SetRaceInfo calls
        // this when a new race begins.
        _listRaceFrameData.Clear();
        _listGetFrameOrderInfo.Clear();

        _llCurrentFrameRaceNo = 0;
    }
    //--------------------------------------
    // 프로토두프 형식이 네트워크전송 형식이라 프리미티브형으로 쪼개서 변환을 함
    // float로 최적화 하려니 바이트 오더 변환을 해야 함
    //HORSENET_SIZE						2
    //NORMAL_FLAG							5						
    //FRAMEDATA_COUNT_IN_NORMALFLAG		10
    public float NTOHF(float network_value)
    {
        // Reverses the four bytes on little-endian hosts, turning a big-endian float into host
        // order. On a big-endian host the value passes through unchanged.
        byte[] r = BitConverter.GetBytes(network_value);
        if (BitConverter.IsLittleEndian) Array.Reverse(r);
        return BitConverter.ToSingle(r, 0);
    }

    /// <summary>
    /// Converts the four float fields with NTOHF. Strategy is an integer, so its bytes are reversed
    /// separately.
    /// </summary>
    public HORSE_POS ConvertNetworkToHostOrder(HORSE_POS pos)
    {
        HORSE_POS ret = new HORSE_POS();

        ret.fX = NTOHF(pos.fX);
        ret.fZ = NTOHF(pos.fZ);
        ret.remainLength = NTOHF(pos.remainLength);
        ret.centerTF = NTOHF(pos.centerTF);
        byte[] bytearr = BitConverter.GetBytes((int)pos.strategy);
        if (BitConverter.IsLittleEndian) Array.Reverse(bytearr);

        // After the reversal on a little-endian host, byte 0 holds the low byte of the
        // network-order integer. The text round trip turns that byte into an int from 0 to 255.
        ret.strategy = (STRATEGY_TRACK)int.Parse(bytearr[0].ToString());

        return ret;
    }
    //--------------------------------------------
    public void SetListRaceFrameData(List<StreamData> listRaceFrameData)
    {
        // Appends one RACE_FRAME_DATA for each stream frame, holding nHorseCount positions read
        // from playerData, and then runs the whole list through GetDistinctValues.
        if (listRaceFrameData.Count == 0)
        {
            return;
        }

        // Each frame's playerData must have at least this many entries. The current main race must
        // exist here, because this overload has no null check.
        int nHorseCount = Global.Inst.RaceInfo.GetCurrentMainRaceInfo().nHorseCount;

        for (var i = 0; i < listRaceFrameData.Count; i++)
        {
            RACE_FRAME_DATA raceFrameData = new RACE_FRAME_DATA();
            raceFrameData.fRaceTime = listRaceFrameData[i].time;

            for (int j = 0; j < nHorseCount; j++)
            {
                HORSE_POS horsepos = new HORSE_POS();
                horsepos.fX = listRaceFrameData[i].playerData[j].x;
                horsepos.fZ = listRaceFrameData[i].playerData[j].z;
                horsepos.remainLength = listRaceFrameData[i].playerData[j].distance;
                horsepos.centerTF = listRaceFrameData[i].playerData[j].centerTF;
                horsepos.strategy = (STRATEGY_TRACK)listRaceFrameData[i].playerData[j].strategy;
                horsepos.fOffset = listRaceFrameData[i].playerData[j].offset;
                raceFrameData.listHorsePos.Add(horsepos);
            }

            _listRaceFrameData.Add(raceFrameData);
        }

        _listRaceFrameData = GetDistinctValues(_listRaceFrameData);
    }

    /// <summary>
    /// Unpacks a flat float packet. Each frame is one race-time value followed by five values per
    /// horse: x, z, remaining length, centerTF and a packed strategy/offset value.
    /// </summary>
    public void SetListRaceFrameData(long llRaceNo, List<float> listRaceFrameData, int nFrameDataCount, int nFrameOrder)
    {
        if (listRaceFrameData.Count == 0)
        {
            return;
        }
        // 화면 중인데 보내는게 씹혔다
        if (Global.Inst.RaceInfo.GetCurrentMainRaceInfo() == null) {
            return;
        }
        int nHorseCount = Global.Inst.RaceInfo.GetCurrentMainRaceInfo().nHorseCount;
		
		// Drops a packet whose size does not match the layout. With 9 horses and 10 frames, it
		// must hold (9*5+1)*10 = 460 floats.
		if(listRaceFrameData.Count != ((nHorseCount*5)+1)*nFrameDataCount){
			return;
		}

        // A packet order already recorded for the same race is ignored as a repeat. If the race
        // number differs, the recorded orders are cleared before the new one is stored.
        if (0 != _listGetFrameOrderInfo.Find(nOrder => nOrder == nFrameOrder))
        {
            if (_llCurrentFrameRaceNo == llRaceNo)	return;

            _listGetFrameOrderInfo.Clear();
            _listGetFrameOrderInfo.Clear();
        }

        // The race number and packet order are recorded before decoding, so a repeat of this
        // packet for the same race is skipped next time.
        _llCurrentFrameRaceNo = llRaceNo;
        _listGetFrameOrderInfo.Add(nFrameOrder);

        int nDataIndex = 0;
        for (int i = 0; i < nFrameDataCount; ++i)
        {
            RACE_FRAME_DATA raceFrameData = new RACE_FRAME_DATA();
            raceFrameData.fRaceTime = listRaceFrameData[nDataIndex++];
            for (int j = 0; j < nHorseCount; ++j)
            {
                HORSE_POS horsepos = new HORSE_POS();
                horsepos.fX = listRaceFrameData[nDataIndex++];
                horsepos.fZ = listRaceFrameData[nDataIndex++];
                horsepos.remainLength = listRaceFrameData[nDataIndex++];
                horsepos.centerTF = listRaceFrameData[nDataIndex++];
                // The fifth value carries the strategy in its high 16 bits and a signed offset in
                // thousandths in its low 16 bits. For example, 2*65536+1500 = 132572 gives
                // strategy 2 and offset 1.5.
                int iStrategyOffset = (int)listRaceFrameData[nDataIndex++];
                horsepos.strategy = (STRATEGY_TRACK)(iStrategyOffset >> 16);
                // Shifting left and then arithmetically right by 16 sign-extends the low half, so
                // a low half of 0xFC18 gives -1000 and an offset of -1.0.
                horsepos.fOffset = ((iStrategyOffset << 16) >> 16) / 1000f;
                raceFrameData.listHorsePos.Add(horsepos);
            }

            _listRaceFrameData.Add(raceFrameData);
        }
    }

    // 받은 프레임 중복 제거
    public List<T> GetDistinctValues<T>(List<T> array)
    {
        // Keeps the first occurrence of each element in its original order, with O(n²) Contains
        // checks. Contains uses the element type's Equals, so for a class without an override only
        // repeated references count as duplicates.
        List<T> distinctList = new List<T>();

        for (int i = 0; i < array.Count; ++i)
        {
            if (!distinctList.Contains(array[i]))
            {
                distinctList.Add(array[i]);
            }
        }

        return distinctList;
    }

    public List<RACE_FRAME_DATA> GetListRaceFrameData()
    {
        // Returns the live list, not a copy, so callers that modify it change the shared frames.
        return _listRaceFrameData;
    }

	//--------------------------------------------
	public bool IsReceiveMyRankingInfo()
	{
		// A null backing list means the ranking info has not arrived yet.
		return !(_vecMyRankingInfoValue == null);
	}
	/// <summary>
	/// Backing field for _vecMyRankingInfo. It is assigned only through SetMyRankingInfo, so each
	/// assignment notifies MyRankingInfo listeners.
	/// </summary>
	private List<HorseRace_MyRankingInfo>	_vecMyRankingInfoValue		= null;
	public List<HorseRace_MyRankingInfo> _vecMyRankingInfo {
		get {
			return _vecMyRankingInfoValue;
		}
		set {
			SetMyRankingInfo(value);
		}
	}
	public void SetMyRankingInfo(List<HorseRace_MyRankingInfo> value)
	{
		_vecMyRankingInfoValue = value;
		Global.Inst.UpdateDelegate(UPDATE_TYPE.MyRankingInfo);
	}

	/// <summary>
	/// The last page of a ranking list the server answered (RankingListPopulator asks for it).
	/// </summary>
	public Cmd_HorseRace_UserRankingList_Ans _userRankingList = null;
	/// <summary>
	/// Stores the page and raises UserRankingList.
	/// </summary>
	public void SetUserRankingList(Cmd_HorseRace_UserRankingList_Ans value)
	{
		_userRankingList = value;
		Global.Inst.UpdateDelegate(UPDATE_TYPE.UserRankingList);
	}
	/// <summary>
	/// A plain cast in both directions with no range check, so an unknown integer becomes an
	/// unnamed enum value.
	/// </summary>
	public int GetBettingTypeIdx(ENUM_BETTING_TYPE enumBettingType)
	{
		return (int)enumBettingType;
	}

	public ENUM_BETTING_TYPE GetBettingTypeEnum(int nIdx)
	{
		return (ENUM_BETTING_TYPE)nIdx;
	}

	/// <summary>
	/// bFull changes only the odd/even and high/low labels. BT_NONE and any other value give
	/// String.Empty.
	/// </summary>
	public string GetBettingTypeStr( ENUM_BETTING_TYPE enumBettingType, bool bFull = false)
	{
		if(enumBettingType == ENUM_BETTING_TYPE.BT_NONE) {
			return String.Empty;
		}else if(enumBettingType == ENUM_BETTING_TYPE.BT_WIN) {
			return Global.Inst.GetLocalizationValue( "MyBettingInfo_Win");
		}else if(enumBettingType == ENUM_BETTING_TYPE.BT_SHOW) {
			return Global.Inst.GetLocalizationValue( "MyBettingInfo_Show");
		}else if(enumBettingType == ENUM_BETTING_TYPE.BT_QUINELLA) {
			return Global.Inst.GetLocalizationValue( "MyBettingInfo_Quinella");
		}else if(enumBettingType == ENUM_BETTING_TYPE.BT_ODDEVEN)
		{
			if(bFull) {				
				return Global.Inst.GetLocalizationValue( "MyBettingInfo_Exotic_OE");
			}else {
				return Global.Inst.GetLocalizationValue( "MyBettingInfo_Exotic_OE_Short");
			}

		}else if(enumBettingType == ENUM_BETTING_TYPE.BT_HIGHLOW)
		{
			if(bFull) {
				return Global.Inst.GetLocalizationValue( "MyBettingInfo_Exotic_HL");
			}else {
				return Global.Inst.GetLocalizationValue( "MyBettingInfo_Exotic_HL_Short");
			}
		}

		return String.Empty;
	}

	//------------------------------
	public float GetRatio( Int64 llRatio)
	{
		// 권마제 로컬에 들어가는 99990 값은 특수 케이스 ( 항상 배당이 언더제로이기 때문 )
		if (llRatio == 99990) {
			return 999.9f;
		}

		if( llRatio == 0) {
			return 999.9f;
		}
		// Integer division drops the last digit before scaling, so 1234 becomes 123 and then 12.3.
		// A negative input truncates toward zero, so -1234 gives -12.3.
		Int64 comp							= llRatio / 10;
		float floatLeft						= comp/10f;

		return floatLeft;
	}

	/// <summary>
	/// Same scaling as GetRatio, except that zero returns 0.0f. For example, 57 gives 5 and then
	/// 0.5.
	/// </summary>
	public float GetAddRatio( Int64 llRatio)
	{
		// 권마제 로컬에 들어가는 99990 값은 특수 케이스 ( 항상 배당이 언더제로이기 때문 )
		if (llRatio == 99990) {
			return 999.9f;
		}

		if( llRatio == 0) {
			return 0.0f;
		}

		Int64 comp							= llRatio / 10;
		float floatLeft						= comp / 10f;

		return floatLeft;
	}

	/// <summary>
	/// Each assignment, including the null written by ResetUserCollectionInfo, raises
	/// UserCollectionInfo.
	/// </summary>
	public Cmd_HorseRace_MyCollection_Ans m_UserCollectionInfo {
		get {
			return _UserCollectionInfo;
		}
		set {
			_UserCollectionInfo = value;
			Global.Inst.UpdateDelegate(UPDATE_TYPE.UserCollectionInfo);
		}
	}
	private Cmd_HorseRace_MyCollection_Ans _UserCollectionInfo = null;

	public bool IsReceiveUserCollectionInfo()
	{
		return !(m_UserCollectionInfo == null);
	}

	public void ResetUserCollectionInfo() {
		m_UserCollectionInfo = null;
	}

	/// <summary>
	/// True when any card in the collection has a non-zero nRewardFlag. It is false before the
	/// collection has been received.
	/// </summary>
	public bool IsCollectionNew() {
		if(!IsReceiveUserCollectionInfo()) {
			return false;
		}

		foreach( HorseRace_HorseCard card in Singleton<GlobalData>.Inst.m_UserCollectionInfo.vecHorseCards) {
			if( card.nRewardFlag != 0) {
				return true;
			}
		}
		return false;
	}

	////////////////////////////////
	/// <summary>
	/// Lucky Draw
	/// </summary>
	public Cmd_HorseRace_Start_LuckyDraw_Ans m_UserLuckyDrawInfo = null;

	public bool IsReceiveUserLuckyDrawInfo()
	{
		return !(m_UserLuckyDrawInfo == null);
	}

	//////////////////////////////////
	/// <summary>
	/// Roulette
	/// </summary>
	public Cmd_HorseRace_Start_Roulette_Ans m_UserRouletteInfo = null;

	public bool IsReceiveUserRouletteInfo()
	{
		return !(m_UserRouletteInfo == null);
	}

	//----------------------------------------------------------------
	/// <summary>
	/// User Mission Info Update 
	/// </summary>
	/// <value>The user mission update.</value>
	public Cmd_HorseRace_UserMissionUpdate_Sig _userMissionUpdate {
		// Write-only merge. Each incoming daily or world entry overwrites the progress and state
		// of the _myInfo entry with the same nMissionNo. Entries with no match are ignored.
		set {
			bool bUpdateAchievementUpdate = false;
			// The _myInfo entries are updated in place. The item dictionaries built by
			// SetMissionItemUserInfo point at these same objects, so the change shows through them
			// as well.
			foreach( HorseRace_MissionUserInfo updateMissionUser in value.vecUserDailyMissionInfo) {
				foreach( HorseRace_MissionUserInfo missionUser in Singleton<GlobalData>.Inst._myInfo.vecUserDailyMissionInfo) {
					if( missionUser.nMissionNo == updateMissionUser.nMissionNo) {
						missionUser.nMissionNo				= updateMissionUser.nMissionNo;
						missionUser.nCurrentClearPoint		= updateMissionUser.nCurrentClearPoint;
						missionUser.nMissionState			= updateMissionUser.nMissionState;

						_bMissionDailySorted				= false;		// 다시 정렬 해 줌
                        _bMissionDailyChange                = true;         // 추후 알림 해줘야 하는 지
						bUpdateAchievementUpdate			= true;
					}
				}
			}

			foreach( HorseRace_MissionUserInfo updateMissionUser in value.vecUserWorldMissionInfo) {
				foreach( HorseRace_MissionUserInfo missionUser in Singleton<GlobalData>.Inst._myInfo.vecUserWorldMissionInfo) {
					if( missionUser.nMissionNo == updateMissionUser.nMissionNo) {
						missionUser.nMissionNo				= updateMissionUser.nMissionNo;
						missionUser.nCurrentClearPoint		= updateMissionUser.nCurrentClearPoint;
						missionUser.nMissionState			= updateMissionUser.nMissionState;

						_bMissionWorldSorted				= false;		// 다시 정렬 해 줌
                        _bMissionWorldChange                = true;         // 추후 알림 해줘야 하는 지
						bUpdateAchievementUpdate			= true;
					}
				}
			}

			// MissionInfo listeners are told only when at least one mission matched.
			if( bUpdateAchievementUpdate) {
				Global.Inst.UpdateDelegate(UPDATE_TYPE.UserMissionInfo);
			}
		}
	}

	/// <summary>
	/// Creates the master directory and sets Defines.MasterPath_Mission, which SetMissionMaster
	/// later saves to. If the file cannot be loaded, an empty master with nVersion 0 is used.
	/// </summary>
	public void LoadMissionMaster()
	{
		Dalberen.CreatePath(MibeRel.GetMasterPath());
		Defines.MasterPath_Mission = MibeRel.GetMasterPath() + "/mission.mst";

		Cmd_HorseRace_Master_Mission_Sig sig = Dalberen.LoadMessageFromFile<Cmd_HorseRace_Master_Mission_Sig>(Defines.MasterPath_Mission);

		if(sig != null) {
			_missionMaster		= sig;
		}else {
			_missionMaster		= new Cmd_HorseRace_Master_Mission_Sig();
			_missionMaster.nVersion = 0;
		}
	}

	/// <summary>
	/// Saves a non-null master to the path set by LoadMissionMaster. A null argument clears the
	/// field and writes nothing.
	/// </summary>
	public void SetMissionMaster( Cmd_HorseRace_Master_Mission_Sig sig)
	{
		_missionMaster			= sig;

		if(_missionMaster != null) {
			Dalberen.SaveMessageToFile(_missionMaster, Defines.MasterPath_Mission);
		}
	}

	//-------
	// mission related functions

	public void AddMissionItemUserInfo( AchievementCtrl.Tab tab, HorseRace_MissionUserInfo missionUserInfo)
	{
		// Pairs the user entry with the master entry that has the same mission number and adds the
		// pair to the tab's dictionary. An unknown number adds nothing, and a number already
		// present makes Dictionary.Add throw.
		if( tab == AchievementCtrl.Tab.Daily) {
			for(int i=0; i<_missionMaster.vecDailyMissionInfo.Count; ++i) {
				if( missionUserInfo.nMissionNo == _missionMaster.vecDailyMissionInfo[i].nMissionNo) {
					MissionItemUserInfo missionItemUserInfo = new MissionItemUserInfo();

					missionItemUserInfo.masterInfo = _missionMaster.vecDailyMissionInfo[i];
					missionItemUserInfo.userInfo = missionUserInfo;

					_dicDailyMissionItem.Add( missionUserInfo.nMissionNo, missionItemUserInfo);

					break;
				}
			}
		}

		if( tab == AchievementCtrl.Tab.World) {
			for(int i=0; i<_missionMaster.vecWorldMissionInfo.Count; ++i) {

				if( missionUserInfo.nMissionNo == _missionMaster.vecWorldMissionInfo[i].nMissionNo) {
					MissionItemUserInfo missionItemUserInfo = new MissionItemUserInfo();

					missionItemUserInfo.masterInfo = _missionMaster.vecWorldMissionInfo[i];
					missionItemUserInfo.userInfo = missionUserInfo;

					_dicWorldMissionItem.Add( missionUserInfo.nMissionNo, missionItemUserInfo);

					break;
				}
			}
		}
	}

	/// <summary>
	/// Adds a world mission as completed, with state 99 and a clear point equal to the master's. It
	/// looks the mission up by number, or by master index when nCompleteMissionNo is -1. Tab 1 does
	/// nothing.
	/// </summary>
	public void CompleteMissionAdd(int nTab, int nCompleteMissionNo, int nWorldMasterIndex)
	{
		if( nTab == 1) {
			// not used

		}else if( nTab == 2) {
			int index;
			if( nCompleteMissionNo == -1){
				index = nWorldMasterIndex;
				nCompleteMissionNo = _missionMaster.vecWorldMissionInfo[ index].nMissionNo;
			}else {
				index = GetWorldMasterIndex(0, nCompleteMissionNo);
			}

			if( index != -1 && index <= _missionMaster.vecWorldMissionInfo.Count ) {
				MissionItemUserInfo missionItemUserInfo = new MissionItemUserInfo();

				missionItemUserInfo.masterInfo = _missionMaster.vecWorldMissionInfo[ index];

				HorseRace_MissionUserInfo userInfo = new HorseRace_MissionUserInfo();
				userInfo.nMissionNo			= nCompleteMissionNo;
				userInfo.nMissionState		= 99;
				userInfo.nCurrentClearPoint = missionItemUserInfo.masterInfo.nMissionClearPoint;

				missionItemUserInfo.userInfo = userInfo;

				_dicWorldMissionItem.Add( nCompleteMissionNo, missionItemUserInfo);
			}
		}
	}

	/// <summary>
	/// Linear search over the world master for the first entry with the mission number. Returns its
	/// index, or -1.
	/// </summary>
	public int GetWorldMasterIndex( int nMissionGourpId, int nMissionNo)
	{
		for(int i=0; i<_missionMaster.vecWorldMissionInfo.Count; ++i) {
			if( nMissionNo == _missionMaster.vecWorldMissionInfo[i].nMissionNo) {
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Rebuilds both mission dictionaries from _myInfo and the master. The daily side pairs entries
	/// by number. The world side also fills in missions the server does not list as completed
	/// entries.
	/// </summary>
	public void SetMissionItemUserInfo()
	{
		_dicDailyMissionItem.Clear();
		HorseRace_MissionUserInfo userInfo;
		for(int i=0; i<_myInfo.vecUserDailyMissionInfo.Count; ++i) {
			userInfo = _myInfo.vecUserDailyMissionInfo[i];
			for(int j=0; j<_missionMaster.vecDailyMissionInfo.Count; ++j) {
				if( userInfo.nMissionNo == _missionMaster.vecDailyMissionInfo[j].nMissionNo) {

					MissionItemUserInfo item = new MissionItemUserInfo();
					item.masterInfo = _missionMaster.vecDailyMissionInfo[j];
					item.userInfo = userInfo;

					_dicDailyMissionItem.Add( userInfo.nMissionNo, item);

					break;
				}
			}
		}

		// 미션 그룹아이디 만들기
		List<int> lstMyMissionGroupID = new List<int>();
		// Collects the distinct world group IDs in the master. Groups the user has a mission in
		// are removed below; the groups left over are added in full as completed.
		for(int i=0; i<_missionMaster.vecWorldMissionInfo.Count; ++i) {
			if( !lstMyMissionGroupID.Contains( _missionMaster.vecWorldMissionInfo[i].nMissionGroupId)) {
				lstMyMissionGroupID.Add( _missionMaster.vecWorldMissionInfo[i].nMissionGroupId);
			}
		}

		_dicWorldMissionItem.Clear();
		int index = -1;
		for( int i = 0; i < _myInfo.vecUserWorldMissionInfo.Count; ++i) {
			userInfo = _myInfo.vecUserWorldMissionInfo[i];

			index = GetWorldMasterIndex(0, userInfo.nMissionNo);
			if( index != -1 ) {
				MissionItemUserInfo item = new MissionItemUserInfo();
				item.masterInfo = _missionMaster.vecWorldMissionInfo[index];
				item.userInfo = userInfo;

				// Removing the group marks it as one the user has progress in, so the fill-in pass
				// at the end skips it.
				lstMyMissionGroupID.Remove(item.masterInfo.nMissionGroupId);

				_dicWorldMissionItem.Add( userInfo.nMissionNo, item);
			

				// 미션은 뒤에서 부터 차례대로가 아니다. (아이템 지급 미션이기 때문에..)
				// 마지막 미션이 앞에 와 있을 경우 체크 필요 1000x, 1001, 1002, 1003 x (7월 미션까지는
				int nBack = userInfo.nMissionNo % 10;
				if ((nBack != 1) && (userInfo.nMissionNo != 10701) && (userInfo.nMissionNo != 10702) 
					&& (userInfo.nMissionNo != 10703)) {
					for ( int j = userInfo.nMissionNo-nBack+1; j < userInfo.nMissionNo; ++j) {
						CompleteMissionAdd( 2, j, 0);
					}
				}
			}
		}

		// For each group with no user mission, every master mission in that group is added as
		// completed, by master index.
		if(lstMyMissionGroupID.Count > 0) {
			for( int i=0; i<lstMyMissionGroupID.Count; ++i) {
				for(int j=0; j<_missionMaster.vecWorldMissionInfo.Count; ++j) {
					if( lstMyMissionGroupID[i] == _missionMaster.vecWorldMissionInfo[j].nMissionGroupId) {
						CompleteMissionAdd( 2, -1, j);
					}
				}
			}
		}
	}

	/// <summary>
	/// True when any daily or world mission has state 2. The dictionary indexer throws if a mission
	/// in _myInfo is missing, so SetMissionItemUserInfo must have run after _myInfo was last
	/// replaced.
	/// </summary>
	public bool IsAchievementNew()
	{
		bool bRet = false;

		//daily
		if( Singleton<GlobalData>.Inst._myInfo == null ) {
			return false;
		}

		for(int i=0; i<Singleton<GlobalData>.Inst._myInfo.vecUserDailyMissionInfo.Count; ++i) {
			int missionNo = Singleton<GlobalData>.Inst._myInfo.vecUserDailyMissionInfo[i].nMissionNo;
			if( Singleton<GlobalData>.Inst._dicDailyMissionItem[missionNo].userInfo.nMissionState == 2) {
				bRet = true;
				break;
			}
		}

		for(int i=0; i<Singleton<GlobalData>.Inst._myInfo.vecUserWorldMissionInfo.Count; ++i) {
			int missionNo = Singleton<GlobalData>.Inst._myInfo.vecUserWorldMissionInfo[i].nMissionNo;
			if(Singleton<GlobalData>.Inst._dicWorldMissionItem[missionNo].userInfo.nMissionState == 2) {
				bRet = true;
				break;
			}
		}

		return bRet;
	}

	//--------------------------------------------------------
	// level related functions

	public void _DebugPrintLevelMaster() {
		foreach( HorseRace_Master_LevelInfo item in _levelMaster.vecLevelInfo) {
		}
	}

	/// <summary>
	/// Same load pattern as LoadMissionMaster, for level.mst under the master path. It sets the
	/// path that SetLevelMaster saves to.
	/// </summary>
	public void LoadLevelMaster()
	{
		Dalberen.CreatePath(MibeRel.GetMasterPath());
		Defines.MasterPath_Level = MibeRel.GetMasterPath() + "/level.mst";
		Cmd_HorseRace_Master_Level_Sig sig = Dalberen.LoadMessageFromFile<Cmd_HorseRace_Master_Level_Sig>(Defines.MasterPath_Level);

		if(sig != null) {
			_levelMaster		= sig;
		}else {
			_levelMaster		= new Cmd_HorseRace_Master_Level_Sig();
			_levelMaster.nVersion = 0;
		}
	}

	/// <summary>
	/// Saves a non-null level master to the path set by LoadLevelMaster. A null argument clears the
	/// field without writing.
	/// </summary>
	public void SetLevelMaster( Cmd_HorseRace_Master_Level_Sig sig)
	{
		_levelMaster			= sig;
		if(_levelMaster != null) {
			Dalberen.SaveMessageToFile(_levelMaster, Defines.MasterPath_Level);
		}
	}

	/**
	* 레벨과 경험치가 맞는지 확인. 잠시 경험치 시스템 끌 때 사용
	* 쌓인 모든 exp가 서버 레벨마다 비교해서 같아야만 통과한다
	* 2016.07.121 서버 exp 기준이 강제로 ceil로 바뀌면서 프로그램 확인 기준도 ceil로 변경.
	* @return log에 확인 내용 출력됨
	*           레벨 범위 안이면 true, 벗어나면 false
	*/
	public bool CheckLevelExp(int level, long exp, out string log)
	{
		bool isInRange = false;

		StringBuilder sb = new StringBuilder();
		sb.Append("nick="); sb.Append(Singleton<GlobalData>.Inst.GetMyNickname());
		sb.Append(", level="); sb.Append(level);
		sb.Append(", exp="); sb.Append(exp);

		// 1레벨 체크
		if (level == 1) {
			// Entry k of vecLevelInfo holds the exp bound that ends level k+1. Level 1 accepts 0
			// up to, but not including, entry 0. The level argument must be between 1 and Count,
			// or the indexing fails.
			long expMax = _levelMaster.vecLevelInfo[0].llUserExp;
			sb.Append(", range="); sb.Append(expMax);
			if (0 <= exp && exp < expMax) {
				isInRange = true;
			}
		}
		// 최대 레벨 체크
		else if (level == Singleton<GlobalData>.Inst._levelMaster.vecLevelInfo.Count) {
			// At the top level the exp must equal the last entry exactly, not merely fall inside a
			// range.
			int iLV = Singleton<GlobalData>.Inst._levelMaster.vecLevelInfo.Count;           // 마스터 데이터 배열이 0부터 시작하므로 LV은 -1 해줘야 인덱스가 된다.
			long expCeil = Singleton<GlobalData>.Inst._levelMaster.vecLevelInfo[iLV-1].llUserExp;
			sb.Append(", maxExp="); sb.Append(expCeil);
			if (expCeil == exp) {
				isInRange = true;
			}
		}
		// 2레벨 이상 ~ 최대 레벨 직전까지의 체크
		else {
			// A middle level uses [entry level-2, entry level-1). If those entries were 75 and
			// 165, level 2 with exp 100 passes and exp 165 fails.
			long expPre = _levelMaster.vecLevelInfo[level-2].llUserExp;
			long expNow = _levelMaster.vecLevelInfo[level-1].llUserExp;
			sb.Append(", rangePre="); sb.Append(expPre);
			sb.Append(", rangeNow="); sb.Append(expNow);

			if (expPre <= exp && exp < expNow) {
				isInRange = true;
			}
		}
		log = sb.ToString();
		return isInRange;
	}

	/**
	 * 레벨 경험치 위치
	 */
	public float GetLevelExpPercentage(int level, long exp)
	{
		// Percentage through the current level, kept to hundredths by integer math. Level 1
		// divides exp by entry 0, and the top level is fixed at 100.
		float rate = 0f;
		if (level == 1) {
			long rangeMax = _levelMaster.vecLevelInfo[0].llUserExp;
			CAssert.Test(0 <= exp && exp < rangeMax, "level=", level, ", exp=", exp, ", range=", rangeMax);
			// 10000*exp/range truncates to basis points, and dividing by 100f turns them into a
			// percentage. For example, exp 30 of 75 gives 4000 and then 40.0.
			rate = 10000 * exp / rangeMax / 100f;
		}
		// last level
		else if (level == Singleton<GlobalData>.Inst._levelMaster.vecLevelInfo.Count) {
			int iLV = Singleton<GlobalData>.Inst._levelMaster.vecLevelInfo.Count;           // 마스터 데이터 배열이 0부터 시작하므로 LV은 -1 해줘야 인덱스가 된다.
			long expCeil = Singleton<GlobalData>.Inst._levelMaster.vecLevelInfo[iLV-1].llUserExp;
			CAssert.Test(exp == expCeil, "level=", level, ", exp=", exp, ", maxExp=", expCeil);
			rate = 100f;
		}
		// 2레벨 이상 ~ 최대 레벨 직전까지의 체크
		else {
			long expPre = _levelMaster.vecLevelInfo[level-2].llUserExp;
			long expNow = _levelMaster.vecLevelInfo[level-1].llUserExp;
			CAssert.Test(expPre <= exp && exp < expNow, "level=", level, ", exp=", exp, ", rangePre=", expPre, ", rangeNow=", expNow);
			// Progress from the previous bound. With bounds 75 and 165 and exp 100, 10000*25/90 =
			// 2777, which gives 27.77.
			rate = 10000 * (exp - expPre) / (expNow - expPre) / 100f;
		}
		// 현재 경험치
		return rate;
	}

	//
	public Cmd_HorseRace_Rookie_Mission_Ans _RookieMissionInfo
	{
		get; set;
	}

	public void _DebugPrintMyInfoLists()
	{
		if(_myInfo != null) {
			_DebugPrintMyInfoLists( _myInfo);
		}
	}

	public void _DebugPrintMyInfoLists(Cmd_HorseRace_EnterRaceCourse_Ans myInfo)
	{ 
		foreach( HorseRace_WorldInfo item in myInfo.vecWorldInfo) {
		}
		foreach( HorseRace_ClubK_LevelInfo item in
			myInfo.vecClubKLevelMast) {
		}
		foreach( HorseRace_RankingRewardInfo item in 
			myInfo.vecRankingRewardInfoEarnMoney) {
		}
		foreach( HorseRace_RankingRewardInfo item in
			myInfo.vecRankingRewardInfoMoney) {
		}
		foreach( HorseRace_RankingRewardInfo item in
			myInfo.vecRankingRewardInfoCarrot) {
		}
	}

	public void _DebugPrintMyInfoDetail()
	{
		if(_myInfo != null) {
			_DebugPrintMyInfoDetail( _myInfo);
		}
	}

	public void _DebugPrintMyInfoDetail(Cmd_HorseRace_EnterRaceCourse_Ans myInfo) {
	}

	public void _DebugPrintMyInfo()
	{
		if(_myInfo != null) {
			_DebugPrintMyInfo( _myInfo);
		}
	}

	public void _DebugPrintMyInfo(Cmd_HorseRace_EnterRaceCourse_Ans myInfo) {
	}
	//-------------------------------------------------------
	// user mission print

	public void _DebugPrintWorldMission()
	{
		_DebugPrintMyMission(_myInfo.vecUserWorldMissionInfo);

	}

	public void _DebugPrintDailyMission()
	{
		_DebugPrintMyMission(_myInfo.vecUserDailyMissionInfo);
	}

	private void _DebugPrintMyMission( List<HorseRace_MissionUserInfo> lstMyMission)
	{
		for(int i=0; i<lstMyMission.Count; ++i) {
		}
	}
	//---------------------------------
	public void SetNickname(string strNick)
	{
		// Changes the nickname and raises Nickname. UpdateNick writes the same field but sends no
		// update.
		_myInfo.UserDetailInfo.strNickName = strNick;
		Global.Inst.UpdateDelegate(UPDATE_TYPE.Nickname);
	}

	/// <summary>
	/// When the new count is higher, the gain, new count minus the old nGem, is reported to
	/// TA_traceMoneyAcquisition_GTicket before the stored count changes.
	/// </summary>
	public void SetGemCount( int nCount) {
		if(_myInfo.UserDetailInfo.nGem < nCount)
		{
			MonoSingleton<Global>.Inst.TA_traceMoneyAcquisition_GTicket(nCount - _myInfo.UserDetailInfo.nGem);
		}
		else if(_myInfo.UserDetailInfo.llMoney > nCount)
		{		
			MonoSingleton<Global>.Inst.TA_traceMoneyAcquisition_GTicket(_myInfo.UserDetailInfo.nGem - nCount);
		}
		_myInfo.UserDetailInfo.nGem = nCount;
		Global.Inst.UpdateDelegate(UPDATE_TYPE.GEM);
	}

	public void SetCarrotCount( int nCount) {
		_myInfo.UserDetailInfo.nCarrot = nCount;
		Global.Inst.UpdateDelegate(UPDATE_TYPE.Carrot);
	}

	public void SetWorldCount( int nCount) {
		if(_myInfo != null) {
			_myInfo.UserDetailInfo.nWorld = nCount;
		}
		Global.Inst.UpdateDelegate(UPDATE_TYPE.World);
	}

	/// <summary>
	/// Reports the change before storing it: a rise is traced as acquisition and a fall as
	/// consumption. Going from 1000 to 1500 reports 500 acquired, and an equal value reports
	/// nothing.
	/// </summary>
	public void SetGCoin( long llCount) {
		if(_myInfo.UserDetailInfo.llMoney < llCount)
		{
			MonoSingleton<Global>.Inst.TA_traceMoneyAcquisition_GTicket(llCount - _myInfo.UserDetailInfo.llMoney);
		}
		else if(_myInfo.UserDetailInfo.llMoney > llCount)
		{		
			MonoSingleton<Global>.Inst.TA_traceMoneyConsumption_GTicket(_myInfo.UserDetailInfo.llMoney - llCount);
		}

		_myInfo.UserDetailInfo.llMoney = llCount;
		Global.Inst.UpdateDelegate(UPDATE_TYPE.GCoin);
	}

	/// <summary>
	/// The ticket difference is multiplied by 1000 before tracing, so spending 3 tickets reports
	/// 3000 consumed. The new count is stored and HorseTicket is raised either way.
	/// </summary>
	public void SetHorseTicket( long llCount) {
		if(_myInfo.UserDetailInfo.llHorseTicket < llCount)
		{
			MonoSingleton<Global>.Inst.TA_traceMoneyAcquisition_GTicket((llCount - _myInfo.UserDetailInfo.llHorseTicket) * 1000);
		}
		else if(_myInfo.UserDetailInfo.llHorseTicket > llCount)
		{		
			MonoSingleton<Global>.Inst.TA_traceMoneyConsumption_GTicket((_myInfo.UserDetailInfo.llHorseTicket - llCount) * 1000);
		}
		_myInfo.UserDetailInfo.llHorseTicket = llCount;
		Global.Inst.UpdateDelegate(UPDATE_TYPE.HorseTicket);
	}

	public void SetClubKLevel( int nLevel) {
		_myInfo.UserDetailInfo.nClubK = nLevel;
		Global.Inst.UpdateDelegate(UPDATE_TYPE.ClubK);
	}

	public void SetClubKRewardedLevel( int nLevel) {
		_myInfo.UserDetailInfo.nRewardedClubK = nLevel;
		Global.Inst.UpdateDelegate(UPDATE_TYPE.ClubK);
	}

	public void UpdateNick(string strNickname)
	{
		// Writes the nickname without raising the Nickname update. Use SetNickname when listeners
		// must refresh.
		_myInfo.UserDetailInfo.strNickName = strNickname;

	}

	/// <summary>
	/// Stores the option bits without notifying anyone. GetAbet and SetAbit work on values of this
	/// form.
	/// </summary>
	public void SetOption(Int64 llClientOption) {
		_myInfo.llClientOptionInfo = llClientOption;
	}
	//---------
	public Int64 GetOption()
	{
		return _myInfo.llClientOptionInfo;
	}
	public Int64 GetMyUserNo()
	{
		return _myInfo.UserDetailInfo.llUserNo;
	}
	public Int64 GetMyMemberNo()
	{
		return _myInfo.UserDetailInfo.llMemberNo;
	}
	public string GetMyNickname()
	{
		return _myInfo.UserDetailInfo.strNickName;
	}

	/// <summary>
	/// Clamps to the MaxGem common define. A stored 12000 with a cap of 9999 returns 9999.
	/// Convert.ToInt32 throws if the cap does not fit in an int.
	/// </summary>
	public int GetMyGemCount()
	{
		if(_myInfo.UserDetailInfo.nGem > Storage.Inst.CommonDefine.GetValue(COMMONDEFINE_KEY.MaxGem))
		{
			return System.Convert.ToInt32( Storage.Inst.CommonDefine.GetValue(COMMONDEFINE_KEY.MaxGem));
		}
		return _myInfo.UserDetailInfo.nGem;
	}

	/// <summary>
	/// Same clamp as GetMyGemCount, formatted with group separators, so 12345 shows as "12,345" in
	/// cultures that use commas.
	/// </summary>
	public string GetMyGem()
	{
		if(_myInfo.UserDetailInfo.nGem > Storage.Inst.CommonDefine.GetValue(COMMONDEFINE_KEY.MaxGem))
		{
			return String.Format( "{0:#,##0}", Storage.Inst.CommonDefine.GetValue(COMMONDEFINE_KEY.MaxGem));
		}
		return String.Format( "{0:#,##0}", _myInfo.UserDetailInfo.nGem);
	}

	/// <summary>
	/// During the tutorial, _llTutorialTicket is added and no clamp applies, so 5 real tickets read
	/// as 205. Outside it, the count is clamped to MaxHorseTicket.
	/// </summary>
	public long GetMyTicketCount()
	{
		if( Global.Inst.IsTutorial()) {
			return _myInfo.UserDetailInfo.llHorseTicket + _llTutorialTicket;
		}

		if(_myInfo.UserDetailInfo.llHorseTicket > Storage.Inst.CommonDefine.GetValue(COMMONDEFINE_KEY.MaxHorseTicket))
		{
			return Storage.Inst.CommonDefine.GetValue(COMMONDEFINE_KEY.MaxHorseTicket);
		}
		return _myInfo.UserDetailInfo.llHorseTicket;
	}

	/// <summary>
	/// The clamp check uses the stored count. Otherwise it formats GetMyTicketCount, which includes
	/// the tutorial bonus.
	/// </summary>
	public string GetMyTicket()
	{
		if(_myInfo.UserDetailInfo.llHorseTicket > Storage.Inst.CommonDefine.GetValue(COMMONDEFINE_KEY.MaxHorseTicket))
		{
			return String.Format( "{0:#,##0}", Storage.Inst.CommonDefine.GetValue(COMMONDEFINE_KEY.MaxHorseTicket));
		}
		return String.Format( "{0:#,##0}", GetMyTicketCount());
	}

	public string GetStringCommaNumber( int nCount)
	{
		return String.Format( "{0:#,##0}", nCount);
	}

	public int GetMyCarrotCount()
	{
		if(_myInfo.UserDetailInfo.nCarrot > Storage.Inst.CommonDefine.GetValue(COMMONDEFINE_KEY.MaxCarrot))
		{
			return System.Convert.ToInt32( Storage.Inst.CommonDefine.GetValue(COMMONDEFINE_KEY.MaxCarrot));
		}
		return _myInfo.UserDetailInfo.nCarrot;
	}

	public string GetMyCarrot()
	{
		if(_myInfo.UserDetailInfo.nCarrot > Storage.Inst.CommonDefine.GetValue(COMMONDEFINE_KEY.MaxCarrot))
		{
			return String.Format( "{0:#,##0}", Storage.Inst.CommonDefine.GetValue(COMMONDEFINE_KEY.MaxCarrot));
		}
		return String.Format( "{0:#,##0}", _myInfo.UserDetailInfo.nCarrot);
	}

	/// <summary>
	/// Checks run in order: the tutorial bonus first, then the race-track view, then the MaxMoney
	/// clamp. Neither of the first two branches clamps.
	/// </summary>
	public long GetMyGCoinCount()
	{
		if( Global.Inst.IsTutorial()) {
			return _myInfo.UserDetailInfo.llMoney + _llTutorialMoney;
		}

		// On the race track, until the changed-user-info signal arrives, pending winnings are
		// added. Money of 10000 with a 2500 betting result and no jackpot shows 12500.
		if( Global.Inst.SceneControl.m_CurScene == SCENE.RaceTrackScene) {
			if( Singleton<GlobalData>.Inst._bReceiveChangeUserInfoRace) {
				return _myInfo.UserDetailInfo.llMoney;
			}else {
				return _myInfo.UserDetailInfo.llMoney 
					+ Singleton<GlobalData>.Inst._llBettingResultMoney
					+ Singleton<GlobalData>.Inst._llJackpotResultMoney ;
			}
		}

		if(_myInfo.UserDetailInfo.llMoney > Storage.Inst.CommonDefine.GetValue(COMMONDEFINE_KEY.MaxMoney))
		{
			return Storage.Inst.CommonDefine.GetValue(COMMONDEFINE_KEY.MaxMoney);
		}
		return _myInfo.UserDetailInfo.llMoney;
	}

	/// <summary>
	/// Clamps on the stored money and otherwise formats GetMyGCoinCount, so the tutorial bonus and
	/// pending race winnings appear in the text.
	/// </summary>
	public string GetMyGCoin()
	{
		if(_myInfo.UserDetailInfo.llMoney > Storage.Inst.CommonDefine.GetValue(COMMONDEFINE_KEY.MaxMoney))
		{
			return String.Format( "{0:#,##0}", Storage.Inst.CommonDefine.GetValue(COMMONDEFINE_KEY.MaxMoney));
		}
		return String.Format( "{0:#,##0}", GetMyGCoinCount());
	}

	public string GetMySeasonWinningRate()
	{
		// Zero is shown as "-". Any other value is shown as a percent, so 37 becomes "37%".
		if( _myInfo.UserDetailInfo.nRankWinRatio == 0) {
			return "-";
		}

		return( String.Format("{0}%", _myInfo.UserDetailInfo.nRankWinRatio));
	}

	public string GetMyBestRankOfCarrotBox()
	{
		// The rank is put into the localized "MyInfo_Rank" format. A rank of 0 means no rank and
		// shows "-". The next two methods follow the same pattern.
		if( _myInfo.UserDetailInfo.nCarrotBoxTopRank == 0) {
			return "-";
		}
		return( String.Format( Global.Inst.GetLocalizationValue("MyInfo_Rank"), _myInfo.UserDetailInfo.nCarrotBoxTopRank));
	}

	public string GetMyBestRankOfResources()
	{
		if( _myInfo.UserDetailInfo.nMoneyTopRank == 0) {
			return "-";
		}
		return( String.Format( Global.Inst.GetLocalizationValue("MyInfo_Rank"), _myInfo.UserDetailInfo.nMoneyTopRank));
	}

	public string GetMyBestRankOfRace()
	{
		if( _myInfo.UserDetailInfo.nRaceTopRank == 0) {
			return "-";
		}
		return( String.Format( Global.Inst.GetLocalizationValue("MyInfo_Rank"), _myInfo.UserDetailInfo.nRaceTopRank));
	}

	/// <summary>
	/// The count is put into the localized "MyInfo_Count" format. Zero shows "-".
	/// </summary>
	public string GetMyTotalRecvLikeCount()
	{
		if( _myInfo.UserDetailInfo.nTotalRecvLikeCount == 0) {
			return "-";
		}
		return( String.Format( Global.Inst.GetLocalizationValue("MyInfo_Count"), _myInfo.UserDetailInfo.nTotalRecvLikeCount));
	}

	public string GetMyTotalVauntCount()
	{
		if( _myInfo.UserDetailInfo.nTotalVauntCount == 0) {
			return "-";
		}
		return( String.Format( Global.Inst.GetLocalizationValue("MyInfo_Count"), _myInfo.UserDetailInfo.nTotalVauntCount));
	}


	public int GetMyLevel()
	{
		return _myInfo.UserDetailInfo.nLevel;
	}

	public string GetMyLevelString()
	{
		// Formats the level as "Lv.12" for level 12.
		return String.Format("Lv.{0}", _myInfo.UserDetailInfo.nLevel);
	}


    /// <summary>
    /// A level-up is traced whenever the level differs, before the asserts check that neither level
    /// nor exp decreased. The values are stored whatever the asserts report, and then Level is
    /// raised.
    /// </summary>
    public void SetLevelExp(int nLevel, long llExp)
	{
		if(_myInfo.UserDetailInfo.nLevel != nLevel)
		{
			MonoSingleton<Global>.Inst.TA_traceLevelUp(nLevel);
		}
        CAssert.Test((_myInfo.UserDetailInfo.nLevel <= nLevel), "nLevel(old)=", _myInfo.UserDetailInfo.nLevel, "nLevel(new)=", nLevel);
		_myInfo.UserDetailInfo.nLevel = nLevel;
        CAssert.Test((_myInfo.UserDetailInfo.llExp <= llExp), "llExp(old)=", _myInfo.UserDetailInfo.llExp, "llExp(new)=", llExp);
		_myInfo.UserDetailInfo.llExp = llExp;
		Global.Inst.UpdateDelegate(UPDATE_TYPE.Level);
	}

	/// <summary>
	/// Returns 0 before _myInfo exists, which GetMyCountryCodeStr turns into the key
	/// "ChatChannel0".
	/// </summary>
	public int GetMyCountryCodeIndex()
	{
		if( _myInfo == null) {
			return 0;
		}
		int nCountryCode	= _myInfo.UserDetailInfo.nCountryCode;

		return nCountryCode;
	}

	public void SetMyCountryCodeIndex(int nCountryCode)
	{
		if( _myInfo == null) {
			return;
		}
		_myInfo.UserDetailInfo.nCountryCode = nCountryCode;
	}

	public string GetMyCountryCodeStr()
	{
		// Builds a localization key from the code, so country code 3 looks up "ChatChannel3".
		return Global.Inst.GetLocalizationValue("ChatChannel" + GetMyCountryCodeIndex().ToString());
	}

	public string GetCountryCodeStr(int nCountryCode)
	{
		return Global.Inst.GetLocalizationValue("ChatChannel" + nCountryCode.ToString());
	}

	public string GetMyCountryCodeStr_Global()
	{
		return Global.Inst.GetLocalizationValue("ChatChannel0");
	}

	/// <summary>
	/// Looks up "World" plus the world index, so world 2 reads the key "World2".
	/// </summary>
	public string GetMyWorld()
	{
		return Global.Inst.GetLocalizationValue("World" + _myInfo.UserDetailInfo.nWorld.ToString());
	}

	public int GetMyWorldIndex()
	{
		return _myInfo.UserDetailInfo.nWorld;
	}

	public int GetMyClubKIndex()
	{
		return _myInfo.UserDetailInfo.nClubK;
	}


	public long GetMyExp()
	{
		return _myInfo.UserDetailInfo.llExp;
	}

    public HorseRace_SeasonInfo GetSeasonInfo()
	{
		if(_myInfo == null) {
			return null;
		}

		return _myInfo.CurrentSeasonInfo;
	}

	/// <summary>
	/// An unchanged level clears the money-change flag. A changed level sets _bChangeChannelLevel
	/// and, when bChangeMoney is true, the money-change flag. Neither flag is cleared elsewhere in
	/// this method, and ChangeChannelLevel is always raised.
	/// </summary>
	public void SetChannelLevel(int nChannelLevel, bool bChangeMoney = false)
	{
		if(_myInfo.nChannelLevel == nChannelLevel)
		{
			_bChangeChannelLevelForChangeMoney = false;
		}
		else
		{
			_bChangeChannelLevel = true;
			if(bChangeMoney)
			{
				_bChangeChannelLevelForChangeMoney = true;
			}
		}

		_myInfo.nChannelLevel = nChannelLevel;
		Global.Inst.UpdateDelegate(UPDATE_TYPE.ChangeChannelLevel);
	}

	/// <summary>
	/// Falls back to channel level 1 when not logged in, so it can be called before _myInfo exists.
	/// </summary>
	public int GetChannelLevel() {
		if( Global.Inst.IsLogined()) {
			return _myInfo.nChannelLevel;
		}
		return 1;
	}

	public void SetWorldInfo( List<HorseRace_WorldInfo> vecWorldInfo) {
		_vecWorldInfo = vecWorldInfo;
		Global.Inst.UpdateDelegate(UPDATE_TYPE.WorldInfo);
	}

	public int GetLimitSendFriendCarrotTime()
	{
		return (int)Storage.Inst.CommonDefine.GetValue(COMMONDEFINE_KEY.SendCarrotInterval);
	}

	/// <summary>
	/// Maps each seed type to its cap in the common defines. Any other type returns 0.
	/// </summary>
	public long GetLimitMaxSeed(ENUM_SEED_TYPE eSeedType) {
		if(eSeedType == ENUM_SEED_TYPE.SEED_TYPE_REGULAR) {
			return Storage.Inst.CommonDefine.GetValue(COMMONDEFINE_KEY.NormalSeed);
		}else if(eSeedType == ENUM_SEED_TYPE.SEED_TYPE_ORGANIC) {
			return Storage.Inst.CommonDefine.GetValue(COMMONDEFINE_KEY.OrganicSeed);
		}else if(eSeedType == ENUM_SEED_TYPE.SEED_TYPE_RARE) {
			return Storage.Inst.CommonDefine.GetValue(COMMONDEFINE_KEY.RareSeed);
		}else if(eSeedType == ENUM_SEED_TYPE.SEED_TYPE_LEGENDARY) {
			return Storage.Inst.CommonDefine.GetValue(COMMONDEFINE_KEY.LegendarySeed);
		}
		return 0;
	}
	//////////////////////////////////////////////////////

	public long GetLimitMaxMoney()
	{
		return Storage.Inst.CommonDefine.GetValue(COMMONDEFINE_KEY.MaxMoney);
	}

	public long GetLimitMaxHorseTicket() {
		return Storage.Inst.CommonDefine.GetValue(COMMONDEFINE_KEY.MaxHorseTicket);
	}

	public int GetLimitMaxGem()
	{
		return (int)Storage.Inst.CommonDefine.GetValue(COMMONDEFINE_KEY.MaxGem);
	}

	public int GetLimitMaxCarrot()
	{
		return (int)Storage.Inst.CommonDefine.GetValue(COMMONDEFINE_KEY.MaxCarrot);
	}

	public int GetLimitMaxAnnouncementTicket()
	{
		return (int)Storage.Inst.CommonDefine.GetValue(COMMONDEFINE_KEY.MaxAnnouncementTicket);
	}

	public int GetLimitMaxDozerCoin()
	{
		return (int)Storage.Inst.CommonDefine.GetValue(COMMONDEFINE_KEY.MaxDozerCoin);
	}

	public int GetLimitMaxFriendCount()
	{
		return (int)Storage.Inst.CommonDefine.GetValue(COMMONDEFINE_KEY.MaxFriend);
	}

	public int GetWorldChangeGemCount() {
		return (int)Storage.Inst.CommonDefine.GetValue(COMMONDEFINE_KEY.WorldChangeGemCount);
	}

	public int GetLimitNormalMemoLimitDay()
	{
		return (int)Storage.Inst.CommonDefine.GetValue(COMMONDEFINE_KEY.NormalMemoLimitDay);
	}

	public int GetLimitEventMemoLimitDay()
	{
		return (int)Storage.Inst.CommonDefine.GetValue(COMMONDEFINE_KEY.EventMemoLimitDay);
	}

	public int GetFreeTicketCount() 
	{
		return (int)Storage.Inst.CommonDefine.GetValue(COMMONDEFINE_KEY.FreeTicketCount);
	}

	public int GetLuckyDrawCarrot1Count()
	{
		return (int)Storage.Inst.CommonDefine.GetValue(COMMONDEFINE_KEY.LuckyDraw_Carrot1);
	}

	public int GetLuckyDrawCarrot2Count()
	{
		return (int)Storage.Inst.CommonDefine.GetValue(COMMONDEFINE_KEY.LuckyDraw_Carrot2);
	}

	//////////

	public void GetCustomSelectValue()
	{
		// Restores the flags from the saved "1"/"0" string: '1' gives true and any other character
		// gives false. The string must not be longer than _bCustomSelect. With nothing saved, the
		// defaults stay.
		string strCustomSelect = PlayerPrefs.GetString("CUSTOMSELECT", String.Empty);
		if( strCustomSelect != String.Empty)
		{
			for(int i=0; i<strCustomSelect.Length; ++i)
			{
				Boolean bValue = (strCustomSelect[i] == '1' ? true : false);
				_bCustomSelect[i] = bValue;
			}
		}
	}

	public void SetCustomSelectValue()
	{
		// Writes one character per flag, so flags true, true, false give "110". The result has the
		// same length that GetCustomSelectValue expects.
		StringBuilder str = new StringBuilder();
		for(int i=0; i<_bCustomSelect.Length; ++i)
		{
			bool bValue = _bCustomSelect[i];
			str.Append((bValue == true ? "1" : "0"));
		}

		PlayerPrefs.SetString("CUSTOMSELECT", str.ToString());
	}

	//////////

	public void SetRaceInfoRank()
	{
		// Needs a current main race whose clHorseInfo holds at least nHorseCount horses. Each
		// horse gets id i+1 in all five lists.
		HorseRace_NewRaceInfo curRaceInfo = Global.Inst.RaceInfo.GetCurrentMainRaceInfo();
		_rankAverageRecord.Clear();
		_rankWWinRatio.Clear(); 
		_rankQWinRatio.Clear();
		_rankFrontRunnerPower.Clear();
		_rankCloserRunnerPower.Clear();

		//및 최근 5경기 평균 기록 Rank1(최저), 최근 3경기 승률 Rank1, 최근 3경기 연대율 Rank1, 선행력(거리별 기록차이) Rank1, 후행력(거리별 기록차이) Rank1 플레이어가 더 잘함을 나타냄
		int nMaxHorseCount = curRaceInfo.nHorseCount;
		for (int i= 0; i<nMaxHorseCount;++i) {

			HorseRace_SIM_HorseInfo	curSimHorseInfo = curRaceInfo.clHorseInfo[i];

			// 
			Rank ave;
			ave				= new Rank();
			ave.id			= (i+1);

			float fAveFor5 = curSimHorseInfo.fLast5GameAveRecord;
			// A zero average means no record. It is replaced by 1000 so that such horses sort last
			// in the ascending average ranking.
			if( fAveFor5 == 0.0f) {
				ave.fValue	= 1000.0f;
			}else {
				ave.fValue	= fAveFor5;
			}

			ave.nRank		= 0;
			_rankAverageRecord.Add(ave);


			// 승률
			Rank ratioW;
			ratioW			= new Rank();
			ratioW.id		= (i+1);

			float fWinRatioFor3 = 0.0f;
			// Win percentage over applied races. For example, 2 wins from 5 starts gives 40. A
			// horse with no starts keeps 0, which avoids dividing by zero.
			if( curSimHorseInfo.nRaceApplyCount != 0) {
				fWinRatioFor3 = curSimHorseInfo.nRank1Count * 100.0f /curSimHorseInfo.nRaceApplyCount;
			}
			ratioW.fValue	= fWinRatioFor3;

			ratioW.nRank	= 0;
			_rankWWinRatio.Add(ratioW);


			// 연대율
			Rank ratioQ;
			ratioQ			= new Rank();
			ratioQ.id		= (i+1);
			float fWinQRatioFor3 = 0.0f;
			// Counts first and second places together, so 1 win and 2 seconds from 6 starts gives
			// 50.
			if(curSimHorseInfo.nRaceApplyCount != 0) {
				fWinQRatioFor3 = (curSimHorseInfo.nRank1Count + curSimHorseInfo.nRank2Count) * 100.0f / curSimHorseInfo.nRaceApplyCount;
			}
			ratioQ.fValue	= fWinQRatioFor3;
			ratioQ.nRank	= 0;
			_rankQWinRatio.Add(ratioQ);

			// 선행력
			Rank FrontRunner;
			FrontRunner			= new Rank();
			FrontRunner.id		= (i+1);
			FrontRunner.fValue	= curSimHorseInfo.fFrontRunnerPower;
			FrontRunner.nRank	= 0;
			_rankFrontRunnerPower.Add(FrontRunner);

			// 후행력
			Rank CloserRunner;
			CloserRunner		= new Rank();
			CloserRunner.id		= (i+1);
			CloserRunner.fValue	= curSimHorseInfo.fCloserRunnerPower;
			CloserRunner.nRank	= 0;
			_rankCloserRunnerPower.Add(CloserRunner);
		}

		// Lower averages rank first. The other four lists sort descending because higher values
		// rank first.
		_rankAverageRecord.Sort(( Rank a, Rank b) => a.fValue.CompareTo(b.fValue));
		_rankWWinRatio.Sort(( Rank a, Rank b) => b.fValue.CompareTo(a.fValue));
		_rankQWinRatio.Sort(( Rank a, Rank b) => b.fValue.CompareTo(a.fValue));
		_rankFrontRunnerPower.Sort(( Rank a, Rank b) => b.fValue.CompareTo(a.fValue));
		_rankCloserRunnerPower.Sort(( Rank a, Rank b) => b.fValue.CompareTo(a.fValue));

		int nAvg = 0;
		float fAvgf = 0;
		int nWW = 0;
		float fWWf = 0;
		int nQq = 0;
		float fQQ = 0;
		int nFront = 0;
		float fFtf = 0;
		int nCloser = 0;
		float fCloserf = 0;

		for(int i=0; i<nMaxHorseCount; ++i)	{
			// Ties share a rank, and the next distinct value takes its 1-based position, so the
			// sorted values 50, 50, 30 get ranks 1, 1, 3.
			if( _rankAverageRecord[i].fValue != fAvgf) {
				nAvg = i + 1;
				fAvgf = _rankAverageRecord[i].fValue;
			}
			// Rank is a struct, so the element is copied out, changed, and written back. Changing
			// the copy alone would leave the list unchanged.
			Rank item = _rankAverageRecord[i];
			item.nRank = nAvg;
			_rankAverageRecord[i] = item;


			if( _rankWWinRatio[i].fValue != fWWf) 
			{
				nWW = i + 1;
				fWWf = _rankWWinRatio[i].fValue;
			}
			item = _rankWWinRatio[i];
			item.nRank = nWW;
			_rankWWinRatio[i] = item;


			if( _rankQWinRatio[i].fValue != fQQ) 
			{
				nQq = i + 1;
				fQQ = _rankQWinRatio[i].fValue;
			}
			item = _rankQWinRatio[i];
			item.nRank = nQq;
			_rankQWinRatio[i] = item;

			if( _rankFrontRunnerPower[i].fValue != fFtf) {
				nFront = i + 1;
				fFtf = _rankFrontRunnerPower[i].fValue;
			}
			item = _rankFrontRunnerPower[i];
			item.nRank = nFront;
			_rankFrontRunnerPower[i] = item;

			if( _rankCloserRunnerPower[i].fValue != fCloserf) {
				nCloser = i + 1;
				fCloserf = _rankCloserRunnerPower[i].fValue;
			}
			item = _rankCloserRunnerPower[i];
			item.nRank = nCloser;
			_rankCloserRunnerPower[i] = item;
		}
	}

	public void SetRaceInfo( int nCurRaceOrder, HorseRace_NewRaceInfo raceInfo, bool bNextRace = false)
	{
		// A new race first drops the previous race's frames and race infos, sets the main order,
		// and hides the race info panel.
		if( bNextRace ) {
			Singleton<GlobalData>.Inst.InitRaceFrameData();

			Global.Inst.RaceInfo._listRaceInfo.Clear();
			Global.Inst.RaceInfo._nCurMainRaceOrder = nCurRaceOrder;
			Global.Inst.ShowRaceInfo(false, false);
		}

		// 현재 실행 중인 경주의 순서
		Global.Inst.RaceInfo._nCurMainRaceOrder = nCurRaceOrder;
		Global.Inst.RaceInfo._nCurViewRaceOrder = raceInfo.nRaceOrder;

		// An info with the same race order is replaced rather than duplicated. The list is updated
		// before SetRaceInfoRank reads the current main race.
		HorseRace_NewRaceInfo exsitRaceInfo = Global.Inst.RaceInfo._listRaceInfo.Find(o => o.nRaceOrder == raceInfo.nRaceOrder );
		if(exsitRaceInfo != null) {
			Global.Inst.RaceInfo._listRaceInfo.Remove(exsitRaceInfo);
		}

		Global.Inst.RaceInfo._listRaceInfo.Add(raceInfo);

		// 현재 경기
		if( nCurRaceOrder == raceInfo.nRaceOrder) {
			// Rankings and the paddock background are refreshed only when the incoming info is for
			// the race being run.
			SetRaceInfoRank();

			Global.Inst.ShowPaddockFrameBG();
		}else {
			// 다음 경기 혹은 예전 경기
		}
		
		Global.Inst.RaceInfo.SetCollectionHorseData();
		
		Global.Inst.UpdateDelegate(UPDATE_TYPE.RaceInfo);

		////////// user info
		// uiRight의 패널 들

		if( bNextRace) {
			////////
			ClearMyBet();
			Global.Inst._bResetMyBet = true;

			// RightTopPanel의 mom_gauge,  (clockPanel,mySeason,momentumPanel,MyState,BattingState)
			// RightBottomPanel의 realTime(CashPanel, ContinueResearch 부족 체크 ( 메소드 안에 넣는 게 맞지 않을까 ) , RaceResult( 상위 경기 ) )
			Global.Inst.UpdateDelegate(UPDATE_TYPE.NewRaceInfo);
			
			// For a new race, the bets are cleared, listeners are told, the race sequence is
			// recorded on _myInfo, the jackpot, results and SNS panels are hidden, and the paddock
			// starts.
			_myInfo.llCurRaceNo = raceInfo.clRaceInfo.i64RaceSeq;

			Global.Inst.ShowJackpotInfo(false);
			Global.Inst.HideAllResult();
			Global.Inst.HideSNSEvent();
			///////

			// Paddock 시작
			Global.Inst.RaceInfo.StartPaddock(true);
		}
	}

	// 배팅 중인 예측의 상태 설정 , myBetList 등
	public void SetMyBetList(List<HorseRace_BettingInfo> vecUserBettingInfo)
	{
		// Appends without clearing, so ClearMyBet has to run first when the list is replaced. Each
		// bet also marks its horses.
		for(int i=0; i<vecUserBettingInfo.Count; ++i) {
			_vecUserBettingInfo.Add(vecUserBettingInfo[i]);
			SetMarkMyBetHorse( vecUserBettingInfo[i]);
		}
	}

	public void ClearMyBet()
	{
		// The horse marks are always cleared. The bet list and counter are reset only once _myInfo
		// exists.
		for(int i=0; i<Global.Inst._bIsMyBettingHorseNo.Length; ++i) {
			Global.Inst._bIsMyBettingHorseNo[i] = false;
		}

		if( _myInfo != null) {
			_vecUserBettingInfo.Clear();
			_nBettingCount = 0;
		}
	}

	// 응답 받은 베팅 정보 설정
	private Cmd_HorseRace_Betting_Ans _bettingInfoValue = null;
	/// <summary>
	/// Assigning this property runs SetBettingInfo, which updates money, tickets and marks as well
	/// as storing the answer.
	/// </summary>
	public Cmd_HorseRace_Betting_Ans _bettingInfo {
		get {
			return _bettingInfoValue;
		}
		set {
			SetBettingInfo(value);
		}
	}

	public void SetBettingInfo(Cmd_HorseRace_Betting_Ans value)
	{
		// Money is updated from the answer for every bet type. For a known type, the bet is
		// appended, the ticket count is updated, the bet counter goes up and the horses are
		// marked. Any other type only logs a warning. BettingInfo is raised in both cases.
		_bettingInfoValue = value;
		//--- 자신 보유 금액 갱신

		Singleton<GlobalData>.Inst.SetGCoin(value.llMoney);

		// 배팅 정보 갱신
		if(value.clBetInfo.nBettingType == (int)ENUM_BETTING_TYPE.BT_WIN || value.clBetInfo.nBettingType == (int)ENUM_BETTING_TYPE.BT_SHOW || value.clBetInfo.nBettingType == (int)ENUM_BETTING_TYPE.BT_QUINELLA || value.clBetInfo.nBettingType == (int)ENUM_BETTING_TYPE.BT_ODDEVEN || value.clBetInfo.nBettingType == (int)ENUM_BETTING_TYPE.BT_HIGHLOW)
		{
            Global.Inst._bResetMyBet = false;

			_vecUserBettingInfo.Add(value.clBetInfo);
            Singleton<GlobalData>.Inst.SetHorseTicket(value.llRemainPariMutuelCount);
            _llRemainTicketCountCurRace = value.nRemainBetCountCurRace;
			_nBettingCount++;
			//---

			/////////////////////////////////////////////////
			// 예상 중인 말 표시
			SetMarkMyBetHorse( value.clBetInfo);
		}
		else
		{
            Debug.LogWarning("Betting Req Answer HorseNo Error [ " + value.clBetInfo.nBettingType + " , " + value.clBetInfo.nHorse1 + " , " + value.clBetInfo.nHorse2 + " ]");
		}

        Global.Inst.UpdateDelegate(UPDATE_TYPE.BettingInfo);
	}

	private void SetMarkMyBetHorse(HorseRace_BettingInfo clBetInfo)
	{
		// 예상 중인 말 표시
		if(clBetInfo.nBettingType == (int)ENUM_BETTING_TYPE.BT_WIN || clBetInfo.nBettingType == (int)ENUM_BETTING_TYPE.BT_SHOW) {		// Win or Show
			// Marks are indexed by horse number. Win and Show mark one horse, and Quinella marks
			// both horses of the pair.
			Global.Inst._bIsMyBettingHorseNo[clBetInfo.nHorse1] = true;

		}else if(clBetInfo.nBettingType == (int)ENUM_BETTING_TYPE.BT_QUINELLA) {		// Quinella
			Global.Inst._bIsMyBettingHorseNo[clBetInfo.nHorse1] = true;
			Global.Inst._bIsMyBettingHorseNo[clBetInfo.nHorse2] = true;
		}else if(clBetInfo.nBettingType == (int)ENUM_BETTING_TYPE.BT_ODDEVEN) {		// Odd Even
			// Odd/even marks horses 1, 3, 5, 7 and 9 when nHorse1 is 1, and horses 2, 4, 6 and 8
			// otherwise. The mark array needs at least 10 slots.
			if( clBetInfo.nHorse1 == 1) {
				Global.Inst._bIsMyBettingHorseNo[1] = Global.Inst._bIsMyBettingHorseNo[3] = Global.Inst._bIsMyBettingHorseNo[5] = Global.Inst._bIsMyBettingHorseNo[7] = Global.Inst._bIsMyBettingHorseNo[9] = true;
			}else { // nHorse1 == 2
				Global.Inst._bIsMyBettingHorseNo[2] = Global.Inst._bIsMyBettingHorseNo[4] = Global.Inst._bIsMyBettingHorseNo[6] = Global.Inst._bIsMyBettingHorseNo[8] = true;
			}
		}else if(clBetInfo.nBettingType == (int)ENUM_BETTING_TYPE.BT_HIGHLOW) {	// Hight Low
			int iFirstDifferent = 0;
			int nDifferent = 0;

			// High/low splits the field into groups of 3 for 9 horses or 2 for 8 horses. Any other
			// horse count leaves the group size at 0, and nothing is marked.
			if( Global.Inst.RaceInfo.GetCurrentMainRaceInfo().nHorseCount == 9) {
				nDifferent = 3;
			}else if( Global.Inst.RaceInfo.GetCurrentMainRaceInfo().nHorseCount == 8) {
				nDifferent = 2;
			}

			for(int i=0;i<nDifferent;++i) {
				// Group start: with 9 horses and nHorse1 2, it is (2-1)*3+1 = 4, so horses 4, 5
				// and 6 are marked.
				iFirstDifferent = ((clBetInfo.nHorse1-1) * nDifferent) + 1;
				Global.Inst._bIsMyBettingHorseNo[iFirstDifferent+i] = true;
			}
		}
	}

	// 예약 베팅 정보 설정
	private Cmd_HorseRace_ReserveBettingInfo_Ans _reserveBettingInfoValue = null;
	public Cmd_HorseRace_ReserveBettingInfo_Ans _reserveBettingInfo {
		get {
			return _reserveBettingInfoValue;
		}
		set {
			SetReserveBettingInfo(value);
		}
	}
	public void SetReserveBettingInfo(Cmd_HorseRace_ReserveBettingInfo_Ans value)
	{
		_reserveBettingInfoValue = value;
		Global.Inst.UpdateDelegate(UPDATE_TYPE.ReserveBettingInfo);
	}


	// 베팅 결과-ok
	private Cmd_HorseRace_BettingResult_Sig _bettingResultValue = null;
	public Cmd_HorseRace_BettingResult_Sig _bettingResult {
		get {
			return _bettingResultValue;
		}
		set {
			SetBettingResult(value);
		}
	}
	public void SetBettingResult(Cmd_HorseRace_BettingResult_Sig value)
	{
		_bettingResultValue = value;
		Global.Inst.UpdateDelegate(UPDATE_TYPE.BettingResult);
	}
	///////////////////////////////////////////////////

	public bool							_bReceiveChangeUserInfoRace	= false;
	public void SetChangeUserInfoInRace(Cmd_HorseRace_ChangedUserInfoInRace_Sig value)
	{
		// Set before anything else, so GetMyGCoinCount stops adding pending winnings, which are
		// zeroed below. ChangeUserInfoInRace is raised before the currency setters run, and each
		// setter then raises its own update.
		_bReceiveChangeUserInfoRace = true;

		_myInfo.UserDetailInfo.nOEConsecutiveWinCnt = value.nOEConsecutiveWinCnt;
		_myInfo.UserDetailInfo.nHLConsecutiveWinCnt = value.nHLConsecutiveWinCnt;
		_myInfo.UserDetailInfo.bExistReserveBetting	= value.bExistReserveBetting;
		_myInfo.nLimitBettingTicketPerRace = value.nLimitBettingTicketPerRace;

		_llBettingResultMoney			 = 0;
		_llJackpotResultMoney			 = 0;
		//
		Global.Inst.UpdateDelegate(UPDATE_TYPE.ChangeUserInfoInRace);


        // G-coin is left untouched while a gacha slot is playing. Every other value from the
        // signal is applied.
        if ((GachaSlot.Inst == null) || (!GachaSlot.Inst.IsPlaying))
        {
            SetGCoin(value.llMoney);
        }

        SetCarrotCount(value.nCarrot);
        SetGemCount(value.nGem);
        SetHorseTicket(value.llHorseTicket);
        
        SetRank(value);
        SetLevelExp(value.nLevel, value.llExp);
        SetChannelLevel(value.nChannelLevel, false);

		// Counts one more race order on each in-race user update.
		_nNewRaceOrder ++;
	}

	public void SetRank(Cmd_HorseRace_ChangedUserInfoInRace_Sig value)
	{
		HorseRace_RankingInfo myRankingInfo = null;

		// Finds the user's own entry by user number. Without one, rank and score stay as they
		// were.
		foreach( HorseRace_RankingInfo rankingInfo in value.vecRankingInfo) {
			if( Singleton<GlobalData>.Inst._myInfo.UserDetailInfo.llUserNo == rankingInfo.llUserNo) {
				myRankingInfo = rankingInfo;
				break;
			}
		}

		if( myRankingInfo != null ) {
			_myInfo.UserDetailInfo.nRaceRank = myRankingInfo.nRank;
			_myInfo.UserDetailInfo.llRaceRankScore = myRankingInfo.llScore;
		}
	}
	///////////////////////////////////////////////////

	private Cmd_HorseRace_BettingStart_Sig _bettingStartValue = null;
	public Cmd_HorseRace_BettingStart_Sig _bettingStart {
		get {
			return _bettingStartValue;
		}
		set {
			SetBettingStart(value);
		}
	}
	public void SetBettingStart(Cmd_HorseRace_BettingStart_Sig value)
	{
		_bettingStartValue = value;
		Global.Inst.UpdateDelegate(UPDATE_TYPE.BettingStart);
	}

	///////////////////////////////////////////////////

    public List<HorseRace_FriendInfo>   _vecOnlineAcceptFriendList = new List<HorseRace_FriendInfo>();
    public List<HorseRace_FriendInfo>   _vecOfflineAcceptFriendList = new List<HorseRace_FriendInfo>();
    public List<HorseRace_FriendInfo>   _vecReqFriendList = new List<HorseRace_FriendInfo>();

    private List<HorseRace_FriendInfo>  _vecAcceptFriendListValue = null;
	public bool IsReceiveAcceptFriendList()
	{
		return !(_vecAcceptFriendList == null);
	}
	public List<HorseRace_FriendInfo> _vecAcceptFriendList {
		get {
			return _vecAcceptFriendListValue;
		}
		set {
			SetAccecptFriendList(value);
		}
	}
	/// <summary>
	/// Splits the list into online and offline friends and empties _vecReqFriendList. Online
	/// friends are ordered by ascending logout date and offline friends by nickname.
	/// </summary>
	public void SetAccecptFriendList(List<HorseRace_FriendInfo> value)
	{
		_vecAcceptFriendListValue = value;

		_vecOnlineAcceptFriendList.Clear();
		_vecOfflineAcceptFriendList.Clear();
        _vecReqFriendList.Clear();

		for(int i=0; i<value.Count; ++i)
		{
			if(value[i].bIsOnline) {
				_vecOnlineAcceptFriendList.Add(value[i]);
			}
			else {
				_vecOfflineAcceptFriendList.Add(value[i]);
			}
		}

		_vecOnlineAcceptFriendList.Sort((a,b)=>a.llLastLogOutDate.CompareTo(b.llLastLogOutDate));
		_vecOfflineAcceptFriendList.Sort((a,b)=>a.strNickName.CompareTo(b.strNickName));

		Global.Inst.UpdateDelegate(UPDATE_TYPE.AcceptFriendList);
	}

    // 실제 등록된 리스트
    public List<HorseRace_FriendInfo>   _vecOnlineFriendList = new List<HorseRace_FriendInfo>();
    public List<HorseRace_FriendInfo>   _vecOfflineFriendList = new List<HorseRace_FriendInfo>();

    private List<HorseRace_FriendInfo>  _vecFriendListValue = null;
	public bool IsReceiveFriendList()
	{
		return !(_vecFriendList == null);
	}
	public List<HorseRace_FriendInfo> _vecFriendList {
		get {
			return _vecFriendListValue;
		}
		set {
			SetFriendList(value);
		}
	}
	public void AddFriendList( HorseRace_FriendInfo friendInfo)
	{
	}

	//----------
	public void SetFriendList(List<HorseRace_FriendInfo> value)
	{
		// Same online/offline split as the accepted list, but both halves are sorted newest logout
		// first.
		_vecFriendListValue = value;

		_vecOnlineFriendList.Clear();
		_vecOfflineFriendList.Clear();

		for(int i=0; i<value.Count; ++i)
		{
			if(value[i].bIsOnline) {
				_vecOnlineFriendList.Add(value[i]);
			}
			else {
				_vecOfflineFriendList.Add(value[i]);
			}
		}

		_vecOnlineFriendList.Sort((a,b)=>b.llLastLogOutDate.CompareTo(a.llLastLogOutDate));
		_vecOfflineFriendList.Sort((a,b)=>b.llLastLogOutDate.CompareTo(a.llLastLogOutDate));

		Global.Inst.UpdateDelegate(UPDATE_TYPE.FriendList);
	}

	// 최초에는 FriendList 값이 없을 수 있으므로 새로 Clear해서 다시 최초 List에서 그림
	public void SetDeleteFriendList(List<HorseRace_FriendInfo> value)
	{
		// Same rebuild as SetFriendList without the FriendList update, so redrawing is up to the
		// caller.
		_vecFriendListValue = value;

		_vecOnlineFriendList.Clear();
		_vecOfflineFriendList.Clear();

		for(int i=0; i<value.Count; ++i)
		{
			if(value[i].bIsOnline) {
				_vecOnlineFriendList.Add(value[i]);
			}
			else {
				_vecOfflineFriendList.Add(value[i]);
			}
		}

		_vecOnlineFriendList.Sort((a,b)=>b.llLastLogOutDate.CompareTo(a.llLastLogOutDate));
		_vecOfflineFriendList.Sort((a,b)=>b.llLastLogOutDate.CompareTo(a.llLastLogOutDate));
	}

	/// <summary>
	/// An exact, case-sensitive nickname match against the registered friend list. False before the
	/// list arrives.
	/// </summary>
	public bool IsFriend(string strNick)
	{
		if( _vecFriendList == null) {
			return false;
		}

		for(int i=0; i<_vecFriendList.Count; ++i) {
			if( _vecFriendList[i].strNickName == strNick) {
				return true;
			}
		}
		return false;
	}

    //------
    private List<HorseRace_FriendInfo>  _vecRecommendFriendListValue = null;
    public List<HorseRace_FriendInfo>   _vecOnlineRecommendFriendList = new List<HorseRace_FriendInfo>();
    public List<HorseRace_FriendInfo>   _vecOfflineRecommendFriendList = new List<HorseRace_FriendInfo>();

    public bool IsReceiveRecommendFriendList()
	{
		return !(_vecRecommendFriendList == null);
	}
	public List<HorseRace_FriendInfo> _vecRecommendFriendList {
		get {
			return _vecRecommendFriendListValue;
		}
		set {
			SetRecommendFriendList(value);
		}
	}
	/// <summary>
	/// Splits recommendations by online state and sorts each half by nickname.
	/// </summary>
	public void SetRecommendFriendList(List<HorseRace_FriendInfo> value)
	{
		_vecRecommendFriendListValue = value;

		_vecOnlineRecommendFriendList.Clear();
		_vecOfflineRecommendFriendList.Clear();

		for(int i=0; i<value.Count; ++i)
		{
			if(value[i].bIsOnline) {
				_vecOnlineRecommendFriendList.Add(value[i]);
			}
			else {
				_vecOfflineRecommendFriendList.Add(value[i]);
			}
		}

		_vecOnlineRecommendFriendList.Sort((a,b)=>a.strNickName.CompareTo(b.strNickName));
		_vecOfflineRecommendFriendList.Sort((a,b)=>a.strNickName.CompareTo(b.strNickName));

		Global.Inst.UpdateDelegate(UPDATE_TYPE.RecommendFriendList);
	}

	public HorseRace_FriendInfo _addFriendInfo
	{
		get; set;
	}

	public HorseRace_FriendInfo _deleteFriendInfo
	{
		get; set;
	}

	///////////////////////////////////////////////////

	public Cmd_HorseRace_Enter_Tutorial1_Ans _tutorial1AnsValue = null;
	public Cmd_HorseRace_Enter_Tutorial1_Ans _tutorial1Ans {
		get {
			return _tutorial1AnsValue;
		}
		set {
			SetTutorialAns(value);
		}
	}
	public void SetTutorialAns(Cmd_HorseRace_Enter_Tutorial1_Ans value)
	{
		_tutorial1AnsValue = value;
		Global.Inst.UpdateDelegate(UPDATE_TYPE.TutorialInfo);
	}

	/// <summary>
	/// Reads the bundled tutorial stream, copies its distance, water ratio, seed and horse count
	/// into the current main race, and returns its frames. Returns null when there is no main race.
	/// The resource must exist, or asset.bytes throws.
	/// </summary>
	public List<StreamData> GetTutorialData()
	{
		if( Global.Inst.RaceInfo.GetCurrentMainRaceInfo() == null) {
			return null;
		}

		TextAsset asset		= Resources.Load("Tutorial/tutorial") as TextAsset;
		Stream sr	        = new MemoryStream(asset.bytes);

		List<StreamData> lstStreamData;
		HorseRace_NewRaceInfo raceInfo = new HorseRace_NewRaceInfo();
		Global.Inst.RaceInfo.ParseStreamData(sr, ref raceInfo, out lstStreamData);

		Global.Inst.RaceInfo.GetCurrentMainRaceInfo().clRaceInfo.nDistance = raceInfo.clRaceInfo.nDistance;
		Global.Inst.RaceInfo.GetCurrentMainRaceInfo().clRaceInfo.fWaterContentRatio = raceInfo.clRaceInfo.fWaterContentRatio;
		Global.Inst.RaceInfo.GetCurrentMainRaceInfo().clRaceInfo.nRandomSeed = raceInfo.clRaceInfo.nRandomSeed;
		Global.Inst.RaceInfo.GetCurrentMainRaceInfo().nHorseCount = raceInfo.nHorseCount;

		return lstStreamData;
	}
	
	/////
	// Mail
	public bool _bReceiveMemoList = false;
	public List<HorseRace_MemoInfo> _vecRecvMemoListValue = null;

	/// <summary>
	/// Reads the _bReceiveMemoList flag instead of testing the list for null.
	/// </summary>
	public bool IsReceiveMemoList()
	{
		return ( _bReceiveMemoList);
	}

    public List<HorseRace_MemoInfo> _vecRecvMemoList {
		get {
			return _vecRecvMemoListValue;
		}
		set {
			SetVecRecvMemoList(value);
		}
	}

	/// <summary>
	/// Sorts the given list in place, highest memo number first, so the caller's list is reordered
	/// too.
	/// </summary>
	public void SetVecRecvMemoList(List<HorseRace_MemoInfo> vecRecvMemoList)
	{
		_vecRecvMemoListValue = vecRecvMemoList;
		_vecRecvMemoListValue.Sort((a,b)=>b.llMemoNo.CompareTo(a.llMemoNo));

		Global.Inst.UpdateDelegate(UPDATE_TYPE.MailList);
	}

    public List<HorseRace_MemoInfo> _vecSendMemoList
    {
        get; set;
    }

	public bool _bNewMemo = false;			// 안 읽은 메모가 있는지
	public bool _bNewAcceptFriend = false;  // 친구 요청이 왔는지
	public bool _bNewAcceptFriendList=false;// 승낙 받았는지

	// 메모 삭제 후 UI 리프레쉬 적용
	public void DeleteMemo( List<Int64> vecDeleteMemoList)
	{
		// Removes the first match of each memo number from both the received and the sent lists,
		// then refreshes the mail UI and the new-mail mark. _vecSendMemoList must not be null.
		for(int i=0; i<vecDeleteMemoList.Count; ++i) {
			for(int j=0; j<_vecRecvMemoList.Count; ++j) {
				if( vecDeleteMemoList[i] == _vecRecvMemoList[j].llMemoNo) {
					_vecRecvMemoList.Remove(_vecRecvMemoList[j]);
					break;
				}
			}
			for(int j=0; j<_vecSendMemoList.Count; ++j) {
				if(  vecDeleteMemoList[i] == _vecSendMemoList[j].llMemoNo) {
					_vecSendMemoList.Remove(_vecSendMemoList[j]);
					break;
				}
			}
		}
		Global.Inst.UpdateDelegate(UPDATE_TYPE.MailList);
		Singleton<GlobalData>.Inst.CheckMemoNew();
	}

	/// <summary>
	/// Runs only once the memo list has arrived. The mark is on when any memo is an event or
	/// friend-accept request, and NewMemo is raised either way.
	/// </summary>
	public void CheckMemoNew()
	{
		if( Singleton<GlobalData>.Inst.IsReceiveMemoList()) {
			bool bNew = false;
			for( int i=0; i<_vecRecvMemoList.Count; ++i) {
				if( _vecRecvMemoList[i].nMemoType == (int)ENUM_NOTE_TYPE.EVENT ||
					_vecRecvMemoList[i].nMemoType == (int)ENUM_NOTE_TYPE.REQ_FRIEND_ACCEPT) {
					bNew = true;
					break;
				}
			}

			if(bNew) {
				Singleton<GlobalData>.Inst._bNewMemo = true;
				Global.Inst.UpdateDelegate(UPDATE_TYPE.NewMemo);
			}else {
				Singleton<GlobalData>.Inst._bNewMemo = false;
				Global.Inst.UpdateDelegate(UPDATE_TYPE.NewMemo);
			}
		}
	}

	public Cmd_HorseRace_Read_Memo_Ans _curMemoInfo
	{
		get;set;
	}

	public string _strMemoReciver
	{
		get;set;
	}

	public HorseRace_MemoInfo _newMemoInfo
	{
		get; set;
	}

	// 쪽지 아이템
	public Cmd_HorseRace_Memo_GetItem_Ans _memoGetItem
	{
		get; set;
	}

	public List<Int64> _vecBlockMemoUserNoList
	{
		get; set;
	}

	// Jackpot Info
	public bool _bReceiveJackpotInfo = false;

	public bool IsReceiveJackpotInfo()
	{	
		return _bReceiveJackpotInfo;
	}

	public List<HorseRace_JackpotInfo> _listJackpotInfo
	{
		get; set;
	}

	public List<HorseRace_JackpotUserInfo> _listJackpotUserInfo
	{
		get; set;
	}

	/// <summary>
	/// Backing value for _llJackpotMoney. The getter ignores it during the tutorial and reports
	/// 999900.
	/// </summary>
	private long _llJackpotMoneyValue = 0;
	public long _llAmateurJackpotMoney;
	public long _llProJackpotMoney;
	public long _llMasterJackpotMoney;

	public long _llJackpotMoney {
		get {
			return GetJackpotMoney();
		}
		set {
			SetJackpotMoney(value);
		}
	}

	private long GetJackpotMoney()
	{
		if( Global.Inst.IsTutorial()) {
			return 999900;
		}
		return _llJackpotMoneyValue;
	}

	/// <summary>
	/// Stores the value when it differs from what the getter reports, which during the tutorial
	/// means the fixed 999900. JackpotMoney is raised every time.
	/// </summary>
	public void SetJackpotMoney(long value)
	{
		if(_llJackpotMoney != value) {
			_llJackpotMoneyValue = value;
		}else if( _llJackpotMoney == 0) {
			_llJackpotMoneyValue = 0;
		}
		Global.Inst.UpdateDelegate(UPDATE_TYPE.JackpotMoney);
	}

	/// 채팅
	public bool IsJoinedChatChannel()
	{
		// -1, the starting value of the channel field, means no chat channel has been joined.
		if(_nCurChatChannelNo == -1) {
			return false;
		}
		return true;
	}

	public List<HorseRace_UserInfo>	_listChatUser
	{
		get;set;
	}

	public List<HorseRace_ChatChannelInfo>	_listGlobalChatChannelInfoValue = null;
	public List<HorseRace_ChatChannelInfo> _listGlobalChatChannelInfo {
		get {
			return _listGlobalChatChannelInfoValue;
		}
		set {
			SetGlobalChatChannelInfo(value);
		}
	}

	/// <summary>
	/// Stores the given list and sorts it in place by ascending channel number. No update is
	/// raised.
	/// </summary>
	public void SetGlobalChatChannelInfo(List<HorseRace_ChatChannelInfo> listGlobalChatChannelInfo)
	{
		_listGlobalChatChannelInfoValue = listGlobalChatChannelInfo;
        _listGlobalChatChannelInfo.Sort((a, b) => a.nChannelNo.CompareTo(b.nChannelNo));
    }	
	//
	//
	public bool _bReceivedChatChannel = false;

	public List<HorseRace_ChatChannelCategoryInfo> _listChatChannelCategoryInfoValue = null;
	public List<HorseRace_ChatChannelCategoryInfo> _listChatChannelCategoryInfo {
		get {
			return _listChatChannelCategoryInfoValue;
		}
		set {
			SetChatChannelCategoryInfo(value);
		}
	}

	public void SetChatChannelCategoryInfo(List<HorseRace_ChatChannelCategoryInfo> listChatChannelCategory)
	{
		// Marks the categories as received even when the list passed in is null.
		_bReceivedChatChannel = true;
		_listChatChannelCategoryInfoValue = listChatChannelCategory;
	}

	public List<CHATMSG_DATA>			_vecAllChatMsgInfo		= new List<CHATMSG_DATA>();

	public List<CHATMSG_DATA>			_vecChatMsgInfo 		= new List<CHATMSG_DATA>();
	public List<CHATMSG_DATA>			_vecWhisperMsgInfo 		= new List<CHATMSG_DATA>();
    public List<CHATMSG_DATA>           _vecAnnounceMsgInfo     = new List<CHATMSG_DATA>();
    public CHATMSG_DATA                 _curChatMsgInfo;

	private int							_nCurChatChannelNoValue = -1;

	public int						_nWaitSeq				= 0;
	public int _nCurChatChannelNo {
		get {
			return _nCurChatChannelNoValue;
		}
		set {
			SetCurChatChannelNo(value);
		}
	}

	public void SetCurChatChannelNo(int nChannelNo)
	{
		_nCurChatChannelNoValue = nChannelNo;
	}

	/// <summary>
	/// Drops the oldest messages while the list holds more than _MaxChatMsg, then appends, so it
	/// never exceeds 31 entries. The other Add methods use the same trim and then also feed this
	/// combined list.
	/// </summary>
	public void AddAllChatMsgInfo( CHATMSG_DATA allchatMsgInfo)
	{
		while(_vecAllChatMsgInfo.Count > _MaxChatMsg) {
			_vecAllChatMsgInfo.RemoveAt(0);
		}

		_vecAllChatMsgInfo.Add(allchatMsgInfo);
	}

	public void AddChatMsgInfo( CHATMSG_DATA chatMsgData)
	{
		while(_vecChatMsgInfo.Count > _MaxChatMsg) {
			_vecChatMsgInfo.RemoveAt(0);
		}

		_vecChatMsgInfo.Add(chatMsgData);
		AddAllChatMsgInfo(chatMsgData);
	}

	public void AddWhisperMsgInfo( CHATMSG_DATA whisperMsgData)
	{
		while(_vecWhisperMsgInfo.Count > _MaxChatMsg) {
			_vecWhisperMsgInfo.RemoveAt(0);
		}
		_vecWhisperMsgInfo.Add(whisperMsgData);
		AddAllChatMsgInfo(whisperMsgData);
	}

    public void AddAnnounceMsgInfo(CHATMSG_DATA announceMsgData)
    {
        while (_vecAnnounceMsgInfo.Count > _MaxChatMsg)
        {
            _vecAnnounceMsgInfo.RemoveAt(0);
        }
        _vecAnnounceMsgInfo.Add(announceMsgData);
		AddAllChatMsgInfo(announceMsgData);
    }

	/// <summary>
	/// Uses the same list and trim as AddChatMsgInfo, so notifications and normal chat share one
	/// history.
	/// </summary>
	public void AddChatNotiMsgInfo( CHATMSG_DATA chatNotiMsgInfo) {
		while( _vecChatMsgInfo.Count > _MaxChatMsg) {
			_vecChatMsgInfo.RemoveAt(0);
		}

		_vecChatMsgInfo.Add(chatNotiMsgInfo);
		AddAllChatMsgInfo(chatNotiMsgInfo);
	}

	public void SetChatMsgInfo( HorseRace_ChatMsgInfo chatMsgInfo, bool bChattingNoti = true)
	{
		CHATMSG_DATA chatMsgData = new CHATMSG_DATA();	

        // The emoticon text is restored on the incoming object itself, before it is stored in the
        // list.
        chatMsgInfo.strChatMsg = Global.Inst.RestoreChatMsgEmoticon(chatMsgInfo.strChatMsg);

		chatMsgData.chatMsgInfo = chatMsgInfo;
		// Tags the message with the whisper nickname currently held by SendPacketProcessing.
		chatMsgData._whisperID	= MonoSingleton<SendPacketProcessing>.Inst._strWhipserReqNick;

		_curChatMsgInfo			= chatMsgData;

		// Routes by chat type. An unmatched type is still kept as _curChatMsgInfo and still
		// triggers the optional notice and the AddChatSig update, but it goes into no list.
		if( chatMsgInfo.nChatType == (int)ENUM_CHAT_TYPE.ALLUSER) { // Global Chat
			AddChatMsgInfo(chatMsgData);
		}else if( chatMsgInfo.nChatType == (int)ENUM_CHAT_TYPE.INDIVIDUAL) { // User
			AddWhisperMsgInfo(chatMsgData);
		}else if( chatMsgInfo.nChatType == (int)ENUM_CHAT_TYPE.SERVICE_NOTIFICATION) { // Service Notification
			AddChatMsgInfo(chatMsgData);
		}else if( chatMsgInfo.nChatType == (int)ENUM_CHAT_TYPE.SERVICE_OVERALL) { // Service Overall
            AddAnnounceMsgInfo(chatMsgData);
		}else if( chatMsgInfo.nChatType == (int)ENUM_CHAT_TYPE.CHAT_NOTIFICATION) { // Chat Notification
			AddChatNotiMsgInfo(chatMsgData);
		}

		if( bChattingNoti) {
			Global.Inst.ShowChattingNotiMsg( chatMsgData);
		}

		Global.Inst.UpdateDelegate( UPDATE_TYPE.AddChatSig);

        // When the first '|' field of a chat notification is "51", a follow-up message is posted
        // through this same method. Its text begins with "51_AppendMsg", which is not "51", so the
        // follow-up does not post another.
        if (chatMsgInfo.nChatType == (int)ENUM_CHAT_TYPE.CHAT_NOTIFICATION)
        {
            string[] split = chatMsgInfo.strChatMsg.Split('|');
            if (0 < split.Length && split[0] == "51")
            {
				HorseRace_ChatMsgInfo _chatMsgTemp = new HorseRace_ChatMsgInfo();
				_chatMsgTemp.nChatType = 4;
				_chatMsgTemp.strChatMsg = "51_AppendMsg|";
				Singleton<GlobalData>.Inst.SetChatMsgInfo(_chatMsgTemp, true);
            }
        }
	}

	public string GetChatMsgString(HorseRace_ChatMsgInfo chatMsgInfo)
	{
        string strChatMsg = string.Empty;

		if( chatMsgInfo.nChatType == (int)ENUM_CHAT_TYPE.ALLUSER) {
            // Wraps the text in colour tags of the form [RRGGBB]...[-]. Nick "ab" with text "hi"
            // in all-user chat gives "[FFFFFF]ab : hi[-]". Any other type gives an empty string.
            strChatMsg = string.Format("[FFFFFF]{0} : {1}[-]", chatMsgInfo.strNickName, chatMsgInfo.strChatMsg);
		}else if( chatMsgInfo.nChatType == (int)ENUM_CHAT_TYPE.INDIVIDUAL) {
            strChatMsg = string.Format("[FF6969]{0} : {1}[-]", chatMsgInfo.strNickName, chatMsgInfo.strChatMsg);
		}else if( chatMsgInfo.nChatType == (int)ENUM_CHAT_TYPE.SERVICE_OVERALL) {
            strChatMsg = string.Format("[23DFD4]{0}", chatMsgInfo.strChatMsg);
		}

		return strChatMsg;
	}

	public int GetAnnounceMentTicketCount()
	{
		return _myInfo.UserDetailInfo.nAnnouncementTicket;
	}

	/// <summary>
	/// Stores the ticket count on _myInfo and the wait sequence here, then raises AnnounceInfoSig.
	/// </summary>
	public void SetAnnounceInfo(int nAnnouncementTicketCount, int nWaitSeq)
	{
		_myInfo.UserDetailInfo.nAnnouncementTicket = nAnnouncementTicketCount;
		_nWaitSeq				= nWaitSeq;
		Global.Inst.UpdateDelegate(UPDATE_TYPE.AnnounceInfoSig);
	}


	/// <summary>
	/// Gets the accuse chat message.
	/// </summary>
	/// <returns>The accuse chat message.</returns>
	/// <param name="strNick">String nick.</param>
	public string GetAccuseChatMsg(string strNick)
	{
		string accuseMessage = string.Empty;

		// Walks the messages from newest to oldest and joins the lines for that nick as "nick :
		// message" with a newline after each, so the newest comes first.
		for(int i=Singleton<GlobalData>.Inst._accuseChatMsg.Count-1; i>=0; --i) {
			ChatMsg data = _accuseChatMsg[i];
			if( data.strNick == strNick) {
				accuseMessage += data.strNick + " : " + data.strMessage + "\n" ;
			}
		}
		
		// Cuts the report to its first 400 characters.
		if( accuseMessage.Length > 400) {
			accuseMessage = accuseMessage.Substring(0, 400);
		}
		
		return accuseMessage;
	}
	
	
	/// <summary>
	/// A nick is registered in _accuseChatUser once, with an empty message. Every message is
	/// appended to _accuseChatMsg with no cap until ClearAccuseMessage runs.
	/// </summary>
	public void AddAccuseMessage( string strNick, string strMessage)
	{
		bool bHave = false;
		foreach( ChatMsg data in _accuseChatUser) {
			if( data.strNick == strNick) {
				bHave = true;
			}
		}
		
		if( !bHave) {
			ChatMsg msgData = new ChatMsg();
			msgData.strNick = strNick;
			msgData.strMessage = string.Empty;
			_accuseChatUser.Add(msgData);
		}
		
		ChatMsg chatMsgData = new ChatMsg();
		chatMsgData.strNick = strNick;
		chatMsgData.strMessage = strMessage;
		
		_accuseChatMsg.Add(chatMsgData);
	}
	
	public void ClearAccuseMessage()
	{
		_accuseChatUser.Clear();
		_accuseChatMsg.Clear();
	}
	//
	public struct ChatMsg
	{
		public string strMemberId;
		public string strNick;
		public string strMessage;
	}
	
	
	public List<ChatMsg>				_accuseChatUser	 = new List<ChatMsg>();
	public List<ChatMsg>				_accuseChatMsg	 = new List<ChatMsg>();
	public int							nAccuseType		 = 0;
	public string						strAccuseMemoUserId;
	public string						strAccuseMemoUser;
	public string						strAccuseMemoContent;

	//
	public Cmd_HorseRace_Complaint_Ans	_complaint
	{
		get; set;
	}

	/////
	public Cmd_HorseRace_Admin_ChatPunish_UserInfo_Ans	_adminChatPunish
	{
		get; set;
	}
	
	public Cmd_HorseRace_Admin_Punish_Ans				_adminPunishAns
	{
		get; set;
	}
	public Cmd_HorseRace_Admin_Punish_Sig				_adminPunishSig
	{
		get; set;
	}
	
	/////
	private string 			_strPauseServiceMsgValue = string.Empty;
	public string _strPauseServiceMsg {
		get {
			return _strPauseServiceMsgValue;
		}
		set {
			SetPauseContent( value);
		}
	}
	public string 			strPauseContent			= string.Empty;

	/// <summary>
	/// Stores the text in strPauseContent and raises PauseService.
	/// </summary>
	public void SetPauseContent(string strContent)
	{
		strPauseContent = strContent;
		Global.Inst.UpdateDelegate(UPDATE_TYPE.PauseService);
	}

	//// 동기화
	private HorseRace_SyncInfo _raceSyncInfoValue = null;
	public HorseRace_SyncInfo _raceSyncInfo {
		get {
			return _raceSyncInfoValue;
		}
		set {
			SetRaceSyncInfo(value);
		}
	}
	public void SetRaceSyncInfo(HorseRace_SyncInfo value)
	{
		_raceSyncInfoValue = value;
		Global.Inst.UpdateDelegate(UPDATE_TYPE.RaceSyncInfo);
	}

	////
    public BetterList<int>              listGrade = null;

	////
	private HorseRace_FriendInfo _searchFriendInfoValue = null;
	public HorseRace_FriendInfo _searchFriendInfo {
		get {
			return _searchFriendInfoValue;
		}
		set {
			SetSearchFriendInfo(value);
        }
    }

    public void SetSearchFriendInfo(HorseRace_FriendInfo searchFriendInfo)
	{
		_searchFriendInfoValue = searchFriendInfo;
		Global.Inst.UpdateDelegate(UPDATE_TYPE.SearchFriendInfo);
	}

    public int                          nSearchUserErrorCode = 0;
    private HorseRace_UserInfo _searchUserInfoValue = null;
	public HorseRace_UserInfo _searchUserInfo {
		get {
			return _searchUserInfoValue;
		}
		set {
			SetSearchUserInfo(value);
		}
	}
	public void SetSearchUserInfo(HorseRace_UserInfo searchUserInfo)
	{
		_searchUserInfoValue = searchUserInfo;
		Global.Inst.UpdateDelegate(UPDATE_TYPE.SearchUserInfo);
	}

	public int _nAlarmType
	{
		get; set;
	}

	/////

	private Cmd_HorseRace_RaceStart_Sig _raceStartSigValue = null;
	public Cmd_HorseRace_RaceStart_Sig _raceStartSig {
		get {
			return _raceStartSigValue;
		}
		set {
			SetRaceStartSig( value);
		}
	}
	public void SetRaceStartSig(Cmd_HorseRace_RaceStart_Sig value)
	{
		// With no current main race, the signal is dropped and the lobby scene is loaded instead.
		if( Global.Inst.RaceInfo.GetCurrentMainRaceInfo() == null) {
			Global.Inst.SceneControl.GoToScene(SCENE.LobbyScene);
			return;
		}


		_raceStartSigValue = value;

		// The server's horse info, seed and 3x-speed window are applied to the main race before
		// the simulator starts from time 0 and the race globals are reset.
		Global.Inst.RaceInfo.GetCurrentMainRaceInfo().clHorseInfo		= value.clHorseInfo;
		Global.Inst.RaceInfo.GetCurrentMainRaceInfo().clRaceInfo.nRandomSeed = value.nRandomSeed;

		Global.Inst.RaceInfo.SetSpeed3xTime( value.fSpeed3xStartTm, value.fSpeed3xEndTm);

		Global.Inst.RaceInfo.StartSimulator(0f);
		Global.Inst.InitGlobalDataForRace();

		Global.Inst.UpdateDelegate(UPDATE_TYPE.RaceStart);
	}

	private Cmd_HorseRace_RaceResult_Sig _raceResultValue = null;
	public Cmd_HorseRace_RaceResult_Sig _raceResult {
		get {
			return _raceResultValue;
		}
		set {
			SetRaceResult(value);
		}
	}
	/// <summary>
	/// Stores the result only. Unlike most setters here, no update is raised.
	/// </summary>
	public void SetRaceResult(Cmd_HorseRace_RaceResult_Sig value)
	{
		_raceResultValue = value;
	}

	public bool _bVoidBettingTypeRefund
	{
		get; set;
	}
	private Cmd_HorseRace_User_VoidBettingTypeRefund_Sig _voidBettingTypeRefundValue = null;
	public Cmd_HorseRace_User_VoidBettingTypeRefund_Sig _voidBettingTypeRefund {
		get {
			return _voidBettingTypeRefundValue;
		}
		set {
			SetVoidTypeRefund( value);
		}
	}
	/// <summary>
	/// The refund flag is set on arrival. Nothing in this class clears it.
	/// </summary>
	public void SetVoidTypeRefund( Cmd_HorseRace_User_VoidBettingTypeRefund_Sig voidBettingTypeRefund)
	{
		_bVoidBettingTypeRefund = true;
		_voidBettingTypeRefundValue	= voidBettingTypeRefund;
	}

    public bool                         _bReceiveJackpotPrizeInfo = false;
    public bool                         _bJackpotWndWinShow = false;
    private Cmd_HorseRace_User_JackpotPrizeInfo_Sig _jackpotPrizeInfoValue = null;
	public Cmd_HorseRace_User_JackpotPrizeInfo_Sig _jackpotPrizeInfo {
		get {
			return _jackpotPrizeInfoValue;
		}
		set {
			SetJackpotPrizeInfo( value);
		}
	}
	/// <summary>
	/// Marks the prize info as received and the win window as not yet shown, then stores it.
	/// </summary>
	public void SetJackpotPrizeInfo( Cmd_HorseRace_User_JackpotPrizeInfo_Sig jackpotPrizeInfo)
	{
        _bReceiveJackpotPrizeInfo = true;
        _bJackpotWndWinShow = false;

		_jackpotPrizeInfoValue = jackpotPrizeInfo;
	}

	//////////////////////////////////////////////

    public Cmd_HorseRace_UserRankingInfo_Ans _userRankingInfo
    {
        get; set;
    }

	public Cmd_HorseRace_FreeCharge_Ans _freeCharge
	{
		get; set;
	}

	public Cmd_HorseRace_Exchange_HorseTicket_Ans _exchangeHorseTicket
	{
		get; set;
	}

	//
	public bool 						_bContinueWinBetHistory = false;
	public List<HorseRace_WinBettingHistory>	_listWinBetHistory = new List<HorseRace_WinBettingHistory>();
	private Cmd_HorseRace_UserWinBetingHistory_Ans _userWinBettingHistoryValue = null;
	public Cmd_HorseRace_UserWinBetingHistory_Ans _userWinBettingHistory {
		get {
			return _userWinBettingHistoryValue;
		}
		set {
			SetUserWinBettingHistory(value);
		}
	}
	
	public void ClearListWinBetHistory()
	{
		_listWinBetHistory.Clear();
	}

	/// <summary>
	/// Appends one page to _listWinBetHistory, so ClearListWinBetHistory should run before the
	/// first page. A page shorter than nItemCountPerPage ends paging: with 20 per page, 20 items
	/// keep it open and 13 items close it.
	/// </summary>
	public void SetUserWinBettingHistory(Cmd_HorseRace_UserWinBetingHistory_Ans value)
	{
		_userWinBettingHistoryValue = value;
		
		for( int i=0; i<_userWinBettingHistoryValue.vecBetHistory.Count; ++i) {
			_listWinBetHistory.Add( _userWinBettingHistory.vecBetHistory[i]);
		}
		
		if(_userWinBettingHistory.nItemCountPerPage > _userWinBettingHistoryValue.vecBetHistory.Count) {
			_bContinueWinBetHistory = false;
		}else {
			_bContinueWinBetHistory = true;
		}
		
		Global.Inst.UpdateDelegate(UPDATE_TYPE.UserWinBettingHistory);
	}

	//
	public bool 						_bContinueBetHistory = false;
	public List<HorseRace_BettingHistory>	_listBetHistory = new List<HorseRace_BettingHistory>();
	private Cmd_HorseRace_UserBetingHistory_Ans _userBettingHistoryValue = null;

	public Cmd_HorseRace_UserBetingHistory_Ans _userBettingHistory {
		get {
			return _userBettingHistoryValue;
		}
		set {
			SetUserBettingHistory(value);
		}
	}

	public void ClearListBetHistory()
	{
		_listBetHistory.Clear();
	}

	/// <summary>
	/// Same paging rule as the winning-bet history, applied to _listBetHistory and
	/// _bContinueBetHistory.
	/// </summary>
	public void SetUserBettingHistory(Cmd_HorseRace_UserBetingHistory_Ans value)
	{
		_userBettingHistoryValue = value;

		for( int i=0; i<_userBettingHistoryValue.vecBetHistory.Count; ++i) {
			_listBetHistory.Add( _userBettingHistory.vecBetHistory[i]);
		}

		if(_userBettingHistoryValue.nItemCountPerPage > _userBettingHistoryValue.vecBetHistory.Count) {
			_bContinueBetHistory = false;
		}else {
			_bContinueBetHistory = true;
		}
		Global.Inst.UpdateDelegate(UPDATE_TYPE.UserBettingHistory);

	}

	private List<HorseRace_DailyRewardInfo> _vecDailyRewardValue = null;
	public List<HorseRace_DailyRewardInfo> _vecDailyReward {
		get {
			return _vecDailyRewardValue;
		}
		set {
			SetDailyRewardInfo(value);
		}
	}

	/// <summary>
	/// Stores the daily rewards without raising an update. SetClubKRewardInfo behaves the same way.
	/// </summary>
	public void SetDailyRewardInfo(List<HorseRace_DailyRewardInfo> value)
	{
		_vecDailyRewardValue = value;
	}

	public int							_nReceiveAttendEventTable	= -1;
	public int							_nAttendanceCount			= 0;

	private DateTime _LobbyEnterTimeValue = DateTime.Now;
	public DateTime LobbyEnterTime {
		get {
			return _LobbyEnterTimeValue;
		}
		set {
			_LobbyEnterTimeValue = value;
		}
	}


	/// <summary>
	/// -1 is the starting value of the attendance table state.
	/// </summary>
	public int GetReceiveAttendEventTableState()
	{
		return _nReceiveAttendEventTable;
	}

	private List<HorseRace_DailyRewardInfo> _vecClubKRewardValue = null;
	public List<HorseRace_DailyRewardInfo> _vecClubKReward {
		get {
			return _vecClubKRewardValue;
		}
		set {
			SetClubKRewardInfo(value);
		}
	}

	public void SetClubKRewardInfo(List<HorseRace_DailyRewardInfo> value)
	{
		_vecClubKRewardValue = value;
	}

	private Cmd_HorseRace_BettingEnd_Sig _bettingEndValue = null;
	public Cmd_HorseRace_BettingEnd_Sig _bettingEnd {
		get {
			return _bettingEndValue;
		}
		set {
			SetBettingEnd(value);
		}
	}
	public void SetBettingEnd(Cmd_HorseRace_BettingEnd_Sig value)
	{
		_bettingEndValue = value;
		Global.Inst.UpdateDelegate(UPDATE_TYPE.BettingEnd);
	}

	private Cmd_HorseRace_RankingRewardInfo_Sig	_rankingRewardInfoValue = null;
	public Cmd_HorseRace_RankingRewardInfo_Sig _rankingRewardInfo {
		get {
			return _rankingRewardInfoValue;
		}
		set {
			SetRankingRewardInfo(value);
		}
	}
	/// <summary>
	/// Replaces the three reward vectors on _myInfo with copies of the signal's entries, then
	/// raises RankingRewardInfo. _myInfo must already exist.
	/// </summary>
	public void SetRankingRewardInfo( Cmd_HorseRace_RankingRewardInfo_Sig value)
	{
		_rankingRewardInfoValue = value;
		
		Singleton<GlobalData>.Inst._myInfo.vecRankingRewardInfoEarnMoney.Clear();
		Singleton<GlobalData>.Inst._myInfo.vecRankingRewardInfoMoney.Clear();
		Singleton<GlobalData>.Inst._myInfo.vecRankingRewardInfoCarrot.Clear();
		
		for(int i=0; i<_rankingRewardInfoValue.vecRankingRewardInfoEarnMoney.Count; ++i) {
			Singleton<GlobalData>.Inst._myInfo.vecRankingRewardInfoEarnMoney.Add( _rankingRewardInfoValue.vecRankingRewardInfoEarnMoney[i]);
		}
		
		for(int i=0; i<_rankingRewardInfoValue.vecRankingRewardInfoMoney.Count; ++i) {
			Singleton<GlobalData>.Inst._myInfo.vecRankingRewardInfoMoney.Add( _rankingRewardInfoValue.vecRankingRewardInfoMoney[i]);
		}
		
		for(int i=0; i<_rankingRewardInfoValue.vecRankingRewardInfoCarrot.Count; ++i) {
			Singleton<GlobalData>.Inst._myInfo.vecRankingRewardInfoCarrot.Add( _rankingRewardInfoValue.vecRankingRewardInfoCarrot[i]);
		}

		Global.Inst.UpdateDelegate(UPDATE_TYPE.RankingRewardInfo);
	}

	// 공지사항
	public List<HorseRace_Notice>						listNoticeInfo
	{
		get; set;
	}

	private const string strNoticeURL = "http://www.notice-service.example/api/notice?req=1&serviceId=YOUR_SERVICE_ID&lang=ko";
	private const string strNoticeURL_Alpha = "http://alpha-www.notice-service.example/api/notice?req=1&serviceId=YOUR_SERVICE_ID&lang=ko";

	////
	public Cmd_HorseRace_ChatChannel_Notice_Sig		_noticeContent
	{
		get; set;
	}

	/// Like
	private List<HorseRace_LikeInfo>	_vecMyLikeInfoValue = null;
	public List<HorseRace_LikeInfo> _vecMyLikeInfo {
		get {
			return _vecMyLikeInfoValue;
		}
		set {
			SetMyLikeInfo(value);
		}
	}
	public void SetMyLikeInfo(List<HorseRace_LikeInfo> value)
	{
		_vecMyLikeInfoValue = value;

		Global.Inst.UpdateDelegate(UPDATE_TYPE.MyLikeList);
	}

	private List<HorseRace_LikeInfo>	_vecLikeInfo1Value = null;
	public List<HorseRace_LikeInfo> _vecLikeInfo1 {
		get {
			return _vecLikeInfo1Value;
		}
		set {
			SetLikeInfo1(value);
		}
	}

	public void SetLikeInfo1(List<HorseRace_LikeInfo> value)
	{
		_vecLikeInfo1Value = value;

		Global.Inst.UpdateDelegate(UPDATE_TYPE.LikeList1);
	}

	private List<HorseRace_LikeInfo>	_vecLikeInfo2Value = null;
	public List<HorseRace_LikeInfo> _vecLikeInfo2 {
		get {
			return _vecLikeInfo2Value;
		}
		set {
			SetLikeInfo2(value);
		}
	}
	public void SetLikeInfo2(List<HorseRace_LikeInfo> value)
	{
		_vecLikeInfo2Value = value;

		Global.Inst.UpdateDelegate(UPDATE_TYPE.LikeList2);
	}

	///
	public Cmd_HorseRace_RefundBettingHorseTicket_Sig _refundBettingHorseTicket
	{
		get; set;
	}
	///

	public Cmd_HorseRace_DisconnectChatChannel_Sig		_chatChannelDisconnectInfo
	{
		get; set;
	}
	public Cmd_HorseRace_ReconnectChatChannel_Sig		_chatChannelReconnectInfo
	{
		get; set;
	}
	public Cmd_HorseRace_LeaveChatChannel_Sig			_chatChannelLeaveInfo
	{
		get; set;
	}

	//// 승리경주기록
	public List<HorseRace_WinBettingHistory> _vecBetHistory
	{
		get;set;
	}

	public int nSortType
	{
		get; set;
	}

	//// UserAvatar
	public HorseRace_UserAvatarInfo _avatarInfo
	{
		get; set;
	}

	//// MarketInfo
	private Cmd_HorseRace_MarketInfo_Ans				_marketInfoValue = null;

	
	public bool IsReceiveMarketInfo()
	{
		return !(_marketInfo == null);
	}
	
	public Cmd_HorseRace_MarketInfo_Ans _marketInfo {
		get {
			return _marketInfoValue;
		}
		set {
			SetMarketInfo(value);
		}
	}
	
	
	/// <summary>
	/// Rebuilds every category list from scratch. Common items are bucketed first, then the
	/// store-specific list, after which the lists are sorted and MarketInfo is raised.
	/// </summary>
	public void SetMarketInfo(Cmd_HorseRace_MarketInfo_Ans value)
	{
		_marketInfoValue = value;

		_gemItemInfo.Clear();
		_gItemInfo.Clear();
		_ticketItemInfo.Clear();
		_carrotItemInfo.Clear();
		_carrotItemInfo_gem.Clear();
		_clubKItemInfo.Clear();
		_eventItemInfo.Clear();
		_packageItemInfo.Clear();
		_pushItemInfo.Clear();
		_spinItemInfo.Clear();
		foreach( HorseRace_MarketItemInfo marketItemInfo in _marketInfoValue.vecCommonMarketInfo) {
			InsertMarketItem( marketItemInfo);
		}

		// The store-specific product codes are collected while bucketing and handed to DerbyHSP so
		// it can load their product details.
		List<string> googleItemId = new List<string>();
		foreach(HorseRace_MarketItemInfo marketItemInfo in _marketInfoValue.vecGoogleMarketInfo) {
			InsertMarketItem( marketItemInfo);
			googleItemId.Add(marketItemInfo.strProductCode);
		}

		Singleton<DerbyHSP>.Inst.LoadGoogleIabProductInfos(googleItemId);

		SortMarketItem();
		Global.Inst.UpdateDelegate(UPDATE_TYPE.MarketInfo);
	}

	/// <summary>
	/// Changes only the first price entry of the first product with a matching code. The category
	/// lists hold the same item objects, so they see the change, but they are not re-sorted and no
	/// update is raised.
	/// </summary>
	public void ChangeAndroidMarketItemPrice( string strProductCode, float fPrice)
	{
		for(int i=0; i<_marketInfoValue.vecGoogleMarketInfo.Count; ++i ) {
			if( _marketInfoValue.vecGoogleMarketInfo[i].strProductCode == strProductCode) {
				_marketInfoValue.vecGoogleMarketInfo[i].vecPriceInfo[0].nPayType = 14;	// 강제 달러 전환
				_marketInfoValue.vecGoogleMarketInfo[i].vecPriceInfo[0].fSalePrice = fPrice;	// 구글에서 받은 가격으로 변경
				break;
			}
		}
	}

	public void ChangeAppleMarketItemPrice( string strProductCode, float fPrice)
	{
		for(int i=0; i<_marketInfoValue.vecAppleMarketInfo.Count; ++i ) {
			if( _marketInfoValue.vecAppleMarketInfo[i].strProductCode == strProductCode) {
				_marketInfoValue.vecAppleMarketInfo[i].vecPriceInfo[0].nPayType = 14;	// 강제 달러 전환
				_marketInfoValue.vecAppleMarketInfo[i].vecPriceInfo[0].fSalePrice = fPrice;	// 스토어에서 받은 가격으로 변경
				break;
			}
		}
	}

	public List<HorseRace_MarketItemInfo>		_gemItemInfo		= new List<HorseRace_MarketItemInfo>();
	public List<HorseRace_MarketItemInfo>		_gItemInfo			= new List<HorseRace_MarketItemInfo>();
	public List<HorseRace_MarketItemInfo>		_ticketItemInfo		= new List<HorseRace_MarketItemInfo>();
	public List<HorseRace_MarketItemInfo>		_carrotItemInfo		= new List<HorseRace_MarketItemInfo>();
	public List<HorseRace_MarketItemInfo>		_carrotItemInfo_gem	= new List<HorseRace_MarketItemInfo>();
	public List<HorseRace_MarketItemInfo>		_clubKItemInfo		= new List<HorseRace_MarketItemInfo>();
	public List<HorseRace_MarketItemInfo>		_eventItemInfo		= new List<HorseRace_MarketItemInfo>();
	public List<HorseRace_MarketItemInfo>		_packageItemInfo	= new List<HorseRace_MarketItemInfo>();
	public List<HorseRace_MarketItemInfo>		_pushItemInfo		= new List<HorseRace_MarketItemInfo>();
	public List<HorseRace_MarketItemInfo>		_spinItemInfo		= new List<HorseRace_MarketItemInfo>();

	/// <summary>
	/// Returns the first item with that display order, or null.
	/// </summary>
	public HorseRace_MarketItemInfo GetMarketItem(List<HorseRace_MarketItemInfo> list, int order)
	{
		foreach( HorseRace_MarketItemInfo marketItemInfo in list) {
			if( marketItemInfo.nDisplayOrder == order) {
				return marketItemInfo;
			}
		}

		return null;
	}

	/// <summary>
	/// Picks the category list and searches it by display order. A category with no lookup branch
	/// returns null.
	/// </summary>
	public HorseRace_MarketItemInfo GetMarketItem(ITEMCATEGORY cat, int order)
	{
		HorseRace_MarketItemInfo marketItemInfo = null;

		if( cat == ITEMCATEGORY.GEM ) {
			marketItemInfo = GetMarketItem(_gemItemInfo, order);
		}else if( cat == ITEMCATEGORY.GCOIN ) {
			marketItemInfo = GetMarketItem(_gItemInfo, order);
		}else if( cat == ITEMCATEGORY.TICKET ) {
			marketItemInfo = GetMarketItem(_ticketItemInfo, order);
		}else if( cat == ITEMCATEGORY.CARROT) {
		}else if( cat == ITEMCATEGORY.CLUBK ) {
			marketItemInfo = GetMarketItem(_clubKItemInfo, order);
		}else if( cat == ITEMCATEGORY.EVENT ) {
			marketItemInfo = GetMarketItem(_eventItemInfo, order);
		}else if( cat == ITEMCATEGORY.PACKAGE ) {
			marketItemInfo = GetMarketItem(_packageItemInfo, order);
		}else if( cat == ITEMCATEGORY.PUSH ) {
			marketItemInfo = GetMarketItem(_pushItemInfo, order);
		}else if( cat == ITEMCATEGORY.SPIN ) {
			marketItemInfo = GetMarketItem(_spinItemInfo, order);
		}
		return marketItemInfo;
	}
	
	/// <summary>
	/// Buckets by category number 1 to 9. Category 4 is split by whether strItemId contains "GEM",
	/// and any other number is dropped.
	/// </summary>
	private void InsertMarketItem( HorseRace_MarketItemInfo marketItemInfo)
	{
		// category : ENUM_MARKET_ITEM_CATEGORY temporary
		if( marketItemInfo.nItemCategory == 1) {
			_gemItemInfo.Add(marketItemInfo);
		}else if( marketItemInfo.nItemCategory == 2) {
			_gItemInfo.Add(marketItemInfo);
		}else if( marketItemInfo.nItemCategory == 3) {
			_ticketItemInfo.Add(marketItemInfo);
		}else if( marketItemInfo.nItemCategory == 4) {
			if( marketItemInfo.strItemId.IndexOf("GEM") == -1) {
				_carrotItemInfo.Add(marketItemInfo);
			}else {
				_carrotItemInfo_gem.Add(marketItemInfo);
			}
		}else if( marketItemInfo.nItemCategory == 5) {
			_clubKItemInfo.Add(marketItemInfo);
		}else if( marketItemInfo.nItemCategory == 6) {
			_eventItemInfo.Add(marketItemInfo);
		}else if( marketItemInfo.nItemCategory == 7) {
			_packageItemInfo.Add(marketItemInfo);
		}else if( marketItemInfo.nItemCategory == 8) {
			_pushItemInfo.Add(marketItemInfo);
		}else if( marketItemInfo.nItemCategory == 9) {
			_spinItemInfo.Add(marketItemInfo);
		}
	}
	
	/// <summary>
	/// Sorts each category by ascending display order, which is the order GetMarketItem callers and
	/// the lists' consumers see.
	/// </summary>
	private void SortMarketItem()
	{
		_gemItemInfo.Sort( (a,b)=> a.nDisplayOrder.CompareTo(b.nDisplayOrder));
		_gItemInfo.Sort( (a,b)=> a.nDisplayOrder.CompareTo(b.nDisplayOrder));
		_ticketItemInfo.Sort( (a,b)=> a.nDisplayOrder.CompareTo(b.nDisplayOrder));
		_carrotItemInfo_gem.Sort( (a,b)=> a.nDisplayOrder.CompareTo(b.nDisplayOrder));
		_carrotItemInfo.Sort( (a,b)=> a.nDisplayOrder.CompareTo(b.nDisplayOrder));
		_clubKItemInfo.Sort( (a,b)=> a.nDisplayOrder.CompareTo(b.nDisplayOrder));
		_eventItemInfo.Sort( (a,b)=> a.nDisplayOrder.CompareTo(b.nDisplayOrder));
		_packageItemInfo.Sort( (a,b)=> a.nDisplayOrder.CompareTo(b.nDisplayOrder));
		_pushItemInfo.Sort( (a,b)=> a.nDisplayOrder.CompareTo(b.nDisplayOrder));
		_spinItemInfo.Sort( (a,b)=> a.nDisplayOrder.CompareTo(b.nDisplayOrder));
	}

	public long 						_llPurchasePresentRecvMemberId = 0;
	public float 						_fSalePrice = 0;
	public string 						_strItemId = String.Empty;

	private bool						_bCarrotFarmNewMark	= false;

	public void SetCarrotFarmNewMark(bool bCarrotFarmNewMark)
	{
		_bCarrotFarmNewMark = bCarrotFarmNewMark;
		Global.Inst.UpdateDelegate(UPDATE_TYPE.CarrotFarmNew);
	}

	public bool IsCarrotFarmNewMark()
	{
		return _bCarrotFarmNewMark;
	}

	/// <summary>
	/// Clears the collection, which raises its update, and the rookie mission, then logs out.
	/// </summary>
	public void OnAccountChanging()
	{
		Singleton<GlobalData>.Inst.ResetUserCollectionInfo();
		Singleton<GlobalData>.Inst._RookieMissionInfo = null;
		Global.Inst.Logout();
	}

	/// <summary>
	/// Sets one bit. The shift runs on a 32-bit int, whose count C# masks to 5 bits, so only bits 0
	/// to 31 can be set, and bit 31 arrives through uint as a positive value. For example,
	/// SetAbit(5, 1) gives 7.
	/// </summary>
	public Int64 SetAbit( Int64 llSetData, int nRightCount)
	{
		return ( llSetData |  (uint)( 1 << nRightCount));
	}

	/// <summary>
	/// Shifts the 64-bit value right and tests the low bit. GetAbet(5, 2) shifts 5 down to 1 and
	/// returns true, while GetAbet(5, 1) returns false.
	/// </summary>
	public bool GetAbet( Int64 llSetData, int nRightCount)
	{
		int bRet = (int)( llSetData >> nRightCount ) & 0x01;
		if(bRet == 0x01) {
			return true;
		}
		return false;
	}

	public void DebugPrint(HorseRace_MarketItemInfo info)
	{
		foreach( HorseRace_ItemPriceInfo priceInfo in info.vecPriceInfo){
		}

		foreach( HorseRace_ItemPurchaseRewardInfo reward in info.vecRewardInfo) {
		}
	}

	/// <summary>
	/// Reward index 1 maps to the ticket label, 2 to G, 3 to gem and 4 to carrot. Any other index
	/// gives String.Empty. The two methods below use the same mapping.
	/// </summary>
	public static string GetPayTypeShop(int nRewardIdx)
	{
		string strPayType=string.Empty;
		
		if(nRewardIdx == 3) {
			strPayType = Global.Inst.GetLocalizationValue("Shop_Gem");
		}else if(nRewardIdx == 4) {
			strPayType = Global.Inst.GetLocalizationValue("Shop_Carrot");
		}else if(nRewardIdx == 2) {
			strPayType = Global.Inst.GetLocalizationValue("Shop_G");
		}else if(nRewardIdx == 1) {
			strPayType = Global.Inst.GetLocalizationValue("Shop_Ticket");
		}
		
		return strPayType;
	}
	
	public static string GetPayTypeGoods(int nRewardIdx)
	{
		string strPayType=string.Empty;
		
		if(nRewardIdx == 3) {
			strPayType = Global.Inst.GetLocalizationValue("Goods_Gem");
		}else if(nRewardIdx == 4) {
			strPayType = Global.Inst.GetLocalizationValue("Goods_Carrot");
		}else if(nRewardIdx == 2) {
			strPayType = Global.Inst.GetLocalizationValue("Goods_G");
		}else if(nRewardIdx == 1) {
			strPayType = Global.Inst.GetLocalizationValue("Goods_Ticket");
		}
		
		return strPayType;
	}

	/// <summary>
	/// Fills the localized count format with the number, so index 3 with count 10 uses
	/// "Shop_Gems_Count" with 10.
	/// </summary>
	public static string GetPayTypeGoodsCount(int nRewardIdx, int nRewardCount)
	{
		string strPayType=string.Empty;
		
		if(nRewardIdx == 3) {
			strPayType = string.Format( Global.Inst.GetLocalizationValue("Shop_Gems_Count"), nRewardCount);
		}else if(nRewardIdx == 4) {
			strPayType = string.Format( Global.Inst.GetLocalizationValue("Shop_Carrot_Count"), nRewardCount);
		}else if(nRewardIdx == 2) {
			strPayType = string.Format( Global.Inst.GetLocalizationValue("Shop_G_Count"), nRewardCount);
		}else if(nRewardIdx == 1) {
			strPayType = string.Format( Global.Inst.GetLocalizationValue("Shop_Ticket_Count"), nRewardCount);
		}
		
		return strPayType;
	}

	/// <summary>
	/// Sums llBetCount over the bets held for the current race. Returns 0 when there are none.
	/// </summary>
	public long GetBetTicketCount()
	{
		long remainTicketCount = 0;
		for(int i=0; i<_vecUserBettingInfo.Count; ++i) {
			remainTicketCount += _vecUserBettingInfo[i].llBetCount;
		}
		return remainTicketCount;
	}

	public Cmd_HorseRace_Allin_Sig				m_Cmd_HorseRace_Allin_Sig	= null;

	public bool									m_allinShowPopupItem1Pack	= false;	// allin 보상받은 것을 받았는지를 체크
	public bool									m_allinShowPopupItem3Pack	= false;	// allin 보상받은 것을 받았는지를 체크

	// 클럽K 레벨별 필요 금액과 보상
	public class ClubKMasterData
	{
		public int							m_nLevel;
		public long							m_llRequiredMoney;
		public ENUM_REWARD_TYPE				m_RewardType;
		public int							m_nRewardCount;

		public ClubKMasterData(int nLevel, long llRequiredMoney, ENUM_REWARD_TYPE rewardType, int nRewardCount)
		{
			m_nLevel			= nLevel;
			m_llRequiredMoney	= llRequiredMoney;
			m_RewardType		= rewardType;
			m_nRewardCount		= nRewardCount;
		}
	}

	/// <summary>
	/// A value type, so each list holds copies. SetRaceInfoRank has to write a changed Rank back
	/// into its list.
	/// </summary>
	public struct Rank
	{
		public int							id;
		public float						fValue;
		public int							nRank;
	}

	/// <summary>
	/// Only Dev and Alpha change the GetVersionName suffix. _zone starts as Real.
	/// </summary>
	public enum Zone
	{
		Dev			= 0,
		Alpha		= 1,
		Real		= 2,
		KakaoAdult	= 3,		// SNSEvent shows its debug result label only in this zone
	}
}
