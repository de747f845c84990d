/*
 * Pages a channel list's scroll bar up or down by one visible page, clamping to the 0 to 1 range
 * and resetting to the top when all content fits. Example: bar size 0.25 with value 0.6 moves up
 * to 0.35, then 0.1, then clamps to 0.
 */
using UnityEngine;

public class PopupListChangingChannel : MonoBehaviour {

    public UIScrollBar scrollBar;

    public void ScrollUp()
    {
        if (scrollBar.barSize == 1.0f)
        {
            scrollBar.value = 0.0f;
        }
        else
        {
            if (scrollBar.value - scrollBar.barSize <= 0.0f)
            {
                scrollBar.value = 0.0f;
            }
            else
            {
                scrollBar.value -= scrollBar.barSize;
            }
        }
    }

    public void ScrollDown()
    {
        if (scrollBar.barSize == 1.0f)
        {
            scrollBar.value = 0.0f;
        }
        else
        {
            if (scrollBar.value + scrollBar.barSize >= 1.0f)
            {
                scrollBar.value = 1.0f;
            }
            else
            {
                scrollBar.value += scrollBar.barSize;
            }
        }
    }
}
