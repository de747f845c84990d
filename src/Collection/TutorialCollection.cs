/*
 * Singleton that decides at Awake whether to run the collection tutorial and then plays its steps
 * one after another. The queue holds StepIntro, StepGachaWithGem and StepClubKAndCombiBonus in
 * that order. If the tutorial gold was already received, nothing starts. If the carrot and gem
 * were received, the tutorial starts at once; otherwise a request is sent, and its answer either
 * starts the tutorial or finishes it. Each ended step reports to OnStepEnd, which plays the next
 * queued step 0.1 seconds later or, once the queue is empty, marks both rewards and sends the
 * reward request.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Collection
{
    public class TutorialCollection : MonoSingleton<TutorialCollection>
    {

        public InputBlocker m_InputBlocker;

        [SerializeField] private StepIntro _StepIntro;
        [SerializeField] private StepChapterExplanation _StepChapterExplanation;
        [SerializeField] private StepTabExplanation _StepTabExplanation;
        [SerializeField] private StepGachaWithCarrot _StepGachaWithCarrot;
        [SerializeField] private StepGachaWithGem _StepGachaWithGem;
        [SerializeField] private StepClubKAndCombiBonus _StepClubKAndCombiBonus;

        /// <summary>
        /// Set in PlayHeadStep; OnButtonClicked forwards clicks to this step while tutorial mode is
        /// on.
        /// </summary>
        [HideInInspector] public Step m_CurStep;

        /// <summary>
        /// Becomes true in StartTutorial and false in FinishTutorial; while false, button clicks
        /// are not forwarded.
        /// </summary>
        private bool _bTutorialMode = false;
        private List<Step> _listStep = new List<Step>();

        private void Awake()
        {
            // The network layer is set both here and in OnEnable.
            MonoSingleton<ProtocolConvertor>.Inst.SetNetworkLayer();

            // The order of these adds is the order the steps play in.
            _listStep.Add(_StepIntro);
            _listStep.Add(_StepGachaWithGem);
            _listStep.Add(_StepClubKAndCombiBonus);

            // gold를 받았을 경우
            if (MonoSingleton<CollectionScene>.Inst.IsReceiveTutorialGold())
            {
                GlobalCamera.Inst.HideIndicator();
            }
            else
            {
                // Gold를 받지 않았을 경우.
                // CarrotGem을 받았을 경우
                if (MonoSingleton<CollectionScene>.Inst.IsReceiveTutorialCarrotGem())
                {
                    GlobalCamera.Inst.HideIndicator();
                    StartTutorial();
                }
                else
                {
                    // CarrotGem을 받지 않았을 경우.
                    MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_CollectionTutorialCarrot_Req();
                }
            }
        }

        private void OnEnable()
        {
            MonoSingleton<ProtocolConvertor>.Inst.SetNetworkLayer();
        }

        private void StartTutorial()
        {
            Tutorial.Create();

            _bTutorialMode = true;
            PlayHeadStep();
        }

        public void OnStepEnd(Step step)
        {
            // PlayHeadStep removes each step as it starts it, so the count reaches 0 once the last
            // step is playing; when that step ends, the tutorial finishes. With three steps, the
            // first two ends queue the next step and the third end calls FinishTutorial.
            if (_listStep.Count == 0)
            {
                // 튜토리얼 종료
                FinishTutorial();
            }
            else
            {
                // Invoke looks up PlayHeadStep by its name string, so renaming that method breaks
                // this call.
                Invoke("PlayHeadStep", 0.1f);
            }
        }

        private void PlayHeadStep()
        {
            if (_listStep.Count > 0)
            {
                // m_CurStep is set before Play, so clicks made during Play already reach the new
                // step; the entry is removed from the queue afterwards.
                m_CurStep = _listStep[0];
                _listStep[0].Play();
                _listStep.RemoveAt(0);
            }
        }

        public void OnButtonClicked()
        {
            if (_bTutorialMode == true && m_CurStep != null)
            {
                m_CurStep.OnButtonClicked();
            }
        }

        public bool IsTutorialMode()
        {
            return _bTutorialMode;
        }

        private void FinishTutorial()
        {
            // Both rewards are marked locally before the reward request is sent and tutorial mode
            // is turned off.
            MonoSingleton<CollectionScene>.Inst.MarkTutorialCarrotGem();
            MonoSingleton<CollectionScene>.Inst.MarkTutorialGold();
            MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_Reward_Tutorial_Req(3);
            _bTutorialMode = false;
        }

        public void Cmd_HorseRace_CollectionTutorialCarrotGem_Ans(XDR.IMessage msg)
        {
            GlobalCamera.Inst.HideIndicator();

            Cmd_HorseRace_CollectionTutorialCarrotGem_Ans res = (Cmd_HorseRace_CollectionTutorialCarrotGem_Ans)msg;
            // COLLECTION_TUTORIAL_QUIT finishes the tutorial without playing any step;
            // RESULT_SUCCESS marks the carrot and gem and starts it; any other code only hides the
            // indicator.
            if (res.nErrorCode == (int)ECollectionErrorCode.COLLECTION_TUTORIAL_QUIT)
            {
                // 퇴장
                FinishTutorial();
            }
            else if (res.nErrorCode == (int)ECollectionErrorCode.RESULT_SUCCESS)
            {
                // 획득
                MonoSingleton<CollectionScene>.Inst.MarkTutorialCarrotGem();
                StartTutorial();
            }
        }
    }
}
