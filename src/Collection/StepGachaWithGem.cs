/*
 * Tutorial step for a card draw paid with gems, run as four sub-steps: point at Challenge Now,
 * start the draw, explain the result, then explain the hidden gallery reward, after which the step
 * ends. GoToNextSubStep picks the next sub-step from _State and is reached from OnButtonClicked or
 * from the top bubble's next button, which is wired only in the last sub-step. A triangle arrow on
 * the gate gacha is shown while the draw runs and hidden again at the result, at the reward
 * explanation and in Clear. Reaching the result marks the tutorial gold on CollectionScene.
 */
using UnityEngine;

namespace Collection
{
    // 카드가챠 튜토리얼(호박석 소비)
    public class StepGachaWithGem : Step
    {
        [SerializeField] private Transform _TransformRoot;
        [SerializeField] private UIWidget _WidgetChallengeNow;
        [SerializeField] private UIWidget _WidgetCloseBtn;
        [SerializeField] private GateGacha _GateGacha;

        /// <summary>
        /// GetState reports this as 0 ChallengeNow, 1 GachaStart, 2 GachaResult or 3
        /// RewardExplanation.
        /// </summary>
        private State _State = State.ChallengeNow;
        public enum State { ChallengeNow, GachaStart, GachaResult, RewardExplanation}

        public override void Play()
        {
            base.Play();
            SubStep_ChallengeNow();
        }

        protected override void Init()
        {
            Tutorial.Inst._tutoCharacterLeft.ResetDelegate();
            Tutorial.Inst._tutoTopBasic.ResetDelegate();
            Tutorial.Inst._tutoTouchRegion.ResetDelegate();
        }

        protected override void Clear()
        {
            Tutorial.Inst._tutoCharacterLeft.gameObject.SetActive(false);
            Tutorial.Inst._tutoTouchRegion.gameObject.SetActive(false);
            Tutorial.Inst._tutoTopBasic.gameObject.SetActive(false);
            _GateGacha.EndGacha();
            // The triangle is hidden here too, so it does not stay visible once the step is
            // cleared.
            ShowGateGachaTutorialArrow(false);
        }

        // 챌린지 나우(호박석을 사용해서 카드 뽑기)
        private void SubStep_ChallengeNow()
        {
            _State = State.ChallengeNow;

            // 버튼 블럭
            MonoSingleton<TutorialCollection>.Inst.m_InputBlocker.Block();

            // 좌측 말풍선
            Tutorial.Inst._tutoCharacterLeft.ResetPlayTypeWriterEffectFinishedDelegate();
            // The placeholder in the text is filled with 1.
            Tutorial.Inst._tutoCharacterLeft.SetLabelContent(string.Format(MonoSingleton<Global>.Inst.GetLocalizationTutorial("Collection_StepGachaWithGem_ChallengeNow"), 1));
            Tutorial.Inst._tutoCharacterLeft.Show(true);
            EventDelegate eventDelegate = new EventDelegate();
            eventDelegate.target = this;
            eventDelegate.methodName = "ShowToucheRegionChallengeNow";
            // This sub-step sets no next-button delegate, so leaving it depends on
            // OnButtonClicked; when typing finishes, the Challenge Now button is highlighted.
            Tutorial.Inst._tutoCharacterLeft.SetPlayTypeWriterEffectFinishedDelegate(eventDelegate);
        }

        // 챌린지 나우 터치 영역 보여주기
        public void ShowToucheRegionChallengeNow()
        {
            // Only the Challenge Now button gets through the blocker, and the arrow below it
            // points down.
            MonoSingleton<TutorialCollection>.Inst.m_InputBlocker.Block(_WidgetChallengeNow);
            Tutorial.Inst._tutoTouchRegion.ShowTouchRegion(_WidgetChallengeNow, _TransformRoot);
            Tutorial.Inst._tutoTouchRegion.SetTouchRegionArrowType(ARROWDIRECTION_TYPE.BOTTOM);
        }

        // 호박석을 사용해서 카드 뽑기 시작(실제 데이터 소비는 가차 로직 움직이고 나서.)
        private void SubStep_GachaStart()
        {
            _State = State.GachaStart;
            MonoSingleton<TutorialCollection>.Inst.m_InputBlocker.Block();

            Tutorial.Inst._tutoCharacterLeft.Show(false);
            Tutorial.Inst._tutoTouchRegion.Hide();
            // StartGacha and the triangle arrow run here and again in StartGateGacha once the top
            // text finishes typing.
            _GateGacha.StartGacha();

            ShowGateGachaTutorialArrow(true);

            Tutorial.Inst._tutoTopBasic.ResetPlayTypeWriterEffectFinishedDelegate();
            Tutorial.Inst._tutoTopBasic.SetLabelContent(MonoSingleton<Global>.Inst.GetLocalizationTutorial("Collection_StepGachaWithGem_GachaStart"));
            Tutorial.Inst._tutoTopBasic.Show(true);
            EventDelegate eventDelegate = new EventDelegate();
            eventDelegate.target = this;
            eventDelegate.methodName = "StartGateGacha";
            Tutorial.Inst._tutoTopBasic.SetPlayTypeWriterEffectFinishedDelegate(eventDelegate);
        }

        public void StartGateGacha()
        {
            // The input block is lifted, so the player can use the gacha until the next advance.
            MonoSingleton<TutorialCollection>.Inst.m_InputBlocker.ClearBlock();
            _GateGacha.StartGacha();
            ShowGateGachaTutorialArrow(true);
        }

        // 결과 보상 안내
        private void SubStep_GachaResult()
        {
            _State = State.GachaResult;
            // The gold is marked as soon as the result is reached, before the reward explanation
            // and before End.
            MonoSingleton<CollectionScene>.Inst.MarkTutorialGold();

            ShowGateGachaTutorialArrow(false);

            MonoSingleton<TutorialCollection>.Inst.m_InputBlocker.Block();
            Tutorial.Inst._tutoTopBasic.ResetPlayTypeWriterEffectFinishedDelegate();
            // The player's nickname fills the placeholder in the result text.
            Tutorial.Inst._tutoTopBasic.SetLabelContent(string.Format(MonoSingleton<Global>.Inst.GetLocalizationTutorial("Collection_StepGachaWithGem_GachaResult"), Singleton<GlobalData>.Inst.GetMyNickname()));
            Tutorial.Inst._tutoTopBasic.PlayTypeWriterEffect();
            EventDelegate eventDelegate = new EventDelegate();
            eventDelegate.target = this;
            eventDelegate.methodName = "TouchRegionCloseBtn";
            Tutorial.Inst._tutoTopBasic.SetPlayTypeWriterEffectFinishedDelegate(eventDelegate, true);
        }

        /// <summary>
        /// Reached only through the delegate name string set in SubStep_GachaResult; here the close
        /// button's arrow points right.
        /// </summary>
        private void TouchRegionCloseBtn()
        {
            MonoSingleton<TutorialCollection>.Inst.m_InputBlocker.Block(_WidgetCloseBtn, true);
            Tutorial.Inst._tutoTouchRegion.ShowTouchRegion(_WidgetCloseBtn, _TransformRoot, true);
            Tutorial.Inst._tutoTouchRegion.SetTouchRegionArrowType(ARROWDIRECTION_TYPE.RIGHT);
        }

        // 보상 히든 갤러리 혜택 안내
        private void SubStep_RewardExplanation()
        {
            _State = State.RewardExplanation;
            Tutorial.Inst._tutoTouchRegion.Hide();
            // The gacha is ended here, before the step itself ends, and Clear calls EndGacha again
            // later.
            _GateGacha.EndGacha();

            ShowGateGachaTutorialArrow(false);

            Tutorial.Inst._tutoTopBasic.ResetPlayTypeWriterEffectFinishedDelegate();
            Tutorial.Inst._tutoTopBasic.SetLabelContent(MonoSingleton<Global>.Inst.GetLocalizationTutorial("Collection_StepGachaWithGem_RewardExplanation"));
            Tutorial.Inst._tutoTopBasic.PlayTypeWriterEffect();
            EventDelegate eventDelegate = new EventDelegate();
            eventDelegate.target = this;
            eventDelegate.methodName = "OnBasicBtnClicked";
            // The next button on the top bubble leads through OnBasicBtnClicked to the final
            // advance and End.
            Tutorial.Inst._tutoTopBasic.SetNextBtnClickDelegate(eventDelegate);
        }

        public void OnBasicBtnClicked()
        {
            GoToNextSubStep();
        }

        public override void OnButtonClicked()
        {
            GoToNextSubStep();
        }

        private void GoToNextSubStep()
        {
            if (_State == State.ChallengeNow)
            {
                SubStep_GachaStart();
            }
            else if (_State == State.GachaStart)
            {
                SubStep_GachaResult();
            }
            else if (_State == State.GachaResult)
            {
                SubStep_RewardExplanation();
            }
            else if (_State == State.RewardExplanation)
            {
                // Ending from RewardExplanation finishes the step.
                End();
            }
        }

        public override int GetState()
        {
            return (int)_State;
        }

        /// <summary>
        /// The wrapper passes the flag straight to the gate gacha's triangle display.
        /// </summary>
        public void ShowGateGachaTutorialArrow(bool bShow)
        {
            _GateGacha.ShowTriangle(bShow);
        }
    }
}
