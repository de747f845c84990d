using UnityEngine;
using XDR;

public class MyInfo_LevelInfo : MonoBehaviour
{
    public ProgressBar_FilledSprite _progressbar;

	void Start()
	{
        // The member's progress in the level, as the lobby's experience bar shows it (a percent, here 0 to 1).
        HorseRace_UserDetailInfo detailInfo = Singleton<GlobalData>.Inst._myInfo.UserDetailInfo;
        _progressbar._fValue = Singleton<GlobalData>.Inst.GetLevelExpPercentage(detailInfo.nLevel, detailInfo.llExp) / 100f;
	}
}
