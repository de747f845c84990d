/*
 * Runs the carrot farm scene around one server exchange. Awake, and OnRestoreNetwork after a
 * reconnect, prepare the network layer and send the start request. The start answer loads server
 * settings into FarmGlobalData, fills the farms and gem mines from the server's pot list, decides
 * whether the farm tutorial must start, stores the seed counts and slides the seed panel in. Other
 * answers update coins, carrots and seeds, a click toggles the shop panel, and the rookie-mission
 * indicator is rebuilt on each mission update. OnDestroy ends the farm session and detaches the
 * handlers added in Awake and Start.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CarrotFarmScene : MonoBehaviour
{
    /// <summary>
    /// Indexed by slot. Start gives each element its array index, and the start answer picks the
    /// element by the pot's nFlowerPotPos, so positions from the server must fall inside these
    /// arrays. IsExsitHarvest reads four farms and two mines.
    /// </summary>
    [SerializeField]    CarrotFarm[] farms;
    [SerializeField]    GemMine[] mines;
    [SerializeField]    MySeedCtrl mySeed;
    [SerializeField]    GameObject objShopPanel;
    [SerializeField]    GameObject objMySeed;
    [SerializeField]    Animation aniShopButton;
    [SerializeField]    AudioSource audioBGM;
    [SerializeField]    CarrotFarmShop carrotFarmShop;

    [SerializeField]    GameObject objRookieIndicator;
    [SerializeField]    GameObject objRookieIndicatorParents;

    [SerializeField]    public UIAtlas _CarrotFarmSceneAtlas;

    GameObject objShowRookieIndicator;
    /// <summary>
    /// True while the shop panel is slid out; OnClickShop flips it after starting each tween.
    /// </summary>
    bool    _bShowShop = false;
    bool    _bShopDataSet = false;
    /// <summary>
    /// Only a rookie indicator with exactly this name is shown in this scene.
    /// </summary>
    string strRookieIndicaotrName = "organicseed";
    
    public void ShowPopupTutorialCompleteReward()
    {
        PopupTutorialCompleteReward popupTutorialCompleteReward = PopupTutorialCompleteReward.Create();
        popupTutorialCompleteReward.Show();
    }

    /// <summary>
    /// The network layer is set before the start request is sent. The restore handler is added so
    /// that the same two steps repeat after a reconnect.
    /// </summary>
    void Awake()
    {
        MonoSingleton<ProtocolConvertor>.Inst.SetNetworkLayer();
        
        gameObject.AddComponent<EscapeSignalReceiver>();
        gameObject.GetComponent<EscapeSignalReceiver>().unremovable = true;

        GlobalCamera.Inst.ShowIndicator(false);
        
        MonoSingleton<Global>.Inst.onRestoreNetwork += OnRestoreNetwork;

        MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_Start_CarrotFarm_Req();
    }

    /// <summary>
    /// Gives every farm and mine its slot index and pot type before any pot data is applied. The
    /// rookie-mission delegate is registered only for a logged-in user, and the indicator is built
    /// once right away rather than waiting for the first update.
    /// </summary>
    void Start()
    {
        MonoSingleton<Global>.Inst.Sound.Play(audioBGM, 2, 0);

        for(int i = 0; i < farms.Length; i++)
        {
            farms[i].SetFarmData(i, ENUM_POT_TYPE.POT_TYPE_CARROT);
        }

        for(int i = 0; i < mines.Length; i++)
        {
            mines[i].SetFarmData(i, ENUM_POT_TYPE.POT_TYPE_GEM);
        }

        if (false == MonoSingleton<Global>.Inst.IsLogined())
            return;

        MonoSingleton<Global>.Inst.AddDelegate(UPDATE_TYPE.RookieMission, UpdateRookieMission);
        UpdateRookieMission();
    }

    /// <summary>
    /// Repeats Awake's network steps, so the start answer arrives again and re-applies the
    /// settings, pots and seed counts.
    /// </summary>
    void OnRestoreNetwork()
    {
        MonoSingleton<ProtocolConvertor>.Inst.SetNetworkLayer();

        MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_Start_CarrotFarm_Req();
    }

    public void OnReceiveEscape()
    {
        MonoSingleton<Global>.Inst.GoToPrevScene();
    }

    public void Cmd_HorseRace_Start_CarrotFarm_Ans(XDR.IMessage msg)
    {
        Cmd_HorseRace_Start_CarrotFarm_Ans Packet = (Cmd_HorseRace_Start_CarrotFarm_Ans)msg;
        
        if(0 == Packet.nErrorCode)
        {   
            // SetSettingInfo also builds the shop slots, the first time an answer carries seed
            // shop data.
            SetSettingInfo(Packet);

            int nIndex = 0;

            for(int i = 0; i < Packet.vecFlowerPot.Count; i++)
            {
                nIndex = Packet.vecFlowerPot[i].nFlowerPotPos;
                // Pot type 0 fills a carrot farm and type 1 a gem mine; any other type is ignored.
                if (0 == Packet.vecFlowerPot[i].nFlowerPotType)
                {
                    farms[nIndex].SetFarmData(Packet.vecFlowerPot[i]);
                }
                else if (1 == Packet.vecFlowerPot[i].nFlowerPotType)
                {
                    mines[nIndex].SetFarmData(Packet.vecFlowerPot[i]);
                }
            }

            // If the tutorial flag is set but farm index 1 is already open, the tutorial counts as
            // finished and only the local preference is updated.
            if(true == MonoSingleton<Global>.Inst.IsCarrotFarmTutorial())   // 첫 튜토리얼 진행 중 (서버에 질문 -> 튜토리얼 start플래그가 1이고 씨앗을 아직 안심으면 튜토리얼 남아있음)
            {
                if(false == IsCarrotFarmOpen(1))    // 첫번째 농지가 해금 안되어 있으면 튜토리얼 진행중
                {
                    MonoSingleton<Global>.Inst.UpdateDelegate(UPDATE_TYPE.CarrotFarmTutorialStart);
                }
                else   // 첫번째 농지가 이미 해금되어 있으면 튜토리얼로 섰음
                {
                    MonoSingleton<Global>.Inst.SetCarrotFarmTutorialPrefs(true);
                }
            }
            else
            {
                MonoSingleton<Global>.Inst.SetCarrotFarmTutorialPrefs(true);

                SendLog();
            }

            // The seed timer, the panel's seed count and the carrot total are updated only on a
            // successful answer.
            mySeed.SetTime((int)Packet.llNormalSeedRemainTime);
            mySeed.SetSeedCount();
            Singleton<GlobalData>.Inst.SetCarrotCount(Packet.nCarrot);
        }
        else
        {
            MonoSingleton<Global>.Inst.ErrorMsgBox(Packet.GetName(), Packet.nErrorCode);
        }

        // These seed counts and the panel slide-in run whether or not nErrorCode is zero.
        Singleton<FarmGlobalData>.Inst.SetSeedCount((int)ENUM_SEED_TYPE.SEED_TYPE_NORMAL, Packet.nNormalSeedCount);
        Singleton<FarmGlobalData>.Inst.SetSeedCount((int)ENUM_SEED_TYPE.SEED_TYPE_ORGANIC, Packet.nOrganicSeedCount);
        Singleton<FarmGlobalData>.Inst.SetSeedCount((int)ENUM_SEED_TYPE.SEED_TYPE_RARE, Packet.nRareSeedCount);
        Singleton<FarmGlobalData>.Inst.SetSeedCount((int)ENUM_SEED_TYPE.SEED_TYPE_LEGEND, Packet.nLegendSeedCount);
        
        StartCoroutine(MySeedPannelAni());
    }

    /// <summary>
    /// Copies server tuning values into FarmGlobalData, one nValueType per settings group. The
    /// meaning of each entry's llSettingValue fields depends on the type, as read below, and
    /// unknown types are skipped.
    /// </summary>
    void SetSettingInfo(Cmd_HorseRace_Start_CarrotFarm_Ans ans)
    {
        foreach (HorseRace_SettingInfo e in ans.vecSettingInfo)
        {
            switch (e.nValueType)
            {
                case 3: // 새로운 농지 해금 골드
                    // llSettingValue1 picks the first (0) or second (1) open cost, and
                    // llSettingValue2 is the gold; other keys are ignored.
                    foreach (HorseRace_SettingValueInfo e2 in e.vecSettingValueInfo)
                    {
                        if(e2.llSettingValue1 == 0)
                        {
                            Singleton<FarmGlobalData>.Inst._nOpenFarmCost[0] = (int)e2.llSettingValue2;
                        }
                        else if (e2.llSettingValue1 == 1)
                        {
                            Singleton<FarmGlobalData>.Inst._nOpenFarmCost[1] = (int)e2.llSettingValue2;
                        }
                    }
                    break;
                case 4: // 즉시 완료
                    foreach (HorseRace_SettingValueInfo e2 in e.vecSettingValueInfo)
                    {
                        // The row is llSettingValue1 (0 to 3) and the column is llSettingValue2 (0
                        // to 3). Entries outside that range are dropped instead of indexing past
                        // the tables.
                        if (e2.llSettingValue1 >= 0 && e2.llSettingValue1 < 4
                            && e2.llSettingValue2 >= 0 && e2.llSettingValue2 <= 3)
                        {
                            Singleton<FarmGlobalData>.Inst._nFinishCostTime[(int)e2.llSettingValue1, (int)e2.llSettingValue2] = (int)e2.llSettingValue3;
                            Singleton<FarmGlobalData>.Inst._eFinishNowItem[(int)e2.llSettingValue1, (int)e2.llSettingValue2] = (ENUM_REWARD_TYPE)(int)e2.llSettingValue4;
                            Singleton<FarmGlobalData>.Inst._nFinishNowCost[(int)e2.llSettingValue1, (int)e2.llSettingValue2] = (int)e2.llSettingValue5;
                        }
                    }
                    // Shifts each row's times one column left, dividing by 60 with integer
                    // division, and clears column 2; column 3 keeps what was received. For
                    // example, a row of 0, 120, 3600 becomes 2, 60, 0. Column 1 must be read into
                    // column 0 before it is overwritten, so these three lines cannot be reordered.
                    for(int i = 0; i < 4; i++)
                    {
                        Singleton<FarmGlobalData>.Inst._nFinishCostTime[i, 0] = Singleton<FarmGlobalData>.Inst._nFinishCostTime[i, 1] / 60;
                        Singleton<FarmGlobalData>.Inst._nFinishCostTime[i, 1] = Singleton<FarmGlobalData>.Inst._nFinishCostTime[i, 2] / 60;
                        Singleton<FarmGlobalData>.Inst._nFinishCostTime[i, 2] = 0;
                    }
                    break;
                case 5: // 업그레이드 소요시간
                    foreach (HorseRace_SettingValueInfo e2 in e.vecSettingValueInfo)
                    {
                        // Keys 2 to 5 map to slots 0 to 3 of _nUpgradeTimeSave, so key 4 lands in
                        // slot 2.
                        if (e2.llSettingValue1 >= 2 && e2.llSettingValue1 <= 5) // 물주기, 비료, 방문객, 생산
                        {
                            Singleton<FarmGlobalData>.Inst._nUpgradeTimeSave[e2.llSettingValue1 - 2] = (int)e2.llSettingValue2;
                        }
                    }
                    break;
                case 6: // 업그레이드 소요 비용
                    foreach (HorseRace_SettingValueInfo e2 in e.vecSettingValueInfo)
                    {
                        // Here the upgrade kind is llSettingValue2 (2 to 5, giving columns 0 to
                        // 3), the row is llSettingValue1 as sent, and llSettingValue3 is the cost.
                        if (e2.llSettingValue2 >= 2 && e2.llSettingValue2 <= 5) // 물주기, 비료, 방문객, 생산
                        {
                            Singleton<FarmGlobalData>.Inst._nUpgradeCost[e2.llSettingValue1, (int)e2.llSettingValue2 - 2] = (int)e2.llSettingValue3;
                        }
                    }
                    break;
                case 10: // 비타민환전
                    // Only the first four entries are kept, as rows 0 to 3 with two values each.
                    for (int i = 0; i < e.vecSettingValueInfo.Count; i++)
                    {
                        if(i < 4)
                        {
                            HorseRace_SettingValueInfo e2 = e.vecSettingValueInfo[i];
                            Singleton<FarmGlobalData>.Inst._nExChangeCarrot[i, 0] = (int)e2.llSettingValue1;
                            Singleton<FarmGlobalData>.Inst._nExChangeCarrot[i, 1] = (int)e2.llSettingValue2;
                        }
                    }
                    break;
                case 11: // 상점 씨앗
                    // Entry i becomes row i of _nSeedBuyInfo. CarrotFarmShop.SetData reads rows 0
                    // to 3, with column 0 as the seed type, 1 the count, 2 the gold and 3 the
                    // bonus.
                    for (int i = 0; i < e.vecSettingValueInfo.Count; i++)
                    {
                        HorseRace_SettingValueInfo e2 = e.vecSettingValueInfo[i];
                        Singleton<FarmGlobalData>.Inst._nSeedBuyInfo[i, 0] = (int)e2.llSettingValue1;
                        Singleton<FarmGlobalData>.Inst._nSeedBuyInfo[i, 1] = (int)e2.llSettingValue2;
                        Singleton<FarmGlobalData>.Inst._nSeedBuyInfo[i, 2] = (int)e2.llSettingValue3;
                        Singleton<FarmGlobalData>.Inst._nSeedBuyInfo[i, 3] = (int)e2.llSettingValue4;
                    }
                    // Shop slots are created only once, since SetData does not remove earlier ones.
                    if (false == _bShopDataSet)
                    {
                        carrotFarmShop.SetData();   // 가지고있는 Data로 Shop Setting
                        _bShopDataSet = true;
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Repeats the tutorial check itself, so no inflow log is sent while the tutorial is running.
    /// </summary>
    void SendLog()
    {
        if (MonoSingleton<Global>.Inst.IsCarrotFarmTutorial())
            return;

        MonoSingleton<Global>.Inst.SendInflowLog_ForFirstRun(2, 18, Singleton<FarmGlobalData>.Inst._strLogkey[0], string.Empty, 0);
    }

    /// <summary>
    /// Waits 0.1 s, then starts a 0.8 s tween of the seed panel to (366, 150). The indicator is
    /// hidden right after the tween starts, not when it ends.
    /// </summary>
    public IEnumerator MySeedPannelAni()
    {
        yield return new WaitForSeconds(0.1f);        

        TweenPosition.Begin(objMySeed , 0.8f , new Vector3(366.0f , 150.0f, 0));

        GlobalCamera.Inst.HideIndicator();
    }

    /// <summary>
    /// The carrot count and coin balance are both replaced from the answer. An error code only
    /// shows a message box and changes nothing.
    /// </summary>
    public void Cmd_HorseRace_Exchange_Carrot_Ans(XDR.IMessage msg)
    {
        Cmd_HorseRace_Exchange_Carrot_Ans Packet = (Cmd_HorseRace_Exchange_Carrot_Ans)msg;
        if (0 == Packet.nErrorCode)
        {
            Singleton<GlobalData>.Inst.SetCarrotCount(Packet.nCarrot);
            Singleton<GlobalData>.Inst.SetGCoin(Packet.llMoney);            
        }
        else
        {
            MonoSingleton<Global>.Inst.ErrorMsgBox(Packet.GetName(), Packet.nErrorCode);
        }
    }

    public void Cmd_HorseRace_Buy_Seed_Ans(XDR.IMessage msg)
    {
        Cmd_HorseRace_Buy_Seed_Ans Packet = (Cmd_HorseRace_Buy_Seed_Ans)msg;
        if (0 == Packet.nErrorCode)
        {
            MonoSingleton<SoundManager>.Inst.PlayEffect(CARROTFARM_EFFECT_LIST.BUY_SEED);

            Singleton<GlobalData>.Inst.SetGCoin(Packet.llMoney);
            Singleton<FarmGlobalData>.Inst.SetSeedCount((int)ENUM_SEED_TYPE.SEED_TYPE_NORMAL, Packet.nNormalSeedCount);

            // Organic and rare counts are compared with the stored values before they are stored,
            // so the buy effect plays only for a type whose count changed. Normal and legend
            // counts are stored without an effect.
            if (Packet.nOrganicSeedCount != Singleton<FarmGlobalData>.Inst._nSeedCounts[(int)ENUM_SEED_TYPE.SEED_TYPE_ORGANIC])
            {
                Singleton<FarmGlobalData>.Inst.SetSeedCount((int)ENUM_SEED_TYPE.SEED_TYPE_ORGANIC, Packet.nOrganicSeedCount);
                mySeed.SeedBuyEffect(ENUM_SEED_TYPE.SEED_TYPE_ORGANIC);
            }
            if (Packet.nRareSeedCount != Singleton<FarmGlobalData>.Inst._nSeedCounts[(int)ENUM_SEED_TYPE.SEED_TYPE_RARE])
            {
                Singleton<FarmGlobalData>.Inst.SetSeedCount((int)ENUM_SEED_TYPE.SEED_TYPE_RARE, Packet.nRareSeedCount);
                mySeed.SeedBuyEffect(ENUM_SEED_TYPE.SEED_TYPE_RARE);
            }

            Singleton<FarmGlobalData>.Inst.SetSeedCount((int)ENUM_SEED_TYPE.SEED_TYPE_LEGEND, Packet.nLegendSeedCount);
        }
        else if(2 == Packet.nErrorCode)
        {
            MonoSingleton<Global>.Inst.ErrorMsgBox(Packet.GetName(), Packet.nErrorCode);
        }
    }

    /// <summary>
    /// Toggles the shop panel. When closed, it slides to x -537 and the button animation is shown
    /// and played; when open, it slides back to 0 and the button is hidden.
    /// </summary>
    public void OnClickShop()
    {
        MonoSingleton<SoundManager>.Inst.PlayEffect(CARROTFARM_EFFECT_LIST.SHOP_SlIDE);

        if (false == _bShowShop)
        {            
            TweenPosition.Begin(objShopPanel , 0.1f , new Vector3(-537.0f , 0));
            aniShopButton.gameObject.SetActive(true);
            aniShopButton.Play();
        }
        else
        {            
            TweenPosition.Begin(objShopPanel , 0.1f , new Vector3(0.0f , 0));
            aniShopButton.gameObject.SetActive(false);
        }

        _bShowShop = !_bShowShop;
    }

    public void OnReload()
    {
        MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_GetUserAssetInfo_Req();
    }

    /// <summary>
    /// Ends the farm session on the server and detaches both handlers added in Awake and Start.
    /// Each singleton is used only when GetInstance returns one.
    /// </summary>
    void OnDestroy()
    {
        if (null != MonoSingleton<SendPacketProcessing>.GetInstance())
        {
            MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_End_CarrotFarm_Req();
        }

        if (null != MonoSingleton<Global>.GetInstance())
        {

            MonoSingleton<Global>.Inst.onRestoreNetwork -= OnRestoreNetwork;
        }

        if (null != MonoSingleton<Global>.GetInstance())
        {
            MonoSingleton<Global>.Inst.RemoveDelegate(UPDATE_TYPE.RookieMission, UpdateRookieMission);
        }
    }

    /// <summary>
    /// Finds the farm whose GetFarmIndex matches, not the farm at that array slot, and reports it
    /// open when its state is not FARM_STATE_NONE. The search stops at the first match, and an
    /// index that no farm has returns false. The start answer calls it with 1 to decide the
    /// tutorial.
    /// </summary>
    public bool IsCarrotFarmOpen(int nFarmIndex)
    {
        for(int i = 0; i < farms.Length; i++)
        {
            if (farms[i].GetFarmIndex() == nFarmIndex)
            {
                if (ENUM_FARM_STATE.FARM_STATE_NONE != farms[i].GetFarmState())
                {
                    return true;
                }
                break;
            }
        }

        return false;
    }

    /// <summary>
    /// Checks farms 0 to 3 and, on the first two passes, mines 0 and 1. Any element in
    /// FARM_STATE_DONE returns true, so both arrays must hold at least that many entries.
    /// </summary>
    public bool IsExsitHarvest()
    {
        for (int i = 0; i < 4; i++)
        {
            if (ENUM_FARM_STATE.FARM_STATE_DONE == farms[i].GetFarmState())
            {
                return true;
            }

            if (i < 2)
            {
                if (ENUM_FARM_STATE.FARM_STATE_DONE == mines[i].GetFarmState())
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Looks only at the first farm.
    /// </summary>
    public bool IsDoneFarm()
    {
        if(ENUM_FARM_STATE.FARM_STATE_DONE == farms[0].GetFarmState())
        {
            return true;
        }

        return false;
    }

    #region Rookie Mission

    void UpdateRookieMission()
    {
        SetRookieMissionIndicator();
    }

    /// <summary>
    /// Destroys the previous indicator first, so repeated mission updates leave at most one. A new
    /// one is made only when the mission's indicator for this scene has the name in
    /// strRookieIndicaotrName, and it uses that indicator's local position and scale.
    /// </summary>
    public void SetRookieMissionIndicator()
    {
        if (null != objShowRookieIndicator)
        {
            Destroy(objShowRookieIndicator);
            objShowRookieIndicator = null;
        }

        Indicator indicator = Singleton<RookieMissionManager>.Inst.GetIndicator(SCENE.CarrotFarmScene);

        if (true == indicator.strName.Equals(strRookieIndicaotrName))
        {
            objShowRookieIndicator = Instantiate(objRookieIndicator) as GameObject;
            objShowRookieIndicator.transform.parent = objRookieIndicatorParents.transform;
            objShowRookieIndicator.transform.localPosition = indicator.veclocal;
            objShowRookieIndicator.transform.localScale = indicator.vecScale;
        }
    }

    #endregion

    public void OnClickRoulette()
    {
        MonoSingleton<Global>.Inst.SceneControl.GoToScene(SCENE.RouletteGameScene);
    }

    /// <summary>
    /// Unlike the roulette button, this sends a start request instead of switching scenes directly.
    /// </summary>
    public void OnClickLuckydraw()
    {
        MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_Start_LuckyDraw_Req();
    }
}
