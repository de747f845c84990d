/*
 * Each button stores a different event status in global data and then loads the event scene.
 */
using UnityEngine;

public class ShopEvent : MonoBehaviour
{
    public void ShowEvent1()
    {   
        // The status is written before GoToScene, so it is already set when the scene change
        // begins.
        Singleton<GlobalData>.Inst.m_nEventSceneStatus = 2;
        MonoSingleton<Global>.Inst.SceneControl.GoToScene(SCENE.EventScene);
    }

    public void ShowEvent2()
    {
        Singleton<GlobalData>.Inst.m_nEventSceneStatus = 3;
        MonoSingleton<Global>.Inst.SceneControl.GoToScene(SCENE.EventScene);
    }

    public void ShowEvent3()
    {   
        Singleton<GlobalData>.Inst.m_nEventSceneStatus = 4;
        MonoSingleton<Global>.Inst.SceneControl.GoToScene(SCENE.EventScene);
    }
}
