/*
 * Tutorial step that walks the player through the Club K cup bonus and combination bonus tabs in
 * four sub-steps kept in _State: go to the Club K tab, go to the combination bonus tab, explain
 * the combination bonus, then explain the Coming Soon tab. The character bubble's next button, a
 * touch region click and the base OnButtonClicked all call GoToNextSubStep, which picks the next
 * sub-step from the current state. Several callbacks are linked through EventDelegate by method
 * name string, so renaming such a method breaks that link. After the last sub-step the step ends
 * and the collection tab is moved to chapter 1.
 */
using System.Collections;
using UnityEngine;

namespace Collection
{
    // 클럽K 컵보너스 튜토리얼
    public class StepClubKAndCombiBonus : Step
    {
        // 클럽K 컵보너스 탭
        [SerializeField] private UIWidget _WidgetClubKAndCombiBonusTab;
        // 클럽K 보상 정보
        [SerializeField] private UIWidget _WidgetClubKReward;
        // 클럽K 니어 조건 정보
        [SerializeField] private UIWidget _WidgetClubKNextCondition;
        // 클럽K 니어 조건 정보
        [SerializeField] private UIWidget _WidgetClubKNextCondition_Grade_Zero;
        // 클럽K 적립현황
        [SerializeField] private UIWidget _WidgetClubKCharge;
        // 클럽K 적립현황
        [SerializeField] private UIWidget _WidgetClubKCharge_Grade_Zero;
        // 클럽K 조합별 스텟 보너스 혜택 안내
        [SerializeField] private UIWidget _WidgetClubKBenefit;
        // 조합 보너스 탭
        [SerializeField] private UIWidget _WidgetCombiBonusTab;
        // Coming Soon 탭
        [SerializeField] private UIWidget _WidgetComingSoonTab;

        [SerializeField] private Transform _TransformRoot;

        /// <summary>
        /// GetState returns this as an int: 0 GoToClubKAndCombiBonus, 1 GoToCombiBonus, 2
        /// CombiBonusExplanation, 3 ComingSoonExplanation; reordering the enum changes those
        /// numbers.
        /// </summary>
        private State _State = State.GoToClubKAndCombiBonus;
        public enum State { GoToClubKAndCombiBonus, GoToCombiBonus, CombiBonusExplanation, ComingSoonExplanation }

        /// <summary>
        /// The base Play runs before the first sub-step is shown.
        /// </summary>
        public override void Play()
        {
            base.Play();
            SubStep_GoToClubKAndCombiBonus();
        }

        /// <summary>
        /// Resets the delegates of the four shared tutorial widgets that this step later wires its
        /// own callbacks into.
        /// </summary>
        protected override void Init()
        {
            Tutorial.Inst._tutoCharacterLeft.ResetDelegate();
            Tutorial.Inst._tutoCharacterRight.ResetDelegate();
            Tutorial.Inst._tutoTopBasic.ResetDelegate();
            Tutorial.Inst._tutoTouchRegion.ResetDelegate();
        }

        /// <summary>
        /// The characters and touch region are deactivated, while the top bubble is closed through
        /// its own Hide.
        /// </summary>
        protected override void Clear()
        {
            Tutorial.Inst._tutoCharacterLeft.gameObject.SetActive(false);
            Tutorial.Inst._tutoCharacterRight.gameObject.SetActive(false);
            Tutorial.Inst._tutoTouchRegion.gameObject.SetActive(false);
            Tutorial.Inst._tutoTopBasic.Hide();
        }

        // 클럽K 컵 보너스 탭으로 가자
        private void SubStep_GoToClubKAndCombiBonus()
        {
            // The state is set first, so any advance from here leads to SubStep_GoToCombiBonus.
            _State = State.GoToClubKAndCombiBonus;

            // 버튼 블럭
            MonoSingleton<TutorialCollection>.Inst.m_InputBlocker.Block();

            // 상단 말풍선
            Tutorial.Inst._tutoTopBasic.ResetPlayTypeWriterEffectFinishedDelegate();
            Tutorial.Inst._tutoTopBasic.SetLabelContent(MonoSingleton<Global>.Inst.GetLocalizationTutorial("Collection_StepClubKAndCombiBonus_GoToClubKAndCombiBonus"));
            Tutorial.Inst._tutoTopBasic.Show(true);
            EventDelegate eventDelegate = new EventDelegate();
            eventDelegate.target = this;
            // Must match ShowToucheRegionClubKCombiBonusTab exactly as spelled; the touch region
            // appears only once the top text finishes typing.
            eventDelegate.methodName = "ShowToucheRegionClubKCombiBonusTab";
            Tutorial.Inst._tutoTopBasic.SetPlayTypeWriterEffectFinishedDelegate(eventDelegate);
        }

        // 클럽K 컵 보너스 터치 지역 보여주기
        public void ShowToucheRegionClubKCombiBonusTab()
        {
            // The blocker lets through only the Club K and combination bonus tab, which the touch
            // region points at with a right arrow.
            MonoSingleton<TutorialCollection>.Inst.m_InputBlocker.Block(_WidgetClubKAndCombiBonusTab);
            Tutorial.Inst._tutoTouchRegion.ShowTouchRegion(_WidgetClubKAndCombiBonusTab, _TransformRoot);
            Tutorial.Inst._tutoTouchRegion.SetTouchRegionArrowType(ARROWDIRECTION_TYPE.RIGHT);
        }

        // 조합 보너스 탭으로 가자
        private void SubStep_GoToCombiBonus()
        {
            _State = State.GoToCombiBonus;

            // Both widgets from the first sub-step are closed before the right character speaks.
            Tutorial.Inst._tutoTopBasic.Hide();
            Tutorial.Inst._tutoTouchRegion.Hide();

            // 우척 말풍선
            Tutorial.Inst._tutoCharacterRight.ResetPlayTypeWriterEffectFinishedDelegate();
            Tutorial.Inst._tutoCharacterRight.SetLabelContent(MonoSingleton<Global>.Inst.GetLocalizationTutorial("Collection_StepClubKAndCombiBonus_GoToCombiBonus"));
            Tutorial.Inst._tutoCharacterRight.Show(true);
            EventDelegate eventDelegate = new EventDelegate();
            eventDelegate.target = this;
            // The right bubble's next button advances to the combination bonus explanation.
            eventDelegate.methodName = "OnCharacterBtnClicked";
            Tutorial.Inst._tutoCharacterRight.SetNextBtnClickDelegate(eventDelegate);

            // The combination bonus tab is highlighted one frame later, through the coroutine
            // below.
            StartCoroutine(ShowRectRegionCombiBonusTabCourotine());
        }

        private IEnumerator ShowRectRegionCombiBonusTabCourotine()
        {
            // Yielding null resumes the coroutine on the next frame.
            yield return null;
            ShowRectRegionCombiBonusTab();
        }

        // 조합 보너스 탭 터치 지역 보여주기
        public void ShowRectRegionCombiBonusTab()
        {
            MonoSingleton<TutorialCollection>.Inst.m_InputBlocker.Block(_WidgetCombiBonusTab);
            Tutorial.Inst._tutoTouchRegion.ShowRectRegion(_WidgetCombiBonusTab, _TransformRoot);
        }

        // 조합 보너스 설명
        private void SubStep_CombiBonusExplanation()
        {

            // If no ClubKAndCombiBonus is in the scene, its tab is not switched, but the sub-step
            // still goes on.
            var obj = GameObject.FindObjectOfType<ClubKAndCombiBonus>();
            if (obj != null)
            {
                obj.OnTutorialClickCombiBonus();
            }

            _State = State.CombiBonusExplanation;
            // 버튼 블럭
            MonoSingleton<TutorialCollection>.Inst.m_InputBlocker.Block();

            // The right bubble is closed and the left one takes over the explanation.
            Tutorial.Inst._tutoCharacterRight.Show(false);
            Tutorial.Inst._tutoTouchRegion.Hide();

            // 좌측 말풍선
            Tutorial.Inst._tutoCharacterLeft.SetLabelContent(MonoSingleton<Global>.Inst.GetLocalizationTutorial("Collection_StepClubKAndCombiBonus_CombiBonusExplanation"));
            Tutorial.Inst._tutoCharacterLeft.Show(true);
            EventDelegate eventDelegate = new EventDelegate();
            eventDelegate.target = this;
            eventDelegate.methodName = "OnCharacterBtnClicked";
            Tutorial.Inst._tutoCharacterLeft.SetNextBtnClickDelegate(eventDelegate);
        }

        // Coming Soon 설명
        private void SubStep_ComingSoonExplanation()
        {
            // This sub-step sets no next-button delegate of its own; the one set on the left
            // bubble in SubStep_CombiBonusExplanation stays in place and leads to the final
            // advance.
            _State = State.ComingSoonExplanation;
            Tutorial.Inst._tutoCharacterLeft.ResetPlayTypeWriterEffectFinishedDelegate();
            Tutorial.Inst._tutoCharacterLeft.SetLabelContent(MonoSingleton<Global>.Inst.GetLocalizationTutorial("Collection_StepClubKAndCombiBonus_ComingSoonExplanation"));
            Tutorial.Inst._tutoCharacterLeft.PlayTypeWriterEffect();
        }

        /// <summary>
        /// All three entry points advance by exactly one sub-step, whichever input triggered them.
        /// </summary>
        public void OnCharacterBtnClicked()
        {
            GoToNextSubStep();
        }

        public void OnTouchRegionClicked()
        {
            GoToNextSubStep();
        }

        public override void OnButtonClicked()
        {
            GoToNextSubStep();
        }

        /// <summary>
        /// For example, in CombiBonusExplanation an advance shows the Coming Soon text, and the
        /// next advance ends the step.
        /// </summary>
        private void GoToNextSubStep()
        {
            if (_State == State.GoToClubKAndCombiBonus)
            {
                SubStep_GoToCombiBonus();
            }
            else if (_State == State.GoToCombiBonus)
            {
                SubStep_CombiBonusExplanation();
            }
            else if (_State == State.CombiBonusExplanation)
            {
                SubStep_ComingSoonExplanation();
            }
            else if (_State == State.ComingSoonExplanation)
            {
                // End runs first, and only then is the collection tab moved; if no CollectionTab
                // is in the scene, the step still ends.
                End();
                // 도감 탭 옮기기
                CollectionTab collectionTab = GameObject.FindObjectOfType<CollectionTab>();
                if (collectionTab != null)
                {
                    collectionTab.OnTutorialClickChapter1();
                }
            }
        }

        public override int GetState()
        {
            return (int)_State;
        }
    }
}
