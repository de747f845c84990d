using System.Collections;
using UnityEngine;

/// <summary>
/// 튜토리얼 기본.
/// </summary>
public class TutorialBasic : MonoBehaviour
{
    [SerializeField] protected Animation _tutoTextLineOut = null;         // 튜토리얼 TextLine out 애니메이션.
    [SerializeField] protected Animation _tutoTextLineIn = null;          // 튜토리얼 TextLine in 애니메이션.
    [SerializeField] protected Animation _tutoTwinkleCenter = null;       // 튜토리얼 중앙의 Twinkle 이펙트 애니메이션.
    [SerializeField] protected Animation _tutoCircleCenter = null;        // 튜토리얼 중앙의 중앙의 Circle 이펙트 애니메이션.
    [SerializeField] protected Animation _tutoBtnNext = null;             // 튜토리얼 다음버튼 애니메이션.

    [SerializeField] protected BoxCollider _collderBtnNext = null;        // 다음버튼의 box collider.

    [SerializeField] protected UIEventTrigger _btnNextTrigger = null;     // 다음버튼의 이벤트 트리거.

    [SerializeField] protected UILabel _labelContent = null;              // 설명글 Label.
    [SerializeField] protected TypewriterEffect _typewriterLabelContent = null;   // 설명글의 타자기 효과 script.
    [SerializeField] protected UIWidget _widgetCollider = null;                   // 설명글이 나열되는 상자의 collider.

    private bool _bSetFinishedDelegate = false;   // 타입라이터 이펙트 종료 시점의 delegate 셋팅 여부.
    private EventDelegate _eventFinishedDelegate;         // 타입라이터 이펙트 종료 시점의 delegate 정보.

    /// <summary>
    /// Seconds meant to let the background animation settle before the tutorial starts; nothing in
    /// this class reads it.
    /// </summary>
    public float _fOpenDampingCount = 1.0f;           // 뒷배경 애니 완료를 기다린 다음 튜토리얼 시작 시점 정하기.

    /// <summary>
    /// 튜토리얼 표시 여부 셋팅.
    /// </summary>
    public void Show(bool bShow)
    {
        // Every child node is switched off before the in-animation, so parts left over from a
        // previous step never show during it.
        if (true == bShow)
        {
            StopCoroutine("AnimationPlayOut");
            gameObject.SetActive(true);

            _tutoTextLineOut.gameObject.SetActive(false);
            _tutoTextLineIn.gameObject.SetActive(false);
            _tutoTwinkleCenter.gameObject.SetActive(false);
            _tutoCircleCenter.gameObject.SetActive(false);
            _tutoBtnNext.gameObject.SetActive(false);

            _labelContent.gameObject.SetActive(false);
            // The box collider goes on first so a tap before the text starts typing reaches
            // OnClick.
            _widgetCollider.gameObject.SetActive(true);

            ShowTutoBasicAni();
        }
        else
        {
            _tutoTextLineIn.gameObject.SetActive(false);
            _tutoTextLineOut.gameObject.SetActive(false);
            _tutoTwinkleCenter.gameObject.SetActive(false);
            _tutoCircleCenter.gameObject.SetActive(false);
            _tutoBtnNext.gameObject.SetActive(false);
            _labelContent.gameObject.SetActive(false);

            // HideTutoBasicAni only starts the out-animation while the object is active, so hiding
            // an inactive box does nothing.
            HideTutoBasicAni();
        }
    }

    /// <summary>
    /// 튜토리얼 상자 애니메이션 보여주기.
    /// </summary>
    public void ShowTutoBasicAni()
    {
        // Started by method name, so it can also be stopped by name; renaming the coroutine
        // silently breaks this call.
        StartCoroutine("AnimationPlayIn");
    }

    /// <summary>
    /// 최초 튜토리얼 상자 보여주기.
    /// </summary>
    private IEnumerator AnimationPlayIn()
    {
        PlayAniTutoTextLineIn();
        // Effects and text wait for the whole length of the in clip; a null clip throws here and
        // the text never starts.
        yield return new WaitForSeconds(_tutoTextLineIn.clip.length);

        PlayAniTutoTwinkleCenter();
        PlayAniTutoCircleCenter();
        PlayTypeWriterEffect();
    }

    /// <summary>
    /// 다음 버튼의 collider를 끄는 함수 (버튼이 자연스럽게 사라지게 하기 위해 시간적 여유를 준다.)
    /// </summary>
    public void DisableNextCollider()
    {
        _collderBtnNext.enabled = false;
    }

    /// <summary>
    /// 튜토리얼 상자 애니메이션 숨기기.
    /// </summary>
    public void HideTutoBasicAni()
    {
        if (true == gameObject.activeSelf)
        {
            StartCoroutine("AnimationPlayOut");
        }
    }

    /// <summary>
    /// 튜토리얼 상자 숨기기.
    /// </summary>
    private IEnumerator AnimationPlayOut()
    {
        PlayAniTutoTextLineOut();
        // The object is deactivated only after the out clip finishes, which also stops this
        // coroutine.
        yield return new WaitForSeconds(_tutoTextLineOut.clip.length);

        gameObject.SetActive(false);
    }

    /// <summary>
    /// TextLine out 애니메이션 실행.
    /// </summary>
    public void PlayAniTutoTextLineOut()
    {
        _tutoTextLineOut.gameObject.SetActive(true);
        _tutoTextLineOut.Play();
    }

    /// <summary>
    /// TextLine in 애니메이션 실행.
    /// </summary>
    public void PlayAniTutoTextLineIn()
    {
        _tutoTextLineIn.gameObject.SetActive(true);
        _tutoTextLineIn.Play();
    }

    /// <summary>
    /// 가운데 Twinkle 이펙트 애니메이션 실행.
    /// </summary>
    public void PlayAniTutoTwinkleCenter()
    {
        _tutoTwinkleCenter.gameObject.SetActive(true);
        _tutoTwinkleCenter.Play();
    }

    /// <summary>
    /// 가운데 Circle 이펙트 애니메이션 실행.
    /// </summary>
    public void PlayAniTutoCircleCenter()
    {
        _tutoCircleCenter.gameObject.SetActive(true);
        _tutoCircleCenter.Play();
    }

    /// <summary>
    /// Next 버튼 이펙트 애니메이션 실행.
    /// </summary>
    public void PlayAniTutoBtnNext()
    {
        _tutoBtnNext.gameObject.SetActive(true);
        _tutoBtnNext.Play();
    }

    /// <summary>
    /// next 버튼 감추기.
    /// </summary>
    public void HideNextButton()
    {
        _tutoBtnNext.gameObject.SetActive(false);
    }

    /// <summary>
    ///  튜토리얼 내용 입력.
    /// </summary>
    public void SetLabelContent(string str)
    {
        _widgetCollider.gameObject.SetActive(true);
        _typewriterLabelContent.enabled = true;
        // Japanese text gets a font size of 28 instead of 30.
        if (Localization.language == "Japanese")
        {
            _labelContent.fontSize = 28;
        }
        else
        {
            _labelContent.fontSize = 30;
        }
        // The label stays hidden until PlayTypeWriterEffect turns it back on.
        _labelContent.gameObject.SetActive(false);
        _labelContent.text = str;
        // OnClick finishes the typewriter at once, so any finished delegates may fire before the
        // label is shown.
        OnClick();
    }

    /// <summary>
    /// 타자기 이펙트 재생.
    /// </summary>
    public void PlayTypeWriterEffect()
    {
        _labelContent.gameObject.SetActive(true);
        _typewriterLabelContent.ResetToBeginning();
        _typewriterLabelContent.enabled = true;
        // A delegate deferred with _bInstant false is installed here, and only once, replacing
        // every finished delegate including the collider-off one.
        if (true == _bSetFinishedDelegate)
        {
            _bSetFinishedDelegate = false;

            _typewriterLabelContent.onFinished.Clear();
            _typewriterLabelContent.onFinished.Add(_eventFinishedDelegate);
        }
        _widgetCollider.gameObject.SetActive(true);

        HideNextButton();

        // Forces the typewriter to finish as soon as it starts, so the text appears fully in one
        // step.
        OnClick();
    }

    /// <summary>
    /// 타자기 이펙트가 끝나고 실행되어야할 함수를 셋팅하는 함수.
    /// </summary>
    /// <param name="eventDelegate"> 동작시킬 함수. </param>
    /// <param name="_bInstant"> false 일 경우, 다음 타자기 이펙트 재생 시 셋팅된다.</param>
    #region SetPlayTypeWriterEffectFinishedDelegate(정보) 제작일자: 20150414-091600
    public void SetPlayTypeWriterEffectFinishedDelegate(EventDelegate eventDelegate, bool _bInstant = true)
    {
        // Instant mode replaces the list with the given delegate followed by the collider-off
        // callback.
        if (true == _bInstant)
        {
            _typewriterLabelContent.onFinished.Clear();
            _typewriterLabelContent.onFinished.Add(eventDelegate);


            //타자기 효과 끝났을 때 collider 찾아서 끄기.
            EventDelegate temp = new EventDelegate();
            temp.target = this;
            temp.methodName = "OnFinishTypeWriterEffect";
            _typewriterLabelContent.onFinished.Add(temp);

        }
        else
        {
            //Type Effect가 끝난 다음 delegate 셋팅.
            _typewriterLabelContent.onFinished.Clear();

            // Deferred mode keeps the delegate for the next PlayTypeWriterEffect; only the
            // collider-off callback stays in the list until then.
            _bSetFinishedDelegate = true;
            _eventFinishedDelegate = eventDelegate;

            //타자기 효과 끝났을 때 collider 찾아서 끄기.
            EventDelegate temp = new EventDelegate();
            temp.target = this;
            temp.methodName = "OnFinishTypeWriterEffect";
            _typewriterLabelContent.onFinished.Add(temp);
        }

        HideNextButton();

        //타자가 쳐지는게 너무 느린 것으로 판단, 혹시 버튼의 delegate라면 바로 실행.
        #region delegate 리스트를 모두 실행.
        foreach (EventDelegate d in _typewriterLabelContent.onFinished)
        {
            // Runs every finished delegate right away, in both modes, without waiting for the
            // typing to end.
            d.Execute();
        }
        #endregion
    }
    #endregion

    /// <summary>
    /// 타자기 이펙트가 끝나고 될 때 실행될 collider를 끄는 함수입니다.
    /// </summary>
    public void OnFinishTypeWriterEffect()
    {
        _widgetCollider.gameObject.SetActive(false);
    }

    /// <summary>
    /// 다음 버튼의 delegate를 셋팅합니다.
    /// </summary>
    /// <param name="eventDelegate"> 동작시킬 함수.</param>
    #region SetNextBtnClickDelegate(정보) 제작일자: 20150414-124300
    public void SetNextBtnClickDelegate(EventDelegate eventDelegate)
    {
        // Order matters: the button collider is disabled before the caller's delegate runs, so a
        // double tap cannot fire it twice.
        _btnNextTrigger.onClick.Clear();

        //버튼의 collider도 끄기.
        EventDelegate temp = new EventDelegate();
        temp.target = this;
        temp.methodName = "DisableNextCollider";
        _btnNextTrigger.onClick.Add(temp);

        //동작 시킬 함수 셋팅.
        _btnNextTrigger.onClick.Add(eventDelegate);
    }
    #endregion

    /// <summary>
    /// Next 버튼의 delegate를 초기화합니다.
    /// </summary>
    #region ResetNextBtnClickDelegate(정보) 제작일자: 20150414-130200
    public void ResetNextBtnClickDelegate()
    {
        _btnNextTrigger.onClick.Clear();
    }
    #endregion

    /// <summary>
    /// 튜토리얼 상자 창 끄기. (애니메이션 X)
    /// </summary>
    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 타자기 효과 끝나고 별도의 delegate 없이 next 버튼 나타내도록 기본 설정을 호출해주는 함수.
    /// </summary>
    #region ResetPlayTypeWriterEffectFinishedDelegate(정보) 제작일자: 20150414-160900
    public void ResetPlayTypeWriterEffectFinishedDelegate()
    {
        // Clears any deferred delegate so a later PlayTypeWriterEffect won't replace the default.
        _bSetFinishedDelegate = false;

        EventDelegate temp = new EventDelegate();
        temp.target = this;
        temp.methodName = "PlayAniTutoBtnNext";

        // Instant mode, so PlayAniTutoBtnNext runs immediately and the next button appears.
        SetPlayTypeWriterEffectFinishedDelegate(temp, true);
    }
    #endregion

    /// <summary>
    /// next버튼 보여주기.
    /// </summary>
    public void ShowNextButton()
    {
        _tutoBtnNext.gameObject.SetActive(true);
    }

    // 화면 터치(콜라이더가 켜져있지 않은 상황)에서의 처리.
    #region OnClick() 제작일자: 20150414-104200
    public void OnClick()
    {
        // Turning off the box collider keeps later taps on the box from reaching this method
        // again.
        _widgetCollider.gameObject.SetActive(false);

        _typewriterLabelContent.Finish();

        // Re-enables the next button collider that DisableNextCollider turned off on the last
        // click.
        _collderBtnNext.enabled = true;
    }
    #endregion

    // 튜토리얼 상자쪽이 Collider 활성화
    #region ShowWidgetCollider() 제작일자: 20160915-093900
    public void ShowWidgetCollider(bool bShow)
    {
        _widgetCollider.gameObject.SetActive(bShow);
    }
    #endregion

    // 기능 전환시 Delegate 초기화.
    #region ResetDelegate() 제작일자: 20150502-111900
    public void ResetDelegate()
    {
        // 타자기 이펙트가 끝나고 도달하는 delegate 초기화.
        ResetPlayTypeWriterEffectFinishedDelegate();

        // 다음버튼 delegate 초기화.
        ResetNextBtnClickDelegate();
    }
    #endregion
}
