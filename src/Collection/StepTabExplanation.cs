/*
 * Explains the three collection tabs, first the chapter tab, then the Club K and combination bonus
 * tab, then the gallery tab, each as a screen intro with localized text and an arrow at its
 * widget. The touch region's next button advances through GoToNextSubStep, and the step ends after
 * the gallery tab. The next-button delegate is set once, in the first sub-step; the next two
 * sub-steps reuse the same touch region without setting it again.
 */
using UnityEngine;

namespace Collection
{
    // 도감 탭 설명
    public class StepTabExplanation : Step
    {
        [SerializeField] private UIWidget _WidgetChapterTab;
        [SerializeField] private UIWidget _WidgetClubKAndCombiBonus;
        [SerializeField] private UIWidget _WidgetGallery;
        [SerializeField] private Transform _TransformRoot;

        private State _State = State.ChapterTab;
        private enum State { ChapterTab, ClubKAndCombiBonusTab, GalleryTab}

        public override void Play()
        {
            base.Play();
            SubStep_ChapterTab();
        }

        protected override void Init()
        {
            Tutorial.Inst._tutoTouchRegion.ResetDelegate();
        }

        protected override void Clear()
        {
            Tutorial.Inst._tutoTouchRegion.gameObject.SetActive(false);
        }

        // 챕터 탭
        private void SubStep_ChapterTab()
        {
            _State = State.ChapterTab;

            // 버튼 블럭
            MonoSingleton<TutorialCollection>.Inst.m_InputBlocker.Block();

            Tutorial.Inst._tutoTouchRegion.ShowScreenIntro(_WidgetChapterTab, MonoSingleton<Global>.Inst.GetLocalizationTutorial("Collection_StepTabExplanation_ChapterTab"), _TransformRoot);
            Tutorial.Inst._tutoTouchRegion.SetScreenIntroArrowType(ARROWDIRECTION_TYPE.LEFT);
            EventDelegate eventDelegate = new EventDelegate();
            eventDelegate.target = this;
            // The string must match OnTouchRegionClickeda, including its trailing letter.
            eventDelegate.methodName = "OnTouchRegionClickeda";
            Tutorial.Inst._tutoTouchRegion.SetNextBtnClickDelegate(eventDelegate);
        }

        private void SubStep_ClubKAndCombiBonusTab()
        {
            _State = State.ClubKAndCombiBonusTab;

            // Reuses the touch region and the delegate set in SubStep_ChapterTab, pointing up at
            // the Club K and combination bonus tab.
            Tutorial.Inst._tutoTouchRegion.ShowScreenIntro(_WidgetClubKAndCombiBonus, MonoSingleton<Global>.Inst.GetLocalizationTutorial("Collection_StepTabExplanation_ClubKAndCombiBonusTab"), _TransformRoot);
            Tutorial.Inst._tutoTouchRegion.SetScreenIntroArrowType(ARROWDIRECTION_TYPE.TOP);
        }

        // 갤러리 탭
        private void SubStep_GalleryTabTab()
        {
            _State = State.GalleryTab;

            // Same as above, for the gallery tab.
            Tutorial.Inst._tutoTouchRegion.ShowScreenIntro(_WidgetGallery, MonoSingleton<Global>.Inst.GetLocalizationTutorial("Collection_StepTabExplanation_GalleryTab"), _TransformRoot);
            Tutorial.Inst._tutoTouchRegion.SetScreenIntroArrowType(ARROWDIRECTION_TYPE.TOP);
        }

        public void OnTouchRegionClickeda()
        {
            GoToNextSubStep();
        }

        /// <summary>
        /// For example, the third press, made in GalleryTab, ends the step.
        /// </summary>
        private void GoToNextSubStep()
        {
            if (_State == State.ChapterTab)
            {
                SubStep_ClubKAndCombiBonusTab();
            }
            else if (_State == State.ClubKAndCombiBonusTab)
            {
                SubStep_GalleryTabTab();
            }
            else if (_State == State.GalleryTab)
            {
                End();
            }
        }
    }
}
