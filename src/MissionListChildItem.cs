/*
 * Fills one mission row from the user's progress and the master data in
 * GlobalData._dicDailyMissionItem, keyed by mission number. The row shows a description, a
 * "current/required" count, a progress gauge, a reward icon with its amount, and a completion
 * mark. The return value reports whether the mission's state is Complete; MissionList uses it for
 * its cleared count. When the mission number is missing from the dictionary, only the completion
 * mark is set and the other widgets keep their prefab values.
 */
using UnityEngine;

public class MissionListChildItem : MonoBehaviour
{
    /// <summary>
    /// Gauge width in pixels when progress equals the clear point.
    /// </summary>
    private const int _gaugeWidth = 180;

    [SerializeField] protected UILabel _labelDescription;
    [SerializeField] protected UILabel _labelMissionCount;
    [SerializeField] protected UISprite _spriteGauge;
    [SerializeField] protected UISprite _spriteBG;
    [SerializeField] protected UISprite _spriteComplete;
    [SerializeField] protected UISprite _spriteRewardIcon;
    [SerializeField] protected UILabel _labelRewardCount;

    public bool SetUserMissionInfo(HorseRace_MissionUserInfo userMissionInfo)
    {
        if (GlobalData.Inst._dicDailyMissionItem.ContainsKey(userMissionInfo.nMissionNo))
        {
            MissionItemUserInfo itemDesc = GlobalData.Inst._dicDailyMissionItem[userMissionInfo.nMissionNo];
            
            _labelDescription.text = Global.Inst.GetLocalizationMission("desc_" + userMissionInfo.nMissionNo);
            _labelMissionCount.text = string.Format("{0}/{1}", userMissionInfo.nCurrentClearPoint, itemDesc.masterInfo.nMissionClearPoint);


            // With zero progress the gauge is hidden rather than drawn at width 0.
            if(userMissionInfo.nCurrentClearPoint == 0){
                _spriteGauge.gameObject.SetActive(false);
            }else{
                _spriteGauge.gameObject.SetActive(true);
                // Integer math, multiplying before dividing: 3 of 10 gives 180 * 3 / 10 = 54 px, 7
                // of 10 gives 126. Progress beyond the clear point yields widths over 180.
                _spriteGauge.width = _gaugeWidth * userMissionInfo.nCurrentClearPoint / itemDesc.masterInfo.nMissionClearPoint;
            }

            SetRewardIcon(itemDesc.masterInfo.clMissionBenefitInfo.nRewardType);
            // The format groups thousands, so 12500 shows "12,500" and 0 shows "0".
            _labelRewardCount.text = string.Format("{0:#,##0}",itemDesc.masterInfo.clMissionBenefitInfo.nCount);
        }


        // Completion comes from the mission state field, not from comparing progress with the
        // clear point.
        bool bComplete = (userMissionInfo.nMissionState == (int)EMissionState.Complete);
        if (bComplete == true)  _spriteComplete.spriteName = "icon_complete_s";
        else                    _spriteComplete.spriteName = "icon_complete_s_dim";
        return bComplete;

    }

    /// <summary>
    /// Chooses the reward sprite and sets its anchor offsets, which size the icon per type. Carrot
    /// and the organic, rare and legend seeds are 44×48 (-52..-8, -24..24). Ticket is 40×36, gold
    /// 36×38, gem 40×34 and normal seed 30×42.
    /// </summary>
    void SetRewardIcon(int nItem){
        // A reward type matching no branch leaves the sprite name empty and the anchors as they
        // were.
        string itemName = string.Empty;

        if (nItem == (int)EMissionRewardType.Carrot)
        {
            itemName = "icon_carrot";
            _spriteRewardIcon.leftAnchor.absolute = -52;
            _spriteRewardIcon.rightAnchor.absolute = -8;
            _spriteRewardIcon.bottomAnchor.absolute = -24;
            _spriteRewardIcon.topAnchor.absolute = 24;
        }else if (nItem == (int)EMissionRewardType.Ticket)
        {
            itemName = "icon_ticket";
            _spriteRewardIcon.leftAnchor.absolute = -50;
            _spriteRewardIcon.rightAnchor.absolute = -10;
            _spriteRewardIcon.bottomAnchor.absolute = -18;
            _spriteRewardIcon.topAnchor.absolute = 18;
        }else if (nItem == (int)EMissionRewardType.Gold)
        {
            itemName = "icon_gold";
            _spriteRewardIcon.leftAnchor.absolute = -46;
            _spriteRewardIcon.rightAnchor.absolute = -10;
            _spriteRewardIcon.bottomAnchor.absolute = -19;
            _spriteRewardIcon.topAnchor.absolute = 19;
        }else if (nItem == (int)EMissionRewardType.Gem)
        {
            itemName = "icon_gem";
            _spriteRewardIcon.leftAnchor.absolute = -50;
            _spriteRewardIcon.rightAnchor.absolute = -10;
            _spriteRewardIcon.bottomAnchor.absolute = -17;
            _spriteRewardIcon.topAnchor.absolute = 17;
        }else if (nItem == (int)EMissionRewardType.Seed_Normal)
        {
            itemName = "icon_seed_normal";
            _spriteRewardIcon.leftAnchor.absolute = -40;
            _spriteRewardIcon.rightAnchor.absolute = -10;
            _spriteRewardIcon.bottomAnchor.absolute = -21;
            _spriteRewardIcon.topAnchor.absolute = 21;
        }else if (nItem == (int)EMissionRewardType.Seed_Organic)
        {
            itemName = "icon_seed_organic";
            _spriteRewardIcon.leftAnchor.absolute = -52;
            _spriteRewardIcon.rightAnchor.absolute = -8;
            _spriteRewardIcon.bottomAnchor.absolute = -24;
            _spriteRewardIcon.topAnchor.absolute = 24;
        }else if (nItem == (int)EMissionRewardType.Seed_Rare)
        {
            itemName = "icon_seed_rare";
            _spriteRewardIcon.leftAnchor.absolute = -52;
            _spriteRewardIcon.rightAnchor.absolute = -8;
            _spriteRewardIcon.bottomAnchor.absolute = -24;
            _spriteRewardIcon.topAnchor.absolute = 24;
        }else if (nItem == (int)EMissionRewardType.Seed_Legend)
        {
            itemName = "icon_seed_legend";
            _spriteRewardIcon.leftAnchor.absolute = -52;
            _spriteRewardIcon.rightAnchor.absolute = -8;
            _spriteRewardIcon.bottomAnchor.absolute = -24;
            _spriteRewardIcon.topAnchor.absolute = 24;
        }
        _spriteRewardIcon.spriteName = itemName;
    }
}
