/*
 * Shows two combination bonuses, each built from two specific collection cards, and lets the
 * player pick one. Awake fetches the four cards from CollectionItemManager, and Start hooks the
 * update delegate and both items' select events. UpdateUserCollectionInfo then runs the
 * satisfaction, card and state updates in that order, because the later steps read the flags the
 * first one sets. A select click stores the index and opens a confirm popup, and only that popup's
 * first button sends the choice request.
 */
using UnityEngine;

namespace Collection
{
    public class CombiBonus : MonoBehaviour
    {
        /// <summary>
        /// Inspector-assigned bonus views; UpdateState matches _CombiBonusItem_1 against stored
        /// bonus index 1 and _CombiBonusItem_2 against index 2.
        /// </summary>
        [SerializeField]
        private CombiBonusItem  _CombiBonusItem_1;
        [SerializeField]
        private CombiBonusItem  _CombiBonusItem_2;
        [SerializeField]
        private UILabel         _labelExplanation;

        #region Private Variables
        private CollectionItem _CollectionItem1_1;

        private CollectionItem _CollectionItem1_2;

        private CollectionItem _CollectionItem2_1;

        private CollectionItem _CollectionItem2_2;

        /// <summary>
        /// Whether the player meets the condition for the matching item; UpdateSatisfaction sets
        /// these, and UpdateCard and UpdateState read them.
        /// </summary>
        private bool _bSatisfaction_1_1;

        private bool _bSatisfaction_1_2;

        private bool _bSatisfaction_2_1;

        private bool _bSatisfaction_2_2;

        /// <summary>
        /// Reused card structs that CopyData fills by ref on each update before they go to the
        /// views.
        /// </summary>
        private ChapterCard.CardData _ConditionCardInfo1_1 = new ChapterCard.CardData();

        private ChapterCard.CardData _ConditionCardInfo1_2 = new ChapterCard.CardData();

        private ChapterCard.CardData _ConditionCardInfo2_1 = new ChapterCard.CardData();

        private ChapterCard.CardData _ConditionCardInfo2_2 = new ChapterCard.CardData();

        /// <summary>
        /// The bonus index from the last select click, kept until the confirm popup's callback,
        /// which takes no arguments.
        /// </summary>
        private int _nSelectedIndex;
        #endregion

        #region Private Functions
        // Awake
        private void Awake()
        {
            // Fixed conditions: bonus 1 uses chapter 2 index 1 and chapter 4 index 2, and bonus 2
            // uses chapter 3 index 2 and the ultimate item of chapter 5. The master must be loaded
            // before this runs, since a missing item stays null and UpdateSatisfaction calls
            // GetHorseNo on it.
            _CollectionItem1_1      = CollectionItemManager.Inst.GetCollectionItem(2, 1);
            _CollectionItem1_2      = CollectionItemManager.Inst.GetCollectionItem(4, 2);

            _CollectionItem2_1      = CollectionItemManager.Inst.GetCollectionItem(3, 2);
            _CollectionItem2_2      = CollectionItemManager.Inst.GetCollectionUltimateItem(5);
        }
	
		// Start
		private void Start ()
        {
            // Listens for collection changes only when logged in; the first update below runs
            // either way.
            if ( Global.Inst.IsLogined() )
            {
                Global.Inst.AddDelegate(UPDATE_TYPE.UserCollectionInfo, UpdateUserCollectionInfo);
            }

            _CombiBonusItem_1.m_OnSelectBtnClicked += OnCombiBonusSelectBtnClicked;
            _CombiBonusItem_2.m_OnSelectBtnClicked += OnCombiBonusSelectBtnClicked;

            
            UpdateUserCollectionInfo();
        }

		// OnEnable
		private void OnEnable()
        {
            // Set on every enable, so the label takes the current localization whenever the panel
            // is shown.
            _labelExplanation.text = Global.Inst.GetLocalizationValue("Collection_CombiBonus_Explanation");
        }

        /// <summary>
        /// 유저 도감 정보가 바뀌었을 때
        /// </summary>
        private void UpdateUserCollectionInfo()
        {
            UpdateSatisfaction();

            UpdateCard();

            UpdateState();
        }

        /// <summary>
        /// 콤비보너스 조건이 만족됐는지를 체크를 하는 부분
        /// </summary>
        private void UpdateSatisfaction()
        {
            // Each item is checked against a required state passed as its enum int: Open (1) for
            // the first card, Evolution (2) for the next two, and Ultimate (3) for the chapter-5
            // card.
            _bSatisfaction_1_1 = CollectionScene.Inst.IsSatisfaction(_CollectionItem1_1.GetHorseNo(), (int)CollectionItem.State.Open);

            _bSatisfaction_1_2 = CollectionScene.Inst.IsSatisfaction(_CollectionItem1_2.GetHorseNo(), (int)CollectionItem.State.Evolution);

            _bSatisfaction_2_1 = CollectionScene.Inst.IsSatisfaction(_CollectionItem2_1.GetHorseNo(), (int)CollectionItem.State.Evolution);

            _bSatisfaction_2_2 = CollectionScene.Inst.IsSatisfaction(_CollectionItem2_2.GetHorseNo(), (int)CollectionItem.State.Ultimate);
        }

        /// <summary>
        /// 콤비 조건에 해당하는 카드를 만드는 부분
        /// </summary>
        private void UpdateCard()
        {
            // A met condition shows the card face in the required state, with 1, 2 or 3 stars for
            // Open, Evolution or Ultimate; an unmet one shows the card back with 0 stars.
            if ( _bSatisfaction_1_1 )
            {
                _CollectionItem1_1.CopyData(ref _ConditionCardInfo1_1, 1, CollectionItem.State.Open);
            }
            else
            {
                _CollectionItem1_1.CopyData(ref _ConditionCardInfo1_1, 0, CollectionItem.State.NotOpen);
            }

            if ( _bSatisfaction_1_2 )
            {
                _CollectionItem1_2.CopyData(ref _ConditionCardInfo1_2, 2, CollectionItem.State.Evolution);
            }
            else
            {
                _CollectionItem1_2.CopyData(ref _ConditionCardInfo1_2, 0, CollectionItem.State.NotOpen);
            }

            _CombiBonusItem_1.SetCards(_ConditionCardInfo1_1, _ConditionCardInfo1_2);

            
            if ( _bSatisfaction_2_1 )
            {
                _CollectionItem2_1.CopyData(ref _ConditionCardInfo2_1, 2, CollectionItem.State.Evolution);
            }
            else
            {
                _CollectionItem2_1.CopyData(ref _ConditionCardInfo2_1, 0, CollectionItem.State.NotOpen);
            }

            if ( _bSatisfaction_2_2 )
            {
                _CollectionItem2_2.CopyData(ref _ConditionCardInfo2_2, 3, CollectionItem.State.Ultimate);
            }
            else
            {
                _CollectionItem2_2.CopyData(ref _ConditionCardInfo2_2, 0, CollectionItem.State.NotOpen);
            }


            _CombiBonusItem_2.SetCards(_ConditionCardInfo2_1, _ConditionCardInfo2_2);



        }

        /// <summary>
        /// 상태 업데이트
        /// </summary>
        private void UpdateState()
        {
            

            // 유저가 보유한 콤비보너스인 경우
            if ( CollectionScene.Inst.GetCombiBonusIndex() == 1)    // 보물3000선택
            {
                // A stored choice of 1 or 2 marks that bonus Selected and dims the other, whatever
                // the satisfaction flags say.
                _CombiBonusItem_1.SetState(CombiBonusItem.State.Selected);

                _CombiBonusItem_2.SetState(CombiBonusItem.State.NotSelected);

            }
            else if ( CollectionScene.Inst.GetCombiBonusIndex() == 2)
            {
                _CombiBonusItem_1.SetState(CombiBonusItem.State.NotSelected);

                _CombiBonusItem_2.SetState(CombiBonusItem.State.Selected);
            }
            else    // 아직 선택하지 않은 경우
            {
                // With no choice yet, a bonus is Selectable only when both of its cards meet their
                // conditions; e.g. card 1_1 Open but card 1_2 short of Evolution leaves bonus 1
                // UnSelectable.
                if (_bSatisfaction_1_1 && _bSatisfaction_1_2)
                {
                    _CombiBonusItem_1.SetState(CombiBonusItem.State.Selectable);
                }
                else
                {
                    // 선택할 수 없기도 하고, 유저 보유 콤비보너스도 아닐 경우
                    _CombiBonusItem_1.SetState(CombiBonusItem.State.UnSelectable);
                }

                if (_bSatisfaction_2_1 && _bSatisfaction_2_2)
                {
                    _CombiBonusItem_2.SetState(CombiBonusItem.State.Selectable);
                }
                else
                {
                    
                    _CombiBonusItem_2.SetState(CombiBonusItem.State.UnSelectable);
                }
            }
        }

        // OnDestroy
        private void OnDestroy()
        {
            // The delegate is removed only while Global.GetInstance() reports an instance.
            if ( Global.GetInstance() )
            {
                Global.Inst.RemoveDelegate(UPDATE_TYPE.UserCollectionInfo, UpdateUserCollectionInfo);
            }

            // The view references are checked because Unity reports destroyed objects as null
            // during teardown.
            if ( _CombiBonusItem_1 != null )
	        {
		        _CombiBonusItem_1.m_OnSelectBtnClicked -= OnCombiBonusSelectBtnClicked;
	        }

            if ( _CombiBonusItem_2 != null )
            {
                _CombiBonusItem_2.m_OnSelectBtnClicked -= OnCombiBonusSelectBtnClicked;
            }
        }

        private void OnCombiBonusSelectBtnClicked(int nIndex)
        {
            _nSelectedIndex = nIndex;

            // Show Confirm Message
            CommonPopup.Create();
            CommonPopup.Inst.Reset();
            CommonPopup.Inst.SetType(CommonPopup.Type.TwoButton, false);
            CommonPopup.Inst.SetTitle(Global.Inst.GetLocalizationValue("CombiBonus_Selection_Confirm_Title"));

            CommonPopup.Inst.SetContent(Global.Inst.GetLocalizationValue("CombiBonus_Selection_Confirm_Content"));
            

            CommonPopup.Inst.SetButtonText(
                Global.Inst.GetLocalizationValue("Collection_Common_Select"),
                Global.Inst.GetLocalizationValue("Collection_Common_CancelBtn"));


            // Only the first (Select) button triggers the request; cancelling sends nothing.
            CommonPopup.Inst.m_Button_1_Callback += ChooseUserCombiBonus;
            CommonPopup.Inst.Show();
        }

        private void ChooseUserCombiBonus()
        {
            // Sends the index of the clicked bonus, as stored by the last select click.
            SendPacketProcessing.Inst.Cmd_HorseRace_ChooseUserCombiBonus_Req(_nSelectedIndex);
        }
        #endregion
    }
}
