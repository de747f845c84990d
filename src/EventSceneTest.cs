/*
 * Test behaviour that moves a RookieIndicator through four directions, one step per click. Start
 * sets the first direction to left.
 */
using UnityEngine;

public class EventSceneTest : MonoBehaviour
{
    [SerializeField]
    private EventSceneBannerListING bannerList1;

    [SerializeField]
    private EventSceneBannerListConstant bannerList2;

    [SerializeField]
    private RookieIndicator test;
    private ENUM_INDICATOR_DIRECTION eDirection;
	
	void Start ()
    {
        eDirection = ENUM_INDICATOR_DIRECTION.DIRECTION_LEFT;

        string strValue = "sdfsfd";
        int nValue = -10;
        int.TryParse(strValue, out nValue);

        string strPatten = @"/$";
        string strMsg = "ssdfsdfsdf";
        System.Text.RegularExpressions.Regex.IsMatch(strMsg, strPatten);
	}

    public void OnClick()
    {
        // The current direction is applied before it advances, so the first click shows left. The
        // order is left, right, top, bottom, then back to left, and the cycle repeats
        // indefinitely.
        test.SetDirect(eDirection);
        if (eDirection == ENUM_INDICATOR_DIRECTION.DIRECTION_LEFT)
        {
            this.eDirection = ENUM_INDICATOR_DIRECTION.DIRECTION_RIGHT;
        }
        else if (eDirection == ENUM_INDICATOR_DIRECTION.DIRECTION_RIGHT)
        {
            this.eDirection = ENUM_INDICATOR_DIRECTION.DIRECTION_TOP;
        }
        else if (eDirection == ENUM_INDICATOR_DIRECTION.DIRECTION_TOP)
        {
            this.eDirection = ENUM_INDICATOR_DIRECTION.DIRECTION_BOTTOM;
        }
        else if (eDirection == ENUM_INDICATOR_DIRECTION.DIRECTION_BOTTOM)
        {
            this.eDirection = ENUM_INDICATOR_DIRECTION.DIRECTION_LEFT;
        }
    }
}
