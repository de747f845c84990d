/*
 * Receives campaign callbacks through the Toast Analytics listener interface; only mission
 * completion acts, forwarding each completed mission to the server.
 */
using UnityEngine;
using Toast.Analytics;

public class TACampaignListener : CampaignListener{
	
    public void OnCampaignVisibilityChanged(string adspaceName, bool show)
    {
    }

    public void OnCampaignLoadSuccess(string adspaceName)
    {
    }

    public void OnCampaignLoadFail(string adspaceName, int errorCode, string errorMessage)
    {
    }

    public void OnMissionComplete(System.Collections.Generic.List<string> missionList)
    {
        for(int i = 0; i < missionList.Count; ++i)
        {
            // Each entry is split on '|', so "abc|42" sends "abc" and 42; an entry with no '|' or
            // a non-numeric second field throws.
            string[] strInfo = missionList[i].Split('|');
            SendPacketProcessing.GetInstance().Cmd_HorseRace_Toast_Promotion_Req(0, strInfo[0], long.Parse(strInfo[1]));
        }
    }

    public void OnPromotionVisibilityChanged(bool show)
    {
    }
}
