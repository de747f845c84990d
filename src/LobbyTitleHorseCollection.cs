/*
 * Mirrors the gem, coin and carrot totals into the collection screen's title labels. It subscribes
 * to their updates on enable after login and unsubscribes on disable, and the back button returns
 * to the previous scene.
 */
using UnityEngine;
using XDR;

public class LobbyTitleHorseCollection : MonoBehaviour 
{
    public UILabel _labelGem;
    public UILabel _labelGCoin;
    public UILabel _labelCarrot;

    void OnEnable()
    {
        if (Global.Inst.IsLogined())
        {
            Global.Inst.AddDelegate(UPDATE_TYPE.GEM, UpdateGem);
            Global.Inst.AddDelegate(UPDATE_TYPE.GCoin, UpdateGCoin);
            Global.Inst.AddDelegate(UPDATE_TYPE.Carrot, UpdateCarrot);
            UpdateGem();
            UpdateGCoin();
            UpdateCarrot();
        }
    }

    void OnDisable()
    {
        if (Global.GetInstance())
        {
            Global.Inst.RemoveDelegate(UPDATE_TYPE.GEM, UpdateGem);
            Global.Inst.RemoveDelegate(UPDATE_TYPE.GCoin, UpdateGCoin);
            Global.Inst.RemoveDelegate(UPDATE_TYPE.Carrot, UpdateCarrot);
        }
    }

    /// <summary>
    /// Unlike LobbyTitle, these setters have no null checks, so all three labels must be assigned.
    /// </summary>
    public void UpdateGem()
    {
        _labelGem.text = Singleton<GlobalData>.Inst.GetMyGem() ;
    }

    public void UpdateGCoin()
    {
        _labelGCoin.text = Singleton<GlobalData>.Inst.GetMyGCoin();
    }

    public void UpdateCarrot()
    {
        _labelCarrot.text = Singleton<GlobalData>.Inst.GetMyCarrot();
    }

    public void OnClickGoPrevScene()
    {
        Global.Inst.SceneControl.GoToPrevScene();
    }

}
