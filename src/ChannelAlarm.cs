/*
 * Announces the player's current channel once per calendar day, or straight away after a channel
 * change. CheckAlarm decides whether to show it by comparing today's short date string with the
 * one stored in PlayerPrefs, and it clears GlobalData's change flag as it does so.
 * ShowChannelAlarm then makes the alarm object for that channel the only visible one and posts the
 * same text to chat as a type 3 message. When the change came with a money change,
 * ShowChattingNoti posts a second chat notice three seconds later.
 */
using UnityEngine;

public class ChannelAlarm : MonoBehaviour {

    [SerializeField]
    private GameObject[] _goChannelAlarm;
    [SerializeField]
    private UILabel[] _labelChannelEnter;

    public void ShowChannelAlarm()
    {
        // Channel level is 1-based, so subtracting 1 gives the index into the alarm arrays and the
        // three-name table; level 2 selects index 1, "Pro".
        int nCurrentChannel = Singleton<GlobalData>.Inst.GetChannelLevel() - 1;

        // Every alarm is hidden first so that only the current channel's alarm ends up active.
        for( int i=0 ; i < _goChannelAlarm.Length ; ++i )
        {
            _goChannelAlarm[ i ].SetActive( false );
        }

        string[] szVar = new string[] { Global.Inst.GetLocalizationValue("Amateur"),
                                        Global.Inst.GetLocalizationValue("Pro"),
                                        Global.Inst.GetLocalizationValue("Master") };
        string szChannelAlarmValue = string.Format(Global.Inst.GetLocalizationValue("EnterChannel"), szVar[nCurrentChannel]);

        _labelChannelEnter[ nCurrentChannel ].text = szChannelAlarmValue;
        _goChannelAlarm[ nCurrentChannel ].SetActive( true );

        HorseRace_ChatMsgInfo chatMsgInfo = new HorseRace_ChatMsgInfo();
        chatMsgInfo.nChatType = 3;
        chatMsgInfo.strChatMsg = szChannelAlarmValue;
        Singleton<GlobalData>.Inst.SetChatMsgInfo( chatMsgInfo , false );
    }

    public void CheckAlarm()
    {
		string strKey = "KeyChannelAlarm";

        string szDate = System.DateTime.Now.ToShortDateString();

        if( Singleton<GlobalData>.Inst._bChangeChannelLevel == true )
        {
            // A pending channel change skips the daily check. The flag is consumed here, so the
            // next call falls back to the date comparison.
            Singleton<GlobalData>.Inst._bChangeChannelLevel = false;
        }
        else
        {
            string szAlarmDate = PlayerPrefs.GetString( strKey , string.Empty );
            if( szAlarmDate == szDate )
                return;
        }

        // The date is recorded before showing, so the date path shows the alarm at most once per
        // day.
        PlayerPrefs.SetString(strKey, szDate);

        ShowChannelAlarm();

        if( Singleton<GlobalData>.Inst._bChangeChannelLevelForChangeMoney == true )
        {
            Singleton<GlobalData>.Inst._bChangeChannelLevelForChangeMoney = false;
            // Invoke finds the method by its name string, so renaming ShowChattingNoti would break
            // this call without a compile error.
            Invoke( "ShowChattingNoti" , 3.0f );
        }
    }

    // 채팅창에 알림
    void ShowChattingNoti()
    {
        int nCurrentChannel = Singleton<GlobalData>.Inst.GetChannelLevel() - 1;

        string[] szVar = new string[] { Global.Inst.GetLocalizationValue("Amateur"),
                                        Global.Inst.GetLocalizationValue("Pro"),
                                        Global.Inst.GetLocalizationValue("Master") };
        string szChannelAlarmValue = string.Format(Global.Inst.GetLocalizationValue("EnterChannelMoneyChange"), szVar[nCurrentChannel]);

		HorseRace_ChatMsgInfo chatMsgInfo = new HorseRace_ChatMsgInfo();
		chatMsgInfo.nChatType = 3;
		chatMsgInfo.strChatMsg = szChannelAlarmValue;
		Singleton<GlobalData>.Inst.SetChatMsgInfo( chatMsgInfo , true );
    }
}
