/*
 * Sends the text of an NGUI input field as a chat message when OnSubmit is called. Public chat
 * goes out as a normal chat request. For users whose class is non-zero, it goes out as a channel
 * notice when the text contains a notice command. One-to-one chat goes to the user held in
 * _llCurOneToOneChatUser. After sending, the field is cleared and kept focused.
 */
using UnityEngine;

/// <summary>
/// Attach it to the chat text input field.
/// </summary>

[AddComponentMenu("NGUI/Examples/RCSIMChat Input")]
[RequireComponent(typeof(UIInput))]
public class RCSIMChatInput : MonoBehaviour
{
    public UITextList textList;
    public bool fillWithDummyData = false;

    UIInput mInput;
    public UILabel _labelInput;

    //채팅 타입
    // 0이면 공개 채팅
    // 1이면 1:1 채팅
    public int mChatType;

    //1:1 채팅이 수행되는 상대방의 uid, 채팅 윈도윙 오픈시에만 사용
    public long _llCurOneToOneChatUser;

    //---------------------------------------------------------------------------------------------------
    void Start()
    {
        mInput = GetComponent<UIInput>();
        if (fillWithDummyData && textList != null)
        {
        }
    }

    //---------------------------------------------------------------------------------------------------
    public void OnSubmit()
    {
        // textList must be assigned for anything to be submitted; while it is null, the typed text
        // stays in the field and nothing is sent.
        if (textList != null)
        {
            string text = NGUIText.StripSymbols(mInput.text);
            // Text that is empty after symbols are stripped sends nothing and leaves the field
            // untouched.
            if (!string.IsNullOrEmpty(text))
            {
                //공개 채팅일 경우
                if (mChatType == 0)
                {
                    // 관리자 일경우
                    if (Singleton<GlobalData>.Inst._myInfo.UserDetailInfo.nUserClass != 0 )
                    {
                        if (text.IndexOf("/noticeall ") != -1)
                        {
                            // The prefix is 11 characters long, so "/noticeall hello" is sent as
                            // "hello", with 1 as the first argument.
                            int nIdx = ("/noticeall ").ToString().Length;
                            text = text.Substring(nIdx);

                            MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_ChatChannel_Notice_Req(1, text);
                        }

                        //공지글 일때
                        else if (text.IndexOf("/notice ") != -1)
                        {
                            // This prefix is 8 characters long, so "/notice hi" is sent as "hi",
                            // with 0 as the first argument.
                            int nIdx = ("/notice ").ToString().Length;
                            text = text.Substring(nIdx);

                            MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_ChatChannel_Notice_Req(0, text);
                        }

                        else
                        {
                            MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_Chat_Req(text);
                        }
                    }

                    else
                    {
                        MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_Chat_Req(text);
                    }
                }
                else if (mChatType == 1)
                {
                    //1:1 대화
                    MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_PrivateChat_Msg_Req(_llCurOneToOneChatUser, text);
                }

                // This runs for every chat type, including values other than 0 and 1 that send
                // nothing; keeping isSelected true leaves the field focused for the next message.
                mInput.value = string.Empty;
                mInput.isSelected = true;
            }
        }
    }
}
