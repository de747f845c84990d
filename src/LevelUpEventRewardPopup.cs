/*
 * Fills a reward popup with an item sprite, count, localized title and result text, plays a sound,
 * and hides itself when closed. SetRewardItem stores the reward type in _nRewardItem before
 * calling SetPlate and SetRewardTextColor, which both read that field to pick the plate sprite and
 * the label colours. nIndex picks a per-slot scale and position from two parallel eight-entry
 * arrays.
 */
using UnityEngine;

public class LevelUpEventRewardPopup : MonoBehaviour
{
    [SerializeField]
    private UILabel lbRewardTitle = null;

    [SerializeField]
    private UILabel lbRewardResult = null;

    [SerializeField]
    private UISprite spRewarItem = null;

    [SerializeField]
    private UISprite spPlate = null;

    [SerializeField]
    private UILabel lbRewardCount = null;

    [SerializeField]
    private UILabel lbRewardX = null;

    /// <summary>
    /// Set by SetRewardItem. Only the values 1, 3 and 4 change the plate and colours; any other
    /// value leaves whatever the previous call set.
    /// </summary>
    private int _nRewardItem = 0;

    /// <summary>
    /// Parallel to _posRewardItem and indexed by nIndex, so nIndex must be 0 to 7 or both lookups
    /// throw; for example, nIndex 0 gives scale 12/7 ≈ 1.714 at (-35, 78.3).
    /// </summary>
    private float[] _fRewardItemScale = new float[] { 12.0f / 7.0f, 10.0f / 7.0f, 11.0f / 7.0f, 10.0f / 7.0f, 10.0f / 7.0f, 10.0f / 7.0f, 10.0f / 7.0f, 11.0f / 7.0f };
    private Vector3[] _posRewardItem = new Vector3[] 
    { 
        new Vector3(-34.99996f, 78.28572f, 0), 
        new Vector3(-35.1f, 69.9f, 0), 
        new Vector3(-26.9f, 71.1f, 0), 
        new Vector3(-33.8f, 70.8f, 0), 
        new Vector3(-33.9f, 54.2f, 0), 
        new Vector3(-33.8f, 60.4f, 0), 
        new Vector3(-34.4f, 55.7f, 0), 
        new Vector3(-34.0f, 57.0f, 0) 
    };

    public void SetRewardItem(int nIndex, int nLevel, string strSpriteRewardItem, int nCount, int nResult, int nRewardItem)
    {
        MonoSingleton<SoundManager>.Inst.PlayEffect(COMMON_EFFECT_LIST.EFFECTLEVELUP_REWARDPOPUP);

        // Stored first because SetPlate and SetRewardTextColor read this field rather than taking
        // a parameter.
        _nRewardItem = nRewardItem;

        spRewarItem.spriteName = strSpriteRewardItem;
        // Resets the sprite to its native size, so the scale set below multiplies that size
        // instead of stacking on an earlier scale.
        spRewarItem.MakePixelPerfect();

        spRewarItem.gameObject.transform.localScale = new Vector3(_fRewardItemScale[nIndex], _fRewardItemScale[nIndex], 0);
        spRewarItem.gameObject.transform.localPosition = _posRewardItem[nIndex];

        lbRewardCount.text = nCount.ToString();

        // The localized string's {0} placeholder receives nLevel.
        lbRewardTitle.text = string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("LevelUpEvent_RewardInfoTitle"), nLevel);

        // A result other than 0 or 1 leaves the previous result text in place.
        if (nResult == 0)
        {
            lbRewardResult.text = MonoSingleton<Global>.Inst.GetLocalizationValue("LevelUpEvent_RewardInfoResult");
        }
        else if (nResult == 1)
        {
            lbRewardResult.text = MonoSingleton<Global>.Inst.GetLocalizationValue("LevelUpEvent_RewardInfoResultMail");
        }

        SetPlate();

        SetRewardTextColor();
    }

    private void SetRewardTextColor()
    {
        if (_nRewardItem == 3)
        {
            // The count and the "x" label share the same text and outline colours in each branch.
            lbRewardCount.color = new Color(1.0f, 1.0f, 1.0f);
            lbRewardCount.effectColor = new Color(0.0f, 17.0f / 255.0f, 193.0f / 255.0f);

            lbRewardX.color = new Color(1.0f, 1.0f, 1.0f);
            lbRewardX.effectColor = new Color(0.0f, 17.0f / 255.0f, 193.0f / 255.0f);
        }
        else if (_nRewardItem == 4)
        {
            lbRewardCount.color = new Color(1.0f, 1.0f, 0.0f);
            lbRewardCount.effectColor = new Color(30.0f / 255.0f, 0.0f, 33.0f / 255.0f);

            lbRewardX.color = new Color(1.0f, 1.0f, 0.0f);
            lbRewardX.effectColor = new Color(30.0f / 255.0f, 0.0f, 33.0f / 255.0f);
        }
        else if (_nRewardItem == 1)
        {
            lbRewardCount.color = new Color(0.0f, 1.0f, 1.0f);
            lbRewardCount.effectColor = new Color(30.0f / 255.0f, 0.0f, 33.0f / 255.0f);

            lbRewardX.color = new Color(0.0f, 1.0f, 1.0f);
            lbRewardX.effectColor = new Color(30.0f / 255.0f, 0.0f, 33.0f / 255.0f);
        }
    }

    private void SetPlate()
    {
        switch (_nRewardItem)
        {
            case 1:
            {
                spPlate.spriteName = "skin_EventLv_Redbg";

                break;
            }

            case 3:
            {
                spPlate.spriteName = "skin_EventLv_Goldbg";

                break;
            }

            case 4:
            {
                spPlate.spriteName = "skin_EventLv_bronbg";

                break;
            }
        }
    }

    public void OnClickClose()
    {
        // Only deactivates the popup, so a later SetRewardItem call can reuse it.
        gameObject.SetActive(false);
    }
}
