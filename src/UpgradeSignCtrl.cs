/*
 * Switches the sign between its upgrade and max states. SetMAX(true) shows the max text, hides the
 * upgrade text and disables this object's UIButton; SetMAX(false) reverses all three.
 */
using UnityEngine;

public class UpgradeSignCtrl : MonoBehaviour {

    [SerializeField]
    private GameObject objUpgradeText;
   
    [SerializeField]
    private GameObject objMaxText;
    

    public void SetMAX( bool bMax )
    {
        objUpgradeText.gameObject.SetActive( !bMax );
        objMaxText.gameObject.SetActive( bMax );
        GetComponent<UIButton>().isEnabled = !bMax;
    }
}
