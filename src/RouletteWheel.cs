/*
 * Plays the roulette wheel animation and shows the winning number. Show plays the intro clip, and
 * that clip's last-frame event calls RotateWheel, which starts the spin clip through Play once
 * ResultNumber is known. Events from the spin clip place the board and the ball. ShowResult then
 * displays the number in a label of its color and plays the out clip, whose last frame tells
 * RouletteGameScene the wheel has finished.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RouletteWheel : MonoBehaviour {

    /// <summary>
    /// Pockets in their order around the wheel, 38 in all; a pocket's index times 360/38 degrees
    /// gives its angle on the board.
    /// </summary>
    private static readonly List<RouletteGame.BET_TYPE> orderedNumbers = new List<RouletteGame.BET_TYPE>()
    {
        RouletteGame.BET_TYPE.NUMBER_7,
        RouletteGame.BET_TYPE.NUMBER_20,
        RouletteGame.BET_TYPE.NUMBER_32,
        RouletteGame.BET_TYPE.NUMBER_17,
        RouletteGame.BET_TYPE.NUMBER_5,
        RouletteGame.BET_TYPE.NUMBER_22,
        RouletteGame.BET_TYPE.NUMBER_34,
        RouletteGame.BET_TYPE.NUMBER_15,
        RouletteGame.BET_TYPE.NUMBER_3,
        RouletteGame.BET_TYPE.NUMBER_24,
        RouletteGame.BET_TYPE.NUMBER_36,
        RouletteGame.BET_TYPE.NUMBER_13,
        RouletteGame.BET_TYPE.NUMBER_1,
        RouletteGame.BET_TYPE.NUMBER_00,
        RouletteGame.BET_TYPE.NUMBER_27,
        RouletteGame.BET_TYPE.NUMBER_10,
        RouletteGame.BET_TYPE.NUMBER_25,
        RouletteGame.BET_TYPE.NUMBER_29,
        RouletteGame.BET_TYPE.NUMBER_12,
        RouletteGame.BET_TYPE.NUMBER_8,
        RouletteGame.BET_TYPE.NUMBER_19,
        RouletteGame.BET_TYPE.NUMBER_31,
        RouletteGame.BET_TYPE.NUMBER_18,
        RouletteGame.BET_TYPE.NUMBER_6,
        RouletteGame.BET_TYPE.NUMBER_21,
        RouletteGame.BET_TYPE.NUMBER_33,
        RouletteGame.BET_TYPE.NUMBER_16,
        RouletteGame.BET_TYPE.NUMBER_4,
        RouletteGame.BET_TYPE.NUMBER_23,
        RouletteGame.BET_TYPE.NUMBER_35,
        RouletteGame.BET_TYPE.NUMBER_14,
        RouletteGame.BET_TYPE.NUMBER_2,
        RouletteGame.BET_TYPE.NUMBER_0,
        RouletteGame.BET_TYPE.NUMBER_28,
        RouletteGame.BET_TYPE.NUMBER_9,
        RouletteGame.BET_TYPE.NUMBER_26,
        RouletteGame.BET_TYPE.NUMBER_30,
        RouletteGame.BET_TYPE.NUMBER_11,
    };

	[HideInInspector] public RouletteGameScene RouletteGameScene;

    public UISprite spriteContainer;
    private Color colorSpriteContainer;
    public Transform resultBoard;
    public Transform resultBall;
    public GameObject anchorResultObj;
    public UILabel labelResultRed;
    public UILabel labelResultBlack;
    public UILabel labelResultGreen;
    public UISprite anchorResultImage;
    public Action onResultFinished;

    /// <summary>
    /// Speed saved by SuspendAnimationSpeed for ResumeAnimationSpeed to restore; it stays 0 until a
    /// suspend has run.
    /// </summary>
    private float _animationSpeedOnSuspend;

    private RouletteGame.BET_TYPE resultNumber;
    public RouletteGame.BET_TYPE ResultNumber {
        get {
            return resultNumber;
        }
        // Setting the number also derives resultColor, which ShowResult uses to choose the label.
        set {
            resultNumber = value;
            resultColor = RouletteGame.Roulette.Inst.ConvertNumberTypeToColor(resultNumber);
        }
    }
    private RouletteGame.BET_COLOR resultColor;

    private bool _isShow;
    public bool isShow {
        get {
            return _isShow;
        }
    }

    /// <summary>
    /// True while the intro clip plays, so Play does not start the spin before the wheel is in
    /// place.
    /// </summary>
    private bool isWheelInAnim = false;

	private Animation Animation;

	void Awake()
	{
		RouletteGameScene = FindObjectOfType<RouletteGameScene>();

		Animation = GetComponent<Animation>();
	}

	void Start()
	{
        // White with zero alpha, applied to spriteContainer when the out clip ends.
        colorSpriteContainer = new Color(1f, 1f, 1f, 0f);
    }

    public void Show()
    {
        _isShow = true;
        isWheelInAnim = true;
        // The backing field is reset directly, so resultColor keeps its old value until
        // ResultNumber is set again.
        resultNumber = RouletteGame.BET_TYPE.NONE;
        anchorResultObj.SetActive(false);

        Animation.clip = Animation.GetClip("RouletteWheel_In");
        if(Animation.clip != null) {
            Animation.Play();
        }
    }

    public void Hide()
    {
        _isShow = false;
        // Deactivating the GameObject also stops a running ShowResult coroutine.
        gameObject.SetActive(false);
    }

    public void SuspendAnimationSpeed()
    {
        // Saves the current clip state's speed, then sets it to 0 to freeze the clip;
        // ResumeAnimationSpeed must come after this to restore it.
        var aniState =  GetComponent<Animation>()[GetComponent<Animation>().clip.name];
        _animationSpeedOnSuspend = aniState.speed;
        aniState.speed = 0;
    }

    public void ResumeAnimationSpeed()
    {
        GetComponent<Animation>()[GetComponent<Animation>().clip.name].speed = _animationSpeedOnSuspend;
    }

    void RotateWheel()
    {
        isWheelInAnim = false;
        Play();
    }

    /// <summary>
    /// Runs from RotateWheel after the intro and can also be called directly. It starts the spin
    /// only when a result is set and the intro is over, so whichever of the two comes last begins
    /// the spin.
    /// </summary>
    public void Play()
    {
        if (resultNumber == RouletteGame.BET_TYPE.NONE)
        {
            return;
        }
        else
        {
            if (isWheelInAnim == true)
            {
                return;
            }

            GetComponent<Animation>().Play("RouletteWheel_Play");
            SoundManager.Inst.PlayEffect(ROULETTE_EFFECT_LIST.WHEEL);
        }
    }

    IEnumerator ShowResult()
    {
        // Waits half a second after the spin before showing the number, then keeps the number on
        // screen for two seconds before the out clip.
        yield return new WaitForSeconds(0.5f);
        anchorResultObj.SetActive(true);

        labelResultRed.gameObject.SetActive(false);
        labelResultBlack.gameObject.SetActive(false);
        labelResultGreen.gameObject.SetActive(false);

        if (resultColor == RouletteGame.BET_COLOR.RED)
        {
            labelResultRed.text = RouletteGame.Roulette.Inst.ConvertNumberTypeToString(resultNumber);
            labelResultRed.gameObject.SetActive(true);
        }
        else if (resultColor == RouletteGame.BET_COLOR.BLACK)
        {
            labelResultBlack.text = RouletteGame.Roulette.Inst.ConvertNumberTypeToString(resultNumber);
            labelResultBlack.gameObject.SetActive(true);
        }
        else
        {
            labelResultGreen.text = RouletteGame.Roulette.Inst.ConvertNumberTypeToString(resultNumber);
            labelResultGreen.gameObject.SetActive(true);
        }

        yield return new WaitForSeconds(2f);

        GetComponent<Animation>().Play("RouletteWheel_Out");
    }

    #region Events
    public void OnSpinSoundFrame()
    {
        SoundManager.Inst.PlayEffect(ROULETTE_EFFECT_LIST.SPIN);
    }

    public void OnInAnimationLastFrame()
    {
        if(_isShow)
            RotateWheel();
    }

    public void OnOutAnimationLastFrame()
    {
        spriteContainer.color = colorSpriteContainer;
        RouletteGameScene.WheelResultFinished();
    }

    public void OnPlayAnimationResultFrame()
    {
        // The ball is offset from the board by the pocket's angle plus a fixed 5 degrees, so it
        // matches the result whatever random angle the board gets. With intNum 100 and NUMBER_20
        // at index 1, dist is about 9.47, so the board turns to 100 degrees and the ball to about
        // 85.53.
        var intNum = UnityEngine.Random.Range(0, 360);
        var dist = 360f / orderedNumbers.Count;

        resultBoard.localRotation = Quaternion.Euler(new Vector3(0f, 0f, intNum));
        resultBall.localRotation = Quaternion.Euler(new Vector3(0f, 0f, intNum - dist * orderedNumbers.IndexOf(resultNumber) - 5));
    }

    public void OnPlayAnimationLastFrame()
    {
        StartCoroutine(ShowResult());
    }
    #endregion
}
