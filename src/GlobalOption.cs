/*
 * Keeps the player's on/off options, saving each one in PlayerPrefs as 1 or 0 under the name of
 * its OPTION_TYPE key. SetOption saves the fields and then calls SendUserOption. GetOption loads
 * the saved values into the fields and fills in true where a key is absent. SendUserOption packs
 * tutorial flags, option flags and the current language index into a single decimal long, then
 * sends it with a packet and stores it in GlobalData.
 */
using UnityEngine;

public class GlobalOption : MonoBehaviour
{
    /// <summary>
    /// Holds the last value packed by SendUserOption; each call rebuilds it from scratch.
    /// </summary>
    public long _llOption = 0;

    //현재 사용하는 옵션
    public bool _bFinishingNoticeForBooking = true; // 예약 임박 알림
    public bool _bNoticeWhenCarrotIsDone = true; // 당근 다 된 경우 알림
    public bool _bEventNotification = true; // 새 이벤트 알림
    public bool _bSoundBGM = true;
    public bool _bSoundEffect = true;
    public bool _bShowChatBalloon = true;
    public bool _bSoundComment = true;

    void Start()
    {

    }

    /// <summary>
    /// Saves every flag from this instance's fields, then reports the combined value.
    /// </summary>
    public void SetOption()
    {
        string strKey = OPTION_TYPE.FinishingNoticeForBooking.ToString();
        int nValue = (_bFinishingNoticeForBooking == true) ? 1 : 0;
        PlayerPrefs.SetInt(strKey, nValue);

        strKey = OPTION_TYPE.NoticeWhenCarrotIsDone.ToString();
        nValue = (_bNoticeWhenCarrotIsDone == true) ? 1 : 0;
        PlayerPrefs.SetInt(strKey, nValue);

        strKey = OPTION_TYPE.EventNotification.ToString();
        nValue = (_bEventNotification == true) ? 1 : 0;
        PlayerPrefs.SetInt(strKey, nValue);

        strKey = OPTION_TYPE.SoundBGM.ToString();
        nValue = (_bSoundBGM == true) ? 1 : 0;
        PlayerPrefs.SetInt(strKey, nValue);

        strKey = OPTION_TYPE.SoundEffect.ToString();
        nValue = (_bSoundEffect == true) ? 1 : 0;
        PlayerPrefs.SetInt(strKey, nValue);

        strKey = OPTION_TYPE.ShowChatBalloon.ToString();
        nValue = (_bShowChatBalloon == true) ? 1 : 0;
        PlayerPrefs.SetInt(strKey, nValue);

        strKey = OPTION_TYPE.SoundComment.ToString();
        nValue = (_bSoundComment == true) ? 1 : 0;
        PlayerPrefs.SetInt(strKey, nValue);

        SendUserOption();
    }

    /// <summary>
    /// Stored values are only ever 0 or 1, so a default of -1 shows that the key is absent.
    /// </summary>
    public void GetOption()
    {
        #region 로컬옵션 정보 가저오기
        // Only a missing first key sets this; the other keys fall back to true without setting it.
        bool bIsNull = false;
        string strKey = OPTION_TYPE.FinishingNoticeForBooking.ToString();
        int nValue = PlayerPrefs.GetInt(strKey, -1);
        if( nValue != -1)
            _bFinishingNoticeForBooking = (nValue == 1) ? true : false;
        else
        {
            _bFinishingNoticeForBooking = true;
            bIsNull = true;
        }

        strKey = OPTION_TYPE.NoticeWhenCarrotIsDone.ToString();
        nValue = PlayerPrefs.GetInt(strKey, -1);
        if( nValue != -1)
            _bNoticeWhenCarrotIsDone = (nValue == 1) ? true : false;
        else
        {
            _bNoticeWhenCarrotIsDone = true;
        }

        strKey = OPTION_TYPE.EventNotification.ToString();
        nValue = PlayerPrefs.GetInt(strKey, -1);
        if (nValue != -1)
            _bEventNotification = (nValue == 1) ? true : false;
        else
        {
            _bEventNotification = true;
        }

        strKey = OPTION_TYPE.SoundBGM.ToString();
        nValue = PlayerPrefs.GetInt(strKey, -1);
        if (nValue != -1)
            _bSoundBGM = (nValue == 1) ? true : false;
        else
        {
            _bSoundBGM = true;
        }

        strKey = OPTION_TYPE.SoundEffect.ToString();
        nValue = PlayerPrefs.GetInt(strKey, -1);
        if (nValue != -1)
            _bSoundEffect = (nValue == 1) ? true : false;
        else
        {
            _bSoundEffect = true;
        }

        strKey = OPTION_TYPE.ShowChatBalloon.ToString();
        nValue = PlayerPrefs.GetInt(strKey, -1);
        if (nValue != -1)
            _bShowChatBalloon = (nValue == 1) ? true : false;
        else
        {
            _bShowChatBalloon = true;
        }


        strKey = OPTION_TYPE.SoundComment.ToString();
        nValue = PlayerPrefs.GetInt(strKey, -1);
        if (nValue != -1)
            _bSoundComment = (nValue == 1) ? true : false;
        else
        {
            _bSoundComment = true;
        }
        #endregion

        #region 서버로 옵션정보 보내기
        // When no options were stored yet, the defaults just applied are sent once so the server
        // and GlobalData get a value.
        if (bIsNull == true)
        {
            SendUserOption();
        }
        #endregion
    }

    /// <summary>
    /// Reads the flags through the Global singleton's Option rather than this instance's fields, so
    /// it only matches SetOption when that Option is this object.
    /// </summary>
    public void SendUserOption()
    {
        // Each setting takes its own decimal digit under this base. With all tutorial flags true,
        // all option flags true and language index 2, the result is 9000000000111211110.
        _llOption = 9000000000000000000;
        // The four tutorial digits are 1 when their flag is false. With all four false they add
        // 111100000000000000, which still fits in a long.
        _llOption += (MonoSingleton<Global>.Inst._bTutorial == true ? 0 : 1) * 100000000000000000;
        _llOption += (MonoSingleton<Global>.Inst._bFriendTutorial == true ? 0 : 1) * 10000000000000000;
        _llOption += (MonoSingleton<Global>.Inst._bCarrotBoxTutorial == true ? 0 : 1) * 1000000000000000;
        _llOption += (MonoSingleton<Global>.Inst._bCarrotFarmTutorial == true ? 0 : 1) * 100000000000000;
        _llOption += (MonoSingleton<Global>.Inst.Option._bFinishingNoticeForBooking == true ? 1 : 0) * 100000000;
        _llOption += (MonoSingleton<Global>.Inst.Option._bNoticeWhenCarrotIsDone == true ? 1 : 0) * 10000000;
        _llOption += (MonoSingleton<Global>.Inst.Option._bEventNotification == true ? 1 : 0) * 1000000;

        // Adds the position of the current language in knownLanguages at the 100000 place. If no
        // language matches, nothing is added, which reads the same as index 0.
        for (int i = 0, nCount = Localization.knownLanguages.Length; i < nCount; ++i)
        {
            if (Localization.knownLanguages[i] == Localization.language)
            {
                _llOption += i * 100000L;
                break;
            }
        }

        _llOption += (MonoSingleton<Global>.Inst.Option._bSoundBGM == true ? 1 : 0) * 10000;
        _llOption += (MonoSingleton<Global>.Inst.Option._bSoundEffect == true ? 1 : 0) * 1000;
        _llOption += (MonoSingleton<Global>.Inst.Option._bShowChatBalloon == true ? 1 : 0) * 100;
        _llOption += (MonoSingleton<Global>.Inst.Option._bSoundComment == true ? 1 : 0) * 10;

        // The same packed value goes both to the server request and to GlobalData.
        MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_Update_UserOption_Req(_llOption);
        Singleton<GlobalData>.Inst.SetOption(_llOption);

    }

    /// <summary>
    /// Writes straight to PlayerPrefs; the fields are not updated and nothing is sent.
    /// </summary>
    public void SetInt(string strKey, int nValue)
    {
        PlayerPrefs.SetInt(strKey, nValue);
    }

    /// <summary>
    /// Uses the same 1/0 encoding as SetOption, so GetOption can read keys written here.
    /// </summary>
    public void SetBool(string strKey, bool bValue)
    {
        int nValue = (bValue == true) ? 1 : 0;
        PlayerPrefs.SetInt(strKey, nValue);
    }
}
