/*
 * One cell of the daily attendance board, showing the day number, a reward icon and the reward
 * amount. SetData stores the day, reward type and amount, formats the labels, picks the icon
 * through SetIconSprite and hides the completed mark. Complete later swaps the sprites and colours
 * to greyed ones and uses the stored reward type to choose the disabled icon. CompleteAni is the
 * animated path: it hides the static mark and plays the completion animation instead. SetData has
 * to run before Complete so that the reward type is stored.
 */
using UnityEngine;


public class AttendEventDayItem : MonoBehaviour {
    public UISprite spDayBack;
    public UILabel labelDay;
    public UISprite spIcon;
    public UILabel labelCount;
    public GameObject objComplete;
    [SerializeField]
    protected Animation aniComplete;
    /// <summary>
    /// Grey (134, 134, 134) for the count label on completion. The seventh-day subclass reuses it
    /// for its right label's outline.
    /// </summary>
    public Color colCompleteFont = new Color(134f / 255f, 134f / 255f, 134f / 255f);

    private ENUM_REWARD_TYPE m_eItem;
    private int m_nAddCount;
    private int m_nDay;
    public void SetData(int nDay, int nItem, int nAddCount)
    {
        m_nDay = nDay;
        m_eItem = (ENUM_REWARD_TYPE)nItem;
        m_nAddCount = nAddCount;

        labelDay.text = nDay.ToString();
        // The n0 format adds group separators and no decimals, so 12500 shows as 12,500 under the
        // current culture.
        labelCount.text = string.Format("{0:n0}", nAddCount);

        SetIconSprite();
        // A freshly set cell shows as not yet collected.
        objComplete.gameObject.SetActive(false);
    }

    public virtual void Complete()
    {
        objComplete.gameObject.SetActive(true);
        spDayBack.spriteName = "icon_box_numbg_dis";
        labelCount.color = colCompleteFont;
        // The disabled icon is chosen by the reward type stored in SetData. An unmatched type
        // yields an empty sprite name.
        spIcon.spriteName = this.GetDisabelIconSpriteName();
        labelDay.color = new Color(0x35/255f, 0x35/255f, 0x35/255f);
        labelDay.effectColor = new Color(204 / 255f, 204 / 255f, 204 / 255f);
    }

    public void CompleteAni()
    {
        // The static mark is hidden while the animation plays in its place.
        objComplete.gameObject.SetActive(false);
        aniComplete.gameObject.SetActive(true);
        aniComplete.Play();
    }

    /// <summary>
    /// Maps the stored reward type to its disabled sprite name. Any type other than the four listed
    /// returns an empty string.
    /// </summary>
    private string GetDisabelIconSpriteName()
    {
        string strName = string.Empty;
        if(m_eItem == ENUM_REWARD_TYPE.REWARD_TYPE_CARROT)
        {
            strName = "icon_carrot_event_dis";
        }
        else if(m_eItem == ENUM_REWARD_TYPE.REWARD_TYPE_GEM)
        {
            strName = "icon_gem_dis";
        }
        else if(m_eItem == ENUM_REWARD_TYPE.REWARD_TYPE_MONEY)
        {
            strName = "icon_gold_event_dis";
        }
        else if(m_eItem == ENUM_REWARD_TYPE.REWARD_TYPE_TICKET)
        {
            strName = "icon_ticket_event_dis";
        }
        return strName;
    }

    /// <summary>
    /// Each of the four reward types gets its own sprite, size, label colour and font size. Any
    /// other type falls back to an empty sprite at 0×0, the carrot colour and font size 35.
    /// </summary>
    private void SetIconSprite()
    {
        int nWidth = 0;
        int nHeight = 0;
        string strSpriteName = string.Empty;
        Color colorLabel = new Color(1f, (0x5a/255f), (0x25/255f));
        int nFontSize = 35;
        if (m_eItem == ENUM_REWARD_TYPE.REWARD_TYPE_CARROT)
        {
            strSpriteName = "icon_carrot_event";
            nWidth = 67;
            nHeight = 70;
            colorLabel = new Color(1f, (0x5a / 255f), (0x25 / 255f));
            nFontSize = 35;
        }
        else if (m_eItem == ENUM_REWARD_TYPE.REWARD_TYPE_GEM)
        {
            strSpriteName = "icon_gem";
            nWidth = 67;
            nHeight = 54;
            colorLabel = new Color((0x57/255f), (0xec/255f), (0xdb/255f));
            nFontSize = 35;
        }
        else if (m_eItem == ENUM_REWARD_TYPE.REWARD_TYPE_MONEY)
        {
            strSpriteName = "icon_gold_event";
            nWidth = 66;
            nHeight = 69;
            colorLabel = new Color(1f, (0xc9 / 255f), (0x65 / 255f));
            // Gold is the only type whose count uses font size 30 instead of 35.
            nFontSize = 30;
        }
        else if (m_eItem == ENUM_REWARD_TYPE.REWARD_TYPE_TICKET)
        {
            strSpriteName = "icon_ticket_event";
            nWidth = 69;
            nHeight = 61;
            colorLabel = new Color(1f, (0x69 / 255f), (0x4f / 255f));
            nFontSize = 35;
        }

        spIcon.width = nWidth;
        spIcon.height = nHeight;
        spIcon.spriteName = strSpriteName;
        labelCount.color = colorLabel;
        labelCount.fontSize = nFontSize;
    }
}
