/*
 * Shows the result of a roulette round: Show hides every panel, then turns on either the win or
 * the lose branch, with the number label matching the result colour, and starts StartGainG. On a
 * win, StartGainG reveals the gain one digit every half second into the gainG slots and then plays
 * the gold effect; on a loss it goes straight to CheckFinish. CheckFinish waits until enableFinish
 * is true, which the lose path sets at once and OnBallEffectStart and OnBallEffectEnd toggle.
 * After a further pause it hides the win banners and sends the roulette reward request. gainValue
 * carries the gain from Show into the coroutine.
 */
using UnityEngine;
using System.Collections;
#pragma warning disable 219
public class RouletteOutcome : MonoBehaviour
{
    RouletteGameScene RouletteGameScene;

    #region lose objs
    [SerializeField] GameObject lose;
    [SerializeField] UILabel loseNumberRed = null;
    [SerializeField] UILabel loseNumberBlack = null;
    [SerializeField] UILabel loseNumberGreen = null;
    #endregion lose objs

    #region win objs
    [SerializeField] GameObject win = null;
    [SerializeField] GameObject normalWin = null;
    [SerializeField] GameObject bigWin = null;
    [SerializeField] GameObject megaWin = null;
    [SerializeField] UILabel winNumberRed = null;
    [SerializeField] UILabel winNumberBlack = null;
    [SerializeField] UILabel winNumberGreen = null;
    [SerializeField] RouletteOutcomeNum[] gainG = null;
    [SerializeField] Animation spangleCircleEffect = null;
    [SerializeField] Animation goldEffect = null;
    #endregion win objs

    /// <summary>
    /// Extra objects that Show switches off at the start of every round, before anything is turned
    /// on.
    /// </summary>
    [SerializeField] GameObject[] initDeactiveObjects = null;

    int gainValue;
    /// <summary>
    /// Gate for CheckFinish: while false it keeps waiting before the reward request. A fresh
    /// instance starts false, and the win path of Show leaves it unchanged, so on a win it stays at
    /// whatever value OnBallEffectStart, OnBallEffectEnd or an earlier lose round last gave it.
    /// </summary>
    bool enableFinish;

    public void Awake()
    {
        RouletteGameScene = FindObjectOfType<RouletteGameScene>();
    }

    public void Show(int gain, string result, RouletteGame.BET_COLOR color)
    {
        // Everything is hidden first because the same panel is reused each round, so labels and
        // banners from the previous result would otherwise stay visible.
        gameObject.SetActive(true);
        {
            lose.SetActive(false);
            win.SetActive(false);

            normalWin.SetActive(false);
            bigWin.SetActive(false);
            megaWin.SetActive(false);

            loseNumberRed.gameObject.SetActive(false);
            loseNumberBlack.gameObject.SetActive(false);
            loseNumberGreen.gameObject.SetActive(false);

            winNumberRed.gameObject.SetActive(false);
            winNumberBlack.gameObject.SetActive(false);
            winNumberGreen.gameObject.SetActive(false);

            for (int i = 0; i < initDeactiveObjects.Length; i++)
            {
                initDeactiveObjects[i].SetActive(false);
            }
        }

        gainValue = gain;
        // A gain of zero or less is treated as a loss.
        if (0 < (gain))
        {
            win.SetActive(true);
            spangleCircleEffect.Play();

            // MegaWin is tested before BigWin, so a gain meeting both thresholds shows only the
            // mega banner and sound.
            if ((RouletteGame.Roulette.Inst.MegaWin) <= (gain))
            {
                megaWin.SetActive(true);
                {
                    Animation anim = megaWin.GetComponent<Animation>();
                    anim.Play("OutcomeMegaWin");
                    SoundManager.Inst.PlayEffect(ROULETTE_EFFECT_LIST.MEGAWIN);
                }
            }
            else if ((RouletteGame.Roulette.Inst.BigWin) <= gain)
            {
                bigWin.SetActive(true);
                {
                    Animation anim = bigWin.GetComponent<Animation>();
                    anim.Play("OutcomeBigWin");
                    SoundManager.Inst.PlayEffect(ROULETTE_EFFECT_LIST.BIGWIN);
                }
            }
            else
            {
                normalWin.SetActive(true);
                {
                    Animation anim = normalWin.GetComponent<Animation>();
                    anim.Play("OutcomeWin");
                    SoundManager.Inst.PlayEffect(ROULETTE_EFFECT_LIST.WIN);
                }
            }

            // The gold effect stays hidden until StartGainG finishes revealing the digits.
            goldEffect.gameObject.SetActive(false);
            if (color == RouletteGame.BET_COLOR.RED)
            {
                winNumberRed.gameObject.SetActive(true);
                winNumberRed.text = result;
            }
            else if (color == RouletteGame.BET_COLOR.BLACK)
            {
                winNumberBlack.gameObject.SetActive(true);
                winNumberBlack.text = result;
            }
            else
            {
                // Any colour other than RED or BLACK uses the green label.
                winNumberGreen.gameObject.SetActive(true);
                winNumberGreen.text = result;
            }

            // Each digit slot is reset before StartGainG starts writing into it.
            for (int i = 0; i < gainG.Length; ++i)
            {
                gainG[i].Init();
            }
            // This looping count sound keeps playing until CheckFinish stops it.
            SoundManager.Inst.PlayLoopEffect(ROULETTE_EFFECT_LIST.COUNT_1);
        }
        else
        {
            lose.SetActive(true);
            spangleCircleEffect.Stop();
            enableFinish = true;

            if (color == RouletteGame.BET_COLOR.RED)
            {
                loseNumberRed.gameObject.SetActive(true);
                loseNumberRed.text = result;
            }
            else if (color == RouletteGame.BET_COLOR.BLACK)
            {
                loseNumberBlack.gameObject.SetActive(true);
                loseNumberBlack.text = result;
            }
            else
            {
                loseNumberGreen.gameObject.SetActive(true);
                loseNumberGreen.text = result;
            }
            SoundManager.Inst.PlayEffect(ROULETTE_EFFECT_LIST.LOSE);
        }

        // Runs for both outcomes; on a loss the coroutine only starts CheckFinish.
        StartCoroutine(StartGainG());
    }

    IEnumerator StartGainG()
    {
        if (0 < gainValue)
        {
            bool end = false;
            float animTime = 0f;

            int viewIndex = 0;
            int preIndexValue = 1;
            int indexValue = 1;
            int viewValue = 0;

            while (!end)
            {
                animTime += Time.deltaTime;    //시간제한 구하기

                // Each half second of accumulated frame time reveals one more digit. Subtracting
                // 0.5 below, rather than zeroing, keeps the pace steady when a frame overshoots.
                if (0.5f < animTime)     //화면에 숫자를 출력
                {
                    preIndexValue = indexValue;
                    indexValue = indexValue * 10;
                    // Digits come out lowest first. For gainValue 1234: 1234 % 10 = 4 goes to slot
                    // 0, 34 / 10 = 3 to slot 1, 234 / 100 = 2 to slot 2, then 1234 / 1000 = 1 to
                    // slot 4.
                    viewValue = gainValue % indexValue;     //나머지 구하기

                    gainG[viewIndex].SetNumber(viewValue / preIndexValue);
                    ++viewIndex;

                    // Counting also stops when the slots run out, even if digits remain.
                    if (gainG.Length <= viewIndex)
                    {                      
                        end = true;
                    }
                    else
                    {
                        // The remainder equals the whole gain once the highest digit has been
                        // written, so counting stops there; a single-digit gain stops after the
                        // first step.
                        if (viewValue == gainValue)
                        {                           
                            end = true;
                        }
                        else
                        {    
                            if (0 < viewIndex)
                            {                                 
                                // Slots 3, 7, 11 and so on hold a separator, so a dot goes there
                                // and that slot is skipped; for 1234 the dot lands in slot 3.
                                if ((viewIndex + 1) % 4 == 0)
                                {                                   
                                    gainG[viewIndex].SetDot();
                                    ++viewIndex;
                                }
                            }

                            animTime -= 0.5f;
                        }
                    }
                }

                if (gainValue <= viewValue)
                {                  
                    viewValue = gainValue;
                    end = true;
                }

                yield return null;
            }

            goldEffect.gameObject.SetActive(true);
            goldEffect.Play();
        }
        StartCoroutine(CheckFinish());
    }

    /// <summary>
    /// Holds CheckFinish back until OnBallEffectEnd runs.
    /// </summary>
    public void OnBallEffectStart()
    {
        enableFinish = false;
    }

    public void OnBallEffectEnd()
    {
        enableFinish = true;
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    IEnumerator CheckFinish()
    {
        // After a half-second pause, the looping count sound started by Show is replaced by the
        // closing count sound.
        yield return new WaitForSeconds(0.5f);
        SoundManager.Inst.StopLoopEffect();
        SoundManager.Inst.PlayEffect(ROULETTE_EFFECT_LIST.COUNT_2);
        while (!enableFinish)
        {
            yield return null;
        }
        // Once enableFinish is true, two more seconds pass before the win banners are hidden and
        // the reward request is sent.
        yield return new WaitForSeconds(2.0f);
        normalWin.SetActive(false);
        bigWin.SetActive(false);
        megaWin.SetActive(false);
        {
            SendPacketProcessing.Inst.Cmd_HorseRace_Reward_Roulette_Req();
        }
    }
}
