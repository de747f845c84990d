/*
 * Keeps the title bar's gem, coin, carrot and ticket labels in step with GlobalData. While enabled
 * and logged in it subscribes to the four currency updates and fills every label at once;
 * OnDisable unsubscribes them. Shop buttons are ignored during the tutorial, and the back button
 * closes the quick menu window.
 */
using UnityEngine;
using XDR;

public class LobbyTitle : MonoBehaviour 
{
    [SerializeField]
    private UILabel _labelGem;
    [SerializeField]
    private UILabel _labelCarrot;
    [SerializeField]
    private UILabel _labelTicket;
    [SerializeField]
    private UILabel _labelGCoin;

    void OnEnable()
    {
        if (Global.Inst.IsLogined())
        {
            Global.Inst.AddDelegate(UPDATE_TYPE.GEM, UpdateGem);
            Global.Inst.AddDelegate(UPDATE_TYPE.GCoin, UpdateGCoin);
            Global.Inst.AddDelegate(UPDATE_TYPE.Carrot, UpdateCarrot);
            Global.Inst.AddDelegate(UPDATE_TYPE.HorseTicket, UpdateTicket);
            UpdateGem();
            UpdateGCoin();
            UpdateCarrot();
            UpdateTicket();
            // Resets the widget's top anchor offset to zero each time the bar is enabled after
            // login.
            GetComponent<UIWidget>().topAnchor.absolute = 0;
        }
    }

    void OnDisable()
    {
        // The guard lets disabling during teardown skip removal once the Global instance no longer
        // exists.
        if (Global.GetInstance() != null)
        {
            Global.Inst.RemoveDelegate(UPDATE_TYPE.GEM, UpdateGem);
            Global.Inst.RemoveDelegate(UPDATE_TYPE.GCoin, UpdateGCoin);
            Global.Inst.RemoveDelegate(UPDATE_TYPE.Carrot, UpdateCarrot);
            Global.Inst.RemoveDelegate(UPDATE_TYPE.HorseTicket, UpdateTicket);
        }
    }

    /// <summary>
    /// Returns half of the shortfall from 9 characters as spaces, rounded down, and an empty string
    /// at 9 or more. For example, "1234" gives 5 missing, so 2 spaces. nMaxLength does not affect
    /// the result.
    /// </summary>
    string GetLeftRightSpace(string str, int nMaxLength)
    {
        if (str.Length < 9)
        {
            int nLength = 9 - str.Length;

            string strAddSpace = string.Empty;

            if (nLength % 2 == 0)
            {
                for (int i = 0; i < nLength/2; i++)
                {
                    strAddSpace += " ";
                }
            }
            else
            {
                for (int i = 0; i < nLength/2; i++)
                {
                    strAddSpace += " ";
                }
            }

            return strAddSpace;
        }

        return string.Empty;
    }

    public void UpdateGem()
    {
        // A label left unassigned is skipped instead of updated, and the same holds for the other
        // three labels.
        if (_labelGem != null)
        {
            string gem = Singleton<GlobalData>.Inst.GetMyGem();
            _labelGem.text = gem;
        }
    }

    public void UpdateGCoin()
    {
        if (_labelGCoin != null)
        {
            string gcoin = Singleton<GlobalData>.Inst.GetMyGCoin();
            _labelGCoin.text = gcoin;
        }
    }

    public void UpdateCarrot()
    {
        if (_labelCarrot != null)
        {
            string carrot = Singleton<GlobalData>.Inst.GetMyCarrot();
            _labelCarrot.text = carrot;
        }
    }

    public void UpdateTicket()
    {
        if (_labelTicket != null)
        {
            string ticket = Singleton<GlobalData>.Inst.GetMyTicket();
            _labelTicket.text = ticket;
        }
    }

    public void OnClickGemShop()
    {
        if (!Global.Inst.IsTutorial())
        {
            Global.Inst.GoToShop(SHOPTYPE.Gem);
        }
    }
    public void OnClickGCoinShop()
    {
        if (!Global.Inst.IsTutorial())
        {
            Global.Inst.GoToShop(SHOPTYPE.GCoin);
        }
    }
    public void OnClickTicketShop()
    {
        if (!Global.Inst.IsTutorial())
        {
            Global.Inst.GoToShop(SHOPTYPE.Ticket);
        }
    }
    public void OnClickCarrotShop()
    {
        if (!Global.Inst.IsTutorial())
        {
            Global.Inst.GoToShop(SHOPTYPE.Carrot);
        }
    }

	public void OnClickPrev()
	{
		Global.Inst.HideQuickMenuWnd(true);
		// Once the window is hidden, the first QuickMenu found in the scene is reconfigured. If
		// none exists, it is left alone.
		QuickMenu quickMenu = GameObject.FindObjectOfType<QuickMenu>();
		if( quickMenu != null )
			quickMenu.SettingQuickMenu();
	}
}
