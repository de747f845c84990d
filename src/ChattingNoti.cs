/*
 * Turns one incoming chat message into a single NGUI rich-text line on _labelMsg, then replays the
 * message's scale tweens. The public entry branches on nChatType: 0 normal, 1 whisper, 2 server
 * notice, 3 operator and 4 system, and the string overload wraps plain text as type 3. Each branch
 * builds the line from an emoticon prefix, a font-color open tag, the body,
 * Defines.CHAT_COLOR_CLOSE and trailing padding spaces. It indexes the Defines tables by that
 * branch's color type. The whole display is gated by the global chat-balloon option, which is
 * checked again on every call.
 */
using UnityEngine;

// 채팅 노티
public class ChattingNoti : MonoBehaviour
{
    /// <summary>
    /// Outer notification object. Here only HideChattingNoti touches it, switching it off together
    /// with this component's own object.
    /// </summary>
    [SerializeField]
    private GameObject	_goChattingNoti = null;
    [SerializeField]
    protected GameObject _goChatMsg;
    [SerializeField]
    protected UILabel _labelMsg;

    public GameObject GetChatMsgObject()
    {
        return _goChatMsg;
    }

    // 채팅 내역 표시
    public void ShowChattingNoti(HorseRace_ChatMsgInfo chatMsgInfo)
    {
        // 채팅 노티 옵션 체크
        gameObject.SetActive(MonoSingleton<Global>.Inst.Option._bShowChatBalloon);
        // When the balloon option is off, the object has just been deactivated and the label keeps
        // its previous text.
        if (!MonoSingleton<Global>.Inst.Option._bShowChatBalloon)
            return;

        // Padding added after the color close tag in every branch. The BahasaMalaysia language
        // gets a longer run of spaces.
        string strSpace = "              ";
        if (Localization.language == "BahasaMalaysia")
        {
            strSpace = "                   ";
        }

        string strT = string.Empty;
        string strResult = string.Empty;
        // 일반 채팅
        if (chatMsgInfo.nChatType == 0)
        {
            // 기본 타입
            int colorType = 0;
            // The emoticon table index is the per-color offset from Defines._nEmoticonIdx shifted
            // by 10. Every branch uses this formula with its own color type.
            int nEmoticonIdx = 10 + Defines._nEmoticonIdx[colorType];
            // A fixed block of spaces is appended for each emoticon counted in the message text,
            // so two emoticons add two blocks after strSpace.
            int nEmojiCount = MonoSingleton<Global>.Inst.GetEmoticonCount(chatMsgInfo.strChatMsg);
            System.Text.StringBuilder sbEmoji = new System.Text.StringBuilder();
            sbEmoji.Append("");
            for (int i = 0; i < nEmojiCount; i++)
            {
                sbEmoji.Append("           ");
            }
            
            // An nClubK of 0 means no club mark. Any other value n selects Defines.strEmoticon[n -
            // 1], so nClubK 3 uses entry 2.
            if (chatMsgInfo.nClubK == 0) // 일반 채팅
            {
                strResult = string.Format("{0}{1}{2}{3} : {4}" + Defines.CHAT_COLOR_CLOSE + "{5}{6}",
                                            Defines.strEmoticon[nEmoticonIdx],
                                            Defines._strFontColor[colorType],
                                            chatMsgInfo.strNickName,
                                            strT,
                                            chatMsgInfo.strChatMsg,
                                            strSpace,
                                            sbEmoji.ToString() );
            }
            else // 클럽
            {
                int nClubKIdx = 0 + (chatMsgInfo.nClubK - 1);
                // Unlike the plain format, this one has a club emoticon slot {3} right after the
                // nickname and two spaces before the colon.
                strResult = string.Format("{0}{1}{2}{3}{4}  : {5}" + Defines.CHAT_COLOR_CLOSE + "{6}{7}",
                                            Defines.strEmoticon[nEmoticonIdx],
                                            Defines._strFontColor[colorType],
                                            chatMsgInfo.strNickName,
                                            Defines.strEmoticon[nClubKIdx],
                                            strT,
                                            chatMsgInfo.strChatMsg,
                                            strSpace,
                                            sbEmoji.ToString());
            }
        }
        // 귓말 채팅
        else if (chatMsgInfo.nChatType == 1)
        {
            // 상대방 <-> 나 채팅 구분
            int colorType = 1;
            int nEmoticonIdx = 10 + Defines._nEmoticonIdx[colorType];
            if (chatMsgInfo.nClubK == 0)
            {
                if (chatMsgInfo.strNickName == Singleton<GlobalData>.Inst.GetMyNickname())
                {
                    string strMsg = string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("Chat_WhisperMsg01"), MonoSingleton<SendPacketProcessing>.Inst._strWhipserReqNick);
                    strResult = string.Format("{0} {1}{2} : {3}" + Defines.CHAT_COLOR_CLOSE + "{4}",
                                            Defines.strEmoticon[nEmoticonIdx],
                                            Defines._strFontColor[colorType],
                                            strMsg,
                                            chatMsgInfo.strChatMsg,
                                            strSpace);
                }
                else
                {
                    string strMsg = string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("Chat_WhisperMsg02"), chatMsgInfo.strNickName);
                    strResult = string.Format("{0} {1}{2} : {3}" + Defines.CHAT_COLOR_CLOSE + "{4}",
                                            Defines.strEmoticon[nEmoticonIdx],
                                            Defines._strFontColor[colorType],
                                            strMsg,
                                            chatMsgInfo.strChatMsg,
                                            strSpace);
                }
            }
            else
            {
                if (chatMsgInfo.strNickName == Singleton<GlobalData>.Inst.GetMyNickname())
                {
                    int nClubKIdx = 0 + (chatMsgInfo.nClubK - 1);
                    // In the club variants the club emoticon is appended directly to the name that
                    // goes into the localized template.
                    string strMsg = string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("Chat_WhisperMsg01"), MonoSingleton<SendPacketProcessing>.Inst._strWhipserReqNick + Defines.strEmoticon[nClubKIdx]);
                    strResult = string.Format("{0} {1}{2} : {3}" + Defines.CHAT_COLOR_CLOSE + "{4}",
                                            Defines.strEmoticon[nEmoticonIdx],
                                            Defines._strFontColor[colorType],
                                            strMsg,
                                            chatMsgInfo.strChatMsg,
                                            strSpace);
                }
                else
                {
                    int nClubKIdx = 0 + (chatMsgInfo.nClubK - 1);
                    string strMsg = string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("Chat_WhisperMsg02"), chatMsgInfo.strNickName + Defines.strEmoticon[nClubKIdx]);
                    strResult = string.Format("{0} {1}{2} : {3}" + Defines.CHAT_COLOR_CLOSE + "{4}",
                                            Defines.strEmoticon[nEmoticonIdx],
                                            Defines._strFontColor[colorType],
                                            strMsg,
                                            chatMsgInfo.strChatMsg,
                                            strSpace);
                }
            }
        }
        // 서버 공지 채팅
        else if (chatMsgInfo.nChatType == 2)
        {
            // 공지 채팅 보낸 사람 구분
            int colorType = 2;
            int nEmoticonIdx = 10 + Defines._nEmoticonIdx[colorType];

            strT = MonoSingleton<Global>.Inst.GetLocalizationValue("Chat_AnnounceMsg");
            if (chatMsgInfo.nClubK == 0)
            {
                // Notice lines put the sender nickname into the Chat_AnnounceMsg template, and the
                // club variant appends the club emoticon to that name.
                string strMsg = string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("Chat_AnnounceMsg"), chatMsgInfo.strNickName);
                strResult = string.Format("{0}{1}{2} : {3}" + Defines.CHAT_COLOR_CLOSE + "{4}",
                                        Defines.strEmoticon[nEmoticonIdx],
                                        Defines._strFontColor[colorType],
                                        strMsg,
                                        chatMsgInfo.strChatMsg,
                                        strSpace);
            }
            else
            {
                int nClubKIdx = 0 + (chatMsgInfo.nClubK - 1);
                string strMsg = string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("Chat_AnnounceMsg"), chatMsgInfo.strNickName + Defines.strEmoticon[nClubKIdx]);
                strResult = string.Format("{0}{1}{2} : {3}" + Defines.CHAT_COLOR_CLOSE + "{4}",
                                        Defines.strEmoticon[nEmoticonIdx],
                                        Defines._strFontColor[colorType],
                                        strMsg,
                                        chatMsgInfo.strChatMsg,
                                        strSpace);
            }
        }
        // 운영자 채팅
        else if (chatMsgInfo.nChatType == 3)
        {
            // 기본 타입
            int colorType = 3;
            int nEmoticonIdx = 10 + Defines._nEmoticonIdx[colorType];

            // Operator lines carry no nickname, only the emoticon, color tag, message text and
            // padding.
            strResult = string.Format("{0} {1}{2}" + Defines.CHAT_COLOR_CLOSE + "{3}",
                                        Defines.strEmoticon[nEmoticonIdx],
                                        Defines._strFontColor[colorType],
                                        chatMsgInfo.strChatMsg,
                                        strSpace);
        }
        // 시스템 채팅
        else if (chatMsgInfo.nChatType == 4)
        {
            // System messages are pipe-separated. Field 0 is an integer message index that also
            // keys the localized event template, and the remaining fields fill its placeholders.
            // For example, "34|x|1" formats template 34 with "x" and the localized Win bet type.
            string[] strWordSplit = chatMsgInfo.strChatMsg.Split('|');
            int nMsgIdx = 0;
            int nParseUp = 0;
            // If the first field is not numeric, a warning is logged and the method returns before
            // the label is written, even though the object is already active.
            if (int.TryParse(strWordSplit[0], out nParseUp))
            {
                nMsgIdx = int.Parse(strWordSplit[0]);
            }
            else
            {
                Debug.LogWarning("nMsgIdx is null!!");
                return;
            }

            Defines.CHAT_SHOWTYPE colorType = Defines.CHAT_SHOWTYPE.TYPE_NOTICENORMAL;
            // The default color is TYPE_NOTICENORMAL. An index listed in
            // Defines._nHightlightMsgIdx switches it to TYPE_NOTICEHIGHLIGHT, and indices 39/40 or
            // 41/42 then override either one with the club color types.
            for (int i = 0; i < Defines._nHightlightMsgIdx.Length; ++i)
            {
                if (nMsgIdx == Defines._nHightlightMsgIdx[i])
                {
                    colorType = Defines.CHAT_SHOWTYPE.TYPE_NOTICEHIGHLIGHT;
                    break;
                }
            }
            if (nMsgIdx == 39 || nMsgIdx == 40)
            {
                colorType = Defines.CHAT_SHOWTYPE.TYPE_CLUBKNORMAL;
            }
            else if (nMsgIdx == 41 || nMsgIdx == 42)
            {
                colorType = Defines.CHAT_SHOWTYPE.TYPE_CLUBKHIGHLIGHT;
            }
            else if (nMsgIdx == 37)
            {
                // The turbo name list in field 2 is rewritten when the message has field 2.
                if (strWordSplit.Length >= 3)
                {
                    string[] strTurboNameList = strWordSplit[2].Split(',');

                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    for (int i = 0; i < strTurboNameList.Length; i++)
                    {
                        sb.Append(MonoSingleton<Global>.Inst.GetLocalizationDataName(strTurboNameList[i]));
                        if (i != strTurboNameList.Length - 1)
                        {
                            sb.Append(", ");
                        }
                    }
                    strWordSplit[2] = sb.ToString();
                }
            }
            // 베팅 종류
            else if (nMsgIdx == 34 || nMsgIdx == 35 || nMsgIdx == 36)
            {
                // Field 2 holds a bet-type code from "1" to "5", which is replaced by its
                // localized name. Any other code passes through unchanged.
                if (strWordSplit[2] == "1")
                {
                    strWordSplit[2] = MonoSingleton<Global>.Inst.GetLocalizationValue("BookBetting_BetType_Win");
                }
                else if (strWordSplit[2] == "2")
                {
                    strWordSplit[2] = MonoSingleton<Global>.Inst.GetLocalizationValue("BookBetting_BetType_Show");
                }
                else if (strWordSplit[2] == "3")
                {
                    strWordSplit[2] = MonoSingleton<Global>.Inst.GetLocalizationValue("BookBetting_BetType_Quinella");
                }
                else if (strWordSplit[2] == "4")
                {
                    strWordSplit[2] = MonoSingleton<Global>.Inst.GetLocalizationValue("BookBetting_BetType_Exotic_OE");
                }
                else if (strWordSplit[2] == "5")
                {
                    strWordSplit[2] = MonoSingleton<Global>.Inst.GetLocalizationValue("BookBetting_BetType_Exotic_HL");
                }
            }
            // 상품 구매
            else if (nMsgIdx == 28)
            {
                // Message 28 must have exactly four fields. Any other count returns without
                // updating the label.
                if (strWordSplit.Length != 4)
                {
                    return;
                }

                long nCashAmount = 0;
                // Field 3 is reformatted with group separators when it parses as a long, so
                // 1234567 becomes 1,234,567 under a comma-grouping culture. Otherwise it is left
                // as sent.
                if (long.TryParse(strWordSplit[3], out nCashAmount))
                {
                    strWordSplit[3] = string.Format("{0:#,##0}", nCashAmount);
                }
            }

            // Fields after the first become format arguments, and one to five fields are handled.
            // With more fields, strResult stays empty.
            if (strWordSplit.Length == 1)
            {
                strResult = MonoSingleton<Global>.Inst.GetLocalizationEventName(strWordSplit[0]);
            }
            if (strWordSplit.Length == 2)
            {
                strResult = string.Format(MonoSingleton<Global>.Inst.GetLocalizationEventName(strWordSplit[0]), strWordSplit[1]);
            }
            else if (strWordSplit.Length == 3)
            {
                strResult = string.Format(MonoSingleton<Global>.Inst.GetLocalizationEventName(strWordSplit[0]), strWordSplit[1], strWordSplit[2]);
            }
            else if (strWordSplit.Length == 4)
            {
                strResult = string.Format(MonoSingleton<Global>.Inst.GetLocalizationEventName(strWordSplit[0]), strWordSplit[1], strWordSplit[2], strWordSplit[3]);
            }
            else if (strWordSplit.Length == 5)
            {
                strResult = string.Format(MonoSingleton<Global>.Inst.GetLocalizationEventName(strWordSplit[0]), strWordSplit[1], strWordSplit[2], strWordSplit[3], strWordSplit[4]);
            }

            // 시스템 채팅은 [Club1] 과 같은 전체 채팅 클럽 표시 태그를 써선 안된다고 함.
            // 대체하기 위해 [Club1]의 인덱스를 수정함.
            if (strResult.Contains("[Club"))
            {
                // Only the first [ClubN] tag is replaced. N is read between "[Club" and the next
                // "]", so "A[Club2]B" gives front "A", end "B" and index 2.
                int nStartIdx = strResult.IndexOf("[Club");
                int nEndIdx = strResult.IndexOf("]", nStartIdx);
                string strIdx = strResult.Substring(nStartIdx + 5, nEndIdx - (nStartIdx + 5));
                string strFront = strResult.Substring(0, nStartIdx);
                string strEnd = strResult.Substring(nEndIdx + 1, strResult.Length - (nEndIdx + 1));
                int nParseDown = 0;
                int nClubKListIdx = 0;
                // If N is not numeric, a warning is logged and the method returns without updating
                // the label.
                if (int.TryParse(strIdx, out nParseDown))
                {
                    nClubKListIdx = int.Parse(strIdx);
                }
                else
                {
                    Debug.LogWarning("nMsgIdx is null!!");
                    return;
                }

                //0은 기본 채팅창의 ClubK;
                if (nClubKListIdx == 0)
                {
                    // (int)colorType indexes _nEmoticonIdx and _strFontColor directly, so the
                    // CHAT_SHOWTYPE values must line up with those tables' positions.
                    int nEmoticonIdx = 10 + Defines._nEmoticonIdx[(int)colorType];
                    strResult = string.Format("{0} {1}{2}{3}" + Defines.CHAT_COLOR_CLOSE + "{4}",
                                                Defines.strEmoticon[nEmoticonIdx],
                                                Defines._strFontColor[(int)colorType],
                                                strFront,
                                                strEnd,
                                                strSpace
                                            );
                }
                else
                {
                    // An N above 0 puts Defines.strEmoticon[N - 1] where the tag was, while an N
                    // of 0 simply removes the tag.
                    int nClubKIdx = 0 + (nClubKListIdx - 1);
                    int nEmoticonIdx = 10 + Defines._nEmoticonIdx[(int)colorType];
                    strResult = string.Format("{0} {1}{2}{3}{4}" + Defines.CHAT_COLOR_CLOSE + "{5}",
                                                Defines.strEmoticon[nEmoticonIdx],
                                                Defines._strFontColor[(int)colorType],
                                                strFront,
                                                Defines.strEmoticon[nClubKIdx],
                                                strEnd,
                                                strSpace
                                            );
                }
            }
            else
            {
                int nEmoticonIdx = 10 + Defines._nEmoticonIdx[(int)colorType];
                strResult = string.Format("{0} {1}{2}" + Defines.CHAT_COLOR_CLOSE + "{3}",
                                            Defines.strEmoticon[nEmoticonIdx],
                                            Defines._strFontColor[(int)colorType],
                                            strResult,
                                            strSpace
                                        );
            }
        }
        // If nChatType is outside 0 to 4, strResult is still empty and the label is cleared.
        _labelMsg.text = strResult;

        // 같은 알림내역이 올때 스케일이 변하지 않으면 애니매이션이 플레이 되지 않음
        if (_goChatMsg.transform.localScale.y != 0.0f)
        {
            _goChatMsg.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            var tsi = _goChatMsg.GetComponents<TweenScale>();
            for (int a = 0; a < tsi.Length; a++)
            {
                if (tsi[a].to.y == 0.0f)
                {
                    tsi[a].ResetToBeginning();
                    tsi[a].enabled = true;
                }
            }
        }
        else
        {
            // A collapsed message restarts every TweenScale on it from its beginning.
            var tsi = _goChatMsg.gameObject.GetComponents<TweenScale>();
            for (int a = 0; a < tsi.Length; a++)
            {
                tsi[a].ResetToBeginning();
                tsi[a].enabled = true;
            }
        }
    }

    // 채팅 내역 표시
    public void ShowChattingNoti(string strMsg)
    {
        // Plain text is wrapped as an operator (type 3) message with default fields, so it gets no
        // nickname or club mark.
        HorseRace_ChatMsgInfo tempChatMsgInfo = new HorseRace_ChatMsgInfo();
        tempChatMsgInfo.nChatType = 3;
        tempChatMsgInfo.strChatMsg = strMsg;
        ShowChattingNoti(tempChatMsgInfo);
    }

    // 채팅 알림 숨김
    public void HideChattingNoti()
    {
        // This deactivates both objects, but ShowChattingNoti reactivates only this component's
        // object.
        _goChattingNoti.SetActive(false);
        gameObject.SetActive(false);
    }
}
