/*
 * Singleton popup: Create instantiates the prefab under the UI root once, Destroy removes it, and
 * OnDestroy clears the static reference when the object is destroyed some other way.
 */
using UnityEngine;

public class PopupAll : PopupBase
{
    #region Singleton
    protected static PopupAll s_instance = null;
    public static PopupAll Inst
    {
        get { return s_instance; }
    }
    public static PopupAll Create()
    {
        if (null == s_instance)
        {
            s_instance = MibeRel.Instantiate_UIRoot<PopupAll>("Prefabs/Popups/PopupAll");
        }
        else
        {
            // A second Create triggers the assertion and returns the existing instance.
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

        if (this == s_instance)
        {
            s_instance = null;
        }
    }
    #endregion


    public void OnClose()
    {
        // 창 닫기
        Destroy();
    }
}
