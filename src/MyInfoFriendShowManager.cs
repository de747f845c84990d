/*
 * Watches the horizontal offset of a dragged UI object every frame and acts once the object is
 * released beyond 100 units to either side. In the paddock it steps the paddock target backward or
 * forward; elsewhere it opens the friend or my-info quick menu. _bCenter arms this only after the
 * object has sat exactly at x = 0, and _bMovePaddockTarget limits the paddock step to one per
 * swipe.
 */
using UnityEngine;

public class MyInfoFriendShowManager : MonoBehaviour
{
	public bool _bCenter;
    public bool _bMovePaddockTarget;

	void Start()
	{
        _bMovePaddockTarget = false;
	}

	void Update()
	{
	    // This is an exact float comparison, so both flags change only when the position lands
	    // precisely on 0; that also re-arms the one-time paddock step.
	    if(this.transform.localPosition.x == 0f)
	    {
            _bCenter = true;
            _bMovePaddockTarget = false;
	    }

	    // This check waits until the object has been centred once and the drag component no longer
	    // reports a press, so the action fires on release.
	    if (_bCenter && !this.gameObject.GetComponent<UIDragObjectAnchor>()._bPress)
	    {
	        // For example, x = -150 on release zeroes both anchor offsets. In the paddock
	        // PrevPaddockTarget then runs once; elsewhere the FRIEND quick menu opens.
	        if (this.transform.localPosition.x < -100f)
	        {
	            this.gameObject.GetComponent<UIWidget>().leftAnchor.absolute = 0;
	            this.gameObject.GetComponent<UIWidget>().rightAnchor.absolute = 0;

	            if (Global.Inst.IsPaddock() == true)
	            {
                    if (!_bMovePaddockTarget)
                    {
                        Global.Inst.PrevPaddockTarget();
                        _bMovePaddockTarget = true;
                    }
	            }
	            else
	            {
	                Global.Inst.ShowQuickMenuWnd(Global.QUICKMENUWND_TYPE.FRIEND);
	            }
	        }
	        else if (this.transform.localPosition.x > 100f)
	        {
	            this.gameObject.GetComponent<UIWidget>().leftAnchor.absolute = 0;
	            this.gameObject.GetComponent<UIWidget>().rightAnchor.absolute = 0;
	            
                if (Global.Inst.IsPaddock() == true)
	            {
                    if (!_bMovePaddockTarget)
                    {
                        Global.Inst.NextPaddockTarget();
                        _bMovePaddockTarget = true;
                    }
	            }
	            else
	            {
	                Global.Inst.ShowQuickMenuWnd(Global.QUICKMENUWND_TYPE.MYINFO);
	            }
	        }
	        else
	        {
	            this.gameObject.GetComponent<UIWidget>().leftAnchor.absolute = 0;
	            this.gameObject.GetComponent<UIWidget>().rightAnchor.absolute = 0;
	        }
	    }
	}
}
