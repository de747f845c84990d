/*
 * Resets the three info tabs on every enable so that the total-info tab is selected and the other
 * two are cleared.
 */
using UnityEngine;

public class MyInfo : MonoBehaviour
{
    [SerializeField]
    protected UIToggle _tabTotalInfo;
    [SerializeField]
    protected UIToggle _tabHouseKeepingBook;
    [SerializeField]
    protected UIToggle _tabResult;
    
    void OnEnable()
    {
        // optionCanBeNone is lifted around each assignment so the toggle accepts the change, then
        // restored.
        _tabTotalInfo.optionCanBeNone = true;
        _tabTotalInfo.value = true;
        _tabTotalInfo.optionCanBeNone = false;

        _tabHouseKeepingBook.optionCanBeNone = true;
        _tabHouseKeepingBook.value = false;
        _tabHouseKeepingBook.optionCanBeNone = false;

        _tabResult.optionCanBeNone = true;
        _tabResult.value = false;
        _tabResult.optionCanBeNone = false;
    }
}
