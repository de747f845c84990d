/*
 * Renders one chat line from a CHATMSG_DATA record into NGUI labels. SetData branches on nChatType
 * from 0 to 4. Each branch builds a string from a colour tag in Defines._strFontColor, optional
 * emoticons from Defines.strEmoticon, the text, and a closing "[-]" that ends the colour. Type 4
 * notices arrive as pipe-separated fields that are localized and formatted. Only type 0 shows the
 * level label; the other types show _labelContent instead. GetLineCount derives the number of
 * lines from the rendered label's height.
 */
using UnityEngine;

public class ChatContent : MonoBehaviour {

    [SerializeField]
    private UISprite _spriteBG;
    [SerializeField]
    private UILabel _label;
    [SerializeField]
    private UILabel _labelLevel;
    [SerializeField]
    private UILabel _labelContent;


    public int GetLineCount()
    {
        // Integer division: a label 72 pixels high with font size 24 gives 3; a partial line is
        // dropped.
        return _label.height / _label.fontSize;
    }

    public void Clear()
    {
        _label.text = string.Empty;
    }

    public void SetData( object data )
    {
        // The cast throws InvalidCastException if data is not a CHATMSG_DATA.
        CHATMSG_DATA chatMsgData = (CHATMSG_DATA)data;

        HorseRace_ChatMsgInfo chatMsgInfo = chatMsgData.chatMsgInfo;

        string szChatMsg = string.Empty;
        string szLocalizMsg = string.Empty;
        bool bLevelLabelVisible = false;

        // Nickname and message text are escaped so that brackets typed by users are not read as
        // NGUI colour or markup tags.
        string szNickName = NGUIText.EscapeSymbols( chatMsgInfo.strNickName );
        string szUserMsg = NGUIText.EscapeSymbols( chatMsgInfo.strChatMsg );
        
        // 일반채팅
        if( chatMsgInfo.nChatType == 0 )
        {
            int nColorIdx = 0;
            // nClubK 0 means no club emblem. Nonzero values are 1-based indices into strEmoticon,
            // so nClubK 3 inserts strEmoticon[2] after the name.
            if (chatMsgInfo.nClubK == 0)
            {
                // szChatMsg is still empty at this point, so placeholder {2} adds nothing.
                szLocalizMsg = string.Format( "{0}{1}{2} : {3}[-]" , Defines._strFontColor [ nColorIdx ] , szNickName , szChatMsg , szUserMsg );
            }
            else
            {
                int nEmoticonIdx = 0 + chatMsgInfo.nClubK - 1;
                szLocalizMsg = string.Format("{0}{1}{2}{3}  : {4}[-]", Defines._strFontColor[nColorIdx],
                    szNickName, Defines.strEmoticon[nEmoticonIdx], szChatMsg, szUserMsg);
            }

            bLevelLabelVisible = true;
        }
        // 귓속말
        else if( chatMsgInfo.nChatType == 1)
        {
            int nColorIdx = 1;
            if (chatMsgInfo.nClubK == 0)
            {
                // When the sender is the local player, the text uses Chat_WhisperMsg01 filled with
                // _whisperID. Otherwise it uses Chat_WhisperMsg02 filled with the sender's
                // nickname.
                if (chatMsgInfo.strNickName == Singleton<GlobalData>.Inst.GetMyNickname())
                {
                    string szWhisper = string.Format(Global.Inst.GetLocalizationValue("Chat_WhisperMsg01"), NGUIText.EscapeSymbols(chatMsgData._whisperID));
                    szLocalizMsg = string.Format("{0}{1} : {2}[-]", Defines._strFontColor[nColorIdx], szWhisper , szUserMsg);
                }
                else
                {

                    string szWhisper = string.Format(Global.Inst.GetLocalizationValue("Chat_WhisperMsg02"), szNickName);
                    szLocalizMsg = string.Format("{0}{1} : {2}[-]", Defines._strFontColor[nColorIdx], szWhisper, szUserMsg);
                }
            }
            else
            {
                if (chatMsgInfo.strNickName == Singleton<GlobalData>.Inst.GetMyNickname())
                {
                    int nEmoticonIdx = 0 + chatMsgInfo.nClubK - 1;
                    // The club emoticon is appended to the name before the name goes into the
                    // localized template, so it sits wherever the template places the name.
                    string szWhisper = string.Format(Global.Inst.GetLocalizationValue("Chat_WhisperMsg01"), NGUIText.EscapeSymbols(chatMsgData._whisperID) + Defines.strEmoticon[nEmoticonIdx]);
                    szLocalizMsg = string.Format("{0}{1} : {2}[-]", Defines._strFontColor[nColorIdx], szWhisper, szUserMsg);
                }
                else
                {
                    int nEmoticonIdx = 0 + chatMsgInfo.nClubK - 1;
                    string szWhisper = string.Format(Global.Inst.GetLocalizationValue("Chat_WhisperMsg02"), szNickName + Defines.strEmoticon[nEmoticonIdx]);
                    szLocalizMsg = string.Format("{0}{1} : {2}[-]", Defines._strFontColor[nColorIdx], szWhisper, szUserMsg);
                }
            }
        }
        // 공지사항(유저)
        else if( chatMsgInfo.nChatType == 2 )
        {
            int nColorIdx = 2;
            // Notice icons start at offset 10 in strEmoticon and are picked through _nEmoticonIdx
            // by colour index. If _nEmoticonIdx[2] were 1, the icon would be strEmoticon[11].
            int nEmoticonIdx = 10 + Defines._nEmoticonIdx[nColorIdx];
            szChatMsg = Global.Inst.GetLocalizationValue("Chat_AnnounceMsg");
            if (chatMsgInfo.nClubK == 0)
            {
                string szFormat = string.Format(Global.Inst.GetLocalizationValue("Chat_AnnounceMsg"), szNickName);
                szLocalizMsg = string.Format("{0}{1}{2} : {3}[-]", Defines.strEmoticon[nEmoticonIdx], Defines._strFontColor[nColorIdx], szFormat, szUserMsg);
            }
            else
            {
                int nClubEmoticonIdx = 0 + chatMsgInfo.nClubK - 1;
                string szFormat = string.Format(Global.Inst.GetLocalizationValue("Chat_AnnounceMsg"), szNickName + Defines.strEmoticon[nClubEmoticonIdx]);                
                szLocalizMsg = string.Format("{0}{1}{2} : {3}[-]", Defines.strEmoticon[nEmoticonIdx], Defines._strFontColor[nColorIdx], szFormat, szUserMsg);
            }
        }
        // 공지사항(운영자)
        else if (chatMsgInfo.nChatType == 3)
        {
            int nColorIdx = 3;
            int nEmoticonIdx = 10 + Defines._nEmoticonIdx[nColorIdx];
            // Operator notices have no sender name; the line is just the icon, the colour tag and
            // the message text.
            szLocalizMsg = string.Format("{0} {1}{2}[-]", Defines.strEmoticon[nEmoticonIdx], Defines._strFontColor[nColorIdx], chatMsgInfo.strChatMsg);
        }
        // SP서버 공지사항
        else if( chatMsgInfo.nChatType == 4 )
        {
            // A type 4 message has the form "key|arg1|arg2…". The key is a numeric message index
            // or "51_AppendMsg". The remaining fields fill the {0}, {1}… placeholders of the
            // localized event template named by the key.
            string[] strChatMsg = chatMsgInfo.strChatMsg.Split('|');
            int nMsgIdx = 0;
            if (int.TryParse(strChatMsg[0], out nMsgIdx) == true)
            {
                nMsgIdx = int.Parse(strChatMsg[0]);
            }
            else if( strChatMsg[0] == "51_AppendMsg" )
            {
                // For this key nMsgIdx stays 0, so it follows the normal-notice path below.
                szLocalizMsg = Global.Inst.GetLocalizationEventName("51_AppendMsg");
            }
            else
            {
                // Any other non-numeric key returns before the labels are written, so they keep
                // their previous text.
                Debug.LogWarning("nMsgIdx is null!!");
                return;
            }

            // The show type picks both the colour and the icon later through (int)eChatShowType,
            // so the enum's values double as indices into _strFontColor and _nEmoticonIdx.
            Defines.CHAT_SHOWTYPE eChatShowType = Defines.CHAT_SHOWTYPE.TYPE_NOTICENORMAL;
            for (int i = 0; i < Defines._nHightlightMsgIdx.Length; ++i)
            {
                if (nMsgIdx == Defines._nHightlightMsgIdx[i])
                {
                    eChatShowType = Defines.CHAT_SHOWTYPE.TYPE_NOTICEHIGHLIGHT;
                    break;
                }
            }

            // These checks run after the highlight loop, so club message indices override a
            // highlight match.
            if (nMsgIdx == 39 || nMsgIdx == 40)
            {
                eChatShowType = Defines.CHAT_SHOWTYPE.TYPE_CLUBKNORMAL;
            }
            else if (nMsgIdx == 41 || nMsgIdx == 42)
            {
                eChatShowType = Defines.CHAT_SHOWTYPE.TYPE_CLUBKHIGHLIGHT;
            }
            else if (nMsgIdx == 37)
            {
                // For message 37, the third field holds comma-separated data keys. Each key is
                // replaced by its localized name and the names are rejoined with ", ", so "a,b"
                // becomes "NameA, NameB".
                if (strChatMsg.Length >= 3)
                {
                    string[] strArr = strChatMsg[2].Split(',');
                    System.Text.StringBuilder sbBuilder = new System.Text.StringBuilder();
                    for (int i = 0; i < strArr.Length; ++i)
                    {
                        sbBuilder.Append(Global.Inst.GetLocalizationDataName(strArr[i]));
                        if (i != strArr.Length - 1)
                        {
                            sbBuilder.Append(", ");
                        }
                    }

                    strChatMsg[2] = sbBuilder.ToString();
                }
            }
            else if (nMsgIdx == 34 || nMsgIdx == 35 || nMsgIdx == 36)
            {
                // For messages 34 to 36, the third field is a bet-type code from 1 to 5, which is
                // swapped for its localized name; other codes pass through unchanged. These
                // indices expect at least three fields.
                if (strChatMsg[2] == "1")
                {
                    strChatMsg[2] = Global.Inst.GetLocalizationValue("BookBetting_BetType_Win");
                }
                else if (strChatMsg[2] == "2")
                {
                    strChatMsg[2] = Global.Inst.GetLocalizationValue("BookBetting_BetType_Show");
                }
                else if (strChatMsg[2] == "3")
                {
                    strChatMsg[2] = Global.Inst.GetLocalizationValue("BookBetting_BetType_Quinella");
                }
                else if (strChatMsg[2] == "4")
                {
                    strChatMsg[2] = Global.Inst.GetLocalizationValue("BookBetting_BetType_Exotic_OE");
                }
                else if (strChatMsg[2] == "5")
                {
                    strChatMsg[2] = Global.Inst.GetLocalizationValue("BookBetting_BetType_Exotic_HL");
                }
            }
            else if (nMsgIdx == 28)
            {
                // Message 28 must have exactly four fields, or it is dropped and the labels keep
                // their previous text.
                if (strChatMsg.Length != 4)
                {
                    return;
                }

                long lWinningMoney = 0;
                // The amount is regrouped only if it parses as a long, so "1500000" becomes
                // "1,500,000".
                if (long.TryParse(strChatMsg[3], out lWinningMoney))
                {
                    strChatMsg[3] = string.Format("{0:#,##0}", lWinningMoney);
                }
            }

            // The field count decides how many arguments fill the template. With six or more
            // fields, szLocalizMsg keeps its earlier value: empty, or the 51_AppendMsg text.
            if (strChatMsg.Length == 1)
            {
                szLocalizMsg = Global.Inst.GetLocalizationEventName(strChatMsg[0]);
            }
            if (strChatMsg.Length == 2)
            {
                szLocalizMsg = string.Format(Global.Inst.GetLocalizationEventName(strChatMsg[0]), strChatMsg[1]);
            }
            else if (strChatMsg.Length == 3)
            {
                szLocalizMsg = string.Format(Global.Inst.GetLocalizationEventName(strChatMsg[0]), strChatMsg[1], strChatMsg[2]);
            }
            else if (strChatMsg.Length == 4)
            {
                szLocalizMsg = string.Format(Global.Inst.GetLocalizationEventName(strChatMsg[0]), strChatMsg[1], strChatMsg[2], strChatMsg[3]);
            }
            else if (strChatMsg.Length == 5)
            {
                szLocalizMsg = string.Format(Global.Inst.GetLocalizationEventName(strChatMsg[0]), strChatMsg[1], strChatMsg[2], strChatMsg[3], strChatMsg[4]);
            }

            // 클럽 이모티콘 처리
            if (szLocalizMsg.Contains("[Club"))
            {
                int nKeyIndex = szLocalizMsg.IndexOf("[Club");
                int nKeyIndex2 = szLocalizMsg.IndexOf("]", nKeyIndex);
                // Adding 5 skips the five characters of "[Club" to reach the digits.
                string szEmoticonIdx     = szLocalizMsg.Substring(nKeyIndex + 5, nKeyIndex2 - (nKeyIndex + 5));

                string szLocalizMsgFront = szLocalizMsg.Substring(0, nKeyIndex);
                string szLocalizMsgBack  = szLocalizMsg.Substring(nKeyIndex2 + 1, szLocalizMsg.Length - (nKeyIndex2 + 1));

                int nClubIdx = 0;
                int nClubEmoticonIdx = 0;
                if (int.TryParse(szEmoticonIdx, out nClubIdx) == true)
                {
                    nClubEmoticonIdx = int.Parse(szEmoticonIdx);
                }
                else
                {
                    Debug.LogWarning("nMsgIdx is null!!");
                    return;
                }

                // An index of 0 means no emblem: the marker is removed and nothing takes its
                // place.
                if (nClubEmoticonIdx == 0)
                {
                    int nEmoticonIdx = 10 + Defines._nEmoticonIdx[(int)eChatShowType];
                    szLocalizMsg = string.Format("{0} {1}{2}{3}[-]", Defines.strEmoticon[nEmoticonIdx] , Defines._strFontColor[(int)eChatShowType], szLocalizMsgFront, szLocalizMsgBack);
                }
                else
                {
                    // A nonzero index is 1-based like nClubK, so [Club2] puts strEmoticon[1] where
                    // the marker was.
                    int nEmoticonIdx = 0 + nClubEmoticonIdx - 1;
                    int nEmoticonIdx2 = 10 + Defines._nEmoticonIdx[(int)eChatShowType];
                    szLocalizMsg = string.Format("{0} {1}{2}{3}{4}[-]", Defines.strEmoticon[nEmoticonIdx2], Defines._strFontColor[(int)eChatShowType], szLocalizMsgFront, Defines.strEmoticon[nEmoticonIdx], szLocalizMsgBack);
                }
            }
            else
            {
                // Without a marker, the whole text is wrapped in the show type's icon and colour.
                int nEmoticonIdx = 10 + Defines._nEmoticonIdx[(int)eChatShowType];
                szLocalizMsg = string.Format("{0} {1}{2}[-]", Defines.strEmoticon[nEmoticonIdx], Defines._strFontColor[(int)eChatShowType], szLocalizMsg);
            }
        }

        _labelLevel.gameObject.SetActive(bLevelLabelVisible);
        _labelContent.gameObject.SetActive(!bLevelLabelVisible);
        // _label always receives the text, including for type 0, and GetLineCount measures that
        // label.
        _label.text = szLocalizMsg;

        _labelContent.text = szLocalizMsg;
        _labelLevel.text = string.Format("[Lv.{0}]" , chatMsgInfo.nLevel);
    }
}
