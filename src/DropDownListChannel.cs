/*
 * Fills the chat-channel drop-down with one slot per chat category from GlobalData, and turns a
 * slot click into a channel-change request. The slots are refreshed on enable and again whenever
 * the ChangeChatChannel update fires while the list is enabled.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public class DropDownListChannel : MonoBehaviour
{
    [SerializeField]
    private PopupListChannel _popupListChannel = null;
    [SerializeField]
    private GameObject[] _goChannelItem = null;
    [SerializeField]
    private UILabel[] _labelChannelName = null;

    private struct ChatChannelInfoData
    {
        public int nChatCategory;
        public HorseRace_ChatChannelInfo chatChannelInfo;
    }

    private int _nMyCountryCode = 0;
    private int _nGlobalCountryCode = 0;

    private List<ChatChannelInfoData> listChatChannelInfoData = new List<ChatChannelInfoData>();

    void OnEnable()
    {
        MonoSingleton<Global>.Inst.AddDelegate(UPDATE_TYPE.ChangeChatChannel, new Global.CallFunc(InsertChatChannelListInfo));
        InsertChatChannelListInfo();
    }

    void OnDisable()
    {
        if(MonoSingleton<Global>.GetInstance() != null)
        {
            MonoSingleton<Global>.Inst.RemoveDelegate(UPDATE_TYPE.ChangeChatChannel, new Global.CallFunc(InsertChatChannelListInfo));
        }
    }

    public void InsertChatChannelListInfo()
	{
        // 국가코드
        _nMyCountryCode = Singleton<GlobalData>.Inst.GetMyCountryCodeIndex();
        string strTmp = Singleton<GlobalData>.Inst.GetMyCountryCodeStr();

        // Slot i shows category i under the localized name keyed "ChatChannel" plus its category
        // number, so category 3 reads "ChatChannel3". Slots beyond the category count are hidden.
        for (int i = 0; i < _goChannelItem.Length; ++i)
		{
			if(i < Singleton<GlobalData>.Inst._listChatChannelCategoryInfo.Count)
            {
                _goChannelItem[i].SetActive(true);
                HorseRace_ChatChannelCategoryInfo chatChannelCategoryInfo = Singleton<GlobalData>.Inst._listChatChannelCategoryInfo[i];

                string strCategoryName = MonoSingleton<Global>.Inst.GetLocalizationValue("ChatChannel" + chatChannelCategoryInfo.nCategoryNo);
                _labelChannelName[i].text = strCategoryName;
            }
            else
            {
                _goChannelItem[i].SetActive(false);
            }
		}
	}

    /*
     * 채널 변경
     */
    public void OnClickChangeChatChannel(UISprite sprite)
	{
        // 인덱스 정보 얻어오기
        string strName = sprite.gameObject.name;
        strName = Regex.Replace(strName, @"\D", string.Empty);  // 숫자만 추출
        // The digits are read as one 1-based number, so "Item03" gives 3 and index 2. A name with
        // no digits makes int.Parse throw.
        int nIdx = int.Parse(strName);
        nIdx--;

        // 채팅 카테고리
        if (nIdx < 0 || nIdx >= Singleton<GlobalData>.Inst._listChatChannelCategoryInfo.Count)
        {
            Debug.LogError("DropDownListChannel::OnClickChangeChatChannel nIdx is out of range");
            return;
        }
        HorseRace_ChatChannelCategoryInfo chatChannelCategoryInfo = Singleton<GlobalData>.Inst._listChatChannelCategoryInfo[nIdx];

        // 채널 리스트가 비어있을 수 있으므로 0번 항목에 대해서는 기본값 입력.
        int nChannelNo = 0;

		// The channel number is always 0, and the list closes right after the request is sent.
		MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_ChangeChatChannel_Req(chatChannelCategoryInfo.nCategoryNo, nChannelNo);
		
        gameObject.SetActive(false);
	}
}
