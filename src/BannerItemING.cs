/*
 * A banner slot for an ongoing event that shows a texture and its link string. A click whose link
 * parses as the number 6 is passed to ClickFunc as that banner type. Any other link, or a click
 * with no handler, opens the link in a web view.
 */
using UnityEngine;

public class BannerItemING : MonoBehaviour {
    [SerializeField]
    UITexture textureBanner;
    [SerializeField]
    UILabel lbText;

    int _nIndex;
    string _strURL;

    public delegate void BannerClickDelegate(ENUM_BANNER_TYPE _eBannerType);
    public BannerClickDelegate ClickFunc;

    public void SetTexture(int nIndex, Texture banner, string strURL)
    {
        _nIndex = nIndex;
        textureBanner.mainTexture = banner;
        _strURL = strURL;

        lbText.text = strURL;
    }

    public void OnClickBanner()
    {
        if (ClickFunc != null)
        {
            int n = 0;
            // A non-numeric link leaves n at 0, so the click goes to the web view.
            int.TryParse(_strURL, out n);

            if (n == 6)
            {
                ClickFunc((ENUM_BANNER_TYPE)n);
                return;
            }
        }

        Global.Inst.OpenHSPWebView(_strURL);
    }

    public int GetIndex()
    {
        return _nIndex;
    }
}
