using UnityEngine;

// 출전표에서 기수클릭하면, 정보창이 나타나는 기능을 위해 만들었다.

public class TutorialRaceJockeyInfo : MonoBehaviour
{
    #region OnEnable() 제작일자: 20160914-092100
    void OnEnable()
    {
        // The race-entry info screen moves the tutorial on one step each time it is enabled, and
        // only while the tutorial is running.
        if( MonoSingleton<Global>.Inst.IsTutorial() )
        {
            MonoSingleton<Global>.Inst.UpdateDelegate(UPDATE_TYPE.TutorialNextStep);
        }
    }
    #endregion
}
