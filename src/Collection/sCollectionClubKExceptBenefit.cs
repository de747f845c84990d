/*
 * Two MonoBehaviours for the Club K area of the collection screen. ClubKAndCombiBonus switches
 * between the Club K and combination bonus tabs: it keeps the last opened content active and hides
 * the previous one. ClubKMyInfo is the view that ClubK drives. It lays out the grade badge, the
 * claimable reward, the next-grade label and text, and sends the reward claim request.
 */
namespace Collection
{
	using UnityEngine;

	public class ClubKAndCombiBonus : MonoBehaviour
	{
		[SerializeField] private ClubK			_ClubK;
		[SerializeField] private CombiBonus		_CombiBonus;

		[SerializeField] private UIToggle		_ToggleClubK;
		[SerializeField] private UIToggle		_ToggleCombiBonsus;

		private GameObject _goLastContent;

        /// <summary>
        /// Selects the combination bonus toggle and swaps the two panels directly, without touching
        /// _goLastContent.
        /// </summary>
        public void OnTutorialClickCombiBonus()
        {
            _ToggleCombiBonsus.value = true;
            _ClubK.gameObject.SetActive(false);
            _CombiBonus.gameObject.SetActive(true);
        }

		/// <summary>
		/// Deselect events return at once, so only the newly selected tab acts.
		/// </summary>
		public void OnTabChanged(bool bToggled, GameObject goContentToOpen)
		{
			if (bToggled == false)
			{
				return;
			}

			if(goContentToOpen == null)
			{
				Debug.LogError("goContentToOpen is null!");
				return;
			}

			// The first call just opens its content. Later calls hide the previous content before
			// showing the new one, and reselecting the same content changes nothing.
			if (_goLastContent == null)
			{
				goContentToOpen.SetActive(true);
				_goLastContent = goContentToOpen;
			}
			else if (goContentToOpen != _goLastContent)
			{
				_goLastContent.SetActive(false);
				goContentToOpen.SetActive(true);
				_goLastContent = goContentToOpen;
			}
		}

		public void OnClubKTabClicked()
		{
			_ToggleClubK.value = true;
		}
	}

	public class ClubKMyInfo : MonoBehaviour
	{
		[SerializeField] private UISprite	_SpriteGrade;
		[SerializeField] private GameObject _goBeforeReward;
		[SerializeField] private GameObject _goAfterReward;
		[SerializeField] private UILabel	_LabelRewardCnt;
		[SerializeField] private UISprite	_SpriteReward;
		[SerializeField] private UILabel	_LabelNextGrade;
		[SerializeField] private UILabel	_LabelNextGradeContent;

		[SerializeField] private UILabel	_LabelRewardTitle;

		[SerializeField] private GameObject _goMyClubK;
		[SerializeField] private GameObject _goReward;
		[SerializeField] private GameObject _goNext;

		[SerializeField] private UISprite	_SpriteBG;
		[SerializeField] private GameObject _goRewardContent;

		

		/// <summary>
		/// Grade 0 uses a narrower background (666 instead of 970) and hides the reward block, so
		/// the My Club K and Next blocks move to these alternate positions.
		/// </summary>
		readonly Vector3 VEC3_MYCLUBK_POSITION = new Vector3(-278f, -8f, 0f);
		readonly Vector3 VEC3_GRADE_ZERO_MYCLUBK_POSITION = new Vector3(-126f, -8f, 0f);

		readonly Vector3 VEC3_NEXT_POSITION = new Vector3(316f, 0f, 0f);
		readonly Vector3 VEC3_GRADE_ZERO_NEXT_POSITION = new Vector3(164f, 0f, 0f);

		const string GRADE_SPRITE_NAME_PREFIX		= "icon_club_text_";
		const string GRADE_ZERO_SPRITE_NAME			= "icon_club_text_none";
		const string TICKET_REWARD_SPRITE_NAME		= "icon_ticket";
		const string GEM_REWARD_SPRITE_NAME			= "icon_gem";

		const int BG_SPRITE_WIDTH					= 970;
		const int GRADE_ZERO_BG_SPRITE_WIDTH		= 666;

		public void OnChargeBtnClicked()
		{
			Global.Inst.GoToShop(SHOPTYPE.Main);
		}

		public void OnRewardClicked()
		{
			MonoSingleton<SoundManager>.Inst.PlayEffect(COLLECTION_EFFECT_LIST.PRESENT_BOX);
			// Claims the grade after the last rewarded one, which is the same grade
			// ClubK.UpdateClubK puts in the reward title.
			MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_ClubKReward_Req(Singleton<GlobalData>.Inst._myInfo.UserDetailInfo.nRewardedClubK + 1);
		}

		public void SetRewardGrade(int nGrade)
		{
			// For example, grade 3 gives K3 followed by a space and the localized achievement
			// text.
			_LabelRewardTitle.text = "K" + nGrade + " " + MonoSingleton<Global>.Inst.GetLocalizationValue("Collection_Common_Achievement");
		}

		public void SetChargeBtnEnable(bool bEnable)
		{
      
		}

		public void SetGrade(int nGrade)
		{
			// Out-of-range grades log an error and leave the layout untouched.
			if ((nGrade > ClubK.GRADE_MAX) || (nGrade < ClubK.GRADE_MIN))
			{
				Debug.LogError("nGrade is invalid!, nGrade : " + nGrade);
				return;
			}

			if (nGrade == ClubK.GRADE_MIN)
			{
				_SpriteBG.width = GRADE_ZERO_BG_SPRITE_WIDTH;

				_goReward.SetActive(false);
				_goMyClubK.transform.localPosition = VEC3_GRADE_ZERO_MYCLUBK_POSITION;
				_goNext.transform.localPosition = VEC3_GRADE_ZERO_NEXT_POSITION;
				_SpriteGrade.spriteName = GRADE_ZERO_SPRITE_NAME;
			}
			else
			{
				_SpriteBG.width = BG_SPRITE_WIDTH;

				_goReward.SetActive(true);
				_goMyClubK.transform.localPosition = VEC3_MYCLUBK_POSITION;
				_goNext.transform.localPosition = VEC3_NEXT_POSITION;
				// For example, grade 7 selects sprite icon_club_text_7.
				_SpriteGrade.spriteName = GRADE_SPRITE_NAME_PREFIX + nGrade.ToString();
			}

			// Runs after the sprite name changes, so the widget takes the new sprite's native
			// size.
			_SpriteGrade.MakePixelPerfect();
		}

		public void SetNextGrade(int nNextGrade)
		{
			if (nNextGrade < ClubK.GRADE_MIN)
			{
				Debug.LogError("nNextGrade is invalid!, nNextGrade : " + nNextGrade);
				return;
			}

			// Any grade above 10 reads MAX. ClubK passes 11 when the player is at grade 10.
			if (nNextGrade > ClubK.GRADE_MAX)
			{
				_LabelNextGrade.text = string.Format("MAX");
			}
			else
			{
				_LabelNextGrade.text = string.Format("Next K{0}", nNextGrade);
			}
		}

		public void SetNextContentText(string strContent)
		{
			_LabelNextGradeContent.text = strContent;
		}

		public void SetReward(bool bReward, ENUM_REWARD_TYPE rewardType = ENUM_REWARD_TYPE.REWARD_TYPE_GEM, int nRewardCnt = 0)
		{
			// The before and after reward objects are always opposite, while the reward content,
			// icon and count all follow bReward.
			_goBeforeReward.SetActive(bReward);
			_goAfterReward.SetActive(!bReward);

			_goRewardContent.SetActive(bReward);
			
			if(bReward)
			{
				// Only the ticket type gets the ticket icon; every other reward type shows the gem
				// icon.
				if (rewardType == ENUM_REWARD_TYPE.REWARD_TYPE_TICKET)
				{
					_SpriteReward.spriteName = TICKET_REWARD_SPRITE_NAME;
				}
                else
                {
                    _SpriteReward.spriteName = GEM_REWARD_SPRITE_NAME;
                }

				_SpriteReward.MakePixelPerfect();
				_LabelRewardCnt.text = nRewardCnt.ToString();
			}

			// When bReward is false the reward type and count arguments go unused, and the icon
			// and count are hidden.
			_SpriteReward.enabled = bReward;
			_LabelRewardCnt.enabled = bReward;		
		}
	}
}
