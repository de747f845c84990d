/*
 * Tracks a single BettingResult screen. Create instantiates it from a prefab under the UI root and
 * records it in s_instance, and Destroy removes it. OnDestroy clears the reference when the object
 * goes away by other means.
 */
using UnityEngine;

public class BettingResult : MonoBehaviour
{
    //------------------------------------------------------------------------------
    public BettingResult()
    {
    }

    //==============================================================================
    protected static BettingResult s_instance = null;
    public static BettingResult Inst{
        get{
            return s_instance;
        }
    }

    //------------------------------------------------------------------------------
    public static BettingResult Create()
    {
        // A second Create while one exists calls CAssert.Test(false) and returns the existing
        // instance.
        if (null == s_instance)
        {
            s_instance = MibeRel.Instantiate_UIRoot<BettingResult>("Prefabs/BettingResult");
        }
        else
        {
            CAssert.Test(false);
        }
        return s_instance;
    }

    //------------------------------------------------------------------------------
    public static void Destroy()
    {
        if (null != s_instance)
        {
            GameObject.Destroy(s_instance.gameObject);
            // The reference is cleared at once because Unity only destroys the object at the end
            // of the frame.
            s_instance = null;
        }
    }

    //------------------------------------------------------------------------------
    protected void OnDestroy()
    {
        // The identity check keeps a stray copy from clearing the tracked instance.
        if (this == s_instance)
        {
            s_instance = null;
        }
    }

    //------------------------------------------------------------------------------
    void Start()
    {

    }

    //------------------------------------------------------------------------------
    public void OnClickPrev()
    {
        // The back button removes this screen through the static Destroy.
        Destroy();
    }
}
