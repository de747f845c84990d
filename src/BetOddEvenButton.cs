/*
 * Odds button for the odd or even side of an odd-even bet, showing the horse numbers that side
 * covers. SetInit picks the odd horses 1, 3, 5, 7 and, in a nine-horse race, 9, or the even horses
 * 2, 4, 6 and 8, lays their number sprites out evenly and wires the button as BT_ODDEVEN. Awake
 * and SetData fill the same label styles and sprite names the base class reads, and SetIsMine
 * marks each shown horse in the shared Global table.
 */
using UnityEngine;
/// <summary>
/// 게임씬 - 복승식배팅 - 홀짝 버튼
/// </summary>
public class BetOddEvenButton : BetButton
{
    [SerializeField]
    private UISprite spOddEvenAlphabet;
    [SerializeField]
    private GameObject objLight;

    private int[] _nHorseNumbers = new int[5];
    private string[] _strOddEvenButtonName = {"O","E"};

    /// <summary>
    /// Slot x positions: five slots 42 apart, four slots 50 apart, both centred on 0.
    /// </summary>
    private float[] f5HorsePosition = {-84f,-42,0f,42f,84f};
    private float[] f4HorsePosition = {-75f,-25,25,75f};
    void Awake()
    {
        _betOddsFontNormal.nFontSize = 36;
        _betOddsFontNormal.colBetOddsColor = new Color(147f/255f, 174f/255f, 226f/255f);
        _betOddsFontNormal.vPosition = new Vector3(0, -20, 0);

        _betOddsFontIsMyBet.nFontSize = 28;
        _betOddsFontIsMyBet.colBetOddsColor = new Color(1, 249f/255f, 166f/255f);
        _betOddsFontIsMyBet.vPosition = new Vector3(0, -5, 0);


        _colEffectFont = new Color(7f / 255f, 60f / 255f, 166f / 255f);
        _colLowestOddsNormal = new Color(205f / 255f, 112f / 255f, 158f / 255f);
        _colLowestOddsIsMyBet = new Color(1, 159f / 255f, 206f / 255f);
        _colLowestOddsEffect = new Color(72f / 255f, 0f, 96f / 255f);

        _strSpriteName = "btn_betting_nor(30.30)(30.30)";
        _strIsMyBetSpriteName = "btn_betting_sel(42.36)(42.62)";
    }

    /// <summary>
    /// Repeats the Awake values so the styles can be applied again on demand.
    /// </summary>
    public void SetData()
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
    public void SetInit(BettingMain betMain, string strAlphabet, int nMaxHorse)
    {
        int nHighLowAlphabetIndex = 0;

        int nOddEvenHorseCount = 4;

        // Only a nine-horse race adds a fifth odd horse; every other value keeps four.
        if (nMaxHorse == 9)
        {
            nOddEvenHorseCount = 5;
        }

        //홀수일경우
        if (strAlphabet == _strOddEvenButtonName[0])
        {
            // The side value passed on is 1 for odd and 2 for even, used directly without the plus
            // one the high-low button adds.
            nHighLowAlphabetIndex = 1;

            for (int i = 0; i < spHorseNumber.Length; i++)
            {
                if (i < nOddEvenHorseCount)
                {
                    spHorseNumber[i].gameObject.SetActive(true);
                    spHorseNumber[i].spriteName = string.Format("skin_betting_num_{0}", 2 * i + 1);
                    // For slot i the horse is 2i+1, so its zero-based _bCollection index is 2i;
                    // slot 2 shows horse 5 and reads index 4.
                    spCollection[i].gameObject.SetActive(MonoSingleton<Global>.Inst.RaceInfo._bCollection[2 * i]);

                    if (nOddEvenHorseCount == 5)
                    {
                        spHorseNumber[i].gameObject.transform.localPosition = new Vector3(f5HorsePosition[i], 42, 0);
                    }
                    else
                    {
                        spHorseNumber[i].gameObject.transform.localPosition = new Vector3(f4HorsePosition[i], 42, 0);
                    }
                    _nHorseNumbers[i] = 2 * i + 1;
                }
                else
                {
                    spHorseNumber[i].gameObject.SetActive(false);
                    _nHorseNumbers[i] = 0;
                }

            }
        }
        //짝수일경우
        else if (strAlphabet == _strOddEvenButtonName[1])
        {
            nHighLowAlphabetIndex = 2;

            for (int i = 0; i < spHorseNumber.Length; i++)
            {
                // The even side always shows four horses, 2 to 8, whatever nMaxHorse is.
                if (i < 4)
                {
                    spHorseNumber[i].gameObject.SetActive(true);
                    spHorseNumber[i].spriteName = string.Format("skin_betting_num_{0}", 2 * (i + 1));
                    // Horse 2(i+1) sits at zero-based index 2(i+1)-1, so slot 0 reads index 1 for
                    // horse 2.
                    spCollection[i].gameObject.SetActive(MonoSingleton<Global>.Inst.RaceInfo._bCollection[2 * (i + 1) - 1]);

                    spHorseNumber[i].gameObject.transform.localPosition = new Vector3(f4HorsePosition[i], 42, 0);

                    _nHorseNumbers[i] = 2 * (i + 1);
                }
                else
                {
                    spHorseNumber[i].gameObject.SetActive(false);
                    _nHorseNumbers[i] = 0;
                }

            }
        }

        // Any letter other than O or E leaves the index at 0 and the number sprites untouched, but
        // the tag and the click are still set.
        spOddEvenAlphabet.spriteName = string.Format("icon_BTtag_{0}", strAlphabet);

        SetInit(betMain, ENUM_BETTING_TYPE.BT_ODDEVEN, nHighLowAlphabetIndex, 0);

    }

    public override void SetIsMine(int nBetCount)
    {
        objLight.SetActive(false);

        base.SetIsMine(nBetCount);

        // Slots holding 0 are hidden ones and are skipped; the rest index the global table by
        // horse number.
        for (int i = 0; i < _nHorseNumbers.Length; i++)
        {
            if (_nHorseNumbers[i] != 0)
            {
                MonoSingleton<Global>.Inst._bIsMyBettingHorseNo[_nHorseNumbers[i]] = true;
            }
        }

    }
}
