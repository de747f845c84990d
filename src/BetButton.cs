/*
 * Drives one odds button on the betting screen: it keeps which bet the button stands for, shows
 * its odds and, after the player bets on it, switches to a highlighted look with the bet count.
 * Subclasses must fill both BetOddsFontInfo styles, the colours and the sprite names before Reset,
 * SetIsMine or SetBetOdds run, because those methods only read them. SetBetOdds and SetIsMine can
 * come in either order, since both recolour from the shared _bIsMine and _bLowestOdds flags.
 */
using UnityEngine;

/// <summary>
/// Size, colour and local position of the odds label for one state of the button.
/// </summary>
public class BetOddsFontInfo
{
    public int nFontSize;
    public Color colBetOddsColor;
    public Vector3 vPosition;
}

public class BetButton : MonoBehaviour
{
    [SerializeField]
    protected UILabel labelBetOdds;
    [SerializeField]
    protected UILabel labelBetCount;
    [SerializeField]
    protected UISprite spBetButtonBack;
    [SerializeField]
    protected UISprite[] spHorseNumber;
    [SerializeField]
    protected UISprite[] spCollection;
    [SerializeField]
    private UIEventTrigger eventTrigger;

    protected bool _bIsMine = false;
    protected int _nHorseNumber1 = 0; //마권 번호
    protected int _nHorseNumber2 = 0; //마권 번호
    protected ENUM_BETTING_TYPE _eBetType;

    protected BetOddsFontInfo _betOddsFontNormal = new BetOddsFontInfo();
    protected BetOddsFontInfo _betOddsFontIsMyBet = new BetOddsFontInfo();
    protected Color _colEffectFont;
    protected Color _colLowestOddsNormal;
    protected Color _colLowestOddsIsMyBet;
    protected Color _colLowestOddsEffect;
    protected string _strSpriteName;
    protected string _strIsMyBetSpriteName;
    protected float _fBetOdds;
    protected bool _bLowestOdds;

    private Transform _transform;

    public Transform Transform
    {
        get
        {
            // The cast to UnityEngine.Object uses Unity's null check, so a cached reference to a
            // destroyed object is fetched again.
            if (!(bool)(Object)this._transform)
            {
                this._transform = transform;
            }
            return this._transform;
        }
    }

    public void SetInit(BettingMain betMain, ENUM_BETTING_TYPE eBetType, int nHorseNumber1, int nHorseNumber2)
    {
        _eBetType = eBetType;
        _nHorseNumber1 = nHorseNumber1;
        _nHorseNumber2 = nHorseNumber2;

        // The click calls OnClickBetOdds on betMain by name, with this button's GameObject as its
        // argument.
        EventDelegate eventDelegate = new EventDelegate(betMain, "OnClickBetOdds");
        EventDelegate.Parameter param = new EventDelegate.Parameter();
        param.obj = gameObject;
        param.expectedType = typeof(GameObject);

        eventDelegate.parameters[0] = param;
        // Clearing first keeps repeated SetInit calls from stacking handlers.
        eventTrigger.onClick.Clear();
        eventTrigger.onClick.Add(eventDelegate);
    }

    public void Reset()
    {
        _bIsMine = false;
        labelBetOdds.gameObject.transform.localPosition = _betOddsFontNormal.vPosition;
        labelBetOdds.color = _betOddsFontNormal.colBetOddsColor;
        labelBetOdds.effectStyle = UILabel.Effect.None;
        labelBetOdds.fontSize = _betOddsFontNormal.nFontSize;

        labelBetCount.gameObject.SetActive(false);
        spBetButtonBack.spriteName = _strSpriteName;

        // The hook runs last, so subclasses see the label already back in its normal state.
        OnReset();
    }
    virtual public void OnReset()
    {

    }
    public void GetHorseNumber()
    {

    }

    public void GetBettingInfo(ref int nIndex1, ref int nIndex2, ref ENUM_BETTING_TYPE eBetTyp)
    {
        nIndex1 = _nHorseNumber1;
        nIndex2 = _nHorseNumber2;

        eBetTyp = _eBetType;
    }

    virtual public void SetIsMine(int nBetCount)
    {
        _bIsMine = true;
        spBetButtonBack.spriteName = "btn_betting_sel(42.36)(42.62)";
        labelBetCount.gameObject.SetActive(true);
        // Grouped with no decimals, so 12000 shows as 12,000 in a culture that groups by commas.
        labelBetCount.text = string.Format("{0:n0}", nBetCount);
        labelBetOdds.gameObject.transform.localPosition = _betOddsFontIsMyBet.vPosition;
        labelBetOdds.fontSize = _betOddsFontIsMyBet.nFontSize;
        // Runs after _bIsMine is set, so the my-bet colours are chosen.
        SetBetOddsTextColor();
        labelBetOdds.effectStyle = UILabel.Effect.Outline;
        spBetButtonBack.spriteName = _strIsMyBetSpriteName;
    }

    public void SetBetOdds(long llOdds, bool bLowestOdds = false)
    {
        _bLowestOdds = bLowestOdds;
        // Integer division drops the last digit before scaling, so 1239 becomes 123 and then 12.3,
        // shown as x 12.3.
        llOdds /= 10;
        _fBetOdds = (llOdds / 10f);

        labelBetOdds.text = string.Format("x {0}", _fBetOdds.ToString("N1"));
        SetBetOddsTextColor();
    }

    public float GetBetOdds()
    {
        return _fBetOdds;
    }

    /// <summary>
    /// Picks one of four colours from _bIsMine and _bLowestOdds; the outline colour is set only in
    /// the my-bet case, where SetIsMine turns the outline on.
    /// </summary>
    private void SetBetOddsTextColor()
    {
        if (!_bIsMine)
        {
            if (_bLowestOdds)
            {
                labelBetOdds.color = _colLowestOddsNormal;
            }
            else
            {
                labelBetOdds.color = _betOddsFontNormal.colBetOddsColor;
            }
        }
        else
        {
            if (_bLowestOdds)
            {
                labelBetOdds.color = _colLowestOddsIsMyBet;
                labelBetOdds.effectColor = _colLowestOddsEffect;
            }
            else
            {
                labelBetOdds.color = _betOddsFontIsMyBet.colBetOddsColor;
                labelBetOdds.effectColor = _colEffectFont;
            }
        }
       
    }
}
