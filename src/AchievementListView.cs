/*
 * Fronts a DerbyInfiniteListPopulator for the achievement list: it loads the full data set,
 * inserts rows at the top and updates a single row in place. On an update it finds the row for the
 * mission. If the mission has reached state 99 while the row is on screen it plays the completion
 * effect; otherwise it refreshes the row's buttons.
 */
using UnityEngine;
using System.Collections;

public class AchievementListView : MonoBehaviour {

    [SerializeField]
    DerbyInfiniteListPopulator _DerbyInfiniteListPopulator;

    /// <summary>
    /// Depth used when the panel is shown; hiding sets depth 0 instead of deactivating the panel.
    /// </summary>
    int nOrgDepth = 401;

    public void ShowPanel_UseDepth(bool bShow)
    {
        UIPanel tmepPanel = _DerbyInfiniteListPopulator.GetComponent<UIPanel>();
        if (tmepPanel != null)
        {
            if (bShow)
            {
                tmepPanel.depth = nOrgDepth;
            }
            else
            {
                tmepPanel.depth = 0;
            }   
        }
    }
    
    public void SetData(ArrayList arrData) {
		_DerbyInfiniteListPopulator.InitTableView(arrData);
	}

	public bool SetDataChange(MissionItemUserInfo obj) 
	{
		bool bVisible = false;
		GameObject temp = _DerbyInfiniteListPopulator.ChangeItemData(obj);
		// Unity's object test is false when the populator finds no row, and the method then
		// returns false.
		if (temp) {
            bool bRewardExist = (obj.masterInfo.clMissionBenefitInfo.nRewardType == (byte)eRewardType.None) ? false : true;

			AchievementItem achieveItem = temp.GetComponent<AchievementItem>();
			// The returned visibility is also what lets the completion effect play only for rows
			// on screen.
			bVisible = achieveItem.verifyVisibility();
            if (obj.userInfo.nMissionState == 99 && bVisible)
            {
                achieveItem.ShowCompleteEffect(bRewardExist);
            }
            else
            {
                //MissionState (1:미완료, 2:보상 미수령, 99:보상 수령 완료)
			    achieveItem.SetUpdateMyInfo(achieveItem.m_nAchieveState, bRewardExist);
            }
 		}
		return bVisible;
	}
	
	public bool InsertData(MissionItemUserInfo obj)
	{
		_DerbyInfiniteListPopulator.InsertItemIntoTop(obj);
		
		// Always reports success.
		return true;
	}
		
	public bool ReplaceData(int nKey, HorseRace_MissionUserInfo obj)
	{
		bool bVisible = false;
		
		return bVisible;
	}
	
	public void RepositionListAgain() {
		_DerbyInfiniteListPopulator.RepositionListAgain();
    }
    

}
