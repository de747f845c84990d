using UnityEngine;

/// <summary>
/// A dot on the rookie-zone progress gauge: it shows whether its stage is not reached, in progress
/// or complete, with the stage's name under it.
/// </summary>
public class GaugeDot : MonoBehaviour
{
    [SerializeField]
    private GameObject objNone;
    [SerializeField]
    private GameObject objIng;
    [SerializeField]
    private GameObject objComplete;
    [SerializeField]
    private UILabel lbText;

    public void SetDotInfo(ENUM_ROOKIEMISSION_STATE eState, string strText)
    {
        objNone.SetActive(eState == ENUM_ROOKIEMISSION_STATE.NONE);
        objIng.SetActive(eState == ENUM_ROOKIEMISSION_STATE.ING);
        objComplete.SetActive(eState == ENUM_ROOKIEMISSION_STATE.COMPLETE);
        lbText.text = strText;
    }
}
