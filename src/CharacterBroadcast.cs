/*
 * Slides a broadcast panel in and out with a four-state machine. Setting _state to Open or Close
 * snaps every anchored widget to its final offset through Move and toggles the arrow and select
 * sprites. Opening and Closing are only markers that Update advances frame by frame, calling Move
 * with a growing offset until the slide completes and then assigning the end state.
 * OnOpenBtnClicked toggles the panel and also hides the paddock horse and jockey info,
 * OnCloseBtnClicked only closes an open panel, and Init on Start empties the content labels.
 */
using UnityEngine;

public class CharacterBroadcast : MonoBehaviour
{
    public enum State
    {
        Open,
        Opening,
        Close,
        Closing
    }

    /// <summary>
    /// Only _x (75) and _y (0) are used, as the open top and bottom anchor offsets of
    /// m_widgetTransform; every other widget also adds _x.
    /// </summary>
    private readonly Point<int> OPEN_POSITION = new Point<int>(75, 0);
    private const int DISTANCE = 75;
    /// <summary>
    /// Update advances the slide by DISTANCE * SPEED = 225 units per second, so a full open or
    /// close takes a third of a second, about 20 frames at 60 fps.
    /// </summary>
    private const float SPEED = 3f;

    private State __state = State.Close;
    public State _state
    {
        get { return __state; }
        // The setter acts only on a real change, so assigning the current state does nothing; Init
        // on a fresh object keeps Close without calling CloseCharacterBroadcast, leaving the
        // anchors as laid out.
        set
        {
            if (value != __state)
            {
                __state = value;

                if (value == State.Open)
                {
                    OpenCharacterBroadcast();
                }
                else if (value == State.Close)
                {
                    CloseCharacterBroadcast();
                }
            }
        }
    }

    public UIButton m_CommentaryBtn;
    public UISprite m_SpriteBG;
    public UILabel m_LabelContentPre;
    public UILabel m_LabelContent;
    public UISprite m_SpriteCloseBtn;
    public UIWidget m_widgetTransform;
    
    [SerializeField]
    protected UIWidget _widgetObject1;
    [SerializeField]
    protected UIWidget _widgetObject2;
    [SerializeField]
    protected UIWidget _widgetObject3;
    [SerializeField]
    protected UIWidget _widgetObject4;
    [SerializeField]
    protected UIWidget _widgetObject5;
    [SerializeField]
    protected Transform _transform1;

    [SerializeField]
    protected UISprite	  _spriteArrow;
	[SerializeField]
    protected UISprite    _spriteSelect;

    [SerializeField]
    protected UISprite    _spriteTriangleGo;

    [HideInInspector]
    public UITextList m_TextListContent;
    [HideInInspector]
    public TypewriterEffect m_TypewriterContent;

    /// <summary>
    /// Base anchor offsets for each widget; Move adds the slide offset, OPEN_POSITION._x and
    /// _nHeightGap to them.
    /// </summary>
    private int _widgetObject1TopAbsolute = 76;
    private int _widgetObject1BottomAbsolute = 14;
    private int _widgetObject2TopAbsolute = 104;
    private int _widgetObject2BottomAbsolute = 4;
    private int _widgetObject3TopAbsolute = 68;
    private int _widgetObject3BottomAbsolute = 10;
    private int _widgetObject4TopAbsolute = 77;
    private int _widgetObject4BottomAbsolute = 10;
    private int _widgetObject5TopAbsolute = 345;
    private int _widgetObject5BottomAbsolute = 343;

    /// <summary>
    /// Added to every widget offset in Move; no method of this class assigns it.
    /// </summary>
    private int _nHeightGap = 0;

    private Vector3 vecPos1 = new Vector3(0, -92f, 0);
    
    /// <summary>
    /// Distance slid so far in the current Opening or Closing phase; reset to 0 when the phase ends
    /// so the next slide starts from the beginning.
    /// </summary>
    private float _nAccumulatedOffset = 0f;

	void Start() 
    {
        Init();
    }

    void OnEnable()
    {
        ShowTriangleGo(false);
    }

    public void ShowTriangleGo(bool bShow)
    {
        _spriteTriangleGo.gameObject.SetActive(bShow);
    }

    /// <summary>
    /// Takes the list and typewriter components from the content label and empties both content
    /// labels; the typewriter stays off label text until OnOpenBtnClicked turns it on.
    /// </summary>
    public void Init()
    {
        _state = State.Close;

        _spriteArrow.gameObject.SetActive(false);
        _spriteSelect.gameObject.SetActive(false);

        if (m_LabelContent != null)
        {
            m_TextListContent = m_LabelContent.gameObject.GetComponent<UITextList>();
            m_TypewriterContent = m_LabelContent.gameObject.GetComponent<TypewriterEffect>();
            m_LabelContent.text = string.Empty;
            m_LabelContentPre.text = string.Empty;
            if (m_TextListContent != null)
            {
                m_TextListContent.Clear();
            }
            if (m_TypewriterContent != null)
            {
                m_TypewriterContent.ResetToBeginning();
                m_TypewriterContent.setLabelText = false;
            }
        }
    }

    void Update()
    {
        if (_state == State.Opening)
        {
            // Opening moves from -75 toward 0: after accumulating 30, this calls Move(30 - 75) =
            // Move(-45).
            _nAccumulatedOffset += Time.deltaTime * DISTANCE * SPEED;

            if (_nAccumulatedOffset >= (float)DISTANCE)
            {
                // Once the full distance is covered, assigning Open runs OpenCharacterBroadcast,
                // which places everything at Move(0) exactly even if the last frame overshot.
                _nAccumulatedOffset = 0;

                _state = State.Open;
            }
            else
            {
                Move((int)_nAccumulatedOffset - DISTANCE);
            }
        }
        else if (_state == State.Closing)
        {
            _nAccumulatedOffset += Time.deltaTime * DISTANCE * SPEED;
            if (_nAccumulatedOffset >= (float)DISTANCE)
            {
                _nAccumulatedOffset = 0;

                // Close runs CloseCharacterBroadcast, which snaps to Move(-75); the typewriter
                // stops writing label text until the next open.
                _state = State.Close;

                m_TypewriterContent.setLabelText = false;
            }
            else
            {
                // Closing moves from 0 toward -75, the mirror of Opening.
                Move((int)-_nAccumulatedOffset);
            }
        }
    }

    /// <summary>
    /// nOffset runs from -75 (closed) to 0 (open). At 0, m_widgetTransform gets top 75 and bottom 0
    /// and _transform1 sits at y -92 + 73 = -19; at -75 they become top 0, bottom -75 and y -94.
    /// </summary>
    void Move(int nOffset)
    {
        m_widgetTransform.topAnchor.absolute = OPEN_POSITION._x + nOffset;
        m_widgetTransform.bottomAnchor.absolute = OPEN_POSITION._y + nOffset;

        _widgetObject1.topAnchor.absolute = _widgetObject1TopAbsolute + nOffset + OPEN_POSITION._x + _nHeightGap;
        _widgetObject1.bottomAnchor.absolute = _widgetObject1BottomAbsolute + nOffset + OPEN_POSITION._x + _nHeightGap;

        _widgetObject2.topAnchor.absolute = _widgetObject2TopAbsolute + nOffset + OPEN_POSITION._x + _nHeightGap;
        _widgetObject2.bottomAnchor.absolute = _widgetObject2BottomAbsolute + nOffset + OPEN_POSITION._x + _nHeightGap;

        _widgetObject3.topAnchor.absolute = _widgetObject3TopAbsolute + nOffset + OPEN_POSITION._x + _nHeightGap;
        _widgetObject3.bottomAnchor.absolute = _widgetObject3BottomAbsolute + nOffset + OPEN_POSITION._x + _nHeightGap;

        _widgetObject4.topAnchor.absolute = _widgetObject4TopAbsolute + nOffset + OPEN_POSITION._x + _nHeightGap;
        _widgetObject4.bottomAnchor.absolute = _widgetObject4BottomAbsolute + nOffset + OPEN_POSITION._x + _nHeightGap;

        // _widgetObject5 and _transform1 are optional and skipped when unassigned; the other four
        // widgets must be assigned.
        if (_widgetObject5 != null)
        {
            _widgetObject5.topAnchor.absolute = _widgetObject5TopAbsolute + nOffset + OPEN_POSITION._x + _nHeightGap;
            _widgetObject5.bottomAnchor.absolute = _widgetObject5BottomAbsolute + nOffset + OPEN_POSITION._x + _nHeightGap;
        }

        Vector3 vecPos = vecPos1;
        vecPos.y = vecPos1.y + nOffset + 73.0f;

        if (_transform1 != null)
        {
            _transform1.localPosition = vecPos;
        }
    }

    public void OnCloseBtnClicked()
    {
        if (_state == State.Open)
        {
            _state = State.Closing;
        }
    }

    /// <summary>
    /// Acts as a toggle: Close starts Opening with the arrow and select sprites shown at once and
    /// typewriter writing enabled, Open starts Closing, and a click while sliding changes no state.
    /// The triangle sprite and paddock horse and jockey info are hidden on every click.
    /// </summary>
    public void OnOpenBtnClicked()
    {
        if (_state == State.Close)
        {
			_spriteArrow.gameObject.SetActive(true);
        	_spriteSelect.gameObject.SetActive(true);
			
            _state = State.Opening;
            m_TypewriterContent.setLabelText = true;
        }
        else if (_state == State.Open)
        {
            _state = State.Closing;
        }

        _spriteTriangleGo.gameObject.SetActive(false);

        bool bShow = false;
        // The betting info window is hidden only if the horse and jockey info was visible before
        // this click hid it.
        if( MonoSingleton<Global>.Inst.RaceInfo.SimUI != null )
        {
            bShow = MonoSingleton<Global>.Inst.RaceInfo.SimUI.paddockUI.IsShowHorseJockeyInfo();
            MonoSingleton<Global>.Inst.RaceInfo.SimUI.paddockUI.ShowHorseJockeyInfo(false);
        }

        if(bShow && MonoSingleton<Global>.Inst.RaceInfo.SimUI != null)
            MonoSingleton<Global>.Inst.RaceInfo.SimUI.raceUI.simMyBettingInfoWnd.ShowMyBettingInfoWnd(false);
    }

    /// <summary>
    /// Assigning Close runs the closed-position snap only if the state was not already Close.
    /// </summary>
    public void ShowCharacterBroadcast()
    {
        gameObject.SetActive(true);
        _state = State.Close;
    }
    
    public void HideCharacterBroadcast()
    {
        gameObject.SetActive(false);
    }

    private void OpenCharacterBroadcast()
    {
        Move(0);

        _spriteArrow.gameObject.SetActive(true);
        _spriteSelect.gameObject.SetActive(true);
    }

    private void CloseCharacterBroadcast()
    {
        Move(-DISTANCE);

        _spriteArrow.gameObject.SetActive(false);
        _spriteSelect.gameObject.SetActive(false);
    }
}
