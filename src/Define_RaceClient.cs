using UnityEngine;

/// <summary>
/// Scene identifiers shared by the client's screens; NONE is the first member, so a
/// default-initialized SCENE field reads as NONE.
/// </summary>
public enum SCENE
{
	NONE,
	/// <summary>
	/// Declaration order fixes each scene's numeric value, so inserting a member renumbers every
	/// later scene for any code that stores or compares them as integers.
	/// </summary>
	RCLogin,    //. Hanoi와의 맵핑.
	LoginScene,
	LobbyScene,
	RaceTrackScene,
	EventScene,
	CarrotBoxScene,
	CarrotFarmScene,
	AchievementScene,
	HorseCollectionScene,
	RankingScene,	
	StoryMovieScene,
	LuckyDrawScene,
	RouletteGameScene,
	ReloadLobbyScene,
	/// <summary>
	/// Another spelling of NONE: GlobalSceneControl resets SceneChange to NONE when no change is
	/// pending, and GlobalRaceInfo waits for SceneChange != NOT.
	/// </summary>
	NOT = NONE,
};

public enum CUPID
{
	DERBYCUP,
	DERBYCUPGRANDPRIX,
	QUEENSCUP,
	QUEENSCUPGRANDPRIX,
	KINGSCUP,
	KINGSCUPGRANDPRIX,
	ROYALCUP,
	ROYALCUPGRANDPRIX,
};


/// <summary>
/// Steps of the lobby and race-track UI flow, grouped by phase; the groups run from matching
/// through paddock, betting, countdown, race, finish rewards, round finish and replay.
/// </summary>
public enum UIJOB
{
	/// <summary>
	/// Members are numbered implicitly from NONE = 0, so adding or removing a step in the middle
	/// shifts the value of every later step.
	/// </summary>
	NONE,	
	
	//. 계절 코드(SG.S.유니콘크라운)
	UIJOB_EVENT_CHANGESEASONCODE_INIT,
	
	//. 레이스매칭
	UIJOB_RACEMATCHING_START_MASTER,
	UIJOB_RACEMATCHING_RESTORE_MASTER,
	
	//. 패독 시작(신마 or 레전드 배팅후 네트워크 끊겼을 때 웹으로 나가고 접속하면.)
	UIJOB_PADDOCK_VERSIONCHECK_01,
	UIJOB_PADDOCK_GETCONFIG_01,
	UIJOB_PADDOCK_VERSIONCHECK_02,
	UIJOB_PADDOCK_GETCONFIG_02,
	
	//. 레이스시작	
	UIJOB_RACESTART_GETROOM,
	UIJOB_RACESTART_LOGIN,
	UIJOB_RACESTART_REQRACEINFO,
	UIJOB_RACESTART_WAIT,	//. 레이스 시작 3초전 클래스 삭제.
	
	
	//. 패독
	UIJOB_PADDOCK_ONMESSAGE_RACEINFO,	
	UIJOB_PADDOCK_UI_REQLASTWINHIST,
	UIJOB_PADDOCK_ONMESSAGE_LASTWINHIST,
	UIJOB_PADDOCK_RETENTION_EVENT,
	UIJOB_PADDOCK_RETENTION_EVENT_WAIT,
	UIJOB_PADDOCK_LEGENDHORSESELECTION,	//. 레전드 경주마 선택 UI 보여주기
	UIJOB_PADDOCK_CALLCLIENTTIME,
	UIJOB_PADDOCK_CUSTOMWIZARD,
	UIJOB_PADDOCK_INITSCENE,
	UIJOB_PADDOCK_PICKHORSE,	
	UIJOB_PADDOCK_FOCUSHORSE_BYPICKUP,
	
	//. 배팅
	UIJOB_BETTING_CALLRACEINFO,
	UIJOB_BETTING_INITSCENE,
	UIJOB_BETTING_UPDATEHORSERANK,
	UIJOB_BETTING_UNPICKHORSE_FORBETTING,
	UIJOB_BETTING_FOCUSINDICATE_INITED,
	UIJOB_BETTING_SETRACERESULT,	//. 의도적 딜레이
	UIJOB_BETTING_CALLPENALTY,
	UIJOB_BETTING_UI_ON_SUSPENDBETTIG,
	
	//. 출발
	UIJOB_PRESTART_COUNTDON_321,
	UIJOB_PRESTART_COUNTDON_ZERO,
	UIJOB_PRESTART_END,
	
	//. 대기
	UIJOB_ONSTILL_WAIT,
	
	//. 레이스
	UIJOB_RACE_JOCKEYWHIP,	//. 카메라 이동.
	
	//. 레이스 정상완주
	UIJOB_RACEFINISH_REPLAYWINPOINTDECISION,
	UIJOB_RACEFINISH_CHECKON_REWBASESTATE,
	UIJOB_RACEFINISH_STARTREWARD,	
	
	//. 능력치 상승 이벤트
	UIJOB_RACEFINISH_TALENTUNLOCK_INIT,
	UIJOB_RACEFINISH_TALENTUNLOCK_ON,
	UIJOB_RACEFINISH_TALENTUNLOCK_CONTINUE,
	
	//. 랭킹 상승 이벤트
	UIJOB_RACEFINISH_RANKING,
	
	//. 경험치 획득 이벤트
	UIJOB_RACEFINISH_EXPEVENT_INIT,
	UIJOB_RACEFINISH_EXPEVENT_ON,
	UIJOB_RACEFINISH_EXPEVENT_CONTINUE,
	
	//. 재화
	UIJOB_RACEFINISH_CARROTGEM,	
	
	//. 골드재화
	UIJOB_RACEFINISH_GOLD,	
	
	//. 모스트 문구.
	UIJOB_RACEFINISH_MOST_INIT,
	UIJOB_RACEFINISH_MOST_LAUNCH_RECORDRS,
	
	//. 당첨이력 Client 실 등록.
	UIJOB_RACEFINISH_WINHIST_CLIENT_TIMELINE_CHECK,
	
	//. 히스토리 보여주기.
	UIJOB_RACEFINISH_HISTORY_UPDATE,
		
	//. 재화 업데이트
	UIJOB_ROUNDFINISH_LAST10_RESULT,
	
	//. 튜토리얼
	UIJOB_ROUNDFINISH_TUTORIAL_JUDGE,	
	
	//. 친구 레이스.
	UIJOB_ROUNDFINISH_REQFRIENDRACEINFO,	
	
	//. 인디케이터
	UIJOB_ROUNDFINISH_INDICATOR_SUBMIT_RACEINFO,
	UIJOB_ROUNDFINISH_INDICATOR_DISPLAY_RACEFINISHED_ROLLBACK,
	
	//. 수정-래빗.
	UIJOB_ROUNDFINISH_INDICATOR_DISPLAY_RABBIT_JUDGINIGProc,	//. 처리하던중 왔으면 요청.
	UIJOB_ROUNDFINISH_INDICATOR_DISPLAY_RABBIT_JUDGINIG,		//. Submit 의뢰.
	
	UIJOB_RACEFINISH_RECORDSETSEND,	//. 경주 정상완주시 기록. 수정
	
	UIJOB_RACE_CHECKACTIVATEDFINISH,
	
	UIJOB_PRERACESTART_REPLAYBET_START,
	UIJOB_PRERACESTART_REPLAYBET_WAIT,
	
	
	//. Fake 경주 진행 수정.
	UIJOB_RACEFINISH_START_FOCUSCAMERA_TO_FINISHLINE_INFAKE,
	UIJOB_RACEFINISH_START_FOAKCAMERAZOOM_INFAKE,
	UIJOB_RACEFINISH_START_HORSE_CATCH_RABBITWAKEUP,
		
	
	//. 레이스 리플레이
	//. 경주 끝나고 다시보기
	UIJOB_REPLAY_ENTER,		//. 다시보기 시작.
	UIJOB_REPLAY_WAIT,		//. 다시보기 시작이후 시간 체크, 스킵체크
	UIJOB_REPLAY_WAIT_2,	//. 다시보기 종료 시간이후 화면 페이드.
	UIJOB_REPLAY_END,		//. 다시보기 끝.

    UIJOB_RACEFINISH_LAST10RESULT_END,
	
}

/// <summary>
/// Room types start at 1, so a zero-valued ROOM_TYPE matches no named member.
/// </summary>
public enum ROOM_TYPE
{
	TICKET = 1,
	PREMIUMTICKET,
	TICKET_FINAL,
	PREMIUMTICKET_FINAL,
	TICKET2	//. 스피드 업 그랜드 프리.
}

/// <summary>
/// Starts at 1, so 0 is not a valid rule; GOLD is 1 and CARROT is 2.
/// </summary>
public enum MIX_RULE
{
	MIX_RULE_GOLD = 1,	//. 마권 + 골드.
	MIX_RULE_CARROT	//. 마권 + 당근.
}


/// <summary>
/// Starts at 1: SPRINT is 1, MIDDLE is 2 and LONG is 3.
/// </summary>
public enum RACE_TYPE
{
	RACE_TYPE_SPRINT = 1,	//. 단거리.
	RACE_TYPE_MIDDLE, 		//. 중거리.
	RACE_TYPE_LONG			//. 장거리.
}

public enum EXCEPTION_KEY_TYPE
{
	EXCEPTION_TYPE_QUIT = 1,
	EXCEPTION_TYPE_REBUY,
};

/// <summary>
/// Event log keys; MAX stays last so that it equals the number of keys before it, 22, and can size
/// arrays indexed by this enum.
/// </summary>
public enum PLAY_EVENT_LOG
{
	Horse_PaceSetter_1,
	Horse_PaceSetter_2,
	Horse_FrontRunner_1,
	Horse_FrontRunner_2,
	Horse_FrontRunner_3,
	Horse_Stalker_1,
	Horse_Closer_1,
	Horse_Free_1,
	Horse_Free_2,
	Horse_Free_3,
	BadAct_1,
	BadAct_2,
	Jockey_FrontRunner_1_1,
	Jockey_FrontRunner_2_1,
	Jockey_FrontRunner_3_1,
	Jockey_Stalker_1_1,
	Jockey_Stalker_2_1,
	Jockey_Stalker_2_2,
	Jockey_Stalker_3_1,
	Jockey_Closer_1_1,
	Jockey_Closer_2_1,
	Jockey_Closer_3_1,
	Jockey_Closer_3_2,
	MAX
};

/// <summary>
/// Resource load lifecycle; MAX stays last and equals the count of real states, 4.
/// </summary>
public enum LOAD_STATE
{
    NOLOAD = 0,
    LOADING,
    LOADED,
    DELETE,
    MAX
};


/// <summary>
/// Race phases listed in the order they occur, starting at PADDOCK_INTRO = 0; STILL is the waiting
/// state and comes after CEREMONY.
/// </summary>
public enum RACE_STATE
{
	PADDOCK_INTRO = 0,
	PADDOCK,
	RACE_INTRO,
	RACE,
	RACEEND,
	REPLAY,
	CEREMONY,	//. 종료.
	STILL,		//. 대기.
	/// <summary>
	/// Nothing sets it; RaceCameraControl only tests the state against it.
	/// </summary>
	RACE_INIT,
}

/// <summary>
/// The explicit values 0 and 1 pin these members to fixed integers.
/// </summary>
public enum ENUM_SNSEVENT_CONTENT
{
	SNSEVENT_RESULT		=	0,	//. 결과.
	SNSEVENT_JACKPOT	=	1,	//. 잭팟.
	SNSEVENT_RESULT_WIN	=	SNSEVENT_RESULT,
}

/// <summary>
/// Screen-intro kinds; only the first member has an explicit value, so each later member's number
/// depends on its position, and the CARROTFARM_ entries sit between the exchange and betting-time
/// groups.
/// </summary>
public enum SCREENINTRO_TYPE
{
	SCREENINTROTYPE_TOPGOODS	= 0,
    SCREENINTROTYPE_REMAINTIME,			//. 남은 시간				//가용성: 본선, 접속 상관 없이 결과 발표시간 이전도 부여
    SCREENINTROTYPE_CURRACEINFO,		//. 현오픈 경주정보.			//가용성: 본선, 접속 상관 없이 결과 발표시간 이전도 부여
    SCREENINTROTYPE_PADDOCKHORSEINFO,	//. 패독 경주마 정보.			//가용성: 본선 전용, 중계 접속(접속 진행중 딱 1번 - 진입이벤트), 중계 그룹핑(딱 1번)
    SCREENINTROTYPE_SHOWPADDOCKAUTO,	//. 패독 경주마 자동 연출		//가용성: 본선 전용, 중계 접속(접속 진행중 딱 1번 - 진입이벤트)
    SCREENINTROTYPE_SHOWPADDOCKMANUAL,	//. 패독 경주마 수동 연출.		//가용성: 본선 전용, 중계 접속(접속 진행중 딱 1번 - 진입이벤트)
    SCREENINTROTYPE_RACELENGTH,			//. 경주시간.				//가용성: 본선 전용, 중계 접속(접속 진행중 딱 1번 - 진입이벤트)
	SCREENINTROTYPE_SHOWPREVNEXTRACEINFO,//. 경기 결과/예고.			//가용성: 본선, 접속 상관 없이 결과 발표시간 이전도 부여
    SCREENINTROTYPE_CURRENTRACEBETTINGHIST,	//. 현재 경기 배팅 결과, 추천 경마 (결과발표 이후.)	//가용성: 본선 결과 발표 전용, 
    SCREENINTROTYPE_TABRACEINFO,		//. 경마정보																		//가용성: 본선, 접속 상관 없이 결과 발표시간 이전도 부여					
    SCREENINTROTYPE_RACEINFO_ALL_HORSENUMNAME,		//. 경마정보 마번	//지속작업 대상.	//가용성: 본선, 접속 상관 없이 결과 발표시간 이전도 부여	
    SCREENINTROTYPE_RACEINFO_ALL_IMPOST,			//. 경마정보 부중	//지속작업 대상.	//가용성: 본선, 접속 상관 없이 결과 발표시간 이전도 부여
    SCREENINTROTYPE_RACEINFO_ALL_STYLE,				//. 경마정보 주행방식	//지속작업 대상.	//가용성: 본선, 접속 상관 없이 결과 발표시간 이전도 부여
    SCREENINTROTYPE_RACEINFO_ALL_JOCKEY,			//. 경마정보 기수	//지속작업 대상.	//가용성: 본선, 접속 상관 없이 결과 발표시간 이전도 부여
    SCREENINTROTYPE_RACEINFO_ALL_FRONTCLOSER,		//. 경마정보 선행,후행	//지속작업 대상.	//가용성: 본선, 접속 상관 없이 결과 발표시간 이전도 부여
    SCREENINTROTYPE_RACEINFO_ALL_CONDITION,			//. 경마정보 컨디션	//지속작업 대상.	//가용성: 본선, 접속 상관 없이 결과 발표시간 이전도 부여
    SCREENINTROTYPE_RACEINFO_ALL_TREND,				//. 경마정보 연대도	//지속작업 대상.	//가용성: 본선, 접속 상관 없이 결과 발표시간 이전도 부여
    SCREENINTROTYPE_RACEINFO_JOCKEY_SYNASTRY,		//. 현재 경기 배팅 결과, 추천 경마 (결과발표 이후.)	//가용성: 본선 결과 발표 전용
    SCREENINTROTYPE_BETTING_ODDEVEN,				//. 베팅 UI			//가용성: 본선, 접속 상관 없이 결과 발표시간 이전도 부여
    SCREENINTROTYPE_BETTING_BETTINGTYPEHORSENUM,	//. 타입, 마번 선택
    SCREENINTROTYPE_BETTING_BETTINGTICKET,			//. 배팅 2	//지속작업 대상. 타이머.	//가용성: 본선, 접속 상관 없이 결과 발표시간 이전도 부여
    SCREENINTROTYPE_BETTING_BETTINGCOMPLETE,		//. 배팅 3	//베팅마감		//가용성: 본선, 접속 상관 없이 결과 발표시간 이전도 부여
    SCREENINTROTYPE_BETTING_HIGHLOW,				//. 배팅 1	//가용성: 본선, 접속 상관 없이 결과 발표시간 이전도 부여
    SCREENINTROTYPE_BETTING_SHOWTICKET,				//. 마권
    SCREENINTROTYPE_EXCHANGE_INPUT,					//. 교환소 입력
    SCREENINTROTYPE_EXCHANGE_MAX,					//. 교환소 MAX
    SCREENINTROTYPE_EXCHANGE_RESET,					//. 교환소 reset
    SCREENINTROTYPE_EXCHANGE_CHANGEGTICKET,			//. 교환소 교환
    CARROTFARM_CARROT,								//. 당근팜 당근
    CARROTFARM_GEM,									//. 당근팜 젬
    CARROTFARM_MYSEED,								//. 당근팜 나의 씨앗
    CARROTFARM_SEEDSHOP,							//. 당근팜 씨앗 상점
	CARROTFARM_EXCHANGE,							//. 당근상점(일반, 유기농..)    
	SCREENINTROTYPE_BETTING_BETTINGTIME,			//. 베팅 4 - 타이머
	SCREENINTROTYPE_BETTING_SHOP,					//. 베팅 5 - 상점
	SCREENINTROTYPE_BETTING_EXCHANGE,				//. 베팅 6 - 교환소
};

/// <summary>
/// Sort keys for race-info lists; NONE stays last, so adding a key before it changes NONE's value.
/// The keys after NONE come from the shorter list that GlobalData_Defines.cs also declared.
/// </summary>
public enum RACEINFO_SORTTYPE
{
	HORSE_NO, HORSE_NAME, STYLE, IMPOST, FRONTCLOSER, CONDITION, BADHABBIT, TOTALRECORD, WINNINGRATE, QUINELLARATE, RECENT5RACE, TREND, AVERAGERECORD, BESTRECORD, JOCKEY, JOCKEYWINRATE, JOCKEYQUINELLARATE, JOCKEYCONDITION, NONE,
	NUMBER, AVERAGE, WWIN, QWIN, FRONT, CLOSER
};

public enum ERROR_TYPE
{
	ERR_NONE = 0,
	ERR_CLIENT_DISCONNECTION = 1,
	ERR_CLIENT_OVERLAP_CONNECTION = 2,
}

public enum ENUM_ROOKIEMISSION_STATE
{
	NONE = 0,
	ING,
	COMPLETE,
	/// <summary>
	/// RookieZonePopup passes NONE for a stage not reached yet; RookieMissionIcon draws it as LOCK.
	/// </summary>
	LOCK = NONE,
}

/// <summary>
/// Each member is a single distinct bit, 0x01 through 0x80, so several tutorial steps can be
/// combined into one byte-sized mask. For example, RACE | COLLECTION_GOLD gives 0x05. Any new flag
/// needs an unused power of two.
/// </summary>
internal enum RC_TUTORIAL_STAUTS_FLAG
{
    // 레이스 1회 완료(기본 배팅 진행 튜토리얼 완료).
    RC_TUTORIAL_STATUS_FLAG_RACE = 0x01,
    // 환전 진행.
    RC_TUTORIAL_STATUS_FLAG_COLLECTION_CARROTGEM = 0x02,
    // 골드 획득 1회 (지급 튜토리얼 완료).
    RC_TUTORIAL_STATUS_FLAG_COLLECTION_GOLD = 0x04,
    // 당근팜: 진입시 꽃봉우리 1차 만개상태인 경우.
    RC_TUTORIAL_STATUS_FLAG_CARROTFARM_OPEN_FLOWERPOT_FIRST = 0x08,
    // 당근팜: 진입시 꽃봉우리 2차 이후 재수확 가능 상태인...
    RC_TUTORIAL_STATUS_FLAG_CARROTFARM_OPEN_FLOWERPOT_SECOND = 0x10,
    // 당근팜: 씨앗구매 & 즉시완료 진행중.
    RC_TUTORIAL_STATUS_FLAG_CARROTFARM_INSTANTCOMPLETE = 0x20,
    // 당근팜: 수확하기 진행 완료.
    RC_TUTORIAL_STATUS_FLAG_CARROTFARM_HARVEST = 0x40,
    // 당근팜-당근상점: 당근 교환 성공
    RC_TUTORIAL_STATUS_FLAG_CARROTFARM_EXCHANGE_CARROT = 0x80,	//. 당근팜 환전 컨셉 변경.
}

/// <summary>
/// Run-event ids. The first members follow the RUNNING_STYLE groups, then come the load-correction
/// and common events; MAX equals the number of events before it.
/// </summary>
public enum RUN_EVENT
{
	PaceSetter_1,			//. PaceSetter_생존
	PaceSetter_2,			//. PaceSetter_경호

	FrontRunner_1,			//. FrontRunner_초반 추격
	FrontRunner_2,			//. FrontRunner_중반 추격
	FrontRunner_3,			//. FrontRunner_추입

    Stalker_1,				//. Stalker_추입
	Stalker_2,				//. Stalker_순조로운 경주

	Closer_1,				//. Closer_About

    Free_1,					//. Free_추입
	Free_2,					//. Free_경기대로
	Free_3,					//. Free_순조로운 경주
	
	/// <summary>
	/// The S and G load entries use the same labels 200 and 400 under both prefixes, so each one
	/// has to be picked by member name, not by its label.
	/// </summary>
	Load_S_0,				//. 하중 보정 0
	Load_S_200,				//. 하중 보정 200
	Load_S_400,				//. 하중 보정 400
	Load_G_600,				//. 하중 보정 600
	Load_G_400,				//. 하중 보정 400
	Load_G_200,				//. 하중 보정 200

	COMMON_AHEAD_1,				//. 경험치가 많은 말이 선두일때
    COMMON_BEHIND_1,			//. 경험치가 많은 말이 후미일때
    COMMON_MIDDLE_1,			//. 경험치가 많은 말이 중간에 있을 때
    COMMON_MIDDLE_2,			//. 경험치가 많은 말이 중간에 있을 때(경험치 말)
    COMMON_PASS_1,				//. 경험치가 많은 말이 추입으로 승부를 결정할때
    COMMON_SURPRISE_1,			//. 경험치가 많은 말이 추입으로 승부를 결정할때(이변)

	MAX
}


/// <summary>
/// Sequence error kinds for message handling; NONE = 0 means no error.
/// </summary>
public enum SEQ_ERRORTYPE
{
	NONE = 0,
	DESERIALIZE_FAIL,	//. 역직렬화 실패.
	DELAYOVER,			//. 메시지 처리 시연시간 초과.
	TIMEOUT_INMESSAGE,	//. 지정된 시간내에 요청했던 메지지가 오지 못했다.
	NOTSET_LATELY_TYPE,	//. 프로토콜 타입을 정상적으로 받지 못함.
}

//. FrontRunner는 FrontRunner_***
//. Stalker는 Stalker_***

public enum RUNNING_STYLE
{
	/// <summary>
	/// The explicit values 0 to 4 let a style be used directly as an array index, and MAX = 5
	/// equals the number of styles.
	/// </summary>
	PaceSetter		= 0,
	FrontRunner		= 1,
	Stalker			= 2,
	Closer			= 3,
	Free			= 4,
	MAX	= 5,

	/// <summary>
	/// Other versions' names for the first style: the race-info tables list None (or Not) where
	/// PaceSetter stands, before FrontRunner, and Runaway is the pace-setting escape style.
	/// </summary>
	Runaway	= PaceSetter,
	None	= PaceSetter,
	Not		= PaceSetter,

}

//. 하중을 짊어질 필요가 없는 말들(평소 달리기 및 가속 구간에 계속 적용받음.) (FL, RA, VA, O, MJ, SP, RH, PU, CH, KY, LA, CO)
//. 하중을 짊어지는 말들 (무거운 하중을 지고 있을 때 더 영향. PA, TD, KZ, CP, H, BP, AA)
public enum GROUND_TYPE
{
	/// <summary>
	/// NONE = 0, so an unset value means no ground; MAX equals 3.
	/// </summary>
	NONE		= 0,
	DUST,
	GRASS,
	MAX
}

public enum MAP_TYPE
{
	NONE		= 0,
	GRASSLAND,
	WATER,
	DESERT,
	MAX
}

/// <summary>
/// Track segment features numbered in the order a horse meets them on the course, from StartDash =
/// 1 to Spurt = 6; None = 0 marks a point with no feature.
/// </summary>
public enum FEATURE_TYPE
{
	None				= 0,
	StartDash			= 1,	//. 출발
	ReadyCorner			= 2,	//. 코너
	Corner				= 3,
	ReadyStraight		= 4,
	Finish				= 5,	//. 스퍼트 시작.
	Spurt				= 6		//. 스퍼트.
}

/// <summary>
/// Result bet kinds; the two exotic bets come first, so WIN is 2 and QUINELLA is 6.
/// </summary>
public enum RESULT_BETTING_TYPE
{
	EXOTIC_ODDEVEN = 0,
	EXOTIC_HIGHLOW,
	WIN,
	SHOW1,
	SHOW2,
	SHOW3,
	QUINELLA
}

/// <summary>
/// Option ids carry explicit values 0 to 6, so reordering the members does not change what any of
/// them maps to.
/// </summary>
public enum OPTION_TYPE
{
	FinishingNoticeForBooking = 0,
	NoticeWhenCarrotIsDone = 1,
	EventNotification = 2,
	SoundBGM = 3,
	SoundEffect = 4,
	ShowChatBalloon = 5,
	SoundComment = 6,
}


/// <summary>
/// Launching zones; the two ALPHA entries come first, so REAL_KR is 2.
/// </summary>
public enum HSPLaunchingZoneType
{
	ALPHA_KR,	/* 알파서버 세팅 */
	ALPHA_JP,
	
	REAL_KR,	/* 실서버 세팅 */
	KAKAOGAME,
	REAL_JP,	
	REAL_US,		
    REAL_TOAST,
	REAL_TOAST_CN,
};

/// <summary>
/// Log verbosity levels; a larger value prints more, from NONE = 0, which prints nothing, up to
/// HIGH = 3.
/// </summary>
public enum HSPLogLevelType
{
    /* 로그 출력을 안할 경우 */
    NONE = 0,
    
    /* 로그 레벨이 있을 경우 레벨보다 높은 로그 정보만 출력 */
    /* 기본적인 정보만 중요하게 출력함 */
    LOW = 1,

    /* 다른 시스템의 로그 레벨 기준으로 보았을 때 */
    /* 로그 레벨이 3개 정의 되어 있다면 */
    /* 2개 정도의 정보만 출력함 */
    MIDDLE = 2,
    
    /* 다른 시스템의 로그 레벨 기준으로 보았을 때 */
    /* 로그 레벨이 3개 정의 되어 있다면 */
    /* 3개 정보를 출력함 */
    HIGH = 3,
}

/// <summary>
/// Each rectangle region carries an explicit id from 0 to 24, so these numbers stay stable when
/// entries are added or moved.
/// </summary>
public enum RECTREGION_TYPE
{
	RECTREGIONTYPE_RACEINFOCONTENT			= 0,//. 수정.
	RECTREGIONTYPE_RACEINFOJOCKEYCONDITION	= 1,//. 수정.
	RECTREGIONTYPE_RACEINFO_LEFTMENU		= 2,//. 수정.
	
	RECTREGIONTYPE_BETTING					= 3,//. 수정.
	
	RECTREGIONTYPE_BETTING_ODD				= 4,//. 수정.
	RECTREGIONTYPE_BETTING_EVEN				= 5,//. 수정.
	
	RECTREGIONTYPE_BETTING_1TICKET			= 6,//. 수정.
	RECTREGIONTYPE_BETTING_COMPLETE			= 7,//. 수정.
	
	RECTREGIONTYPE_RESULTTYPE_EXOTICOE1		= 8,//. 수정.
	RECTREGIONTYPE_RESULTTYPE_EXOTICOE2		= 9,//. 수정.
	RECTREGIONTYPE_RESULTTYPE_EXOTICOE3		= 10,//. 수정.
	RECTREGIONTYPE_RESULTTYPE_EXOTICOE4		= 11,//. 수정.
	RECTREGIONTYPE_RESULTTYPE_EXOTICOE5		= 12,//. 수정.
	
	RECTREGIONTYPE_RESULTTYPE_EXOTICHL1		= 13,//. 수정.
	RECTREGIONTYPE_RESULTTYPE_EXOTICHL2		= 14,//. 수정.
	RECTREGIONTYPE_RESULTTYPE_EXOTICHL3		= 15,//. 수정.
	RECTREGIONTYPE_RESULTTYPE_EXOTICHL4		= 16,//. 수정.
	RECTREGIONTYPE_RESULTTYPE_EXOTICHL5		= 17,//. 수정.
	
	RECTREGIONTYPE_CHANGE_GTICKET			= 18,//. 수정. 
	
	RECTREGIONTYPE_CARROTFARM				= 19,//. 수정.
	RECTREGIONTYPE_LUCKYBOX					= 20,
	
	RECTREGIONTYPE_WINSHOW					= 21,//. 수정. (입상 마번 리스트)
	
	RECTREGIONTYPE_CARROTFARMSHOP			= 22,//. 수정.
	
	RECTREGIONTYPE_BETTINGTIME				= 23,//. 크기 검증완료.
	
	RECTREGIONTYPE_RESULTODDEVEN			= 24,//. 수정.
}


public enum LIKE_TYPE
{
	EMPTY = 0,
	EXIST,
	GIFT
}

public enum MYHORSE
{
	ABLE = 0,
	DISABLE,
	NONE
}

/// <summary>
/// 다국어 연결 (SG.C.이미업리스트, 다국어)
/// </summary>
public enum LANG_KEY
{
	BettingRecord_Empty,
	Chatting_Off,
	Chatting_PreventPlaster,
	NoBlockFriend,
	NoRequestFriend,		
	Memo_Off,
	Memo_ReceiveDelete,
	Memo_SendDelete,
	Memo_NoSend,
	MsgBox_Refill_01,
	MsgBox_Refill_02,
	MsgBox_Refill_03,
	MsgBox_Refill_04,
	MsgBox_Refill_05,
	MsgBox_HorseTicket_01,
	MsgBox_HorseTicket_02,
	MsgBox_ChangeHorseTicket_01,
	MsgBox_ChangeHorseTicket_02,
	MsgBox_RequestAddFriend_01,
	MsgBox_RequestAddFriend_02,
	MsgBox_RequestAddFriend_03,
	MsgBox_RequestAddFriend_04,
	MsgBox_RequestAddFriend_05,
	MsgBox_RequestAddFriend_06,
	MsgBox_RequestAddFriend_07,
	MsgBox_RequestAddFriend_08,
	MsgBox_RequestAddFriend_09,
	MsgBox_ResponseAddFriend_01,
	MsgBox_ResponseAddFriend_02,
	MsgBox_ResponseAddFriend_03,
	MsgBox_ResponseAddFriend_04,
	MsgBox_ResponseAddFriend_05,		
	MsgBox_Exit,
	MsgBox_RequestOneToOneChat_01,
	MsgBox_RequestOneToOneChat_02,
	MsgBox_RequestOneToOneChat_03,
	MsgBox_BlockFriend_01,
	MsgBox_BlockFriend_02,
	MsgBox_BlockFriend_03,
	MsgBox_UnblockFriend_01,
	MsgBox_UnblockFriend_02,
	MsgBox_UnblockFriend_03,
	MsgBox_FindFriend_RequestAddFriend,
	MsgBox_FindFriend_NoFriend,
	MsgBox_FindFriend_NoFind,
	MsgBox_ResponseOneToOneChat_01,
	MsgBox_ResponseOneToOneChat_02,
	MsgBox_ResponseOneToOneChat_03,
	MsgBox_ResponseOneToOneChat_04,
	MsgBox_Memo_01,
	MsgBox_Memo_02,
	MsgBox_Memo_03,
	MsgBox_Memo_04,
	MsgBox_Memo_05,
	MsgBox_Memo_Unblock_01,
	MsgBox_Memo_Unblock_02,
    MsgBox_Result_OverMoneyAllin,
	MsgBox_DeleteFriend_01,
	MsgBox_DeleteFriend_02,
	MsgBox_DeleteFriend_03,
	AlarmMsg_BettingEnd_Msg,
	AccuseUser_NoSelectUser,
	AccuseUser_Success,
	AccuseUser_Fail,
	AccuseUser_NoMsg,
	OneToOneChatResponse,
	MsgBox_SelectFriend_01,
	MsgBox_Memo_06,
	MsgBox_Memo_07,
	MsgBox_Memo_08,
	MsgBox_Memo_09,
	Tutorial2_RematchMsg_01,
	TitleContent_01,
	TitleContent_02,
	TitleContent_03,
	TitleContent_04,
	TitleContent_05,
	TitleContent_06,
	TitleContent_07,
	MsgBox_OneToOneChat_Error1,
	MsgBox_OneToOneChat_Error2,
	MsgBox_OneToOneChat_Error3,
	MsgBox_OneToOneChat_Error4,
	MsgBox_OneToOneChat_Error5,
	MsgBox_OneToOneChat_Error6,
	MsgBox_OneToOneChat_Error7,
	MsgBox_OneToOneChat_Error8,
	MsgBox_Exchange_HorseTicket_Success,	//. 경주 배팅 성공하였습니다.
	Channel,

	PrivateChat_LeaveMessage,			//채팅창 말풍선
	TitleProgress_LoaingText0,			//저장된 정보를 불러오는 중입니다.
	TitleProgress_LoaingText1,			//이웃(갓발라)들과 기수를 섭외 중입니다.
	TitleProgress_LoaingText2,			//귀여우면 이득(루키)입니다. 버스가 출발합니다.
	TitleProgress_LoaingText3,			//다음 경주 정보를 불러오는 중입니다.
	TitleProgress_LoaingText4,			//경마장 입구에 도착했습니다. 입장 중입니다.
	TitleProgress_LoaingText5,			//로그인중 타운입니다.. 초대가 필요합니다.
	TitleProgress_LoaingText6,			//기수들이 경마장에 와서 배팅 준비를 할 시간입니다.
	TitleProgress_LoaingText7,			//연결 중(입니다... / 상태입니다...)으로 버전 체크 중입니다.
	TitleProgress_LoaingText8,			//당근이 묻힌 밭에 들어왔습니다....
	TitleProgress_ErrorMsg1,			//등록된곳에서 접속해주세요.
	TitleProgress_ErrorMsg2,			//이미 계정이 실행중 입니다.			
	TitleProgress_ErrorMsg3,			//최신 버전이 아닙니다.
	TitleProgress_ErrorMsg4,			//\n 실행중인 경주가 없어\n경주 결과 정보가 없습니다.
	EnterRaceCourse_ErrorMsg1,			//이미지 일람에는 표시되지 않지만 다음 경기부터 출발하게 됩니다.
	EnterRaceCourse_ErrorMsg2,			//출주를 선언하여 이번 경기부터 출발 하겠습니다.
	EnterRaceCourse_ErrorMsg3,			//이미지 일람에는 표시되지 않지만 다음 경기부터 출발하게 됩니다.
	EnterRaceCourse_ErrorMsg4,			//NNNN번의 마필과는 배팅을 할 수 없습니다.팅을 할 수 없습니다.
	EnterRaceCourse_ErrorMsg5,			//입상 마권은 추첨 대상이 아닙니다.
	EnterRaceCourse_ErrorMsg6,			//다른 마필과의 입상마권에 추첨을 받으려면 \n 배팅을 해야 합니다.
	EnterRaceCourse_ErrorMsg7,			//입상 마권은 수수료가 붙습니다.
	EnterRaceCourse_ErrorMsg8,			//이미지 일람에는 표시되지 않지만 다음 경기부터 출발하게 됩니다.
	EnterRaceCourse_ErrorMsg9,			//출주를 선언하여 이번 경기부터 출발 하겠습니다.
	EnterRaceCourse_ErrorMsg10,			//이미지 일람에는 표시되지 않지만 다음 경기부터 출발하게 됩니다.
	EnterRaceCourse_ErrorMsg11,			//NNNN번의 마필과는 배팅을 할 수 없습니다.
	EnterRaceCourse_ErrorMsg12,			//입상 마권은 추첨 대상이 아닙니다.
	EnterRaceCourse_ErrorMsg13,			//다른 마필과의 입상마권에 추첨을 받으려면 \n 배팅을 해야 합니다.
	EnterRaceCourse_ErrorMsg14,			//입상 마권은 수수료가 붙습니다.
	EnterRaceCourse_ErrorMsg15,			//티켓이 부족합니다.
	EnterRaceCourse_ErrorMsg16,			//티켓은 100원 단위로만 배팅할 수 있습니다.
	EnterRaceCourse_ErrorMsg17,			//1마권 이상을 배팅해 주세요.
	EnterRaceCourse_ErrorMsg18,			//배당마권에서는 1회의 경기에 1마권 이상 5,000마권을 넘지 않게 입력해 주세요.
	TutorialReward_Msg1,				//서비스가 종료되어 튜토리얼이 종료됩니다.
	TutorialReward_Msg2,				//2회 이상 승리시 \n 다양한 보상을 받을 수 있습니다.
	TutorialReward_Msg3,				//같은 경주로의 레이스이므로 \n 경마이력(과거 레이스 결과)을 참고하여 주세요.
	Rematch_Confirm_Room_Msg,			//한 번 더 시킨다면? 레이스를 한 번 더\n할 수 있는 확률이 높아집니다.
	UnknownError_Msg,					//알 수 없는 오류 입니다.
	
	ChangeHorseTicket_Msg1,				//티켓이 부족합니다.
	ChangeHorseTicket_Msg2,				//티켓으로 바꿀 수 있는 우승마가 없습니다.
	NewMemo_Msg,						//미확인 메모가 존재합니다.
	
	
	RequestAddFriend_Msg,				//신청유저\n[로그인타입이미지]닉네임
	
	GuideMsg_3Min,
	GuideMsg_Min,
	GuideMsg_Sec,
	GuideMsg_BettingEnd,
	
	GuideMsg_30Sec,						//남은시간30초
	GuideMsg_OnlySec,					//남은시간S초

	LoadingMsg_1,						//서버에서데이터를받아옵니다.
	LoadingMsg_2,						//로딩합니다.
	LoadingMsg_3,						//접속중입니다.
	
	RacePlace_Korea,					//서울경마공원
	RacePlace_Hongkong,					//홍콩 삽정 경마장
	
	ChatMsg_Basic,						//기본 문구1 - 채워주세요
	
	TestGameStr,						//전체공지 - test
	
	BlockMemo_Msg,						//차단하고 메모를 보내는 메시지
	UnblockMemo_Msg,					//차단 해제하고 메모를 보내는 메시지
	
	ErrorMsg_Exception,					//알 수 없는 에러가 발생했습니다.
	ErrorMsg_Disconnect,				//서버와의 연결이 끊어졌습니다.

	MsgBox_Memo_10,
	MsgBox_Memo_11,
	
	Tutorial2_GameEndMsg,

	MsgBox_Success,

	AdminMsg_Banish1,
	AdminMsg_Banish2,
	
	AdminMsg_ChatBlock1,
	AdminMsg_ChatBlock2,
	AdminMsg_ChatBlock3,
	
	AdminMsg_ChatBlock_UserState1,
	AdminMsg_ChatBlock_UserState2,
	AdminMsg_ChatBlock_UserState3,
	AdminMsg_ChatBlock_Error1,
	AdminMsg_ChatBlock_Error2,
	AdminMsg_ChatBlock_Error3,
	AdminMsg_ChatBlock_Error4,
	AdminMsg_ChatBlock_Error5,

	GameTip_Msg1,
	GameTip_Msg2,
	GameTip_Msg3,
	GameTip_Msg4,
	GameTip_Msg5,
	GameTip_Msg6,
	GameTip_Msg7,
	GameTip_Msg8,
	GameTip_Msg9,
	GameTip_Msg10,
	GameTip_Msg11,
	GameTip_Msg12,
	GameTip_Msg13,
	GameTip_Msg14,
	GameTip_Msg15,
	GameTip_Msg16,
	GameTip_Msg17,
	GameTip_Msg18,
	GameTip_Msg19,
	GameTip_Msg20,
	GameTip_Msg21,
	GameTip_Msg22,
	GameTip_Msg23,
	GameTip_Msg24,
	GameTip_Msg25,
	GameTip_Msg26,
	GameTip_Msg27,
	GameTip_Msg28,
	GameTip_Msg29,
	GameTip_Msg30,

	RaceInfoTooltip_01,
	RaceInfoTooltip_02,
	
	VoidBettingRefund,

	NoHit,

	OverBetCount,

	PopupSelectFriend_Msg01,
	PopupSelectFriend_Msg02,

	AdminMsg_HangameChatBlock,	// SG.M.행게임 욕설필터
	ServicePauseMsg,
    MAX,
	/// <summary>
	/// FullLoading picks one of 29 tips counted from here: the GameTip_Msg run.
	/// </summary>
	LOADING_TIP01 = GameTip_Msg1,
}

public enum ENUM_SUB_TYPE
{
	ALL = 1,
	WORLD = 2,
	FRIEND = 3,
	REWARD = 4
}

/// <summary>
/// Payment types; there is a gap between Carrot = 4 and Dollor = 12, and the currency values 12 and
/// 13 equal those of REWARD_TYPE_DOLLOR and REWARD_TYPE_WON.
/// </summary>
public enum PAYTYPE
{
	Ticket = 1,
	GCoin = 2,
	Gem = 3,
	Carrot = 4,    
    Dollor     = 12,
    Won        = 13,
    Yen        = 14,
}

/// <summary>
/// Reward types with explicit values from 1; REWARD_TYPE_END = 14 sits one past the last real type
/// and can serve as an exclusive upper bound.
/// </summary>
public enum ENUM_REWARD_TYPE
{
	REWARD_TYPE_TICKET = 1,             // 1. 말권
	REWARD_TYPE_MONEY = 2,             // 2. 골드
	REWARD_TYPE_GEM = 3,               // 3. 젬
	REWARD_TYPE_CARROT = 4,            // 4. 당근
	REWARD_TYPE_NORMAL_SEED = 5,       // 5. 일반 씨앗	
	REWARD_TYPE_ORGANIC_SEED = 6,      // 6. 유기농 씨앗
	REWARD_TYPE_RARE_SEED = 7,         // 7. 고급 씨앗
	REWARD_TYPE_LEGEND_SEED = 8,       // 8. 전설 씨앗	
	REWARD_TYPE_DOZER_COIN = 9,        // 9. 두저 코인
	REWARD_TYPE_ANNOUNCEMENT = 10,     // 10. 공고지
	REWARD_TYPE_LUCKY_TICKET = 11,     // 11. 럭키 티켓
    REWARD_TYPE_DOLLOR = 12,     // 12. 달러
    REWARD_TYPE_WON = 13,     // 13. 원
    REWARD_TYPE_END = 14,     // 14. End
};

/// <summary>
/// Seed tiers from 0; SEED_TYPE_MAX equals 4, the number of tiers. Reward seed types 5 to 8 line up
/// with these tiers offset by 5.
/// </summary>
public enum ENUM_SEED_TYPE
{
	SEED_TYPE_NORMAL = 0,
	SEED_TYPE_ORGANIC,
	SEED_TYPE_RARE,
	SEED_TYPE_LEGENDARY,
	SEED_TYPE_MAX,
	SEED_TYPE_REGULAR	= SEED_TYPE_NORMAL,
	SEED_TYPE_LEGEND	= SEED_TYPE_LEGENDARY,
	Max					= SEED_TYPE_MAX,
}

/// <summary>
/// Package popup ids; MAX = 5 is one past the last real id.
/// </summary>
public enum PACKAGE_POPUP_ID {
	PACKAGE_POPUP_ID_NONE = 0,
	PACKAGE_POPUP_ID_GEMTICKET = 1,
	PACKAGE_POPUP_ID_PACKAGE1 = 2,
	PACKAGE_POPUP_ID_PACKAGE2 = 3,
	PACKAGE_POPUP_ID_PACKAGE3 = 4,
	PACKAGE_POPUP_ID_MAX = 5,
};

public enum PopupState
{
	None,
	Show,
	Wait,
	Hide
}

///<<Gachacha ( 뽑기박스 이펙트 리스트 
public enum GACHA_EFFECT_LIST
{
	BAR = 0,
	ROLLING,
	STOP,
	COUNT,
	FANFARE,
	FANFARE_BIG,
}


public enum CKEditBoxType
{
	none =0,
	phase1,
	phase2,
	phase3,
	max
}
public struct CKEditBoxRect
{
	public float x;
	public float y;
};

public enum LIKELIST_TYPE
{
	MY = 0,
	LIST1,
	LIST2,
	MINE = MY,
}

public enum MEMOLIST_TYPE
{ 
	RECEIVE = 0,
	SEND
}

public enum MEMO_TYPE
{
	NORMAL = 0,
	NORMALGIFT,
	ADMIN,
	ADMINGIFT
}

public struct NoticeData
{
	public string strContent;
	public string strLang;
	public int nextNoticeNo;
	public int prevNoticeNo;
	public string regDate;
	public string registerDate;
	public int seq;
	public string serviceId;
	public string strTitle;
}

public enum LANG_TYPE
{
	KOREAN = 0,
	ENGLISH = 1
}

public enum RANKING_EFFECT_LIST
{
	EXP_RANK_LEVEL_UP =0,
	EXP_RANK_UP,
	EXP_UP
}

public enum ROULETTE_EFFECT_LIST
{
	CHIP_1 = 0,
	CHIP_2,
	CHIP_3,
	CANCEL_ALL,
	CANCEL_1,
	CHECK,
	POPUP,
	SPIN,
	WHEEL,
	WIN,
	BIGWIN,
	MEGAWIN,
	COUNT_1,
	COUNT_2,
	LOSE,
	LAST10,
	BETOK

}
public enum LUCKYDRAW_EFFECT_LIST
{
	CHECK_BOX = 0,
	FOCUS_LAST,
	GOLD_CHANGE,
	GOLD_FOCUS_FAST,
	GOLD_FOCUS_SLOW,
	GOLD_SELECT,
	NORMAL_CHANGE,
	NORMAL_FOCUS_FAST,
	NORMAL_FOCUS_SLOW,
	NORMAL_SELECT,
	START
}

public enum FRIENDLIST_TYPE
{
	None = 0,
	Accept,
	Friend,
	Block,
}

/// <summary>
/// A friend entry tagged with the list kind it appears in.
/// </summary>
public struct FRIENDINFO_DATA
{
	public ITEMFRIEND_TYPE friendType;
	public HorseRace_FriendInfo friendInfo;
}

public enum ITEMFRIEND_TYPE
{
	MyFriend = 0,	//!	나의 친구
	Recommend,		//!	추천 친구
	Accept,         //!	수신함
	IDP,            //!	간편 검색
	Friend = MyFriend,
}

public enum FLOWERPOT_REQTYPE
{
	NORMAL = 0,
	TUTORIAL,
}

public enum SHOPTYPE
{
	Main = 0,
	Gem,
	GCoin,
	Ticket,
	Carrot,
	ClubK,
	None
}

/// <summary>
/// Shop item categories start at 1, unlike SHOPTYPE, which starts at Main = 0, so the two cannot be
/// cast into each other directly.
/// </summary>
public enum ITEMCATEGORY
{
	GEM = 1,
	GCOIN,
	TICKET,
	CARROT,
	CLUBK,
	EVENT,
	PACKAGE,
	PUSH,
	SPIN,
}


public struct EXOTIC_OE_DATA
{
	public int exoticOENum;
	public ENUM_EXOTIC_OE exoticOE;
	public ENUM_EXOTIC_OE_TAG exoticOETag;
}

public struct EXOTIC_HL_DATA
{
	public int exoticHLUnitNum;
	public int exoticHLNum;
	public char exoticHLChar;
}

public enum IDP {
	facebook = 1,
	contact = 2,
	google = 3,
	apple = 4,
}

public enum FASTFORWARD_STATE
{
	NONE,
	START,
	END
}

public enum RACECUP_TYPE {
	None,
	DerbyCup,
	QueensCup,
	KingsCup,
	RoyalCup,
	MAX
};

///< 경주정보 출주마 정보 UI 아이템 STRUCT.
public enum RACEINFO_ITEMTYPE {
	TYPE_PREV, 
	TYPE_LIVE, 
	TYPE_NEXT,
	/// <summary>
	/// Past results: every item draws them with the "pastcell" skin of TYPE_PREV.
	/// </summary>
	TYPE_PAST		= TYPE_PREV,
	TYPE_RESULT		= TYPE_PREV,
	TYPE_OLDRESULT	= TYPE_PREV,
};

///< 경주정보 출주마 정보 UI 아이템 정렬 타입.
public enum RACEINFO_CUSTOMSELECT_TYPE_ORDER {
	HORSE_NAME, 
	STYLE,
	IMPOST, 
	FRONT_CLOSER, 
	CONDITION, 
	BAD_HABBIT, 
	OUTCOMES,
	WIN_RATIO, 
	QUINELLA_RATIO, 
	LAST_5RACES_RANK,
	TREND,
	AVG_RECORD, 
	BEST_RECORD, 
	JOCKEY_NAME, 
	JOCKEY_WIN_RATIO, 
	JOCKEY_QUINELLA_RATIO, 
	JOCKEY_CONDITION,
	MAX_RACEINFO_CUSTOMSELECT_TYPE_ORDER
};

/// <summary>
/// Integer layout constants for race-info items: a base size of 50 and a spacing of 10.
/// </summary>
public enum ITEMRENEWAL_RACEINFO_CALE {
	RACEINFO_CALE_BASE_SIZE			= 50,
	RACEINFO_CALE_BASE_POS_SPACE	= 10
};

/// <summary>
/// Speed grades ordered from fastest at SPEED_FAN = 0 to slowest, with SPEED_MAX equal to 13, the
/// number of grades.
/// </summary>
public enum RUNNING_SPEED
{
	SPEED_FAN = 0,						//. 매우 빠름.
    SPEED_FA,							//. 매우 빠름.
	SPEED_F,							//. 빠름.
	SPEED_FB1,							//. 약간 빠름.
	SPEED_FB2,							//. 적당히 빠름.
	SPEED_O1,							//. 적당한 말.
	SPEED_O2,						//. 적당한 말.
	SPEED_OV,
	SPEED_J,							//. 적당히 느림.
	SPEED_JS,							//. 약간 느림. 
	SPEED_S,							//. 느림.
	SPEED_VA,
	SPEED_VAN,
	SPEED_MAX
};

public enum ACTION_COMMAND_TYPE
{
	ACTION_COMMAND_TYPE_NONE = 0,
	ACTION_COMMAND_TYPE_EVENT_MOVIE_PLAY,
	ACTION_COMMAND_TYPE_EVENT_MOVIE_STOP,
	ACTION_COMMAND_TYPE_EVENT_MOVIE_SET_CUT,
	ACTION_COMMAND_TYPE_EVENT_MOVIE_PLAY_CUT,
	ACTION_COMMAND_TYPE_EVENT_MOVIE_SET_CAMERA_POINT,
	ACTION_COMMAND_TYPE_EVENT_MOVIE_PLAY_FAKE,
};

public enum LIVE_COMMENT_STATE
{
	LIVE_COMMENT_STATE_NONE = 0,
	LIVE_COMMENT_STATE_HIDE,
	LIVE_COMMENT_STATE_PENDING,
	LIVE_COMMENT_STATE_SHOW
};

public enum ENUM_EFFECT_RANK_TYPE
{
	LEVEL_RANK_LV0 = 0,
	LEVEL_RANK_LV1,
	LEVEL_RANK_LV2,
	LEVEL_RANK_LV3,
};

public enum LIVE_COMMENT_TYPE
{
	LIVE_COMMENT_TYPE_COMMENT = 0,
	LIVE_COMMENT_TYPE_REPLAY = 1,
	LIVE_COMMENT_TYPE_SKIP= 2,
	LIVE_COMMENT_TYPE_RACE = 3,
};

public enum GROUP_COMMENT_TYPE
{
	GROUP_COMMENT_TYPE_TEAMWORK = 0,
	GROUP_COMMENT_TYPE_VETERAN,
	GROUP_COMMENT_TYPE_BIGMATCH,
	GROUP_COMMENT_TYPE_YOUTH,
	MAX,
};

public enum CARROTPUMP_EFFECT_LIST
{
	CARROTPANG_GET = 0,
	CARROTPANG_GET_MAX,
	COIN,
	GEM,
	APPEAR_CLUBK,
};


//=====================================//
// SG.M.HSL.우승마티켓전환처리
//=====================================//
public enum RACETYPE
{
	DerbyCup = 100,
	QueensCup = 200,
	KingsCup = 300,
	RoyalCup = 400,

	DerbyCupFinal = 101,
	QueensCupFinal = 201,
	KingsCupFinal = 301,
	RoyalCupFinal = 401,

	DerbyCupGrandPrix = 110,
	QueensCupGrandPrix = 210,
	KingsCupGrandPrix = 310,
	RoyalCupGrandPrix = 410,

	DerbyCupGrandPrixFinal = 111,
	QueensCupGrandPrixFinal = 211,
	KingsCupGrandPrixFinal = 311,
	RoyalCupGrandPrixFinal = 411
};



/// <summary>
/// One recorded frame holding the race time plus a fixed slot for each of nine horses, so the size
/// of a frame stays constant.
/// </summary>
public struct RACE_FRAME_DATA_FOR_SIZE
{
    public float fRaceTime;
    public HORSE_POS stHorseNo1;
    public HORSE_POS stHorseNo2;
    public HORSE_POS stHorseNo3;
    public HORSE_POS stHorseNo4;
    public HORSE_POS stHorseNo5;
    public HORSE_POS stHorseNo6;
    public HORSE_POS stHorseNo7;
    public HORSE_POS stHorseNo8;
    public HORSE_POS stHorseNo9;
};


//=====================================/ 
// 메시지 박스 이펙트
// SG.M.박스이펙트
//=====================================/
public enum MESSAGE_EFFECT_LIST
{
	WING_1 = 0,
	WING_2 = 1,
	SIL = 2,		
	LASER = 3,
	RING = 4, 	
};

/// <summary>
/// The explicit values 0 and 5 are not consecutive, so the values in between match no named member.
/// </summary>
public enum SCENE_NAME
{
	SicboScene = 0,
	PaigowScene = 5
};
//=====================================/

/// <summary>
/// Bet types as Betting_Req and the betting records carry them in nBettingType: 1 win, 2 show,
/// 3 quinella, 4 odd/even, 5 high/low, and 0 for none. BT_UNKNOWN is below BT_NONE, so
/// BettingTypeChanger refuses it too; BT_MAX marks an empty history slot and asks
/// GetAutoBettingHorseNum for every type.
/// </summary>
public enum ENUM_BETTING_TYPE
{
	BT_UNKNOWN	= -1,
	BT_NONE		= 0,
	BT_WIN		= 1,
	BT_SHOW		= 2,
	BT_QUINELLA	= 3,
	BT_ODDEVEN	= 4,
	BT_HIGHLOW	= 5,
	BT_MAX,
	_MAX_,
}

/// <summary>
/// The same bet type codes under the names MyBettingInfoWndTotal uses.
/// </summary>
public enum BETTING_TYPE
{
	WIN				= 1,
	SHOW			= 2,
	QUINELLAPLACE	= 3,
	EXOTIC_OE		= 4,
	EXOTIC_HL		= 5,
}

/// <summary>
/// The odd/even pick of EXOTIC_OE_DATA (a bet's nHorse1: 1 odd, 2 even); no code names a member.
/// </summary>
public enum ENUM_EXOTIC_OE
{
}

/// <summary>
/// The odd/even tag shown by name on a bet item.
/// </summary>
public enum ENUM_EXOTIC_OE_TAG
{
	O,
	E,
}

/// <summary>
/// Race-course channel levels as GlobalData.GetChannelLevel gives them, counted from 1.
/// </summary>
public enum ENUM_RACETRACK_CHANNEL
{
	AMATEUR	= 1,
	PRO		= 2,
	MASTER	= 3,
}

/// <summary>
/// Race states of HorseRace_SyncInfo.nState: 2 paddock and betting (3 is racing).
/// </summary>
public enum eHORSERACE_STATE
{
	BETTING	= 2,
}

/// <summary>
/// Race order of the day, counted from 1 like nRaceOrder.
/// </summary>
public enum RaceOrder
{
	eRaceOrder_1	= 1,
	eRaceOrder_2	= 2,
	eRaceOrder_3	= 3,
}

/// <summary>
/// Mission group numbers sent in UserMissionComplete_Req; 23 is the mission for having looked at
/// all four race-info tabs, which the other tabs send as the number itself.
/// </summary>
public enum MISSION_ID
{
	ALL_SEE_RACEINFO	= 23,
}

/// <summary>
/// Mission states of HorseRace_MissionUserInfo.nMissionState: 1 in progress, 2 cleared and waiting
/// for its reward, 99 reward received. AS_ACCEPT is only the achievement list's third sort order.
/// </summary>
public enum ENUM_ACHIEVE_STATE
{
	AS_ING			= 1,
	AS_COMPLETE		= 2,
	AS_ACCEPT		= 3,
	AS_COMPLETED	= 99,
}

/// <summary>
/// The daily mission list's name for the cleared state (ENUM_ACHIEVE_STATE.AS_COMPLETE).
/// </summary>
public enum EMissionState
{
	Complete	= 2,
}

/// <summary>
/// Mission reward types (clMissionBenefitInfo.nRewardType), the codes of ENUM_REWARD_TYPE; 0 is
/// no reward.
/// </summary>
public enum eRewardType
{
	None			= 0,
	eTicket			= 1,
	eGold			= 2,
	eGem			= 3,
	eFood			= 4,
	eSeed_General	= 5,
	eSeed_Organic	= 6,
	eSeed_Rare		= 7,
	eSeed_Legend	= 8,
}

/// <summary>
/// The same reward codes under the names of the daily mission list.
/// </summary>
public enum EMissionRewardType
{
	Ticket			= 1,
	Gold			= 2,
	Gem				= 3,
	Carrot			= 4,
	Seed_Normal		= 5,
	Seed_Organic	= 6,
	Seed_Rare		= 7,
	Seed_Legend		= 8,
}

/// <summary>
/// Shop reward types (vecRewardInfo[].nRewardType), the codes of ENUM_REWARD_TYPE.
/// </summary>
public enum REWARDTYPE
{
	REWARDTYPE_TICKET	= 1,
	REWARDTYPE_MONEY	= 2,
	REWARDTYPE_GEM		= 3,
	REWARDTYPE_CARROT	= 4,
}

/// <summary>
/// Pay and reward types of the shop items, the codes of PAYTYPE.
/// </summary>
public enum PayType
{
	TICKET	= 1,
	GCOIN	= 2,
	GEM		= 3,
	CARROT	= 4,
}

/// <summary>
/// The same pay codes (vecPriceInfo[].nPayType) under the gold and ticket shop items' names.
/// </summary>
public enum tagPAYMONEYTYPE
{
	PAYMONEYTYPE_TICKET	= 1,
	PAYMONEYTYPE_MONEY	= 2,
	PAYMONEYTYPE_GEM	= 3,
	PAYMONEYTYPE_CARROT	= 4,
}

/// <summary>
/// The goods a PurchaseInGameItem_Req buys, kept to name them in an over-limit answer
/// (GlobalData.GetPayTypeGoods: 1 ticket, 2 G).
/// </summary>
public enum E_SHOP_TYPE
{
	TICKET	= 1,
	GOLD	= 2,
}

/// <summary>
/// The goods the carrot shop item buys, in the same codes as E_SHOP_TYPE: 4 carrots.
/// </summary>
public enum PurchaseType
{
	eT_Category	= 4,
}

/// <summary>
/// Plot states of HorseRace_FlowerPot.nFlowerPotState. The locked plot has three names: the
/// carrot plot draws it as NONE, the gem mine as Max, and FarmBase opens it only as DISABLE.
/// </summary>
public enum ENUM_FARM_STATE
{
	FARM_STATE_NONE		= 0,
	FARM_STATE_EMPTY,
	FARM_STATE_ING,
	FARM_STATE_DONE,
	FARM_STATE_DISABLE	= FARM_STATE_NONE,
	Max					= FARM_STATE_NONE,
}

/// <summary>
/// Plot levels (nFlowerPotGrade), 1 to 5; the level minus one indexes the upgrade tables.
/// </summary>
public enum ENUM_FARM_LEVEL
{
	FARM_LEVEL_1	= 1,
	FARM_LEVEL_2,
	FARM_LEVEL_3,
	FARM_LEVEL_4,
	FARM_LEVEL_5,
}

/// <summary>
/// Pot types of nFlowerPotType: 0 carrot plot (also called the farm), 1 gem mine; they index the
/// open and upgrade cost tables.
/// </summary>
public enum ENUM_POT_TYPE
{
	POT_TYPE_CARROT	= 0,
	POT_TYPE_GEM	= 1,
	POT_TYPE_FARM	= POT_TYPE_CARROT,
}

/// <summary>
/// Indexes of FarmGlobalData._strLogkey after "Farm_enter": "Seed" and "grow_complete".
/// </summary>
public enum ENUM_LOG
{
	FARM_PLANT_LOG		= 1,
	FARM_HARVEST_LOG	= 2,
}

/// <summary>
/// Chat line types of HorseRace_ChatMsgInfo.nChatType: 0 all users, 1 whisper, 2 announcement
/// (the server sends it and ChatContent draws it so), 3 notice, 4 system message ("id|args").
/// </summary>
public enum ENUM_CHAT_TYPE
{
	ALLUSER					= 0,
	INDIVIDUAL				= 1,
	SERVICE_OVERALL			= 2,
	SERVICE_NOTIFICATION	= 3,
	CHAT_NOTIFICATION		= 4,
}

/// <summary>
/// System message id of the local "channel changed" chat line.
/// </summary>
public enum eChannelChange
{
	ECC_CHANGED,
}

/// <summary>
/// Gem price shown for one announcement ticket.
/// </summary>
public enum eAnnounceTicketInfo
{
	E_ANNOUNCE_BUY_TICKET_REQUIRE_GEM = 5,
}

/// <summary>
/// Memo types (nMemoType) that set the new-mail mark. ItemMail treats type 1 as an event memo with
/// goods, and 2 as a notice that can only be deleted.
/// </summary>
public enum ENUM_NOTE_TYPE
{
	EVENT				= 1,
	REQ_FRIEND_ACCEPT	= 2,
}

/// <summary>
/// Friend list types of FriendList_Req/Ans.nListType: 1 waiting for acceptance, 2 friends.
/// </summary>
public enum FRIEND_STATE
{
	WAIT_ACCEPT	= 1,
	FRIEND		= 2,
}

/// <summary>
/// The page FriendList_Req asks for; every caller asks for page 1.
/// </summary>
public enum FRIEND_STATE_MODE
{
	FRIEND_MODE	= 1,
}

/// <summary>
/// Banner types (HorseRace_BannerInfo.nType): 1 the rolling web banners; 2 and up open the event
/// page type - 2, and 6 the last page. TIME_CONNECTION is 3, the page the lobby opens for the
/// time-online event.
/// </summary>
public enum ENUM_BANNER_TYPE
{
	BANNER_TYPE_NONE			= 0,
	BANNER_TYPE_WEB				= 1,
	BANNER_TYPE_TIME_CONNECTION	= 3,
	BANNER_TYPE_LEVELUP			= 6,
	BANNER_TYPE_COMING_SOON		= 7,
	BANNER_TYPE_ROULETTE		= 8,
}

/// <summary>
/// Event popup types; PopupEvent hands them to the event scene as banner types (3 time online,
/// 4 friend invitation).
/// </summary>
public enum EVENT_TYPE
{
	TIMEONLINE		= 3,
	INVITEFRIEND	= 4,
}

/// <summary>
/// Lucky-draw answer codes (nErrorCode).
/// </summary>
public enum ERROR_CODE
{
	ERROR_CODE_SUCCESS			= 0,
	ERROR_CODE_INVALID_GOODS	= 1,
}

/// <summary>
/// Answer code of ChooseHorseLane_Ans; 0 is success as in every answer.
/// </summary>
public enum NET_RETURN_CODE
{
	CODE_OK	= 0,
}

/// <summary>
/// Answer codes of CollectionTutorialCarrotGem_Ans.
/// </summary>
public enum ECollectionErrorCode
{
	RESULT_SUCCESS				= 0,
	COLLECTION_TUTORIAL_QUIT	= 1,
}

/// <summary>
/// Collection tutorial bits of llTutorialStatusFlag, the same bits as RC_TUTORIAL_STAUTS_FLAG.
/// </summary>
public enum ETutorial
{
	TUTORIAL_INCEASE_CARROT_GEM	= 0x02,
	TUTROAL_INCREASE_GOLD		= 0x04,
}

/// <summary>
/// Inflow-log type and step of the first gem purchase.
/// </summary>
public enum EInflowMKTType
{
	EXPA,
}

public enum EInflowCTType
{
	Action,
}

public enum COMMON_EFFECT_LIST
{
	EFFECTACHIEVE_COMPLETE,
	EFFECTMAIL,
	EFFECTALERT1,
	EFFECTBUTTON,
	EFFECTTICKET,
	EFFECTCOINEXCHANGE,
	EFFECTLEVELUP_REWARDPOPUP,
	EFFECTMENU,
	EFFECTNOMONEY,
	EFFECTBMONEY_AMATEUR,
	EFFECTMMONEY_AMATEUR,
	EFFECTSMONEY_AMATEUR,
	EFFECTBMONEY_PRO,
	EFFECTMMONEY_PRO,
	EFFECTSMONEY_PRO,
	EFFECTBMONEY_MASTER,
	EFFECTMMONEY_MASTER,
	EFFECTSMONEY_MASTER,
	EFFECTBELL1,
	EFFECTCOUNTDOWN2,
	EFFECTCOUNTDOWN1,
}

public enum CARROTFARM_EFFECT_LIST
{
	BUY_SEED,
	SHOP_SlIDE,
	DONE_EFFECT,
	FARM_OPEN,
	FARM_PLANT2,
	FARM_PLANT1,
	FARM_FINISH2,
	FARM_FINISH1,
	MINE_FINISH,
	SHOWTOOLTIP,
	UPGRADE1,
	UPGRADE2,
}

public enum COLLECTION_EFFECT_LIST
{
	PRESENT_BOX,
	GACHA_MONEY,
	GACHA_HORSE_CARD,
}

/// <summary>
/// Passed to GlobalSound.Play as the sound type, so the stage music is 2, the BGM type.
/// </summary>
public enum BGM_EFFECT_LIST
{
	STAGEMUSIC	= 2,
}
