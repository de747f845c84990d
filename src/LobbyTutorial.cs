/*
 * Shows or hides the race-tutorial icon from the player's info flag and starts the tutorial from
 * it. Outside the lobby, it hands the start over to LobbyScene.Start through
 * _bSettingPopupTutorial and a scene change.
 */
using UnityEngine;
using XDR;

/// <summary>
/// Pairs a mission's user info with its display name.
/// </summary>
public class UserMissionInfo
{
    public HorseRace_MissionUserInfo missonUserInfo;
    public string strMissionName;
}

public class LobbyTutorial : MonoBehaviour
{
    void Awake()
    {
        // Subscribing in Awake keeps the subscription alive while the object is inactive, matching
        // the unsubscribe in OnDestroy.
        Global.Inst.AddDelegate(UPDATE_TYPE.LobbyTutorial, UpdateLobbyTutorial);
    }

    void OnEnable()
    {
        UpdateLobbyTutorial();
    }

    void OnDestroy()
    {
        if (Global.GetInstance() == null)
            return;

        Global.Inst.RemoveDelegate(UPDATE_TYPE.LobbyTutorial, UpdateLobbyTutorial);
    }

    void UpdateLobbyTutorial()
    {
        // Without player info the current active state is left unchanged.
        if (Singleton<GlobalData>.Inst._myInfo == null)
            return;

        // This object hides itself when the flag is off. It stays subscribed until destroyed, so
        // a later update can show it again.
        if (Singleton<GlobalData>.Inst._myInfo.bIsShowRaceTutorialICON)
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    public void OnClickTutorial()
    {
        PopupTutorialStart.Create();
        PopupTutorialStart.Inst.InstantShow();
        // The start handler is attached after the popup is created and shown, and runs only on a
        // yes click.
        PopupTutorialStart.Inst.YESBtnDelegate += OnTutorialStart;
    }

    public void OnTutorialStart()
    {
        // 로비 Scene에서는 바로 시작
        if (Global.Inst.SceneControl.m_CurScene == SCENE.LobbyScene)
        {
            Global.Inst.HideQuickMenuWnd(false);

            // In the lobby these are the same calls LobbyScene.Start makes for a tutorial
            // requested from the settings popup, with the quick menu window hidden first.
            Global.Inst.SetTutorial(true, false);

            SendPacketProcessing.Inst.Cmd_HorseRace_Enter_Tutorial1_Req();
        }
        // 다른 Scene에서는 로비Scene으로가고 로비에서 로비튜토리얼시작
        else
        {
            // LobbyScene.Start reads this flag after login, clears it and starts the tutorial
            // there.
            Global.Inst._bSettingPopupTutorial = true;

            Global.Inst.SceneControl.GoToScene(SCENE.LobbyScene);
        }
    }
}
