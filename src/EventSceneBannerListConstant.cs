/*
 * Fills a grid with fixed event banners, one prefab copy per SetItem call, and sends their clicks
 * to the event list view. Reposition lays out the grid once all cells are added.
 */
using UnityEngine;

public class EventSceneBannerListConstant : MonoBehaviour
{
    [SerializeField]
    private BannerItemConstant bannerItemConstantPrefab;

    [SerializeField]
    private UITable bannerItemGrid;

    [SerializeField]
    private EventListView _EventListView;
    
    public void SetItem(int nIndex, ENUM_BANNER_TYPE eEventType, Texture texture)
    {
        // With no grid assigned the call is skipped and no banner is created.
        if (this.bannerItemGrid == null)
        {
            return;
        }

        BannerItemConstant bannerItem = (BannerItemConstant)Object.Instantiate(this.bannerItemConstantPrefab);
        // Setting the parent keeps the world transform, so the local scale is reset to one
        // afterward.
        bannerItem.transform.parent = this.bannerItemGrid.gameObject.transform;
        bannerItem.transform.localScale = Vector3.one;

        bannerItem.SetBannerTexture(eEventType, texture);
        bannerItem.ClickFunc = new BannerItemConstant.BannerClickDelegate(OnClickBanner);
    }

    public void Reposition()
    {
        if(this.bannerItemGrid == null)
        {
            return;
        }

        this.bannerItemGrid.Reposition();
    }

    public void OnClickBanner(ENUM_BANNER_TYPE eEventType)
    {
        // Web, none and roulette types open nothing here. Every other type opens the event list at
        // the index equal to its enum value.
        if (
            eEventType == ENUM_BANNER_TYPE.BANNER_TYPE_WEB
            || eEventType == ENUM_BANNER_TYPE.BANNER_TYPE_NONE
            || eEventType == ENUM_BANNER_TYPE.BANNER_TYPE_ROULETTE)
        {
            return;
        }

        _EventListView.SetEventCount();
        _EventListView.SetIndex((int)eEventType);
        _EventListView.Show();
    }
}
