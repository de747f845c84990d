/*
 * Renders one achievement row in a recycled infinite list. It fills the title, description, reward
 * icon, progress gauge and claim button from a MissionItemUserInfo, and tells the list populator
 * when the row scrolls out of view. SetMissionInfoData caches the mission number, the mission type
 * and whether a reward exists, then passes the mission state to SetUpdateMyInfo. SetUpdateMyInfo
 * decides whether the complete stamp and the accept button show, and where the reward group sits.
 * The completion effect hides the stamp and plays an animation, then reapplies the cached state
 * through SetUpdateMyInfo once the animation ends. Claiming disables the button and sends a reward
 * request for the cached mission number and type.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AchievementItem : DerbyInfiniteItemBehavior
{
    public UILabel lbTitleText;
    public UILabel lbContentText;
    public UISprite spAchiveIcon;
    public UISprite spAddItemIcon;
    public UILabel lbAddItemText;
    public UILabel lbGaugeInfoText;
    public UISprite spGaugeBar;

    [SerializeField]
    public GameObject           objComplete;

    public GameObject           objAddItem;
    public GameObject           objAccept;
    public UISprite             spAcceptButton;

    [SerializeField]
    GameObject                  objRewarInfo;

    [SerializeField]
    Animation                   aniComplete;
    
    [SerializeField]
    GameObject                  objEffectLight;

    [SerializeField]
    GameObject                  objCompleteStamp;


    /// <summary>
    /// Key the list uses to match rows to data, through IsSameData and FindData.
    /// </summary>
    public int      m_nMissionNo = 0;
    int             m_nMissionType = 0;
    /// <summary>
    /// Last state passed to SetUpdateMyInfo; it is applied again after the completion effect and on
    /// enable.
    /// </summary>
    public int      m_nAchieveState = 0;
    /// <summary>
    /// True when the reward type is anything other than None; set in SetMissionInfoData.
    /// </summary>
    bool            m_bRewardExist = false;


    #region Interface Implementation.
    /// <summary>
    /// The achievement icon is the probe widget that tells whether the row lies inside the panel's
    /// visible area.
    /// </summary>
    public override bool verifyVisibility()
    {
        return (panel.IsVisible((UIWidget)spAchiveIcon));
    }

    /// <summary>
    /// Acts only when visibility changes, and notifies the populator with this row's item number
    /// only when the row goes from visible to hidden.
    /// </summary>
    protected override void CheckVisibilty()
    {
        bool bIsVisible = panel.IsVisible((UIWidget)spAchiveIcon);
        if (bIsVisible != isVisible)
        {
            isVisible = bIsVisible;
            if (!isVisible)
            {
                StartCoroutine(listPopulator.ItemIsInvisible(itemNumber));
            }
        }
    }

    public override void SetData(object data)
    {
        MissionItemUserInfo missionItemUserInfo = (MissionItemUserInfo)data;
        SetMissionInfoData(missionItemUserInfo);
    }

    public void ShowCompleteEffect(bool bRewardExist)
    {
        // The stamp stays hidden while the animation plays; HideCompleteEffect brings it back
        // through SetUpdateMyInfo when the state is 99.
        objCompleteStamp.SetActive(false);
        objRewarInfo.SetActive(bRewardExist);

        objEffectLight.SetActive(true);
        aniComplete.gameObject.SetActive(true);
        aniComplete.Play();

        // Waits one second past the clip length, so a 1.5 s clip clears the effect after 2.5 s.
        StartCoroutine(HideCompleteEffect(aniComplete.clip.length + 1.0f));
    }

    public IEnumerator HideCompleteEffect(float fWait)
    {
        yield return new WaitForSeconds(fWait);

        objRewarInfo.SetActive(false);
        objEffectLight.SetActive(false);
        aniComplete.gameObject.SetActive(false);

        SetUpdateMyInfo(m_nAchieveState, m_bRewardExist);
    }
    

    /// <summary>
    /// Coroutines stop when the object is deactivated, so a row disabled mid-effect would come back
    /// with the effect objects still on; this resets them and reapplies the cached state.
    /// </summary>
    void OnEnable()
    {
        objRewarInfo.SetActive(false);
        objEffectLight.SetActive(false);
        aniComplete.gameObject.SetActive(false);
        SetUpdateMyInfo(m_nAchieveState, m_bRewardExist);
    }

    /// <summary>
    /// Rows count as the same when their mission numbers match, whatever their progress or state.
    /// </summary>
    public override bool IsSameData(object newdata)
    {
        MissionItemUserInfo missionItemUserInfo = (MissionItemUserInfo)newdata;
        if (m_nMissionNo == missionItemUserInfo.masterInfo.nMissionNo)
        {
            return true;
        }

        return false;
    }

    public override bool FindData(int nKey)
    {
        if (m_nMissionNo == nKey)
        {
            return true;
        }

        return false;
    }

    #endregion

    public void SetMissionInfoData(MissionItemUserInfo missionUserInfoData)
    {
        m_nMissionNo                    = missionUserInfoData.masterInfo.nMissionNo;
        m_nMissionType                  = missionUserInfoData.masterInfo.nMissionType;
        // Localization keys are built from the mission number, so mission 12 reads "name_12" and
        // "desc_12".
        lbTitleText.text                = Global.Inst.GetLocalizationMission("name_" + m_nMissionNo);
        lbContentText.text              = Global.Inst.GetLocalizationMission("desc_" + m_nMissionNo);
        m_bRewardExist                  = (missionUserInfoData.masterInfo.clMissionBenefitInfo.nRewardType == (byte)eRewardType.None) ? false : true;

        if (m_bRewardExist)
        {
            // The count is shown with thousands separators, so 12500 becomes "12,500".
            lbAddItemText.text              = string.Format("{0:#,##0}", missionUserInfoData.masterInfo.clMissionBenefitInfo.nCount);

            if (missionUserInfoData.masterInfo.clMissionBenefitInfo.nRewardType == (byte)eRewardType.eGem)
            {
                // Each reward type sets its own sprite and a fixed pixel size; a type not listed
                // here leaves the icon as it was.
                spAddItemIcon.spriteName        = "icon_gem";
                spAddItemIcon.width = 42;
                spAddItemIcon.height = 33;  
            }
            else if (missionUserInfoData.masterInfo.clMissionBenefitInfo.nRewardType == (byte)eRewardType.eGold)
            {
                spAddItemIcon.spriteName        = "icon_gold";
                spAddItemIcon.width = 36;
                spAddItemIcon.height = 37;  
            }
            else if (missionUserInfoData.masterInfo.clMissionBenefitInfo.nRewardType == (byte)eRewardType.eTicket)
            {
                spAddItemIcon.spriteName        = "icon_ticket";
                spAddItemIcon.width = 40;
                spAddItemIcon.height = 35;  
            }
            else if (missionUserInfoData.masterInfo.clMissionBenefitInfo.nRewardType == (byte)eRewardType.eFood)
            {
                spAddItemIcon.spriteName        = "icon_carrot";
                spAddItemIcon.width = 44;
                spAddItemIcon.height = 44;  
            }
            else if (missionUserInfoData.masterInfo.clMissionBenefitInfo.nRewardType == (byte)eRewardType.eSeed_General)
            {
                spAddItemIcon.spriteName        = "icon_seed_normal";
                spAddItemIcon.width = 44;
                spAddItemIcon.height = 47;  
            }
            else if (missionUserInfoData.masterInfo.clMissionBenefitInfo.nRewardType == (byte)eRewardType.eSeed_Organic)
            {
                spAddItemIcon.spriteName        = "icon_seed_organic";
                spAddItemIcon.width = 44;
                spAddItemIcon.height = 47;  
            }
            else if (missionUserInfoData.masterInfo.clMissionBenefitInfo.nRewardType == (byte)eRewardType.eSeed_Rare)
            {
                spAddItemIcon.spriteName        = "icon_seed_rare";
                spAddItemIcon.width = 44;
                spAddItemIcon.height = 47;  
            }
            else if (missionUserInfoData.masterInfo.clMissionBenefitInfo.nRewardType == (byte)eRewardType.eSeed_Legend)
            {
                spAddItemIcon.spriteName        = "icon_seed_legend";
                spAddItemIcon.width = 44;
                spAddItemIcon.height = 47;  
            }
        }
        else
        {
            // With no reward group shown, the description label is widened to 700 pixels.
            lbContentText.width = 700;
        }


        // A clear point of 0 is replaced by 5 and written back into the mission data, so both the
        // gauge width and the "x/y" text use 5.
        if (missionUserInfoData.masterInfo.nMissionClearPoint == 0)
        {
            missionUserInfoData.masterInfo.nMissionClearPoint = 5;
        }

        if (missionUserInfoData.userInfo.nCurrentClearPoint == 0)
        {
            // With no progress the bar is hidden instead of drawn at zero width.
            spGaugeBar.gameObject.SetActive(false);
        }
        else
        {
            spGaugeBar.gameObject.SetActive(true);

            // Progress above the target is logged and clamped, so the bar never goes past its full
            // 180 pixel width.
            if (missionUserInfoData.userInfo.nCurrentClearPoint > missionUserInfoData.masterInfo.nMissionClearPoint)
            {
                Debug.LogWarning(string.Format("Achieve Gage info is wrong {0} {1}", missionUserInfoData.masterInfo.nMissionClearPoint, missionUserInfoData.userInfo.nCurrentClearPoint));
                missionUserInfoData.userInfo.nCurrentClearPoint = missionUserInfoData.masterInfo.nMissionClearPoint;
            }

            // Width reaches 180 pixels at full progress; for example, 3 of 5 gives 180 / 5 * 3 =
            // 108.
            spGaugeBar.width = (int)((180.0 / missionUserInfoData.masterInfo.nMissionClearPoint * missionUserInfoData.userInfo.nCurrentClearPoint));
        }

        lbGaugeInfoText.text = string.Format("{0}/{1}", missionUserInfoData.userInfo.nCurrentClearPoint, missionUserInfoData.masterInfo.nMissionClearPoint);

        SetUpdateMyInfo(missionUserInfoData.userInfo.nMissionState, m_bRewardExist);
    }

    public void SetUpdateMyInfo(int nState, bool bRewardExist)
    {
        m_nAchieveState = nState;
        bool bCompleteEnable = false;
        bool bReceiveEnable = false;
        // The accept button shows only for state 2 with a reward, and state 99 shows the complete
        // marker and stamp. Any other state shows neither.
        if (nState == 2)   // HorseRace_eMissionState.HorseRace_eMissionState_ClearWaitReward
        {   
            bReceiveEnable = true;

            if (!bRewardExist)
            {
                bReceiveEnable = false;
            }
        }
        else if (nState == 99)  // HorseRace_eMissionState.HorseRace_eMissionState_EndReceiveReward
        {   //완료
            bCompleteEnable = true;
        }

        // The reward icon and count follow the cached m_bRewardExist, while the accept button
        // above follows the bRewardExist argument.
        if (!m_bRewardExist)
        {
            lbAddItemText.gameObject.SetActive(false);
            spAddItemIcon.gameObject.SetActive(false);
        } 
        else
        {
            lbAddItemText.gameObject.SetActive(true);
            spAddItemIcon.gameObject.SetActive(true);
        }


        objComplete.SetActive(bCompleteEnable);
        objCompleteStamp.SetActive(bCompleteEnable);

        objAccept.SetActive(bReceiveEnable);

        // The label is sized to its text first, so the width sum tracks the current reward count.
        lbAddItemText.AssumeNaturalSize();
        int nAddWidth = spAddItemIcon.width + lbAddItemText.lineWidth;

        UISprite objBackGround              = objAccept.GetComponent<UISprite>();

        if (bReceiveEnable)
        {
            // With the accept button showing, the reward group is centered in the background width
            // minus the button width; for example, background 300, button 120 and group 100 give
            // (300 - 120 - 100) / 2 = 40.
            int nAddPos                     = (objBackGround.width - spAcceptButton.width - nAddWidth) / 2;

            objAddItem.transform.localPosition  = new Vector3(nAddPos, objAddItem.transform.localPosition.y, 0.0f); 

            //해당 보상을 수령함
            spAcceptButton.GetComponent<UIButton>().isEnabled = true;
        }
        else
        {
            // Otherwise the position is the background width less the group width and a 20 pixel
            // margin; for example, 300 - 100 - 20 = 180.
            float fAddPos                       = objBackGround.width - nAddWidth - 20;
            objAddItem.transform.localPosition  = new Vector3(fAddPos, objAddItem.transform.localPosition.y, 0.0f);
        }
    }

    public int GetMissionNo()
    {
        return m_nMissionNo;
    }


    public void SendReceiveReward()
    {
        // The button is disabled before sending so that repeated taps send one request.
        // SetUpdateMyInfo enables it again the next time state 2 is applied with a reward.
        spAcceptButton.GetComponent<UIButton>().isEnabled = false;
		MonoSingleton <SendPacketProcessing>.Inst.Cmd_HorseRace_UserMissionReward_Req(m_nMissionNo, m_nMissionType);
    }
        
}
