/*
 * Singleton login popup, instantiated from a prefab under the UI root, with Facebook, Google, Game
 * Center and guest buttons. Each button forwards to a public delegate that the caller sets after
 * Create. Every button except guest then destroys the popup. A flag sprite and a label show the
 * current localization language. They are refreshed on enable and whenever Global raises a
 * Language update, which is registered in Start and removed in OnDestroy. Inst stays null until
 * Create runs.
 */
using UnityEngine;
using System;

public class LoginPopup : PopupBase
{
    [UnityEngine.SerializeField] private GameObject _goFacebookBtn ;
    [UnityEngine.SerializeField] private GameObject _goGoogleBtn;
    [SerializeField] GameObject _goiOSBtn;


    [SerializeField] UISprite _SpriteLanguageBG;
    [SerializeField] UISprite _SpriteLanguage;
    [SerializeField] UILabel _LabelLanguage;
    [SerializeField] GameObject _GemLoginEvent;

    public Defines.BtnDelegate m_OnFacebookBtnClicked;
    public Defines.BtnDelegate m_OnGoogleBtnClicked;
    public Defines.BtnDelegate m_OnGameCenterBtnClicked;
    public Defines.BtnDelegate m_OnGuestBtnClicked;


    protected static LoginPopup s_instance = null;
    public static LoginPopup Inst
    {
        get
        {
            return s_instance;
        }
    }

    /// <summary>
    /// A second Create while an instance exists fails the assertion and returns the existing popup
    /// rather than building another.
    /// </summary>
    public static LoginPopup Create()
    {
        if (null == s_instance)
        {
            s_instance = MibeRel.Instantiate_UIRoot<LoginPopup>("Prefabs/Popups/PopupLogin");
        }
        else
        {
            CAssert.Test(false);
        }
        return s_instance;
    }

    /// <summary>
    /// Clears s_instance at once, so Inst reads null even before Unity finishes destroying the
    /// object at the end of the frame.
    /// </summary>
    public static void Destroy()
    {
        if (null != s_instance)
        {
            UnityEngine.Object.Destroy(s_instance.gameObject);
            s_instance = null;
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        // Only clears the static when this object is the registered instance, so destroying some
        // other copy leaves the live popup reachable.
        if (this == s_instance)
        {
            s_instance = null;
        }

        // Pairs with the AddDelegate in Start, so Global stops calling UpdateLanguage on a
        // destroyed popup.
        Global.Inst.RemoveDelegate(UPDATE_TYPE.Language, UpdateLanguage);
    }

    void Start ()
    {
        _goFacebookBtn.SetActive(true);
        _goGoogleBtn.SetActive(true);
        _goiOSBtn.SetActive(false);
        _GemLoginEvent.SetActive(true);
        Global.Inst.AddDelegate(UPDATE_TYPE.Language, UpdateLanguage);
    }

    protected override void OnReceiveEscape()
    {
    }

    public void OnFacebookBtnClicked()
    {
        if (m_OnFacebookBtnClicked != null)
            m_OnFacebookBtnClicked();

        // The callback runs before teardown, and Unity destroys the object after the current
        // frame, so the handler can still reach this popup.
        Destroy();
    }

    public void OnGoogleBtnClicked()
    {
        if (m_OnGoogleBtnClicked != null)
            m_OnGoogleBtnClicked();

        Destroy();
    }

    public void OniOSBtnClicked()
    {

        if (m_OnGameCenterBtnClicked != null)
            m_OnGameCenterBtnClicked();

        Destroy();
    }


    public void OnGuestBtnClicked()
    {
        // Unlike the other buttons, guest login leaves the popup open; closing it is up to whoever
        // handles the delegate.
        if (m_OnGuestBtnClicked != null)            m_OnGuestBtnClicked();
    }

    public void OnClickSelectLanguage()
    {
        LoginScene scene = UnityEngine.Object.FindObjectOfType<LoginScene>();
        if (scene != null)
        {
            scene.GetSelectLanguage().gameObject.SetActive(true);
            // Sets the selector's panel two depth steps above this popup's panel so it draws on
            // top.
            scene.GetSelectLanguage().GetComponent<UIPanel>().depth = GetComponent<UIPanel>().depth + 2;
        }
    }


    protected override void OnEnable()
    {
        base.OnEnable();

        string strLanguage = PlayerPrefs.GetString("Language", "English");
        UpdateLanguage();
    }

    /// <summary>
    /// Unrecognised language names fall back to the English flag, but the label below still
    /// localizes the actual language name.
    /// </summary>
    public void UpdateLanguage()
    {
        string strLanguage = Localization.language;
        if (strLanguage == "Korean")
        {
            _SpriteLanguage.spriteName = "Icon_Flag_Korea";
        }
        else if (strLanguage == "English")
        {
            _SpriteLanguage.spriteName = "Icon_Flag_English";
        }
        else if (strLanguage == "Japanese")
        {
            _SpriteLanguage.spriteName = "Icon_Flag_Japan";
        }
        else if (strLanguage == "SimplifiedChinese")
        {
            _SpriteLanguage.spriteName = "Login_Flag_Chinese (simplified)";
        }
        else if (strLanguage == "TraditionalChinese")
        {
            _SpriteLanguage.spriteName = "Login_Flag_Chinese (traditional)";
        }
        else if (strLanguage == "BahasaMalaysia")
        {
            _SpriteLanguage.spriteName = "Icon_Flag_Malaysia";
        }
        else
        {
            _SpriteLanguage.spriteName = "Icon_Flag_English";
        }

        // The language name itself is the localization key, for example "Japanese".
        _LabelLanguage.text = Global.Inst.GetLocalizationValue(strLanguage);
    }
}
