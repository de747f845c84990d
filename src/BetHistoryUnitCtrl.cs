/*
 * Displays one row of a betting history: a bet-type icon, one or two horse-number sprites and a
 * ticket count. Init fills the row from a bet. For BT_MAX, Init instead hides every element and
 * shows the off background as an empty row. UpdateBetCount adds tickets to the row only when the
 * bet matches the stored type and horses, and returns false otherwise. WIN and SHOW bets are
 * matched on the first horse alone; other types also compare the second horse.
 */
using UnityEngine;

public class BetHistoryUnitCtrl : MonoBehaviour
{
    public	UILabel		lbBetTicketCount;
    public	UILabel		lbFixed;

    public  UISprite    sprBG;
    public  UISprite    sprBetNo1;
    public  UISprite    sprBetNo2;
    public  UISprite    sprBetNo3;
    public	UISprite	sprBetType;

    private ENUM_BETTING_TYPE	_eBetType;
    private int					_nBetTicketCount = 0;

    private int 				_nBetHorseNo1 = 0;
    private int					_nBetHorseNo2 = 0;
    private int					_nBetHorseNo3 = 0;

    private string strBGOnSpriteName	= "bet_icon_01";
    private string strBGOFFSpriteName	= "bet_icon_02";

    /// <summary>
    /// Indexed directly by horse number, so index 0 is an empty name and valid numbers run 1 to 12;
    /// any other number throws IndexOutOfRangeException.
    /// </summary>
    private string[] _strBetNoSpriteName = new string[13]
    {
        string.Empty,

        "gameroom_rank_num1",
        "gameroom_rank_num2",
        "gameroom_rank_num3",
        "gameroom_rank_num4",
        "gameroom_rank_num5",
        "gameroom_rank_num6",
        "gameroom_rank_num7",
        "gameroom_rank_num8",
        "gameroom_rank_num9",
        "gameroom_rank_num10",
        "gameroom_rank_num11",
        "gameroom_rank_num12",
    };

    /// <summary>
    /// Indexed by the integer value of ENUM_BETTING_TYPE; the first and last entries are empty
    /// names.
    /// </summary>
    private string[] _strBetTypeSpriteName = new string[]
    {
        string.Empty,

        "bet_icon_dan",
        "bet_icon_yeon",
        "bet_icon_bok",
        "bet_icon_ssang",
        "bet_icon_bok2",
        "bet_icon_sam",
        string.Empty,
    };

    /// <summary>
    /// Half of this gap is applied to each of two horse sprites, giving x of -11.5 and +11.5, so
    /// they sit 23 units apart around the centre.
    /// </summary>
    private Vector3 vecBetNoPosGap = new Vector3(23, 0, 0);

    private void SetHistoryUnit(ENUM_BETTING_TYPE eType)
    {
        // BT_MAX stands for an empty row here: all sprites and labels are hidden and the
        // background switches to its off sprite.
        sprBetNo1.enabled	= (eType == ENUM_BETTING_TYPE.BT_MAX) ? false : true;
        sprBetNo2.enabled	= (eType == ENUM_BETTING_TYPE.BT_MAX) ? false : true;
        sprBetNo3.enabled	= (eType == ENUM_BETTING_TYPE.BT_MAX) ? false : true;
        sprBetType.enabled	= (eType == ENUM_BETTING_TYPE.BT_MAX) ? false : true;

        lbBetTicketCount.enabled	= (eType == ENUM_BETTING_TYPE.BT_MAX) ? false : true;
        lbFixed.enabled				= (eType == ENUM_BETTING_TYPE.BT_MAX) ? false : true;

        if( eType == ENUM_BETTING_TYPE.BT_MAX )
        {
            sprBG.spriteName = strBGOFFSpriteName;
        }
        else
        {
            sprBG.spriteName = strBGOnSpriteName;
        }
    }

    public int BetCount
    {
        get	{	return _nBetTicketCount;    }
    }

    public ENUM_BETTING_TYPE BetType
    {
        get	{	return _eBetType;	}
    }

    /// <summary>
    /// 초기화 합니다.
    /// </summary>
    public void Init(
        ENUM_BETTING_TYPE eType, 
        int nBetTicketCount		= 0, 
        int nHorseNo1			= 0, 
        int nHorseNo2			= 0)
    {
        _eBetType			= eType;
        _nBetTicketCount	= nBetTicketCount;

        _nBetHorseNo1 = nHorseNo1;
        _nBetHorseNo2 = nHorseNo2;

        // The object is named after the enum's integer value, so a type with value 3 gives
        // "3.BetUnit".
        this.gameObject.name = ((int)eType).ToString() + ".BetUnit";

        SetHistoryUnit(eType);

        // An empty row stops here, so no sprite lookup runs and the label keeps whatever text it
        // had.
        if( eType == ENUM_BETTING_TYPE.BT_MAX )
        {
            return;
        }

        sprBetType.spriteName = _strBetTypeSpriteName[(int)_eBetType];

        sprBetNo1.spriteName = _strBetNoSpriteName[nHorseNo1];
        sprBetNo2.spriteName = _strBetNoSpriteName[nHorseNo2];

        // Single-horse bets centre the first number and hide the second; two-horse bets place both
        // numbers symmetrically.
        if (eType == ENUM_BETTING_TYPE.BT_WIN || eType == ENUM_BETTING_TYPE.BT_SHOW )
        {
            sprBetNo1.transform.localPosition = Vector3.zero;
            sprBetNo2.enabled = false;
        }
        else
        {
            sprBetNo1.spriteName = _strBetNoSpriteName[nHorseNo1];
            sprBetNo1.transform.localPosition = -(vecBetNoPosGap * 0.5f);

            sprBetNo2.spriteName = _strBetNoSpriteName[nHorseNo2];
            sprBetNo2.transform.localPosition = (vecBetNoPosGap * 0.5f);
        }

        // The n0 format adds group separators and no decimals, so 12345 shows as 12,345 in an
        // English culture.
        lbBetTicketCount.text = string.Format("{0:n0}", _nBetTicketCount);
    }

    /// <summary>
    /// 베팅한 히스토리를 수량으로 합산합니다.
    /// </summary>
    public bool UpdateBetCount(
        ENUM_BETTING_TYPE	eType, 
        int					nBetTicketCount, 
        int					nHorseNo1, 
        int					nHorseNo2)
    {
        // Each check rejects the bet before any state changes, leaving the stored count as it was.
        if( _eBetType != eType )
        {
            return false;
        }

        if( _nBetHorseNo1 != nHorseNo1 )
        {
            return false;
        }

        // For WIN and SHOW the second horse number is ignored, so bets that differ only there
        // still merge into this row.
        if( eType != ENUM_BETTING_TYPE.BT_WIN && eType != ENUM_BETTING_TYPE.BT_SHOW  )
        {
            if( _nBetHorseNo2 != nHorseNo2 )
            {
                return false;
            }
        }

        // Counts accumulate as given, so a negative nBetTicketCount lowers the total.
        _nBetTicketCount += nBetTicketCount;

        lbBetTicketCount.text = string.Format("{0:n0}", _nBetTicketCount);

        return true;
    }
}
