using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Reflection;
using UnityEngine;
using XDR;

/// <summary>
/// The hub of the game, a component of the persistent ProjectCommon object. It holds the global
/// parts (scene control, sound, options, timer, race info, starter), the update bus the screens
/// listen on, the session and the lobby connection's keep-alive and restore, and the calls that
/// reach the screens doing the work. The members are split by purpose over the Global*.cs files.
/// </summary>
public partial class Global : MonoSingleton<Global>
{
	public delegate void CallFunc();

	/// <summary>
	/// Club K grades; 0 means no grade.
	/// </summary>
	public enum ClubK
	{
		K0,
		K1,
		K2,
		K3,
		K4,
		K5,
		K6,
		K7,
		K8,
		K9,
		K10,
	}

	/// <summary>
	/// Quick menu windows. The value is the window's slot in QuickMenuManager (ENUM_QUICKMENU_TYPE).
	/// </summary>
	public enum QUICKMENUWND_TYPE
	{
		FRIEND,
		MYINFO,
		CHAT,
		RANKING,
		MAIL,
	}

	#region Parts

	public GlobalSceneControl SceneControl { get; private set; }
	public GlobalSound Sound { get; private set; }
	public GlobalOption Option { get; private set; }
	public GlobalTimer Timer { get; private set; }
	public GlobalRaceInfo RaceInfo { get; private set; }
	public GlobalStarter Starter { get; private set; }

	#endregion

	#region Events

	public event Action<HSPResult> m_OnLogin;
	public event Action<bool> m_OnAgreeWithTerms;
	public event Action<ERROR_TYPE> m_onError;
	/// <summary>
	/// Raised when a dropped lobby connection has been restored and the race course entered again.
	/// </summary>
	public event Action onRestoreNetwork;
	/// <summary>
	/// Raised after each fixed step of the timer; the argument is true on the last step of a frame.
	/// </summary>
	public event Action<bool> onFixedLateUpdatePlay;

	#endregion

	#region Lifecycle

	/// <summary>
	/// Set when the application quits, so logs are not written during teardown.
	/// </summary>
	public bool applicationEnd = false;

	/// <summary>
	/// True skips the launch string's mutex check (GameStrInfo).
	/// </summary>
	public bool checkMutex = false;

	/// <summary>
	/// True while the PC build's window fills the screen.
	/// </summary>
	public bool _bFullScreen = false;

	/// <summary>
	/// Time left over from the last frame that did not make a whole fixed step.
	/// </summary>
	private float _fFixedStepTime = 0f;

	void Awake()
	{
		s_instance = this;

		// The parts sit on the same object. An instance made by Inst (a bare Global) gets them
		// added.
		SceneControl = GetPart<GlobalSceneControl>();
		Sound = GetPart<GlobalSound>();
		Option = GetPart<GlobalOption>();
		Timer = GetPart<GlobalTimer>();
		RaceInfo = GetPart<GlobalRaceInfo>();
		Starter = GetPart<GlobalStarter>();

		Starter.OnAwake(this);
		RaceInfo.OnAwake();
		// The race-info columns chosen last time (saved by RaceInfo when the choice closes).
		Singleton<GlobalData>.Inst.GetCustomSelectValue();

		RegisterProtocols();
		// The rookie missions hear when a page of the platform's web view closes.
		HSPUiLauncher.GetInstance().SetListener(Singleton<RookieMissionManager>.Inst);

		DontDestroyOnLoad(gameObject);
	}

	void Start()
	{
		// Installed after every Awake on the object, so RCNet's own defaults do not replace them.
		RCNet.Instance.SetOnLobbyDisconnect(OnLobbyDisconnect);
		RCNet.Instance.SetOnError(OnNetError);
	}

	/// <summary>
	/// Drives the fixed-step timer: one GlobalTimer.OnFixedUpdate per base step of frame time (no
	/// other FixedUpdate exists), each followed by onFixedLateUpdatePlay.
	/// </summary>
	void Update()
	{
		float fStep = Timer.BaseFixedDeltaTime;

		_fFixedStepTime += Time.deltaTime;
		while (_fFixedStepTime >= fStep)
		{
			_fFixedStepTime -= fStep;
			bool bLast = _fFixedStepTime < fStep;

			Timer.OnFixedUpdate(bLast);

			if (onFixedLateUpdatePlay != null)
			{
				onFixedLateUpdatePlay(bLast);
			}
		}
	}

	void OnApplicationQuit()
	{
		applicationEnd = true;
	}

	private T GetPart<T>() where T : Component
	{
		T part = GetComponent<T>();
		if (part == null)
		{
			part = gameObject.AddComponent<T>();
		}
		return part;
	}

	/// <summary>
	/// Fills RCNet.Protocols, which RCNet reads to turn a received frame's id into its message
	/// class: every IMessage class of the game under its const nMsgID.
	/// </summary>
	private static void RegisterProtocols()
	{
		foreach (Type type in typeof(Global).Assembly.GetTypes())
		{
			if (type.IsAbstract || !typeof(IMessage).IsAssignableFrom(type))
			{
				continue;
			}

			FieldInfo field = type.GetField("nMsgID", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
			if (field == null || !field.IsLiteral)
			{
				continue;
			}

			RCNet.Protocols[(int)field.GetRawConstantValue()] = type;
		}
	}

	#endregion

	#region Update bus

	private Dictionary<UPDATE_TYPE, List<CallFunc>> _dicDelegate = new Dictionary<UPDATE_TYPE, List<CallFunc>>();
	private static Dictionary<UPDATE_TYPE_EX, List<Action<IMessage>>> s_dicDelegateEx = new Dictionary<UPDATE_TYPE_EX, List<Action<IMessage>>>();

	public void AddDelegate(UPDATE_TYPE type, CallFunc func)
	{
		List<CallFunc> list;
		if (!_dicDelegate.TryGetValue(type, out list))
		{
			list = new List<CallFunc>();
			_dicDelegate.Add(type, list);
		}
		list.Add(func);
	}

	/// <summary>
	/// Removing a handler that was never added does nothing.
	/// </summary>
	public void RemoveDelegate(UPDATE_TYPE type, CallFunc func)
	{
		List<CallFunc> list;
		if (_dicDelegate.TryGetValue(type, out list))
		{
			list.Remove(func);
		}
	}

	/// <summary>
	/// Calls every handler of the type. Handlers open and close screens, which add and remove
	/// handlers: the call runs over a copy, and a handler removed meanwhile is not called.
	/// </summary>
	public void UpdateDelegate(UPDATE_TYPE type)
	{
		List<CallFunc> list;
		if (!_dicDelegate.TryGetValue(type, out list) || list.Count == 0)
		{
			return;
		}

		CallFunc[] funcs = list.ToArray();
		for (int i = 0; i < funcs.Length; ++i)
		{
			if (list.Contains(funcs[i]))
			{
				funcs[i]();
			}
		}
	}

	/// <summary>
	/// Runs before each scene load: the screens of the old scene are going away, and the new
	/// scene's add theirs again. The packet relay (AddDelegateEx) is kept; its users remove
	/// themselves.
	/// </summary>
	public void InitDelegate()
	{
		_dicDelegate.Clear();
	}

	public static void AddDelegateEx(UPDATE_TYPE_EX type, Action<IMessage> func)
	{
		List<Action<IMessage>> list;
		if (!s_dicDelegateEx.TryGetValue(type, out list))
		{
			list = new List<Action<IMessage>>();
			s_dicDelegateEx.Add(type, list);
		}
		list.Add(func);
	}

	public static void RemoveDelegateEx(UPDATE_TYPE_EX type, Action<IMessage> func)
	{
		List<Action<IMessage>> list;
		if (s_dicDelegateEx.TryGetValue(type, out list))
		{
			list.Remove(func);
		}
	}

	/// <summary>
	/// Hands a received packet to the screens waiting for it, the same way UpdateDelegate calls.
	/// </summary>
	public static void UpdateDelegateEx(UPDATE_TYPE_EX type, IMessage msg)
	{
		List<Action<IMessage>> list;
		if (!s_dicDelegateEx.TryGetValue(type, out list) || list.Count == 0)
		{
			return;
		}

		Action<IMessage>[] funcs = list.ToArray();
		for (int i = 0; i < funcs.Length; ++i)
		{
			if (list.Contains(funcs[i]))
			{
				funcs[i](msg);
			}
		}
	}

	/// <summary>
	/// Debug console command "delegateEx": lists the packet relay's handlers.
	/// </summary>
	public static void _DebugPrintDelegateEx()
	{
		foreach (KeyValuePair<UPDATE_TYPE_EX, List<Action<IMessage>>> pair in s_dicDelegateEx)
		{
			foreach (Action<IMessage> func in pair.Value)
			{
				Debug.Log(string.Format("DelegateEx {0} : {1}.{2}", pair.Key, func.Method.DeclaringType.Name, func.Method.Name));
			}
		}
	}

	#endregion

	#region Session

	public long _llMemberNo = 0;
	public string _strTicket = string.Empty;
	public string _memberID = string.Empty;
	/// <summary>
	/// The lobby channel chosen at login; a lost connection is restored to it.
	/// </summary>
	public string _strServerIP = string.Empty;
	public int _nServerPort = 0;

	public HSPCore.HSPMappingType _mappingType;
	public bool _mappingOverwrite = false;
	public long _mappingFormerMemberNo = 0;

	/// <summary>
	/// Set when the nickname and world were just chosen, so the first level is traced once.
	/// </summary>
	public bool _bFirstLogin = false;

	/// <summary>
	/// Time from the start to the platform login.
	/// </summary>
	public TimeSpan m_ElapsedTime;

	/// <summary>
	/// While true, a lost lobby connection is restored by itself. The error dialog turns it off
	/// while it is shown.
	/// </summary>
	public bool m_restoreNetworkEnable = true;

	private bool _bLogin = false;
	private bool _bRestoreNetwork = false;
	private DateTime _dtGameStartTime;

	/// <summary>
	/// Seconds between two keep-alive requests. Nothing received over one interval counts as a
	/// lost connection.
	/// </summary>
	private const float KEEPALIVE_INTERVAL = 10f;
	private float _fKeepAliveTime = 0f;

	/// <summary>
	/// The race-course entry answer: the player's own info and the login.
	/// </summary>
	public void Login(Cmd_HorseRace_EnterRaceCourse_Ans ans)
	{
		Singleton<GlobalData>.Inst._myInfo = ans;
		_bLogin = true;

		_llCurServerTime = ans.llCurServerTime;
		_llCurClientTime = GetCurrentUnixTimestampSeconds();
		_dtServerTime = DateTimeFromUnixTimestampSeconds(ans.llCurServerTime);
		_dtClientTime = DateTime.Now;

		RCNet._bCheckRcvKeepAlive = true;
		_fKeepAliveTime = Time.time;

		// The main tutorial still to do, from the option's 10^17 digit as LobbyScene reads it: the lobby sends
		// the options (GlobalOption.GetOption) before it reads that digit.
		_bTutorial = ans.llClientOptionInfo % 1000000000000000000 / 100000000000000000 != 1;

		UpdateDelegate(UPDATE_TYPE.LobbyTutorial);
	}

	public void Logout()
	{
		_bLogin = false;
		_bRestoreNetwork = false;
	}

	public bool IsLogined()
	{
		return _bLogin;
	}

	/// <summary>
	/// The platform login's result.
	/// </summary>
	public void OnLogin(HSPResult result)
	{
		m_ElapsedTime = TimeSpan.FromSeconds(Time.time - Timer.appStartTime);

		if (m_OnLogin != null)
		{
			m_OnLogin(result);
		}
	}

	public void OnAgreeWithTerms(bool bIsAgree)
	{
		if (m_OnAgreeWithTerms != null)
		{
			m_OnAgreeWithTerms(bIsAgree);
		}
	}

	public void OnError(ERROR_TYPE err)
	{
		if (m_onError != null)
		{
			m_onError(err);
		}
	}

	public void SaveGameStartTime()
	{
		_dtGameStartTime = DateTime.Now;
	}

	/// <summary>
	/// Back to the login scene with no connection and no login, as at the start.
	/// </summary>
	public void RestartGame()
	{
		RCNet.Instance.CloseAllConnector();
		Logout();
		PopupManager.Clear();

		SceneControl.GoToScene(SCENE.LoginScene);
	}

	public bool RestoreNetworkIsOn()
	{
		return _bRestoreNetwork;
	}

	/// <summary>
	/// The race course was entered again after a restore (ReceivePacketProcessing).
	/// </summary>
	public void RestoreNetworkComplete()
	{
		_bRestoreNetwork = false;
		RCNet._bCheckRcvKeepAlive = true;
		_fKeepAliveTime = Time.time;

		GlobalCamera.Inst.HideIndicator();

		if (onRestoreNetwork != null)
		{
			onRestoreNetwork();
		}
	}

	/// <summary>
	/// Runs after each pass of RCNet's message pump: while logged in it sends the keep-alive every
	/// KEEPALIVE_INTERVAL seconds and checks that something arrived since the last one.
	/// </summary>
	public void EndRcvMsg()
	{
		if (!_bLogin)
		{
			_fKeepAliveTime = Time.time;
			return;
		}

		if (Time.time - _fKeepAliveTime < KEEPALIVE_INTERVAL)
		{
			return;
		}
		_fKeepAliveTime = Time.time;

		// A restore that got no answer within one interval has failed.
		if (_bRestoreNetwork)
		{
			RestoreNetworkFail();
			return;
		}

		if (!RCNet._bCheckRcvKeepAlive)
		{
			OnNetworkDisconnected();
			return;
		}

		RCNet._bCheckRcvKeepAlive = false;
		if (!MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_KeepAlive_Req())
		{
			OnNetworkDisconnected();
		}
	}

	private void OnLobbyDisconnect(RCNet.Connector conn, RCNet.ErrorCode errCode)
	{
		OnNetworkDisconnected();
	}

	private void OnNetError(RCNet.Connector conn, SocketError errCode)
	{
		// Errors of the CDS connection belong to the login steps, which watch them themselves.
		if (conn != null && conn.name == "CDS")
		{
			return;
		}

		OnNetworkDisconnected();
	}

	/// <summary>
	/// The lobby connection is lost: restored when that is allowed and the player is logged in,
	/// otherwise reported as ERR_CLIENT_DISCONNECTION.
	/// </summary>
	private void OnNetworkDisconnected()
	{
		if (_bRestoreNetwork)
		{
			return;
		}

		if (m_restoreNetworkEnable && _bLogin)
		{
			StartRestoreNetwork();
		}
		else
		{
			OnError(ERROR_TYPE.ERR_CLIENT_DISCONNECTION);
		}
	}

	/// <summary>
	/// Connects to the same lobby again and enters the race course with the restore flag; the
	/// answer ends the restore through RestoreNetworkComplete.
	/// </summary>
	private void StartRestoreNetwork()
	{
		_bRestoreNetwork = true;
		_fKeepAliveTime = Time.time;

		GlobalCamera.Inst.ShowIndicator();

		RCNet.CloseConnector(RCNet.Instance.clientConn);
		RCNet.Instance.SetOnLobbyConnect(OnRestoreLobbyConnect);

		RCNet.ErrorCode errCode = RCNet.Instance.ConnectToLobby(_strServerIP, _nServerPort);
		if (errCode != RCNet.ErrorCode.RCNET_LOBBY_CONNECT_SUCCESS)
		{
			RCNet.Instance.ResetOnLobbyConnect();
			RestoreNetworkFail();
		}
	}

	private void OnRestoreLobbyConnect(RCNet.Connector conn, RCNet.ErrorCode errCode)
	{
		RCNet.Instance.ResetOnLobbyConnect();

		if (errCode != RCNet.ErrorCode.RCNET_LOBBY_CONNECT_SUCCESS)
		{
			RestoreNetworkFail();
			return;
		}

		MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_EnterRaceCourse_Req(_llMemberNo, _strTicket, true);
	}

	private void RestoreNetworkFail()
	{
		_bRestoreNetwork = false;
		RCNet.CloseConnector(RCNet.Instance.clientConn);

		GlobalCamera.Inst.HideIndicator();

		OnError(ERROR_TYPE.ERR_CLIENT_DISCONNECTION);
	}

	#endregion

	#region Time

	/// <summary>
	/// Server time of the last friend list or login, in Unix seconds, and the client time it
	/// arrived; their difference carries the server clock forward.
	/// </summary>
	public long _llCurServerTime = 0;
	public long _llCurClientTime = 0;
	public DateTime _dtServerTime;
	public DateTime _dtClientTime;

	private static readonly DateTime s_dtUnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

	/// <summary>
	/// Local time of a Unix time in seconds.
	/// </summary>
	public static DateTime DateTimeFromUnixTimestampSeconds(long llSeconds)
	{
		return s_dtUnixEpoch.AddSeconds(llSeconds).ToLocalTime();
	}

	/// <summary>
	/// Local time of a time_t value (Unix seconds).
	/// </summary>
	public static DateTime ConvertFromTime_T(long llTime)
	{
		return DateTimeFromUnixTimestampSeconds(llTime);
	}

	public static long GetCurrentUnixTimestampSeconds()
	{
		return (long)(DateTime.UtcNow - s_dtUnixEpoch).TotalSeconds;
	}

	#endregion

	#region Analytics

	/// <summary>
	/// Set once the analytics service was started (LoginScene).
	/// </summary>
	public bool m_bInitToastAnalytics = false;

	/// <summary>
	/// An inflow (funnel) log event, traced as an event of the analytics SDK that LoginScene starts.
	/// </summary>
	public void SendInflowLog(int nType, int nIndex, string strKey, string strValue, double dValue)
	{
		Toast.Analytics.GameAnalytics.traceEvent("INFLOW", nType.ToString(), string.Format("{0}_{1}", nIndex, strKey), strValue, (float)dValue, AnalyticsLevel());
	}

	/// <summary>
	/// The member's level for the analytics traces; 0 before the login has brought it.
	/// </summary>
	int AnalyticsLevel()
	{
		return Singleton<GlobalData>.Inst._myInfo != null ? Singleton<GlobalData>.Inst.GetMyLevel() : 0;
	}

	/// <summary>
	/// An inflow event logged once per install: the PlayerPrefs key "&lt;index&gt;_&lt;key&gt;"
	/// records that it was sent, the way LoginScene writes it for its own events.
	/// </summary>
	public void SendInflowLog_ForFirstRun(int nType, int nIndex, string strKey, string strValue, double dValue = 0)
	{
		string strPrefsKey = string.Format("{0}_{1}", nIndex, strKey);
		if (PlayerPrefs.HasKey(strPrefsKey))
		{
			return;
		}

		SendInflowLog(nType, nIndex, strKey, strValue, dValue);
		PlayerPrefs.SetInt(strPrefsKey, 0);
	}

	/// <summary>
	/// The step's "Skip" event for a returning player; it shares the once-per-install key of the
	/// step's start, so a step is logged once, new or skipped.
	/// </summary>
	public void SendInflowLog_ForFirstRun_NickSkip(int nType, int nIndex, string strKey, string strValue, double dValue)
	{
		SendInflowLog_ForFirstRun(nType, nIndex, strKey, strValue, dValue);
	}

	public void SendInflowLog_ForFirstRun_WorldSkip(int nType, int nIndex, string strKey, string strValue, double dValue)
	{
		SendInflowLog_ForFirstRun(nType, nIndex, strKey, strValue, dValue);
	}

	public void SendInflowLog_ForFirstRun_TutoSkip(int nType, int nIndex, string strKey, string strValue, double dValue)
	{
		SendInflowLog_ForFirstRun(nType, nIndex, strKey, strValue, dValue);
	}

	public void SendInflowLog_ForFirstRun_DownloadSkip(int nType, int nIndex, string strKey, string strValue, double dValue)
	{
		SendInflowLog_ForFirstRun(nType, nIndex, strKey, strValue, dValue);
	}

	/// <summary>
	/// Analytics traces and the purchase report, passed on to the analytics SDK.
	/// </summary>
	public void SendMATPurchase(string strItemId, float fPrice, string strCurrencyIsoCode)
	{
		Toast.Analytics.GameAnalytics.traceEvent("PURCHASE", strItemId, strCurrencyIsoCode, string.Empty, fPrice, AnalyticsLevel());
	}

	public void TA_traceLevelUp(int nLevel)
	{
		Toast.Analytics.GameAnalytics.traceLevelUp(nLevel);
	}

	public void TA_traceFriendCount(int nCount)
	{
		Toast.Analytics.GameAnalytics.traceFriendCount(nCount);
	}

	public void TA_traceMoneyAcquisition_GTicket(long llValue)
	{
		Toast.Analytics.GameAnalytics.traceMoneyAcquisition("GAME", "GTicket", llValue, AnalyticsLevel());
	}

	public void TA_traceMoneyConsumption_GTicket(long llValue)
	{
		Toast.Analytics.GameAnalytics.traceMoneyConsumption("GAME", "GTicket", llValue, AnalyticsLevel());
	}

	public void TA_tracePurchase(float fPrice, string strCurrencyIsoCode)
	{
		Toast.Analytics.GameAnalytics.tracePurchase(Singleton<GlobalData>.Inst._strItemId, fPrice, fPrice, strCurrencyIsoCode, AnalyticsLevel());
	}

	#endregion
}
