/*
 * Shows or hides this panel together with its achievement control and resets the control to its
 * default tab on each show; the panel counts as shown only when both objects are active.
 */
using UnityEngine;

public class PanelAchievement : MonoBehaviour {

    [SerializeField]
    protected AchievementCtrl _achievment;

	public void ShowAchievment(bool bShow) {
		gameObject.SetActive(bShow);
        _achievment.gameObject.SetActive(bShow);	
        if (bShow)
        	_achievment.SetDefaultTab();
	}
    

    public bool IsShowAchievment()
    {
        return _achievment.gameObject.activeSelf && this.gameObject.activeSelf;
    }
}
