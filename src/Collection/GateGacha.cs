/*
 * Runs a three-door pick. StartGacha shows the panel and puts every gate into WaitForGacha. A gate
 * click sends the choose request and moves the other gates to WaitForServerResponse, and the
 * response handler then gives each gate a reward description to reveal. Gates report every state
 * they enter through OnStateStart. Once the panel is in ShowReward and every gate is Idle, it
 * offers a rechallenge priced in carrots or gems, or only a close button. A rechallenge reopens
 * the unpicked gates so one more door can be chosen, and that pick's result fills the last closed
 * door.
 */
using UnityEngine;

namespace Collection
{
    /// <summary>
    /// 종류 | 버튼 | UI | 이펙트
    /// 관문 | 보상 재도전 탈출 | 보상 | 선택 전, 선택 진행 중, 선택 후, 대기
    /// </summary>
    public class GateGacha : MonoBehaviour
    {
        /// <summary>
        /// This is the delay before the close button appears after a result of 0.
        /// </summary>
        private const float HORSE_CARD_EFFECT_PLAY_TIME_MIN = 3.0f; // 말 카드가 담긴 문은 이펙트를 3초 보여줌
        /// <summary>
        /// The close button sits in the centre when it is alone and moves right when it shares the
        /// row with the rechallenge button.
        /// </summary>
        private readonly Vector3 CLOSE_BTN_POSITION_ONE_BTN = new Vector3(0.0f, -320.0f, 0.0f);
        private readonly Vector3 CLOSE_BTN_POSITION_TWO_BTN = new Vector3(171.0f, -320.0f, 0.0f);
        /// <summary>
        /// Gates are numbered 1 to GATE_MAX, and lookups of neighbouring gates wrap around with
        /// modulo GATE_MAX.
        /// </summary>
        private const int GATE_MAX = 3; // 문은 3개
        private const int GATE_MIN = 1;

        public enum GachaReward
        {
            Money,
            HorseCard,
            /// <summary>
            /// Gold is an alias of Money, so SetIcon and every comparison treat Gold and Money as
            /// the same value.
            /// </summary>
            Gold = Money,   // Gate names the money reward Gold
        }

        /// <summary>
        /// The effect is stored at index 3 of each reward array and passed to the gate together
        /// with it.
        /// </summary>
        public enum RewardEffect
        {
            Shown,      // 이미 열린 상태 
            UnShown,    // 열리지 않은 상태
            Flickering, // 깜박이는 이펙트가 나옴
        }

        public enum State
        {
            None,
            WaitForGacha,               // 가챠(선택 전)
            WaitForServerResponse,      // 가챠 진행 중
            ShowReward,                 // 가챠(선택 후)
            Idle,                       // 대기
        }

        /// <summary>
        /// This is the signature of OnStateStart, which Awake gives to each gate so the gate can
        /// report its index and the state it is starting.
        /// </summary>
        public delegate void StateStartDelegate(int nIndex, State state);

        [SerializeField]
        private Gate[] _arrGate;
        [SerializeField]
        private RechallengeBtn _RechallengeBtn;
        [SerializeField]
        private GameObject _goCancelBtn;
        [SerializeField]
        private BoxCollider _ColliderScreen;
        [SerializeField]
        private GameObject _goTriangle;

        /// <summary>
        /// Becomes true after a rechallenge. It changes how the next result is spread over the
        /// gates and replaces the rechallenge offer with the close button.
        /// </summary>
        private bool _bRechallenge;
        /// <summary>
        /// Holds the 1-based index of the gate clicked most recently; Reset sets it back to 0.
        /// </summary>
        private int _nLastClickIndex;
        /// <summary>
        /// Holds the result code from the last response. A value of 0 suppresses the rechallenge
        /// offer in OnStateStart.
        /// </summary>
        private int _nLastChallengeResult;
        private State _State;

        void Awake()
        {
            // 관문의 개수가 일치하지 않으면 경고
            if (_arrGate.Length > GATE_MAX || _arrGate.Length < GATE_MIN)
            {
                Debug.LogError("m_ArrGate.Length is invalid!, m_ArrGate.Length : " + _arrGate.Length);
                return;
            }
            MonoSingleton<ProtocolConvertor>.Inst.SetNetworkLayer();
            // Indices are 1-based to match GetGate and the modulo arithmetic for neighbours. These
            // lines address exactly three gates.
            _arrGate[0].m_nIndex = 1;
            _arrGate[1].m_nIndex = 2;
            _arrGate[2].m_nIndex = 3;

            // Every gate reports to the same handler, which then checks all the gates together.
            _arrGate[0].m_OnStateStart = new StateStartDelegate(OnStateStart);
            _arrGate[1].m_OnStateStart = new StateStartDelegate(OnStateStart);
            _arrGate[2].m_OnStateStart = new StateStartDelegate(OnStateStart);
        }

        public void OnGateClicked(Gate clickedGate)
        {
            // A click from a gate whose index lies outside 1..GATE_MAX is dropped before any state
            // changes.
            if (clickedGate.m_nIndex > GATE_MAX || clickedGate.m_nIndex < GATE_MIN)
            {
                return;
            }
            // 가챠 진행 중 상태로 전환
            _State = State.WaitForServerResponse;
            // 선택되지 않은 관문은 가챠 진행 중 상태로 전환
            foreach (Gate gate in _arrGate)
            {
                // The clicked gate keeps its own state; only gates not marked as clicked wait for
                // the server.
                if (gate.m_bClicked == false)
                {
                    gate.SetState(State.WaitForServerResponse);
                }
            }
            
            // 튜토리얼 중이면 SCE_TUTORIAL_HORSE_RACE_2 TRUE
            if (MonoSingleton<TutorialCollection>.Inst.IsTutorialMode())
            {
                // Both branches send the same stored challenge parameters. Only the final flag
                // differs, and it is true in tutorial mode.
                Cmd_HorseRace_ChooseHorseLane_Req stPacketInfo = 
                    MonoSingleton<CollectionScene>.Inst.GetChallengePacketInfo();
                MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_ChooseHorseLane_Req(stPacketInfo.nHorseUniqueNo,
                                                                                 stPacketInfo.nCardType,
                                                                                 stPacketInfo.nCarrotUseCount,
                                                                                 stPacketInfo.nGemUseCount,
																				 true);
            }
            else
            {
                Cmd_HorseRace_ChooseHorseLane_Req stPacketInfo =
                    MonoSingleton<CollectionScene>.Inst.GetChallengePacketInfo();
                MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_ChooseHorseLane_Req(stPacketInfo.nHorseUniqueNo,
                                                                                 stPacketInfo.nCardType,
                                                                                 stPacketInfo.nCarrotUseCount,
                                                                                 stPacketInfo.nGemUseCount,
																				 false);

            }
            // The tutorial arrow is hidden when a StepGachaWithGem object exists in the scene.
            StepGachaWithGem gachaWithGem = FindObjectOfType<StepGachaWithGem>();

            // 튜토리얼
            if (gachaWithGem)
            {
                gachaWithGem.ShowGateGachaTutorialArrow(false);
            }

            // The index is stored after the request is sent, so the response handler can find the
            // picked gate and its neighbours.
            _nLastClickIndex = clickedGate.m_nIndex;
        }

        void OnEnable()
        {
            // The network layer is set again on every enable, not only in Awake.
            MonoSingleton<ProtocolConvertor>.Inst.SetNetworkLayer();
        }

        /// <summary>
        /// Clears the rechallenge state, the click index and the screen collider, hides both
        /// buttons and resets every gate. StartGacha calls this right after showing the panel.
        /// </summary>
        private void Reset()
        {
            _bRechallenge = false;
            _nLastClickIndex = 0;
            _State = State.None;
            _ColliderScreen.enabled = false;
            HideButtons();            
            
            // 각 게이트 초기화
            foreach (Gate gate in _arrGate)
            {
                gate.Reset();
            }
        }

        public void OnRechallengeBtnClicked()
        {
            // 현재 가챠는 마무리 짓고, 아직 가챠를 진행하지 않은 관문을 열어 가챠를 시작함
            _State = State.WaitForGacha;
            // Marks the next pick as a rechallenge, so the response fills only the one gate that
            // is still closed.
            _bRechallenge = true;
            HideButtons();
            foreach (Gate gate in _arrGate)
            {
                // Only the gate clicked last keeps its revealed state here.
                if (gate.m_nIndex != _nLastClickIndex)
                {
                    gate.SetState(State.WaitForGacha);
                }
            }
        }

        public void OnCloseBtnClicked()
        {
            // Hiding deactivates the whole GameObject, which triggers OnDisable.
            Hide();

            // 튜토리얼
            if (MonoSingleton<TutorialCollection>.Inst.IsTutorialMode())
            {
                MonoSingleton<TutorialCollection>.Inst.OnButtonClicked();
            }
        }

        public void StartGacha()
        {
            Show();
            Reset();
            // The state is set after Reset, because Reset had cleared it to None.
            _State = State.WaitForGacha;

            // 각 게이트의 상태를 초기화함
            SetStateOfAllGates(State.WaitForGacha);
        }

        private void SetStateOfAllGates(State state)
        {
            foreach (Gate gate in _arrGate)
            {
                gate.SetState(state);
            }
        }

        private void Cmd_HorseRace_ChooseHorseLane_Ans(XDR.IMessage message)
        {
            // The cast assumes the message is this answer type. Any error code shows a message box
            // whose OK button sends the player to the lobby, and the gates are left as they are.
            Cmd_HorseRace_ChooseHorseLane_Ans acceptPacket = (Cmd_HorseRace_ChooseHorseLane_Ans)message;
            if (acceptPacket.nErrorCode != (int)NET_RETURN_CODE.CODE_OK)
            {
                MsgBox msgBox = PopupManager.CreateMsgBox();
                msgBox.SetButtonType(0);
                msgBox.SetTitleText(MonoSingleton<Global>.Inst.GetLocalizationValue("GateGacha_Error_Goto_LobbyScene_Title"));
                msgBox.SetMsg(MonoSingleton<Global>.Inst.GetLocalizationValue("GateGacha_Error_Goto_LobbyScene_Content") + "(" + acceptPacket.nErrorCode + ")");
                msgBox.InstantShow();
                msgBox.OKBtnDelegate += new Defines.BtnDelegate(OnChooseHorseLaneError);
                return;
            }
            // 가챠가 완료되어 보상을 받을 수 있는 상태임을 표시 
            _nLastChallengeResult = acceptPacket.nChallengeResult;
            // The result is kept for OnStateStart, and entering ShowReward lets that handler act
            // once every gate reaches Idle.
            _State = State.ShowReward;

            // 가챠 결과에 따라 분류 
            // 보상 확인 연출 (말 카드 / 머니 보상 / 꽝)
            // 서버로부터 받은 보상 정보를 UI에 표시
            object[] nHorseCardReward = { GachaReward.HorseCard, (long)0, false, RewardEffect.Shown };
            // Each reward array holds the reward type, the amount, whether to show the amount, and
            // the RewardEffect. The horse card entry above has amount 0 and hides its count.
            object[] nFirstMoneyReward = { GachaReward.Money, acceptPacket.llRewardMoney1, true, RewardEffect.UnShown };
            object[] nSecondMoneyReward = { GachaReward.Money, acceptPacket.llRewardMoney2, true, RewardEffect.UnShown };
            Gate pickedGate = GetGate(_nLastClickIndex);

            object[] pickedGateReward = null;
            object[] theOtherGateReward = null;
            object[] theOtherGateReward2 = null;

            // 꽝
            if (acceptPacket.nChallengeResult == 0)
            {
                // 고른 문은 "꽝"을 보여준다.
                // 안고른 문은 카드, 골드1, 골드2 를 섞어서 보여준다.
                pickedGateReward = nHorseCardReward;
                theOtherGateReward = nFirstMoneyReward;
                theOtherGateReward2 = nSecondMoneyReward;

                // These writes change the shared arrays themselves, so each effect travels with
                // whichever gate receives that array.
                pickedGateReward[3] = RewardEffect.Shown;
                theOtherGateReward[3] = RewardEffect.UnShown;
                theOtherGateReward2[3] = RewardEffect.UnShown;

                // 튜토리얼
                if (MonoSingleton<TutorialCollection>.Inst.IsTutorialMode() &&
                    MonoSingleton<TutorialCollection>.Inst.m_CurStep is StepGachaWithGem)
                {
                    // After HORSE_CARD_EFFECT_PLAY_TIME_MIN seconds only the close button appears,
                    // so a result of 0 never offers a rechallenge.
                    Invoke("ShowOnlyCancelButtonInTutorial", HORSE_CARD_EFFECT_PLAY_TIME_MIN);
                }
                else
                {
                    Invoke("ShowOnlyCancelButton", HORSE_CARD_EFFECT_PLAY_TIME_MIN);
                }
            }
                // 1 등 보상
            else if (acceptPacket.nChallengeResult == 1)
            {
                // With result 1, the picked gate gets the first money amount. The other two gates
                // get the second money amount and the horse card, both flickering.
                pickedGateReward = nFirstMoneyReward;
                theOtherGateReward = nSecondMoneyReward;
                theOtherGateReward2 = nHorseCardReward;

                pickedGateReward[3] = RewardEffect.Shown;
                theOtherGateReward[3] = RewardEffect.Flickering;
                theOtherGateReward2[3] = RewardEffect.Flickering;
            }
                // 2 등 보상
            else if (acceptPacket.nChallengeResult == 2)
            {
                // Result 2 mirrors result 1 with the two money amounts swapped.
                pickedGateReward = nSecondMoneyReward;
                theOtherGateReward = nFirstMoneyReward;
                theOtherGateReward2 = nHorseCardReward;

                pickedGateReward[3] = RewardEffect.Shown;
                theOtherGateReward[3] = RewardEffect.Flickering;
                theOtherGateReward2[3] = RewardEffect.Flickering;
            }
            
            // 게이트에 보상 정보를 표시
            if (pickedGateReward != null)
            {
                // This is reached only for results 0, 1 and 2; any other code leaves every gate
                // untouched.
                pickedGate.SetState(State.ShowReward, pickedGateReward);   
                
                if (!_bRechallenge)
                {
                    // UnityEngine's integer Random.Range excludes its maximum, so this is a coin
                    // flip that decides which neighbour gets which leftover reward.
                    if (Random.Range(0, 2) == 0)
                    {
                        // Neighbours wrap around. Picking gate 1 gives gates 2 and 3, gate 2 gives
                        // gates 3 and 1, and gate 3 gives gates 1 and 2.
                        GetGate(_nLastClickIndex % GATE_MAX + 1).SetState(State.ShowReward, theOtherGateReward);
                        GetGate((_nLastClickIndex + 1) % GATE_MAX + 1).SetState(State.ShowReward, theOtherGateReward2);
                    }
                    else
                    {
                        GetGate(_nLastClickIndex % GATE_MAX + 1).SetState(State.ShowReward, theOtherGateReward2);
                        GetGate((_nLastClickIndex + 1) % GATE_MAX + 1).SetState(State.ShowReward, theOtherGateReward);
                    }
                }
                else
                {
                    // In a rechallenge, the remaining gate is whichever neighbour is not already
                    // marked as clicked.
                    Gate uncheckedGate = null;
                    if (GetGate(_nLastClickIndex % GATE_MAX + 1).m_bClicked)
                    {
                        uncheckedGate = GetGate((_nLastClickIndex + 1) % GATE_MAX + 1);
                    }
                    else if (GetGate((_nLastClickIndex + 1) % GATE_MAX + 1).m_bClicked)
                    {
                        uncheckedGate = GetGate(_nLastClickIndex % GATE_MAX + 1);
                    }

                    // 선택되지 않은 문 중 하나를 가챠 완료 상태로 표시
                    object[] moneyReward = null;
                    // 고른 보상이 말 카드라면 머니 보상(1등 우선)을, 아니라면 말 카드를 표시
                    if ((GachaReward)pickedGateReward[0] == GachaReward.HorseCard)
                    {
                        // If the player picked the horse card, the closed gate shows the first
                        // money amount unless that amount is 0, in which case it shows the second.
                        // Otherwise the closed gate shows the horse card.
                        if ((long)nFirstMoneyReward[1] != 0)
                        {
                            moneyReward = nFirstMoneyReward;
                        }
                        else
                        {
                            moneyReward = nSecondMoneyReward;
                        }

                        // The effect on the chosen array is reset to UnShown, replacing the value
                        // set earlier in this method.
                        moneyReward[3] = RewardEffect.UnShown;
                    }
                    else
                    {
                        moneyReward = nHorseCardReward;
                        moneyReward[3] = RewardEffect.UnShown;
                    }

                    uncheckedGate.SetState(State.ShowReward, moneyReward);
                }

                // In the carrot tutorial step, MarkTutorialGold is called on the scene after the
                // gates are filled.
                if (MonoSingleton<TutorialCollection>.Inst.IsTutorialMode() &&
                    MonoSingleton<TutorialCollection>.Inst.m_CurStep is StepGachaWithCarrot)
                {
                    //  황금마차를 표시함
                    MonoSingleton<CollectionScene>.Inst.MarkTutorialGold();
                }
            }
        }

        private void OnChooseHorseLaneError()
        {
            // Leaves the collection scene completely and goes to the lobby.
            MonoSingleton<Global>.Inst.SceneControl.GoToScene(SCENE.LobbyScene);
        }

        /// <summary>
        /// 게이트 인덱스로 해당 하는 gate를 얻음
        /// </summary>
        /// <param name="nIndex"></param>
        /// <returns></returns>
        private Gate GetGate(int nIndex)
        {
            // Returns null for indices outside 1..GATE_MAX. For example, index 3 maps to array
            // slot 2.
            if (nIndex > GATE_MAX || nIndex < GATE_MIN)
            {
                Debug.LogError("nIndex is invalid!, nIndex : " + nIndex);
                return null;
            }
            return _arrGate[nIndex - 1];
        }

        private void SetRechallengeBtn(RechallengeBtn.Icon icon, long llCount)
        {
            _RechallengeBtn.SetIcon(icon);
            _RechallengeBtn.SetCount(llCount);
        }

        /// <summary>
        /// Shows both buttons side by side: the rechallenge button becomes visible and the close
        /// button moves to the two-button position.
        /// </summary>
        private void ShowButtons()
        {
            _RechallengeBtn.gameObject.SetActive(true);
            _goCancelBtn.transform.localPosition = CLOSE_BTN_POSITION_TWO_BTN;
            _goCancelBtn.SetActive(true);
        }

        private void HideButtons()
        {
            _RechallengeBtn.gameObject.SetActive(false);
            _goCancelBtn.SetActive(false);
        }

        void OnDisable()
        {
            MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_ChooseHorseLane_Req(0, 0, 0, 0, false);
            // Cancels a pending EnableScreenCollider call, so the screen collider does not switch
            // on after the panel is hidden.
            if (IsInvoking("EnableScreenCollider"))
            {
                CancelInvoke("EnableScreenCollider");
            }
            ShowTriangle(false);
        }

        public void ShowTriangle(bool bShow)
        {
            _goTriangle.SetActive(bShow);
        }

        public void EndGacha()
        {
            Hide();
        }

        private void Show()
        {
            gameObject.SetActive(true);
        }

        private void Hide()
        {
            gameObject.SetActive(false);
        }

        private void OnStateStart(int nIndex, State state)
        {
            // This runs on every gate state change but acts only once per reveal. When the panel
            // is in ShowReward and all gates are Idle, it moves to Idle, so later calls fall
            // through.
            if (_State == State.ShowReward && IsAllGatesIdle()) 
            {    
                _State = State.Idle;
                // A result of 0 skips this block; its close button comes from the delayed call
                // made in the response handler.
                if (_nLastChallengeResult != 0)
                {
                    // 상태 표시가 끝나는 순간
                    // _bRechallenge == false 인 경우
                    if (!_bRechallenge)
                    {
                        // 캐럿 or 젬 재도전 버튼 표시
                        Cmd_HorseRace_ChooseHorseLane_Req packetInfo = MonoSingleton<CollectionScene>.Inst.GetChallengePacketInfo();
                        // The carrot cost is checked before the gem cost. If the player cannot
                        // afford the cost, only the close button is shown.
                        if (packetInfo.nCarrotUseCount != 0)
                        {
                            // 캐럿이 부족하면 재도전 불가능
                            if (Singleton<GlobalData>.Inst.GetMyCarrotCount() >= packetInfo.nCarrotUseCount)
                            {
                                // The button shows the same cost that the original request used.
                                SetRechallengeBtn(RechallengeBtn.Icon.Carrot, packetInfo.nCarrotUseCount);
                                ShowButtons();  
                            }
                            else
                            {
                                ShowOnlyCancelButton();
                            }
                        }
                        else if (packetInfo.nGemUseCount != 0)
                        {
                            // 젬이 부족하면 재도전 불가능
                            if (Singleton<GlobalData>.Inst.GetMyGemCount() >= packetInfo.nGemUseCount)
                            {
                                SetRechallengeBtn(RechallengeBtn.Icon.Gem, packetInfo.nGemUseCount);
                                ShowButtons();
                            }
                            else
                            {
                                ShowOnlyCancelButton();
                            }
                        }
                    }
                    else
                    {
                        // 닫기 버튼 표시
                        ShowOnlyCancelButton();
                    }

                    // 튜토리얼
                    if (MonoSingleton<TutorialCollection>.Inst.IsTutorialMode())
                    {
                        // Moves the tutorial forward once the buttons after the reveal are shown.
                        MonoSingleton<TutorialCollection>.Inst.OnButtonClicked();
                    }
                }
            }
        }

        /// <summary>
        /// Returns false at the first gate that is not Idle. The reveal counts as finished only
        /// when every gate is Idle.
        /// </summary>
        private bool IsAllGatesIdle()
        {
            foreach (Gate gate in _arrGate)
            {
                if (gate.GetState() != State.Idle)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Turns on the full-screen collider. OnDisable cancels any pending Invoke of this method
        /// by its name.
        /// </summary>
        private void EnableScreenCollider()
        {
            _ColliderScreen.enabled = true;
        }

        public void OnTouchScreen()
        {
            // The collider is switched off again, and then the same close path as the close button
            // runs, including the tutorial step.
            _ColliderScreen.enabled = false;
            OnCloseBtnClicked();
        }

        private void ShowOnlyCancelButton()
        {
            // Centres the close button and leaves the rechallenge button as it was, hidden either
            // by Reset or by the rechallenge click.
            _goCancelBtn.transform.localPosition = CLOSE_BTN_POSITION_ONE_BTN;
            _goCancelBtn.SetActive(true);
        }

        private void ShowOnlyCancelButtonInTutorial()
        {
            // 튜토리얼
            if (MonoSingleton<TutorialCollection>.Inst.IsTutorialMode() &&
                MonoSingleton<TutorialCollection>.Inst.m_CurStep is StepGachaWithGem)
            {
                MonoSingleton<TutorialCollection>.Inst.OnButtonClicked();
            }
            ShowOnlyCancelButton();
        }
    }
}
