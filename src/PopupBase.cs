/*
 * Base component for popups that PopupManager displays and queues. Awake adds an escape receiver
 * and an open tween when the object lacks them. Show, Hide and InstantShow forward to the manager
 * only when m_state makes the change meaningful, and escape maps to Hide. Destroy and OnDestroy
 * unregister the popup at most once, tracked by m_removed. In the login scene, enabling a popup
 * pauses the scene's step timer, and disabling one resumes it once no popup is shown.
 */
using UnityEngine;

//-------------------------------------------------------------------------------------------------
public class PopupBase : MonoBehaviour
{
    /// <summary>
    /// PopupManager writes this as the popup moves between shown, waiting and hidden. It isn't
    /// serialized, so each instance starts at the enum's default value.
    /// </summary>
    [System.NonSerialized]
    public PopupState	m_state;
    /// <summary>
    /// Set once the manager has dropped this popup, so Destroy and OnDestroy never call Remove
    /// twice. PopupManager.Clear sets it before destroying.
    /// </summary>
    [System.NonSerialized]
    public bool			m_removed = false;

	//---------------------------------------------------------------------------------------------
	protected virtual void Awake()
	{
		if(null == gameObject.GetComponent<EscapeSignalReceiver>())
		{
			gameObject.AddComponent<EscapeSignalReceiver>();
		}
		
		if(null == gameObject.GetComponent<OpenPopupTween>())
		{
			gameObject.AddComponent<OpenPopupTween>();
		}
	}

	//---------------------------------------------------------------------------------------------
	protected virtual void Start()
	{
		
	}

	//---------------------------------------------------------------------------------------------
	public bool IsShow()
	{
		return PopupState.Show == m_state;
	}

    //---------------------------------------------------------------------------------------------
    public virtual void Show()
    {
        // A popup that is already shown is left alone. Otherwise the manager shows it at once or
        // queues it behind the current one.
        if(false == IsShow())
        {
            PopupManager.Show(this);
        }
        else
        {
        }
    }

    //---------------------------------------------------------------------------------------------
    public virtual void Hide() 
    {
        if(true == IsShow())
        {
            PopupManager.Hide(this);
        }
        else
        {
		}
    }

    //---------------------------------------------------------------------------------------------
    public virtual void InstantShow()
    {
        if (false == IsShow())
        {
            PopupManager.InstantShow(this);
        }
        else
        {
		}
    }
	
	//---------------------------------------------------------------------------------------------
	public virtual void Destroy()
	{
        if(false == m_removed)
        {
            PopupManager.Remove(this);
            m_removed = true;
        }

        // The GameObject is destroyed even when the popup was already unregistered; OnDestroy then
        // sees m_removed and skips Remove.
        Destroy(gameObject);
	}

    //---------------------------------------------------------------------------------------------
    protected virtual void OnDestroy()
    {
        if(false == m_removed)
        {
            PopupManager.Remove(this);
            m_removed = true;
        }
    }

	// EscapeSignalReceiver.cs에서 처리합니다.
	//---------------------------------------------------------------------------------------------
	protected virtual void OnReceiveEscape()
	{
		Hide();
	}

	// OnDisable, OnEnable만 virtual로 오버라이딩하고 있습니다.
	// SetProfileButtonEnable 처럼 함수 호출해주세요.
	// MsgBox만 로그인씬에서 예외처리되어 있습니다.
	//---------------------------------------------------------------------------------------------
	protected virtual void OnEnable()
	{
		SetLoginSceneStepElapseEnable(false);
	}

	//---------------------------------------------------------------------------------------------
	protected virtual void OnDisable()
	{ 
		SetLoginSceneStepElapseEnable(true);
	}

	//---------------------------------------------------------------------------------------------
	protected void SetLoginSceneStepElapseEnable(bool enable)
	{
		if(SCENE.LoginScene == Global.Inst.SceneControl.m_CurScene)
		{
			LoginScene loginScene = GameObject.FindObjectOfType<LoginScene>();
			if(null != loginScene)
			{
				if(enable)
				{
					// Hide removes this popup from the shown list and promotes a waiting one
					// before deactivating it. So this check resumes the timer only if nothing else
					// is on screen.
					if(false == PopupManager.IsShowPopup())
					{
						loginScene.StepElapseEnable(true);
					}
				}
				else
				{
					loginScene.StepElapseEnable(false);
				}
			}
			else
			{
			}
		}		
	}
}
