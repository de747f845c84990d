/*
 * Singleton popup that clones a ClubK collection view into itself and keeps its child panels drawn
 * above it. Create and Destroy manage the single instance, and OnDestroy also unloads unused
 * assets. Start instantiates the ClubK copy and takes its panel as _panelChild2, and Update
 * re-layers both child panels whenever this panel's depth changes. The shop actions move the popup
 * off-screen to x 3000 instead of closing it, and ShowReverted brings it back.
 */
using UnityEngine;
using Collection;

public class PopupClubK : PopupBase
{
    #region Singleton
    protected static PopupClubK s_instance = null;
    public static PopupClubK Inst
    {
        get { return s_instance; }
    }
    public static PopupClubK Create()
    {
        if (null == s_instance)
        {
            s_instance = MibeRel.Instantiate_UIRoot<PopupClubK>("Prefabs/Popups/PopupClubK");
        }
        else
        {
            CAssert.Test(false);
        }
        return s_instance;
    }
    public static void Destroy()
    {
        if (null != s_instance)
        {
            Object.Destroy(s_instance.gameObject);
            s_instance = null;
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // Unloads assets that are no longer referenced once the popup and the ClubK copy under it
        // are destroyed.
        Resources.UnloadUnusedAssets();
        if (this == s_instance)
        {
            s_instance = null;
        }
        
    #endregion

    }

    [SerializeField]
    protected UIPanel _panelChild1;
    [SerializeField]
    protected UIPanel _panelChild2;
    [SerializeField]
    protected UISprite _spriteBlackBG;
    [SerializeField]
    protected GameObject _objClubKParent;
    [SerializeField]
    protected Collection.ClubK _clubK;

    /// <summary>
    /// Last seen panel depth, compared on each frame so that child depths are rewritten only when
    /// it changes.
    /// </summary>
    private int _depth;


    public override void InstantShow()
    {
        base.InstantShow();
        _spriteBlackBG.gameObject.SetActive(true);
    }

    void Update()
    {
        if (_depth != gameObject.GetComponent<UIPanel>().depth)
        {
            _depth = gameObject.GetComponent<UIPanel>().depth;
            // Child 1 sits one above this panel and child 2 two above, so depth 10 gives 11 and
            // 12.
            _panelChild1.depth = gameObject.GetComponent<UIPanel>().depth + 1;
            if (_panelChild2)
            {
                _panelChild2.depth = gameObject.GetComponent<UIPanel>().depth + 2;
            }
        }

    }

    protected override void Start()
    {
        base.Start();
        // The serialized reference serves as a template: after cloning, _clubK points at the copy
        // under _objClubKParent.
        GameObject obj = Instantiate(_clubK.gameObject) as GameObject;
        obj.name = "ClubK";
        obj.transform.parent = _objClubKParent.transform;
        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = Vector3.zero;
        _clubK = obj.transform.GetComponent<Collection.ClubK>();
        _panelChild2 = _clubK._uiPanel;
    }

    protected override void OnEnable()
    {
        // OnEnable can run before Start, when _panelChild2 may not yet have been taken from the
        // ClubK copy, hence the null check.
        _panelChild1.depth = this.GetComponent<UIPanel>().depth + 1;
        if (_panelChild2)
        {
            _panelChild2.depth = this.GetComponent<UIPanel>().depth + 2;
        } 
    }

    #region Click
    /// <summary>
    /// ClubK 모든드래곤 확인하는 화면으로 이동
    /// </summary>
    public void OnClickCollection()
    {
        Destroy();
        Global.Inst.SceneControl.GoToScene(SCENE.HorseCollectionScene);
    }

    /// <summary>
    /// 나가기
    /// </summary>
    public void OnClickExit()
    {
        Destroy();
    }
    #endregion

    /// <summary>
    /// 닫기
    /// </summary>
    public void OnClickClose()
    {
        Destroy();
    }
    
    /// <summary>
    /// 상점 띄우기 전용 ( 약간 우겨넣기 형태 )
    /// </summary>
    public void ShowMoveForShop()
    {
        // Moves the popup off-screen to x 3000 with the backdrop hidden, so it stays alive while
        // the shop is shown; ShowReverted undoes both.
        transform.localPosition = new Vector3(3000f, 0, 0);
        _spriteBlackBG.gameObject.SetActive(false);
    }

    /// <summary>
    /// 상점 띄우기 전용 ( 약간 우겨넣기 형태 )
    /// </summary>
    public void ShowReverted()
    {
        transform.localPosition = new Vector3(0f, 0, 0);
        _spriteBlackBG.gameObject.SetActive(true);
        Global.Inst.HideShop();
    }

    /// <summary>
    /// 안에서 충전누르면
    /// </summary>
    public void OnClickCharge()
    {
        transform.localPosition = new Vector3(3000f, 0, 0);
        _spriteBlackBG.gameObject.SetActive(false);
        Global.Inst.GoToShop(SHOPTYPE.Main);
    }
}
