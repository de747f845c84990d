/*
 * Drives channel selection and login. On start it connects to the CDS server, and the channel list
 * it returns is rebuilt into clickable items mirrored in _channels. Clicking an item records its
 * index, saves the typed ID and starts an HSP login; a successful login connects to the chosen
 * lobby and slides the panel back. When the lobby connects, the HSP member number and ticket go
 * into Global and an enter-race-course request is sent. Its answer either logs in and loads the
 * lobby scene or reopens the nickname or world-select popup. The nickname answer opens world
 * select, and a successful world-info answer resends the enter request.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;

public class RCChannelList : MonoBehaviour {

    /// <summary>
    /// Prefab cloned once per channel; each clone needs an RCButtonIndexClick and UILabels named
    /// lbName, lbIP and lbPort among its children.
    /// </summary>
    public GameObject channelListItem;

    /// <summary>
    /// One channel's name, address and port, all kept as strings; Port is parsed only in
    /// ConnectLobby.
    /// </summary>
    public struct Channel
    {
        public string Name;
        public string IP;
        public string Port;
    }

    /// <summary>
    /// Rebuilt by each list response in the same order as the created items, so an item's button
    /// Index is its position here.
    /// </summary>
    public List<Channel> _channels = new List<Channel>();

    private string _memberID;//add to get the ID

    /// <summary>
    /// Channel chosen in OnBtnConnect, read later by ConnectLobby after the asynchronous HSP login
    /// returns.
    /// </summary>
    private int _nIndex;

    /// <summary>
    /// Set to true once HSPCore.CreateInstance reports success, so Start does not create it again
    /// on this component.
    /// </summary>
    private bool _isHSPInit = false;
    public long _llMemberNo;
    public string _strTicket; 

    /// <summary>
    /// Reopened when the server reports a nickname error.
    /// </summary>
    [SerializeField]
    private PopupBase _popupNick;

    /// <summary>
    /// Opened after a nickname is accepted or when the server reports a world-info error.
    /// </summary>
    [SerializeField]
    private PopupBase _popupWorldSelect;

	void Start()
    {
        MonoSingleton<ProtocolConvertor>.Inst.SetNetworkLayer();

        // Both handlers are registered before the first connect so the result of ConnectToCDS has
        // a handler.
        RCNet.Instance.SetOnCDSConnect(OnCDSConnect);
        RCNet.Instance.SetOnLobbyConnect(OnLobbyConnect);

        RCNet.Instance.ConnectToCDS();
        // The ID input is searched for under the grandparent, the same object whose TweenPosition
        // ConnectLobby plays back; if no input is found, nothing is prefilled.
        UIInput id = transform.parent.parent.gameObject.GetComponentInChildren<UIInput>();
        if(id != null)
        {
            id.value = PlayerPrefs.GetString("PLAYER_ID");
        }

        // HSP is created at most once per component, and only a successful creation stops later
        // attempts.
        if (!_isHSPInit)
        {
            _isHSPInit = HSPCore.CreateInstance();
        }
	}

    void OnDestroy()
    {
    }

    /// <summary>
    /// Re-requests the channel list when the CDS socket is connected; otherwise it reconnects, and
    /// OnCDSConnect sends the same request once the connection succeeds.
    /// </summary>
    void OnBtnUpdate()
    {
        if (RCNet.Instance.cdsConn != null && RCNet.Instance.cdsConn.socket.Connected)
        {
            // Built exactly like the request in OnCDSConnect, so a refresh and the first load ask
            // for the same list.
            CDS_ReqChannelList temp = new CDS_ReqChannelList();
            temp.table = "LobbyServer";
            temp.keyType = "DRADAVIO";
            temp.keyData.Add("0");
            temp.keyData.Add("10362");
            temp.keyData.Add("0");

            RCNet.Send(RCNet.Instance.cdsConn, temp);
        }
        else
        {
            RCNet.Instance.ConnectToCDS();
        }
    }

    void OnBtnConnect(int nIndex)
    {
        // Indexes at or past the list size are ignored, e.g. a click on index 3 when only 3
        // channels are stored.
        if (_channels.Count > nIndex)
        {
            _nIndex = nIndex;
            UIInput id=transform.parent.parent.gameObject.GetComponentInChildren<UIInput>();
            // Saving the ID here makes Start prefill it the next time the panel opens.
            if (!id.value.Equals(PlayerPrefs.GetString("PLAYER_ID")))//add to compare the ID
            {
                PlayerPrefs.SetString("PLAYER_ID", id.value);
            }

            // Login completes asynchronously; CallbackHSPLogin resumes the flow in ConnectLobby.
            HSPCore.GetInstance().Login(true, new CallbackHSPLogin());
        }
    }

    /// <summary>
    /// Continues only when the login succeeds and the account is playable; otherwise nothing
    /// happens and the user can click again. Being nested lets it call the private ConnectLobby.
    /// </summary>
    public class CallbackHSPLogin : HSPCore.HSPLoginCB
    {
        public void OnLogin(HSPResult result, bool isPlayable)
        {
            // The result is disposed when the callback returns, on success and on failure alike.
            using (result)
            {
                if (result.IsSuccess() == true && isPlayable == true)
                {
                    // The callback holds no reference to the list that started the login, so it
                    // takes the first active RCChannelList in the scene.
                    RCChannelList list = FindObjectOfType<RCChannelList>();
                    list.ConnectLobby();
                }
            }
        }
    }

    //main lobby 
    private void ConnectLobby()
    {
        // Port goes through Convert.ToInt32, so a non-numeric port string throws FormatException
        // before any connection starts; the outcome arrives in OnLobbyConnect.
        RCNet.Instance.ConnectToLobby(_channels[_nIndex].IP, Convert.ToInt32(_channels[_nIndex].Port));
        UIInput id = transform.parent.parent.gameObject.GetComponentInChildren<UIInput>();
        // Checking again also catches edits made to the input while the login was pending.
        if (!id.value.Equals(PlayerPrefs.GetString("PLAYER_ID")))//add to compare the ID
        {
            PlayerPrefs.SetString("PLAYER_ID", id.value);
        }

        // Both Global and this component keep the ID used for this lobby connection.
        MonoSingleton<Global>.Inst._memberID = id.value;
        _memberID = id.value;

        //when success, close the channellist panel
        TweenPosition goPlayerName = transform.parent.parent.gameObject.GetComponent<TweenPosition>();
        // If the panel has no TweenPosition, it stays where it is.
        if (null != goPlayerName)
        {
            goPlayerName.PlayReverse();
        }
    }

    /// <summary>
    /// Result handler registered in Start for ConnectToLobby.
    /// </summary>
    void OnLobbyConnect(RCNet.Connector c, RCNet.ErrorCode errCode)
    {
        if (errCode == RCNet.ErrorCode.RCNET_LOBBY_CONNECT_SUCCESS)
        {
            // Member number and ticket come from the HSP login that preceded ConnectLobby; Global
            // keeps them because a successful world-info answer resends the same request with
            // them.
            MonoSingleton<Global>.Inst._llMemberNo = HSPCore.GetInstance().GetMemberNo();
            MonoSingleton<Global>.Inst._strTicket = HSPCore.GetInstance().GetTicket();

            MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_EnterRaceCourse_Req(MonoSingleton<Global>.Inst._llMemberNo, MonoSingleton<Global>.Inst._strTicket, false);
        }
        else
        {
            // A failed lobby connection is closed and nothing is shown; the user can pick a
            // channel again.
            RCNet.CloseConnector(c);
        }

    }

    void Cmd_HorseRace_Update_NickName_Ans(XDR.IMessage msg)
    {
        Cmd_HorseRace_Update_NickName_Ans response = (Cmd_HorseRace_Update_NickName_Ans)msg;
        // Answers that arrive in the login or story-movie scene are dropped, as in the other two
        // answer handlers.
        if (MonoSingleton<Global>.Inst.SceneControl.m_CurScene == SCENE.LoginScene ||
               MonoSingleton<Global>.Inst.SceneControl.m_CurScene == SCENE.StoryMovieScene)
        {
            return;
        }
        // A nonzero code shows the server's error box for this message type and reopens the
        // nickname popup for another try.
        if (response.nErrorCode == 0)
        {
            _popupWorldSelect.Show();
        }
        else
        {
            MonoSingleton<Global>.Inst.ErrorMsgBox(response.GetName(), response.nErrorCode);
            _popupNick.Show();
        }
    }

    void Cmd_HorseRace_Update_WorldInfo_Ans(XDR.IMessage msg)
    {
        // On success the enter request is resent with the cached member number and ticket; a
        // nonzero code is ignored.
        Cmd_HorseRace_Update_WorldInfo_Ans response = (Cmd_HorseRace_Update_WorldInfo_Ans)msg;
        if (MonoSingleton<Global>.Inst.SceneControl.m_CurScene == SCENE.LoginScene ||
               MonoSingleton<Global>.Inst.SceneControl.m_CurScene == SCENE.StoryMovieScene)
        {
            return;
        }
        if (response.nErrorCode == 0)
        {
            MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_EnterRaceCourse_Req(MonoSingleton<Global>.Inst._llMemberNo, MonoSingleton<Global>.Inst._strTicket, false);
        }
    }

    void Cmd_HorseRace_EnterRaceCourse_Ans(XDR.IMessage msg)
    {
        Cmd_HorseRace_EnterRaceCourse_Ans response = (Cmd_HorseRace_EnterRaceCourse_Ans)msg;
        if (MonoSingleton<Global>.Inst.SceneControl.m_CurScene == SCENE.LoginScene ||
               MonoSingleton<Global>.Inst.SceneControl.m_CurScene == SCENE.StoryMovieScene)
        {
            return;
        }
        if (response.nErrorCode == 0) // 정상
        {
            // Global.Login takes the whole answer before the scene change.
            MonoSingleton<Global>.Inst.Login(response);
            MonoSingleton<Global>.Inst.SceneControl.GoToScene(SCENE.LobbyScene);
        }
        else if (response.nErrorCode == 2 || response.nErrorCode == 4) // 닉네임 오류, 비어 있음
        {
            // 월드정보 보정
            Singleton<GlobalData>.Inst._vecWorldInfo = response.vecWorldInfo;
            // Codes 2 and 4 both reopen the nickname popup, after the answer's world list replaces
            // the one in GlobalData.
            _popupNick.Show();
        }
        else if (response.nErrorCode == 3) // 월드정보 오류, 다시선택
        {
            // 월드정보 보정
            Singleton<GlobalData>.Inst._vecWorldInfo = response.vecWorldInfo;
            _popupWorldSelect.Show();
        }
        else
        {
            // Any other code is only logged; no popup opens and the scene stays.
            Debug.LogError(response.strErrorMessage);
            return;
        }
    }

    void OnCDSConnect(RCNet.Connector c, RCNet.ErrorCode errCode)
    {
        // Handles the ConnectToCDS calls from Start and OnBtnUpdate; only a successful connection
        // sends the list request, on the connector just opened.
        if (errCode == RCNet.ErrorCode.RCNET_CDS_CONNECT_SUCCESS)
        {
            CDS_ReqChannelList temp = new CDS_ReqChannelList();
            temp.table = "LobbyServer";
            temp.keyType = "DRADAVIO";
            temp.keyData.Add("0");
            temp.keyData.Add("10362");
            temp.keyData.Add("0");

            RCNet.Send(c, temp);
        }
    }

    void CDS_ResChannelList(XDR.IMessage msg)
    {
        // Rebuilds the list from a response in which each entry of chnDataList is one channel row.
        CDS_ResChannelList temp = (CDS_ResChannelList)msg;

        //한번 다 지우고, 
        Transform[] ts = gameObject.GetComponentsInChildren<Transform>();
        foreach (Transform t in ts)
        {
            // Unity names instantiated objects with a (Clone) suffix, so only copies of an object
            // named RCChannelListItem match. Children of an item destroyed earlier in this loop go
            // with it and then compare equal to null, so they are skipped. DestroyImmediate
            // removes the old rows before the grid lays out the new ones.
            if (t != null &&
                t.gameObject != null
                && t.gameObject.name.Equals("RCChannelListItem(Clone)"))
            {
                DestroyImmediate(t.gameObject);
            }
        }
        // Cleared together with the items so list indexes and button indexes stay aligned.
        _channels.Clear();

        int i = 0;

        int nIndex = 0;

        string name = string.Empty;
        string ip = string.Empty;
        string port = string.Empty;
        string suspend = string.Empty;
        string ripause = string.Empty;
        string rischedule = string.Empty;

        foreach (StrList list in temp.chnDataList)
        {
            // A row needs at least 14 strings: name, IP and port sit at 5, 7 and 8, and 9, 10 and
            // 13 are read too; a shorter row makes the indexer throw.
            name = list.strList[5];
            ip = list.strList[7];
            port = list.strList[8];
            ripause = list.strList[9];
            suspend = list.strList[10];
            rischedule = list.strList[13];

            // Each clone is parented here with zero local position and unit scale, leaving its
            // placement to UIGrid.
            GameObject item = (GameObject)Instantiate(channelListItem, transform.position, transform.rotation);
            item.transform.parent = transform;
            item.transform.localPosition = new Vector3(0f, 0f, 0f);
            item.transform.localScale = new Vector3(1f, 1f, 1f);
            RCButtonIndexClick btn = item.GetComponentInChildren<RCButtonIndexClick>();
            btn.target = gameObject;
            // The button index and the Channel added below share the same position, so
            // OnBtnConnect can index _channels directly.
            btn.Index = nIndex++;


            UILabel[] labels = item.GetComponentsInChildren<UILabel>();
            foreach (UILabel label in labels)
            {
                if (label.name.Equals("lbName"))
                {
                    label.text = name;
                }
                else if (label.name.Equals("lbIP"))
                {
                    label.text = ip;
                }
                else if (label.name.Equals("lbPort"))
                {
                    label.text = port;
                }
            }

            Channel c = new Channel();
            c.Name = name;
            c.IP = ip;
            c.Port = port;
            _channels.Add(c);

            name = string.Empty;
            ip = string.Empty;
            port = string.Empty;
            suspend = string.Empty;
            ripause = string.Empty;
            rischedule = string.Empty;
            // The grid is repositioned after each added item, and the last call lays out the full
            // list.
            UIGrid grid = GetComponent<UIGrid>();
            grid.Reposition();
            ++i;
        }
    }

    void CDS_AnsSelect(XDR.IMessage msg)
    {
        // Rebuilds the list from one flat stream of strings. Every six in a row are name, IP,
        // port, suspend, ripause and rischedule, and the sixth creates the item.
        CDS_AnsSelect temp = (CDS_AnsSelect)msg;

        //한번 다 지우고, 
        Transform[] ts = gameObject.GetComponentsInChildren<Transform>();
        foreach (Transform t in ts)
        {
            if (t != null &&
                t.gameObject != null
                && t.gameObject.name.Equals("RCChannelListItem(Clone)"))
            {
                DestroyImmediate(t.gameObject);
            }
        }
        _channels.Clear();

        int i = 0;

        int nIndex = 0;

        string name = string.Empty;
        string ip = string.Empty;
        string port = string.Empty;
        string suspend = string.Empty;
        string ripause = string.Empty;
        string rischedule = string.Empty;

        foreach (StrList list in temp.dataValues)
        {
            foreach (string countData in list.strList)
            {
                // i is never reset between lists, so a record may span two entries: with lists of
                // 4 and 8 strings, items are made at i = 5 and 11. Strings that do not complete a
                // group of six make no item, e.g. 8 strings give one channel.
                if (i % 6 == 0)
                {
                    name = countData;
                }
                if (i % 6 == 1)
                {
                    ip = countData;
                }
                if (i % 6 == 2)
                {
                    port = countData;
                }
                if (i % 6 == 3)
                {
                    suspend = countData;
                }
                if (i % 6 == 4)
                {
                    ripause = countData;
                }
                if (i % 6 == 5)
                {
                    rischedule = countData;
                    GameObject item = (GameObject)Instantiate(channelListItem, transform.position, transform.rotation);
                    item.transform.parent = transform;
                    item.transform.localPosition = new Vector3(0f, 0f, 0f);
                    item.transform.localScale = new Vector3(1f, 1f, 1f);
                    RCButtonIndexClick btn = item.GetComponentInChildren<RCButtonIndexClick>();
                    btn.target = gameObject;
                    btn.Index = nIndex++;


                    UILabel[] labels = item.GetComponentsInChildren<UILabel>();
                    foreach (UILabel label in labels)
                    {
                        if (label.name.Equals("lbName"))
                        {
                            label.text = name;
                        }
                        else if (label.name.Equals("lbIP"))
                        {
                            label.text = ip;
                        }
                        else if (label.name.Equals("lbPort"))
                        {
                            label.text = port;
                        }
                    }

                    Channel c = new Channel();
                    c.Name = name;
                    c.IP = ip;
                    c.Port = port;
                    _channels.Add(c);

                    name = string.Empty;
                    ip = string.Empty;
                    port = string.Empty;
                    suspend = string.Empty;
                    ripause = string.Empty;
                    rischedule = string.Empty;
                }
                // The grid is repositioned after every string, not only after each new item.
                UIGrid grid = GetComponent<UIGrid>();
                grid.Reposition();
                ++i;
            }
        }
        foreach (string txt in temp.columns)
        {
        }
    }
}
