/*
 * Tutorial step for a card draw paid with carrots, run as four sub-steps: try opening the basic
 * card, point at Challenge Now, start the draw, then explain the result, after which the step
 * ends. GoToNextSubStep picks the next sub-step from _State and is reached from the left bubble's
 * next button or from OnButtonClicked. Some sub-steps highlight a widget only after the bubble
 * text finishes typing, and at that point they narrow the input blocker to that widget. Clear also
 * ends the gate gacha, so a draw started here does not outlive the step.
 */
using UnityEngine;

namespace Collection
{
    // 카드가챠 튜토리얼(캐럿 소비)
    public class StepGachaWithCarrot : Step
    {
        // 기본(좌) 카드
        [SerializeField] private UIWidget _WidgetBasicCard;
        // 챌린지 나우 버튼
        [SerializeField] private UIWidget _WidgetChallengeNow;
        [SerializeField] private UIWidget _WidgetCloseBtn;

        [SerializeField] private Transform _TransformRoot;
        [SerializeField] private GateGacha _GateGacha;

        /// <summary>
        /// GetState reports this as 0 TryToOpen, 1 ChallengeNow, 2 GachaStart or 3 GachaResult.
        /// </summary>
        private State _State = State.TryToOpen;
        public enum State { TryToOpen, ChallengeNow, GachaStart, GachaResult }

        public override void Play()
        {
            base.Play();
            SubStep_TryToOpen();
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
            // EndGacha is called whichever sub-step the step is in when it is cleared.
            _GateGacha.EndGacha();
        }

        // 카드 퍼내기 시도해보라고 하자
        private void SubStep_TryToOpen()
        {
            _State = State.TryToOpen;

            // 버튼 블럭
            MonoSingleton<TutorialCollection>.Inst.m_InputBlocker.Block();

            // The basic card is highlighted as a rectangle while the blocker set above is not
            // given this widget, unlike the later touch regions.
            Tutorial.Inst._tutoTouchRegion.ShowRectRegion(_WidgetBasicCard, _TransformRoot);

            // 좌측 말풍선
            Tutorial.Inst._tutoCharacterLeft.SetLabelContent(string.Format(MonoSingleton<Global>.Inst.GetLocalizationTutorial("Collection_StepGachaWithCarrot_TryToOpen"), 1));
            Tutorial.Inst._tutoCharacterLeft.Show(true);
            EventDelegate eventDelegate = new EventDelegate();
            eventDelegate.target = this;
            eventDelegate.methodName = "OnCharacterBtnClicked";
            // The left bubble's next button moves on to ChallengeNow.
            Tutorial.Inst._tutoCharacterLeft.SetNextBtnClickDelegate(eventDelegate);
        }

        // 챌린지 나우 적립 예정 캐럿 수량 설명
        private void SubStep_ChallengeNow()
        {
            // The left bubble is already shown, so only its text is replaced and typed again.
            _State = State.ChallengeNow;
            Tutorial.Inst._tutoTouchRegion.Hide();

            // 좌측 말풍선
            Tutorial.Inst._tutoCharacterLeft.ResetPlayTypeWriterEffectFinishedDelegate();
            Tutorial.Inst._tutoCharacterLeft.SetLabelContent(MonoSingleton<Global>.Inst.GetLocalizationTutorial("Collection_StepGachaWithCarrot_ChallengeNow"));
            Tutorial.Inst._tutoCharacterLeft.PlayTypeWriterEffect();

            EventDelegate eventDelegate = new EventDelegate();
            eventDelegate.target = this;
            // Must match ShowToucheRegionChallengeNow as spelled; the button is highlighted after
            // the text finishes typing.
            eventDelegate.methodName = "ShowToucheRegionChallengeNow";
            Tutorial.Inst._tutoCharacterLeft.SetPlayTypeWriterEffectFinishedDelegate(eventDelegate, true);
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

        // 캐럿을 사용해서 카드 뽑기를 시작(실제 데이터 소비는 가차 로직 움직이고 나서.)
        private void SubStep_GachaStart()
        {
            // _GateGacha.StartGacha runs here and again in StartGateGacha once the top text
            // finishes typing.
            _State = State.GachaStart;
            MonoSingleton<TutorialCollection>.Inst.m_InputBlocker.Block();

            Tutorial.Inst._tutoCharacterLeft.Show(false);
            Tutorial.Inst._tutoTouchRegion.Hide();
            _GateGacha.StartGacha();

            Tutorial.Inst._tutoTopBasic.ResetPlayTypeWriterEffectFinishedDelegate();
            // The player's nickname fills the placeholder in the explanation text.
            Tutorial.Inst._tutoTopBasic.SetLabelContent(string.Format(MonoSingleton<Global>.Inst.GetLocalizationTutorial("Collection_StepGachaWithCarrot_GachaExplanation"), Singleton<GlobalData>.Inst.GetMyNickname()));
            Tutorial.Inst._tutoTopBasic.Show(true);
            EventDelegate eventDelegate = new EventDelegate();
            eventDelegate.target = this;
            eventDelegate.methodName = "StartGateGacha";
            Tutorial.Inst._tutoTopBasic.SetPlayTypeWriterEffectFinishedDelegate(eventDelegate);
        }

        public void StartGateGacha()
        {
            // ClearBlock removes the input block, so the player can use the gacha freely until the
            // next advance.
            MonoSingleton<TutorialCollection>.Inst.m_InputBlocker.ClearBlock();
            _GateGacha.StartGacha();
        }

        // 결과 보상 안내
        private void SubStep_GachaResult()
        {
            _State = State.GachaResult;
            MonoSingleton<TutorialCollection>.Inst.m_InputBlocker.Block();

            Tutorial.Inst._tutoTopBasic.ResetPlayTypeWriterEffectFinishedDelegate();
            // The number shown is fixed here, not read from the draw's outcome.
            Tutorial.Inst._tutoTopBasic.SetLabelContent(string.Format(MonoSingleton<Global>.Inst.GetLocalizationTutorial("Collection_StepGachaWithCarrot_GachaResult"), 500));
            Tutorial.Inst._tutoTopBasic.PlayTypeWriterEffect();
            EventDelegate eventDelegate = new EventDelegate();
            eventDelegate.target = this;
            eventDelegate.methodName = "TouchRegionCloseBtn";
            Tutorial.Inst._tutoTopBasic.SetPlayTypeWriterEffectFinishedDelegate(eventDelegate, true);
        }

        /// <summary>
        /// Reached only through the delegate name string set in SubStep_GachaResult; it narrows the
        /// blocker to the close button and points at it with an up arrow.
        /// </summary>
        private void TouchRegionCloseBtn()
        {
            MonoSingleton<TutorialCollection>.Inst.m_InputBlocker.Block(_WidgetCloseBtn, true);
            Tutorial.Inst._tutoTouchRegion.ShowTouchRegion(_WidgetCloseBtn, _TransformRoot, true);
            Tutorial.Inst._tutoTouchRegion.SetTouchRegionArrowType(ARROWDIRECTION_TYPE.TOP);
        }

        public void OnCharacterBtnClicked()
        {
            GoToNextSubStep();
        }

        public override void OnButtonClicked()
        {
            GoToNextSubStep();
        }

        /// <summary>
        /// The order runs TryToOpen, ChallengeNow, GachaStart, GachaResult, and an advance in
        /// GachaResult ends the step.
        /// </summary>
        private void GoToNextSubStep()
        {
            if (_State == State.TryToOpen)
            {
                SubStep_ChallengeNow();
            }
            else if (_State == State.ChallengeNow)
            {
                SubStep_GachaStart();
            }
            else if (_State == State.GachaStart)
            {
                SubStep_GachaResult();
            }
            else if (_State == State.GachaResult)
            {
                End();
            }
        }

        public override int GetState()
        {
            return (int)_State;
        }

    }
}
