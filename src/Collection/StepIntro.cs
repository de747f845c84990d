/*
 * A single-screen welcome step: it blocks input, shows the welcome text in the left character
 * bubble, and ends when that bubble's next button is pressed.
 */
using UnityEngine;

namespace Collection
{
    // 큰 대화
    public class StepIntro : Step
    {
        private State _State = State.Welcome;
        private enum State { Welcome, CollectionExplanation, GoToChapter}

        public override void Play()
        {
            base.Play();
            SubStep_Welcome();
        }

        protected override void Init()
        {
            Tutorial.Inst._tutoCharacterLeft.ResetDelegate();
        }

        protected override void Clear()
        {
            Tutorial.Inst._tutoCharacterLeft.gameObject.SetActive(false);
        }

        // 웰컴 메시지
        private void SubStep_Welcome()
        {
            _State = State.Welcome;

            MonoSingleton<TutorialCollection>.Inst.m_InputBlocker.Block();

            // 하단 말풍선
            Tutorial.Inst._tutoCharacterLeft.SetLabelContent(MonoSingleton<Global>.Inst.GetLocalizationTutorial("Collection_StepIntro_Welcome"));
            Tutorial.Inst._tutoCharacterLeft.Show(true);
            EventDelegate eventDelegate = new EventDelegate();
            eventDelegate.target = this;
            eventDelegate.methodName = "OnCharacterBtnClicked";
            // Must match OnCharacterBtnClicked as spelled; pressing the next button ends the step.
            Tutorial.Inst._tutoCharacterLeft.SetNextBtnClickDelegate(eventDelegate);
        }

        public void OnCharacterBtnClicked()
        {
            GoToNextSubStep();
        }

        /// <summary>
        /// Only the Welcome state leads anywhere; in any other state this does nothing.
        /// </summary>
        private void GoToNextSubStep()
        {
            if (_State == State.Welcome)
            {
                End();
            }
        }
    }
}
