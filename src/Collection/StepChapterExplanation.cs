/*
 * Walks through four explanation screens in a fixed order: basic horse, taming mission, immediate
 * taming and ultimate horse. Each screen points the shared tutorial touch region at one widget,
 * with localized text and an arrow. The first screen blocks all input and registers the touch
 * region's next button. Each click on that button advances _State, and the fourth click calls End.
 */
using UnityEngine;

namespace Collection
{
	public class StepChapterExplanation : Step
	{
		private enum State
		{
			BasicHorse,
			TamingMission,
			ImmediateTaming,
			UltimateHorse
		}
		
		[SerializeField] private UIWidget _WidgetBasicHorse = null;
		[SerializeField] private UIWidget _WidgetTamingMission = null;
		[SerializeField] private UIWidget _WidgetImmediateTaming = null;
		[SerializeField] private UIWidget _WidgetUltimateHorse = null;
		[SerializeField] private Transform _TransformRoot = null;
		
		private State _State;
		
		public StepChapterExplanation()
		{
		}
		
		public override void Play()
		{
			base.Play();
			
			SubStep_BasicHorse();
		}
		
		protected override void Init()
		{
			// Drops any delegates that earlier steps left on the shared touch region, before this
			// step registers its own.
			Tutorial.Inst._tutoTouchRegion.ResetDelegate();
		}
		
		protected override void Clear()
		{
			Tutorial.Inst._tutoTouchRegion.gameObject.SetActive(false);
		}
		
		private void SubStep_BasicHorse()
		{
			_State = State.BasicHorse;
			
			// The cast selects the RectOffset overload, since a bare null would also match the
			// UIWidget overload. Passing null blocks the whole screen.
			TutorialCollection.Inst.m_InputBlocker.Block((RectOffset)null);
			
			Tutorial.Inst._tutoTouchRegion.ShowScreenIntro(_WidgetBasicHorse, Global.Inst.GetLocalizationTutorial("Collection_StepChapterExplanation_BasicHorse"), _TransformRoot);
			Tutorial.Inst._tutoTouchRegion.SetScreenIntroArrowType(ARROWDIRECTION_TYPE.LEFT);
			
			// EventDelegate finds the handler by this name string, so OnTouchRegionClicked must
			// keep this name. The delegate is registered once here and stays in place for the
			// later sub-steps.
			EventDelegate Tutorial_Next = new EventDelegate();
			Tutorial_Next.target = this;
			Tutorial_Next.methodName = "OnTouchRegionClicked";
			Tutorial.Inst._tutoTouchRegion.SetNextBtnClickDelegate(Tutorial_Next);
		}
		
		private void SubStep_TamingMission()
		{
			_State = State.TamingMission;
			
			Tutorial.Inst._tutoTouchRegion.ShowScreenIntro(_WidgetTamingMission, Global.Inst.GetLocalizationTutorial("Collection_StepChapterExplanation_TamingMission"), _TransformRoot);
			Tutorial.Inst._tutoTouchRegion.SetScreenIntroArrowType(ARROWDIRECTION_TYPE.TOP);
		}
		
		private void SubStep_ImmediateTaming()
		{
			_State = State.ImmediateTaming;
			
			Tutorial.Inst._tutoTouchRegion.ShowScreenIntro(_WidgetImmediateTaming, Global.Inst.GetLocalizationTutorial("Collection_StepChapterExplanation_ImmediateTaming"), _TransformRoot);
			Tutorial.Inst._tutoTouchRegion.SetScreenIntroArrowType(ARROWDIRECTION_TYPE.BOTTOM);
		}
		
		private void SubStep_UltimateHorse()
		{
			_State = State.UltimateHorse;
			
			Tutorial.Inst._tutoTouchRegion.ShowScreenIntro(_WidgetUltimateHorse, Global.Inst.GetLocalizationTutorial("Collection_StepChapterExplanation_UltimateHorse"), _TransformRoot);
			Tutorial.Inst._tutoTouchRegion.SetScreenIntroArrowType(ARROWDIRECTION_TYPE.RIGHT);
		}
		
		public void OnTouchRegionClicked()
		{
			GoToNextSubStep();
		}
		
		private void GoToNextSubStep()
		{
			// Each click moves one sub-step forward. From UltimateHorse the click ends the step,
			// and its Clear hides the touch region.
			if (_State == State.BasicHorse)
			{
				SubStep_TamingMission();
			}
			else if (_State == State.TamingMission)
			{
				SubStep_ImmediateTaming();
			}
			else if (_State == State.ImmediateTaming)
			{
				SubStep_UltimateHorse();
			}
			else if (_State == State.UltimateHorse)
			{
				End();
			}
		}
	}
}
