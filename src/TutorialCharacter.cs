using System.Collections;
using UnityEngine;

/// <summary>
/// 튜토리얼 캐릭터.
/// </summary>
public class TutorialCharacter : MonoBehaviour
{
    [SerializeField] private Animation _tutoCharacter = null;          // 튜토리얼 캐릭터용 애니메이션.
    [SerializeField] private Animation _tutoTwinkle = null;            // 튜토리얼 twinkle 용 애니메이션.
    [SerializeField] private Animation _tutoCircle = null;             // 튜토리얼 circle 용 애니메이션.
    [SerializeField] private Animation _tutoBtnNext = null;            // 튜토리얼 다음버튼 node의 애니메이션.

    [SerializeField] private BoxCollider _collderBtnNext = null;       // 다음버튼의 box collider.

    [SerializeField] private UIEventTrigger _btnNextTrigger = null;    // 다음버튼의 이벤트 트리거.

    [SerializeField] private UILabel _labelContent = null;             // 설명글 Label.
    [SerializeField] private TypewriterEffect _typewriterLabelContent = null;   // 설명글의 타자기 효과 script.
    [SerializeField] private UIWidget _widgetCollider = null;   // 설명글이 나열되는 상자의 collider.

    private TweenAlpha _tweenAlpha = null;  // 표시 여부 fade 애니메이션.

    private UIWidget _widget = null;    // UIWidget 투명도 조절을 위해.

    private bool _bSetFinishedDelegate = false;   // 타입라이터 이펙트 종료 시점의 delegate 셋팅 여부.
    private EventDelegate _eventFinishedDelegate;         // 타입라이터 이펙트 종료 시점의 delegate 정보.

    /// <summary>
    /// Seconds subtracted from the character clip length so the text starts before that clip ends.
    /// </summary>
    public float _fCharacterDampingCount = 1.0f;           // 튜토리얼 캐릭터 애니 완료를 기다린 다음 튜토리얼 시작 시점 정하기.

    void Awake()
    {
        // Both lookups may return null; Show checks for null before using either.
        _tweenAlpha = gameObject.GetComponent<TweenAlpha>();

        _widget = gameObject.GetComponent<UIWidget>();
    }

    /// <summary>
    /// 튜토리얼 캐릭터 표시 여부 셋팅.
    /// </summary>
    public void Show(bool bShow)
    {
        if (true == bShow)
        {
            gameObject.SetActive(bShow);

            // A fade-out still pending from Show(false) would hide the character shown now.
            if (null != _tweenAlpha)
                _tweenAlpha.enabled = false;

            if (_widget != null)
                _widget.alpha = 1.0f;

            _labelContent.gameObject.SetActive(false);
            _tutoCharacter.gameObject.SetActive(false);
            _tutoTwinkle.gameObject.SetActive(false);
            _tutoCircle.gameObject.SetActive(false);
            _tutoBtnNext.gameObject.SetActive(false);
            _widgetCollider.gameObject.SetActive(true);

            ShowTutoCharacterAni();
        }
        else
        {
            if (null != _tweenAlpha)
                _tweenAlpha.enabled = true;
        }

    }

    public void OnFinishTweenAlpha()
    {
        // Hides the character once the fade-out has finished.
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 튜토리얼 캐릭터 애니메이션 보여주기.
    /// </summary>
    public void ShowTutoCharacterAni()
    {
        StartCoroutine("AnimationPlay");
    }

    /// <summary>
    /// 다음 버튼의 collider를 끄는 함수 (버튼이 자연스럽게 사라지게 하기 위해 시간적 여유를 준다.)
    /// </summary>
    public void DisableNextCollider()
    {
        _collderBtnNext.enabled = false;
    }

    /// <summary>
    /// 튜토리얼 캐릭터 Animation Play.
    /// </summary>
    private IEnumerator AnimationPlay()
    {
        PlayAniTutoCharacter();
        
        // Example: a 3.0 s clip with damping 1.0 waits 2.0 s; if damping is larger than the clip,
        // the wait is negative and the next steps run on the next frame.
        yield return new WaitForSeconds(_tutoCharacter.clip.length - _fCharacterDampingCount);


        PlayAniTutoTwinkle();
        PlayAniTutoCircle();
        PlayTypeWriterEffect();
    }

    /// <summary>
    /// 튜토리얼 캐릭터 애니메이션 실행.
    /// </summary>
    public void PlayAniTutoCharacter()
    {
        _tutoCharacter.gameObject.SetActive(true);
        _tutoCharacter.Play();
    }

    /// <summary>
    /// 타자기 이펙트 재생.
    /// </summary>
    public void PlayTypeWriterEffect()
    {
        _labelContent.gameObject.SetActive(true);
        _typewriterLabelContent.ResetToBeginning();
        _typewriterLabelContent.enabled = true;
        if( true == _bSetFinishedDelegate)
        {
            _bSetFinishedDelegate = false;

            _typewriterLabelContent.onFinished.Clear();
            _typewriterLabelContent.onFinished.Add(_eventFinishedDelegate);
        }

        _widgetCollider.gameObject.SetActive(true);

        HideNextButton();

         OnClick();
    }

    /// <summary>
    /// Twinkle 애니메이션 실행.
    /// </summary>
    public void PlayAniTutoTwinkle()
    {
        _tutoTwinkle.gameObject.SetActive(true);
        _tutoTwinkle.Play();
    }

    /// <summary>
    /// Circle 애니메이션 실행.
    /// </summary>
    public void PlayAniTutoCircle()
    {
        _tutoCircle.gameObject.SetActive(true);
        _tutoCircle.Play();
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
    ///  튜토리얼 내용 입력.
    /// </summary>
    public void SetLabelContent(string str)
    {
        _widgetCollider.gameObject.SetActive(true);
        _typewriterLabelContent.enabled = true;
        // Unlike TutorialBasic, this does not call OnClick, so the text waits for the next
        // PlayTypeWriterEffect.
        _labelContent.gameObject.SetActive(false);
        if( Localization.language == "Japanese")
        {
            _labelContent.fontSize = 28;
        }
        else
        {
            _labelContent.fontSize = 30;
        }
        _labelContent.text = str;
    }

    /// <summary>
    /// next버튼 보여주기.
    /// </summary>
    public void ShowNextButton()
    {
        _tutoBtnNext.gameObject.SetActive(true);
    }

    /// <summary>
    /// next 버튼 감추기.
    /// </summary>
    public void HideNextButton()
    {
        _tutoBtnNext.gameObject.SetActive(false);
    }

    /// <summary>
    /// 타자기 이펙트가 끝나고 실행되어야할 함수를 셋팅하는 함수.
    /// </summary>
    /// <param name="eventDelegate"> 동작시킬 함수. </param>
    /// <param name="_bInstant"> false 일 경우, 다음 타자기 이펙트 재생 시 셋팅된다.</param>
    #region SetPlayTypeWriterEffectFinishedDelegate(정보) 제작일자: 20150414-091600
    public void SetPlayTypeWriterEffectFinishedDelegate(EventDelegate eventDelegate, bool _bInstant = true)
    {
        if( true == _bInstant )
        {
            _typewriterLabelContent.onFinished.Clear();
            _typewriterLabelContent.onFinished.Add(eventDelegate);


            //타자기 효과 끝났을 때 collider 찾아서 끄기.
            EventDelegate temp = new EventDelegate();
            temp.target = this;
            temp.methodName = "OnFinishTypeWriterEffect";
            _typewriterLabelContent.onFinished.Add(temp);

            // Only instant mode runs the delegates at once; deferred mode waits for
            // PlayTypeWriterEffect.
            HideNextButton();

            //타자가 쳐지는게 너무 느린 것으로 판단. 혹시 버튼의 delegate라면 바로 실행.
            #region delegate 리스트를 모두 실행.
            foreach (EventDelegate d in _typewriterLabelContent.onFinished)
            {
                d.Execute();
            }
            #endregion
        }
        else
        {
            //Type Effect가 끝난 다음 delegate 셋팅.
            _bSetFinishedDelegate = true;
            _eventFinishedDelegate = eventDelegate;

            //타자기 효과 끝났을 때 collider 찾아서 끄기.
            EventDelegate temp = new EventDelegate();
            temp.target = this;
            temp.methodName = "OnFinishTypeWriterEffect";
            // Deferred mode here does not clear the list, so earlier finished delegates stay until
            // PlayTypeWriterEffect replaces them.
            _typewriterLabelContent.onFinished.Add(temp);

            HideNextButton();
        }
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
    /// 타자기 효과 끝나고 별도의 delegate 없이 next 버튼 나타내도록 기본 설정을 호출해주는 함수.
    /// </summary>
    #region ResetPlayTypeWriterEffectFinishedDelegate(정보) 제작일자: 20150414-160900
    public void ResetPlayTypeWriterEffectFinishedDelegate()
    {
        _bSetFinishedDelegate = false;

        EventDelegate temp = new EventDelegate();
        temp.target = this;
        temp.methodName = "PlayAniTutoBtnNext";

        SetPlayTypeWriterEffectFinishedDelegate(temp, true);
    }
    #endregion

    /// <summary>
    /// 화면 터치(콜라이더가 켜져있지 않은 상황)에서의 처리.
    /// </summary>
    #region OnClick() 제작일자: 20150414-104200
    public void OnClick()
    {
        _widgetCollider.gameObject.SetActive(false);

        _typewriterLabelContent.Finish();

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
