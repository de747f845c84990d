/// <summary>
/// The client's shared constants, tables, settings and button delegates. The addresses and ids are
/// settings the code reads; they point at placeholder hosts until the host sets them.
/// </summary>
public static class Defines
{
	public delegate void BtnDelegate();
	public delegate void BtnClickDelegate(int nIndex);
	public delegate void ShopBtnDelegate();

	/// <summary>
	/// Button layouts of MsgBox.SetButtonType: 0 OK, 1 Yes/No.
	/// </summary>
	public enum EMsgBoxType
	{
		OK		= 0,
		YESNO	= 1,
	}

	/// <summary>
	/// Styles of a system chat line. They follow the chat types 0 to 3 as indexes of _strFontColor
	/// and _nEmoticonIdx.
	/// </summary>
	public enum CHAT_SHOWTYPE
	{
		TYPE_NOTICENORMAL		= 4,
		TYPE_NOTICEHIGHLIGHT	= 5,
		TYPE_CLUBKNORMAL		= 6,
		TYPE_CLUBKHIGHLIGHT		= 7,
	}

	//------------------------------------------
	// settings
	//------------------------------------------

	/// <summary>
	/// Only channel-list rows whose name contains this are joined.
	/// </summary>
	public static string CHANNEL_FILTER			= "Lobby";

	/// <summary>
	/// Host and path of the asset bundles, without the scheme ("http://{host/path}/{platform}/").
	/// </summary>
	public static string DOWNLOAD_URL			= "download.example/bundles";

	public static string EVENT_URL_SOCIAL		= "http://event.example/social";

	public static string TOAST_APP_ID			= "game-app";
	public static string TOAST_COMPANY_ID		= "game-company";
	public static string TOAST_APP_VERSION		= BundleVersion.version;

	public static string NELO_COLLETOR_URL		= "http://crash-report.example/_store";
	public static string NELO_PROJECT_NAME		= "game-client";
	public static string NELO_PROJECT_VER		= BundleVersion.version;
	public static string NELO_USER_ID			= string.Empty;

	/// <summary>
	/// Files of the saved master tables; each manager sets its path before it loads or saves.
	/// </summary>
	public static string MasterPath_Banner;
	public static string MasterPath_Collection;
	public static string MasterPath_Gacha;
	public static string MasterPath_Level;
	public static string MasterPath_LevelRewardEvent;
	public static string MasterPath_Mission;

	//------------------------------------------
	// race
	//------------------------------------------

	/// <summary>
	/// GlobalRaceInfo.syncState.
	/// </summary>
	public const int SYNC_NONE					= 0;
	public const int SYNC_START					= 1;

	/// <summary>
	/// Most tickets one player may bet on a race, by channel level - 1 (amateur, pro, master); 5,000
	/// as the bet-count message (LANG_KEY.EnterRaceCourse_ErrorMsg18) states it.
	/// </summary>
	public static int[] nMaxTicketCount			= { 5000, 5000, 5000 };

	/// <summary>
	/// Weather names by WEATHER value.
	/// </summary>
	public static string[] strWeather			= { "Sunny", "Cloudy", "Rainy", "Heavy rain" };

	//------------------------------------------
	// chat
	//------------------------------------------

	public const string CHAT_COLOR_CLOSE		= "[-]";

	/// <summary>
	/// Text colour by chat type (0 all users, 1 whisper, 2 announcement, 3 notice), then by
	/// CHAT_SHOWTYPE (4 to 7). The first three are the colours GlobalData.GetChatMsgString uses.
	/// </summary>
	public static string[] _strFontColor		= { "[FFFFFF]", "[FF6969]", "[23DFD4]", "[FF8932]", "[6395E0]", "[FF8932]", "[77A203]", "[77C400]" };

	/// <summary>
	/// Chat font symbols: slots 0 to 9 are the Club K marks (nClubK - 1), and from slot 10 the line
	/// icons that _nEmoticonIdx picks.
	/// </summary>
	public static string[] strEmoticon			= { "#K1", "#K2", "#K3", "#K4", "#K5", "#K6", "#K7", "#K8", "#K9", "#K10",
													"#C0", "#C1", "#C2", "#C3" };

	/// <summary>
	/// Line icon (strEmoticon[10 + n]) by chat type and CHAT_SHOWTYPE: every notice style takes the
	/// notice icon.
	/// </summary>
	public static int[] _nEmoticonIdx			= { 0, 1, 2, 3, 3, 3, 3, 3 };

	/// <summary>
	/// System message ids drawn in the highlight style; none by default.
	/// </summary>
	public static int[] _nHightlightMsgIdx		= { };

	/// <summary>
	/// Emoticon buttons: sprite name and the three-character text typed into the chat input.
	/// </summary>
	public static string[,] strChatEmoticon		= {
													{ "emoticon_01", "#01" },
													{ "emoticon_02", "#02" },
													{ "emoticon_03", "#03" },
													{ "emoticon_04", "#04" },
													{ "emoticon_05", "#05" },
													{ "emoticon_06", "#06" },
													{ "emoticon_07", "#07" },
													{ "emoticon_08", "#08" },
												};

	/// <summary>
	/// Text, colour tag and icon of each chat channel state, by CHAT_CHANNEL_STATE.
	/// </summary>
	public static string[] strChatChannelState		= new string[(int)CHAT_CHANNEL_STATE.MAX_CNT];
	public static string[] strChatChannelStateColor	= new string[(int)CHAT_CHANNEL_STATE.MAX_CNT];
	public static string[] strChatChannelStateIcon	= new string[(int)CHAT_CHANNEL_STATE.MAX_CNT];

	//------------------------------------------
	// UI
	//------------------------------------------

	/// <summary>
	/// Tooltips of the top bar buttons, by TopBtnCtrl.nBtnType.
	/// </summary>
	public static string[] strTopBtnToolTipText	= { "Gem", "G", "Ticket", "Carrot" };
}
