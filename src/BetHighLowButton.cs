/*
 * Odds button for one of the groups A to D in a high-low bet, each group covering a run of
 * consecutive horse numbers. SetInit resolves the letter to a group, lays out that group's horse
 * numbers and wires the button as BT_HIGHLOW with a group number from 1 to 4. When the player has
 * bet on it, SetIsMine also marks each of its horses in the shared Global table.
 */
using UnityEngine;

public class BetHighLowButton : BetButton
{
    [SerializeField]
    private UISprite spHighLowAlphabet;
    [SerializeField]
    private GameObject objHorseNumber;
    [SerializeField]
    private GameObject objLight;
    public string[] _strButtonName = { "A", "B", "C", "D" };

    private int[] _nHorseNumbers = new int[3];
    private float[] f3HorsePosition = { -50f, 0, 50f };
    private float[] f2HorsePosition = { -25f, 25f };

    /// <summary>
    /// Fills the label styles and sprite names the base class reads later.
    /// </summary>
    public void Awake()
    {
        _betOddsFontNormal.nFontSize = 36;
        _betOddsFontNormal.colBetOddsColor = new Color(147f / 255f, 174f / 255f, 226f / 255f);
        _betOddsFontNormal.vPosition = new Vector3(0, -20, 0);

        _betOddsFontIsMyBet.nFontSize = 28;
        _betOddsFontIsMyBet.colBetOddsColor = new Color(1, 249f / 255f, 166f / 255f);
        _betOddsFontIsMyBet.vPosition = new Vector3(0, -5, 0);

        _colEffectFont = new Color(7f / 255f, 60f / 255f, 166f / 255f);
        _colLowestOddsNormal = new Color(205f / 255f, 112f / 255f, 158f / 255f);
        _colLowestOddsIsMyBet = new Color(1, 159f / 255f, 206f / 255f);
        _colLowestOddsEffect = new Color(72f / 255f, 0f, 96f / 255f);

        _strSpriteName = "btn_betting_nor(30.30)(30.30)";
        _strIsMyBetSpriteName = "btn_betting_sel(42.36)(42.62)";
    }

    public void SetInit(BettingMain betMain, string strAlphabet, int nHighLowHorseCount)
    {
        int nHighLowAlphabetIndex = 0;

        nHighLowAlphabetIndex = SetInitHighLow(strAlphabet, nHighLowHorseCount);

        spHighLowAlphabet.spriteName = string.Format("icon_BTtag_{0}", strAlphabet);

        objLight.SetActive(true);

        // The group index is passed one-based, so A becomes 1 and D becomes 4; an unknown letter
        // gives -1 and so 0.
        SetInit(betMain, ENUM_BETTING_TYPE.BT_HIGHLOW, nHighLowAlphabetIndex + 1, 0);

    }

    int SetInitHighLow(string strAlphabet, int nHighLowMaxHorse)
    {
        int nHighLowAlphabetIndex = -1;

        for (int i = 0; i < 4; i++)
        {
            if (strAlphabet == _strButtonName[i])
            {
                nHighLowAlphabetIndex = i;
                break;
            }

        }

        //이외에는 오류
        if (nHighLowAlphabetIndex == -1)
        {
            return nHighLowAlphabetIndex;
        }

        // Groups are consecutive blocks, so with 3 horses per group B (index 1) starts at 1*3+1 =
        // 4 and shows horses 4, 5 and 6.
        int highLowHorseNoStart = nHighLowAlphabetIndex * nHighLowMaxHorse + 1;

        for (int i = 0; i < spHorseNumber.Length; i++)
        {
            if (i < nHighLowMaxHorse)
            {
                spHorseNumber[i].gameObject.SetActive(true);
                spHorseNumber[i].spriteName = string.Format("skin_betting_num_{0}", highLowHorseNoStart + i);
                // _bCollection is zero-based, hence the minus one for horse numbers that start at
                // 1.
                spCollection[i].gameObject.SetActive(MonoSingleton<Global>.Inst.RaceInfo._bCollection[highLowHorseNoStart + i - 1]);
                _nHorseNumbers[i] = highLowHorseNoStart + i;

                // Only group sizes 2 and 3 are laid out; any other size leaves the sprites where
                // they were.
                if (nHighLowMaxHorse == 3)
                {
                    spHorseNumber[i].gameObject.transform.localPosition = new Vector3(f3HorsePosition[i], 42, 0);
                }
                else if (nHighLowMaxHorse == 2)
                {
                    spHorseNumber[i].gameObject.transform.localPosition = new Vector3(f2HorsePosition[i], 42, 0);
                }
            }
            else
            {
                // Unused slots are hidden and stored as 0 so SetIsMine skips them.
                spHorseNumber[i].gameObject.SetActive(false);
                _nHorseNumbers[i] = 0;
            }

        }

        return nHighLowAlphabetIndex;
    }

    public override void SetIsMine(int nBetCount)
    {
        objLight.SetActive(false);

        base.SetIsMine(nBetCount);

        // _bIsMyBettingHorseNo is indexed by the horse number itself, not by the slot.
        for (int i = 0; i < _nHorseNumbers.Length; i++)
        {
            if (_nHorseNumbers[i] != 0)
            {
                MonoSingleton<Global>.Inst._bIsMyBettingHorseNo[_nHorseNumbers[i]] = true;
            }
        }

    }
}
