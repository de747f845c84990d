/*
 * Dismisses a draggable panel when it is released far enough to either side, and otherwise pins
 * its anchors back to zero offset. A separate showing phase waits for the panel to reach the
 * centre before the release check is armed.
 */
using UnityEngine;

public class AnchorDragManager : MonoBehaviour {

    public bool _bHiding;
    public bool _bShowing;
    public bool _bShow;
    public bool _bPressed;
    public bool _bStarted;

    /// <summary>
    /// Offset given to both left and right anchors when the panel is dismissed.
    /// </summary>
    public int _nAnchorAbsolute = 5000;


	// Use this for initialization
	void Start () {
        _bShow = false;
        _bPressed = false;
        _bStarted = false;
        _bHiding = false;
        _bShowing = false;
	}
	
	// Update is called once per frame
	public void Update () {
        // Runs only while the drag is not pressed, so the panel is judged after release.
        if (_bShow && !gameObject.GetComponent<UIDragObjectAnchor>()._bPress)
        {
            // For example, x = 350 or x = -301 dismisses the panel, while x = 120 keeps it.
            if (transform.localPosition.x < -300 || transform.localPosition.x > 300)
            {
                _bShow = false;
                gameObject.GetComponent<UIDragObjectAnchor>().CancelMovement();
                gameObject.GetComponent<UIWidget>().leftAnchor.absolute = _nAnchorAbsolute;
                gameObject.GetComponent<UIWidget>().rightAnchor.absolute = _nAnchorAbsolute;
                // Once inactive, this Update stops running until the object is reactivated.
                gameObject.SetActive(false);
            }
            else
                if (transform.localPosition.x != 0)
                {
                    gameObject.GetComponent<UIWidget>().leftAnchor.absolute = 0;
                    gameObject.GetComponent<UIWidget>().rightAnchor.absolute = 0;
                }
        }

        if (_bShowing)
        {
            // Requires x to be exactly 0 before release checks resume.
            if (gameObject.transform.localPosition.x == 0)
            {
                _bShowing = false;
                _bShow = true;
            }
        }
	}
}
