/*
 * A seventh-day attendance cell that adds a second reward panel on the right of the base day cell.
 * SetClubKData fills the right panel's icon, icon size and count label from a reward type.
 * Complete greys the base cell through the parent class and then greys the right panel with
 * DisableClubK.
 */
using UnityEngine;

public class AttendEvent7thDayItem : AttendEventDayItem {

    public UISprite spBack;
    public UISprite spRightBack;
    public UISprite spClubK4;
    public UISprite spDeco;
    public UISprite spRightIcon;
    public UILabel labelRightCount;

    private ENUM_REWARD_TYPE m_eClubKItem;

    private void SetDisable()
    {

    }

    private void SetActive()
    {

    }

    /// <summary>
    /// spBack belongs only to this subclass, so base.Complete leaves it alone. The right panel is
    /// greyed after the base cell.
    /// </summary>
    public override void Complete()
    {
        spBack.spriteName = "skin_box_b_dis(15.15)(15.15)";
        base.Complete();
        DisableClubK();
    }

    /// <summary>
    /// A reward type outside the four handled leaves the icon with an empty sprite name and a 0×0
    /// size, and the label font stays at 30. Example: the GEM type gives icon_gem_daily at 67×54
    /// with font size 35.
    /// </summary>
    public void SetClubKData(int nItemType, int nCount)
    {
        string strSpriteName = string.Empty;
        int nWidth = 0;
        int nHeight = 0;
        m_eClubKItem = (ENUM_REWARD_TYPE)nItemType;
        int nFontSize = 30;

        if (m_eClubKItem == ENUM_REWARD_TYPE.REWARD_TYPE_CARROT)
        {
            strSpriteName = "icon_carrot_event";
            nWidth = 67;
            nHeight = 70;
            nFontSize = 35;
        }
        else if (m_eClubKItem == ENUM_REWARD_TYPE.REWARD_TYPE_GEM)
        {
            strSpriteName = "icon_gem_daily";
            nWidth = 67;
            nHeight = 54;
            nFontSize = 35;
        }
        else if(m_eClubKItem == ENUM_REWARD_TYPE.REWARD_TYPE_MONEY)
        {
            strSpriteName = "icon_gold_event";
            nWidth = 66;
            nHeight = 69;
            nFontSize = 30;
        }
        else if(m_eClubKItem == ENUM_REWARD_TYPE.REWARD_TYPE_TICKET)
        {
            strSpriteName = "icon_ticket_event";
            nWidth = 69;
            nHeight = 61;
            nFontSize = 35;
        }

        spRightIcon.spriteName = strSpriteName;
        spRightIcon.width = nWidth;
        spRightIcon.height = nHeight;
        labelRightCount.text = nCount.ToString();
        labelRightCount.fontSize = nFontSize;
    }

    public void DisableClubK()
    {
        spRightBack.spriteName = "skin_box_clubk_dis(15.15)(15.15)";
        spClubK4.spriteName = "icon_ClubK4_dis";
        spDeco.spriteName = "icon_deco_s_dis";
        // The disabled gem sprite is used whatever reward type SetClubKData was given.
        spRightIcon.spriteName = "icon_gem_daily_dis";
        // Only the label's outline colour is greyed here; its text colour keeps its current value.
        labelRightCount.effectColor = colCompleteFont;
    }

}
