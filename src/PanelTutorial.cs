/*
 * Bridges global update events to the tutorial overlay. While enabled, and only if the player was
 * logged in at enable time, it registers five handlers with Global, and it unregisters them on
 * disable. Each handler checks the current scene against the matching tutorial flag before it
 * creates, starts or advances the Tutorial singleton, so events that fire outside a tutorial do
 * nothing. UpdateTutorialInfo also runs once on enable to pick up a tutorial that is already
 * pending.
 */
using UnityEngine;

public class PanelTutorial : MonoBehaviour {

	void OnEnable() {

		if (Global.Inst.IsLogined()) {
			
			Global.Inst.AddDelegate(UPDATE_TYPE.TutorialNextStep, UpdateTutorialNextStep);
			Global.Inst.AddDelegate(UPDATE_TYPE.TutorialNextStepBetType, UpdateTutorialNextStepBetType);
			Global.Inst.AddDelegate(UPDATE_TYPE.RaceTrackTutorialStart, UpdateRaceTrackTutorialStart);
			Global.Inst.AddDelegate(UPDATE_TYPE.CarrotFarmTutorialStart, UpdateCarrotFarmTutorialStart);
			Global.Inst.AddDelegate(UPDATE_TYPE.TutorialInfo, UpdateTutorialInfo);
			
			// Runs the check right away so a pending tutorial appears without waiting for a
			// TutorialInfo event.
			UpdateTutorialInfo();
		}
	}
	
	void OnDisable() {

		if (Global.GetInstance()) {
			Global.Inst.RemoveDelegate(UPDATE_TYPE.TutorialNextStep, UpdateTutorialNextStep);
			Global.Inst.RemoveDelegate(UPDATE_TYPE.TutorialNextStepBetType, UpdateTutorialNextStepBetType);
			Global.Inst.RemoveDelegate(UPDATE_TYPE.RaceTrackTutorialStart, UpdateRaceTrackTutorialStart);
			Global.Inst.RemoveDelegate(UPDATE_TYPE.CarrotFarmTutorialStart, UpdateCarrotFarmTutorialStart);
			Global.Inst.RemoveDelegate(UPDATE_TYPE.TutorialInfo, UpdateTutorialInfo);
		}
	}
	
	public void UpdateTutorialInfo() {

		if(Global.Inst.SceneControl.m_CurScene == SCENE.LobbyScene || Global.Inst.SceneControl.m_CurScene == SCENE.RaceTrackScene)
		{
			// The lobby and race track tutorial also needs _tutorial1Ans to be loaded; while it is
			// null nothing is shown.
			if(Global.Inst.IsTutorial() && Singleton<GlobalData>.Inst._tutorial1Ans != null)
			{
				GlobalCamera.Inst.HideIndicator();
				ShowTutorial();
			}		
		}
		else if(Global.Inst.SceneControl.m_CurScene == SCENE.CarrotBoxScene)
		{
			if(Global.Inst.IsCarrotBoxTutorial())
				ShowTutorial();
		}
	}

	public void ShowTutorial() {
		
		Tutorial.Create().StartTutorial();
	}

	public void StopTutorial() {
		
		CAssert.Test(null != Tutorial.Inst);
		
		Tutorial.Destroy();
	}


	public void UpdateRaceTrackTutorialStart() {

		if (Global.Inst.IsTutorial()) {

			// Reuses an existing Tutorial instead of creating a second one, unlike ShowTutorial,
			// which always creates a new one.
			if (null == Tutorial.Inst) {
				Tutorial.Create();
			}

			Tutorial.Inst.NextStep(true);
		}
	}

	public void UpdateCarrotFarmTutorialStart() {

		if (!Global.Inst.IsCarrotFarmTutorial())
			return;

		ShowTutorial();
	}


	public void UpdateTutorialNextStep() {
		
		
		// Scenes other than these two skip the flag check and go straight to advancing the step.
		if(Global.Inst.SceneControl.m_CurScene == SCENE.RaceTrackScene)
		{
			if (!Global.Inst.IsTutorial())
				return;
		}
		else if(Global.Inst.SceneControl.m_CurScene == SCENE.CarrotFarmScene)
		{
			if (!Global.Inst.IsCarrotFarmTutorial())
				return;
		}
		
		CAssert.Test(null != Tutorial.Inst);
		Tutorial.Inst._goProtectClick.SetActive(true);
		Tutorial.Inst.NextStep(true);
	}


	public void UpdateTutorialNextStepBetType() {
		
		if(Global.Inst.SceneControl.m_CurScene == SCENE.RaceTrackScene)
		{
			if (!Global.Inst.IsTutorial())
				return;
		}
		else if(Global.Inst.SceneControl.m_CurScene == SCENE.CarrotFarmScene)
		{
			if (!Global.Inst.IsCarrotFarmTutorial())
				return;
		}

		
		CAssert.Test(null != Tutorial.Inst);
		Tutorial.Inst._goProtectClick.SetActive(true);
		Tutorial.Inst.NextStepBetType(true);
	}

	public void ShowTutorialCompleteReward()
	{
		StopTutorial();
		PopupTutorialCompleteReward.Create().Show();
	}
}
