using UnityEngine;

using Collection;
using System.Collections.Generic;

/// <summary>
/// Scene singleton for the collection screen. It switches tab content and answers questions about
/// the user's horse cards held in GlobalData.m_UserCollectionInfo. Every query returns false, 0 or
/// null while that info is null.
/// </summary>
public class CollectionScene : MonoSingleton<CollectionScene>
{
	[SerializeField]
	private	Collection.Chapter		_Chapter;		// Chapter Control
	[SerializeField]
	private	GameObject				_goComingSoon;	// Coming Soon Control
	[SerializeField]
	private	GameObject				_goHelp;		// Help Control
	[SerializeField]
	private	GameObject				_goClubK;		// Club K Control
	[SerializeField]
	private	Collection.UltimateGallery				_UltimateGallery;		// UltimateGallery Control

	[SerializeField]
	private	Collection.CollectionTab _CollectionTab;
	public GateGacha _gateGacha;

	/// <summary>
	/// Only one tab content is kept active. This holds the one shown last, so the next tab click
	/// can hide it.
	/// </summary>
	private GameObject	_goLastContent;	// Tab 컨텐츠중 마지막으로 본 컨텐츠(Enable이 True인) 컨텐츠

	/// <summary>
	/// A single request object is reused. Set and Reset overwrite its fields in place, and
	/// GetChallengePacketInfo hands out this same instance.
	/// </summary>
	private Cmd_HorseRace_ChooseHorseLane_Req _ChallengePacketToSend = new Cmd_HorseRace_ChooseHorseLane_Req();
	
	/// <summary>
	/// Indexed [chapter number, index in chapter]. A chapter number above 5 or an index above 4
	/// throws IndexOutOfRangeException.
	/// </summary>
	public bool[,] m_arrCompleteState = new bool[6, 5];

	public void ShowPopupTutorialCompleteReward()
	{
		PopupTutorialCompleteReward.Create().Show();
	}





	#region Scene Controll

	// Use this for initialization
	void Awake()
	{
		gameObject.AddComponent<EscapeSignalReceiver>();
		gameObject.GetComponent<EscapeSignalReceiver>().unremovable = true;
		// Unsubscribed in OnDestroy; the handler sends the player back to the lobby.
		Global.Inst.onRestoreNetwork += OnRestoreNetwork;
	}

	public void OnReceiveEscape()
	{
		Global.Inst.GoToPrevScene();
	}

	void Start () 
	{
		// Collection requests are only sent when logged in. The inflow log and InitCompleteState
		// run either way.
		if ( Global.Inst.IsLogined() )
		{
			MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_MyCollection_Req();;
			MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_EnterCollection_Req();
		}

		Global.Inst.SendInflowLog_ForFirstRun( (int)Protocol.LOG_TYPE.PINK_LETTERS, (int)Protocol.LOG_LETTERS_SUBTYPE.BOOK_COLLECTION_ENTER, "Chapter_enter", string.Empty, 0L );

		// Reads only the collection info already cached in GlobalData. If there is none, every
		// entry stays false.
		InitCompleteState();
	}

	void OnDestroy()
	{
		// GetInstance is checked first, so Inst is not touched when Global no longer exists at
		// teardown.
		if ( Global.GetInstance() != null )
			Global.Inst.onRestoreNetwork -= OnRestoreNetwork;
	}

	/// <summary>
	/// Initializes the state of the complete.
	/// </summary>
	private void InitCompleteState()
	{
		// Each owned card's slot is overwritten with its completion. Slots of cards not owned keep
		// their current value.
		if( Singleton<GlobalData>.Inst.IsReceiveUserCollectionInfo() )
		{
			foreach( HorseRace_HorseCard horseCard in Singleton<GlobalData>.Inst.m_UserCollectionInfo.vecHorseCards )
			{
				// The item is used without a null check, so every owned card must be known to
				// CollectionItemManager.
				CollectionItem item = Singleton<CollectionItemManager>.Inst.GetCollectionItem( horseCard.nHorseUniqueNo );
				if( MonoSingleton<CollectionScene>.Inst.IsCollectionItemComplete( item.GetHorseNo(), item.IsUltimate() ) )
				{
					m_arrCompleteState[item.GetChapterNo(), item.GetIndexInChapter()] = true;
				}
				else
				{
					m_arrCompleteState[item.GetChapterNo(), item.GetIndexInChapter()] = false;
				}
			}
		}
	}

	#endregion
	
	#region ETC

	/// <summary>
	/// Raises the collection tab clicked event.
	/// </summary>
	/// <param name="button">Button.</param>
	public void OnCollectionTabClicked(Collection.TabButton button)
	{
		Collection.TabButton.ButtonType eButtonType = button.m_ButtonType;

		GameObject goCurContent = null;

		// Only the five chapter tabs go through SetChapter. Every other tab maps to a fixed
		// content object.
		if( eButtonType == Collection.TabButton.ButtonType.Chapter1 ||
		    eButtonType == Collection.TabButton.ButtonType.Chapter2 ||
		    eButtonType == Collection.TabButton.ButtonType.Chapter3 ||
		    eButtonType == Collection.TabButton.ButtonType.Chapter4 ||
		    eButtonType == Collection.TabButton.ButtonType.Chapter5 )
		{
			int nChapterIndex = GetChapterIndex( eButtonType );
			// Rejects anything outside 1..CHAPTER_NUM, including the -1 that GetChapterIndex
			// returns for non-chapter buttons.
			if (nChapterIndex > (int)Collection.ETC.DEFINE.CHAPTER_NUM || nChapterIndex < 1) 
			{
				Debug.LogError ("nChapterIndex is invalid!, nChapterIndex : " + nChapterIndex);
				return;
			}	
			_Chapter.SetChapter( nChapterIndex );
			goCurContent = _Chapter.gameObject;

			if( eButtonType == Collection.TabButton.ButtonType.Chapter5 )
			{
				_CollectionTab.NewIconSetShown(true);
			}
		}
		else if( eButtonType == Collection.TabButton.ButtonType.ComingSoon )
		{
			goCurContent = _goComingSoon;

			// In tutorial mode, the ComingSoon and ClubK tabs also advance the tutorial.
			if( MonoSingleton<Collection.TutorialCollection>.Inst.IsTutorialMode() )
			{
				MonoSingleton<Collection.TutorialCollection>.Inst.OnButtonClicked();
			}		
		}
		else if( eButtonType == Collection.TabButton.ButtonType.Help )
		{
			goCurContent = _goHelp;
		}
		else if( eButtonType == Collection.TabButton.ButtonType.ClubK )
		{
			goCurContent = _goClubK;

			if( MonoSingleton<Collection.TutorialCollection>.Inst.IsTutorialMode() )
			{
				MonoSingleton<Collection.TutorialCollection>.Inst.OnButtonClicked();
			}			
		}
		else if( eButtonType == Collection.TabButton.ButtonType.Gallery )
		{
			goCurContent = _UltimateGallery.gameObject;
		}

		if( goCurContent == null )
		{
			Debug.LogError( "goCurContent is null!" );
			return;
		} // if points

		// The first click only activates, since other contents keep their scene state. Clicking
		// the tab already shown does nothing. A different tab hides the previous content, then
		// shows the new one.
		if( _goLastContent == null )
		{
			goCurContent.SetActive( true );
			_goLastContent = goCurContent;
		}
		else if( goCurContent != _goLastContent )
		{
			_goLastContent.SetActive( false );
			goCurContent.SetActive( true );
			_goLastContent = goCurContent;
		} // if else points
	}
	
	/// <summary>
	/// Gets the index of the chapter.
	/// </summary>
	/// <returns>The chapter index.</returns>
	/// <param name="btnType">Button type.</param>
	private int GetChapterIndex( Collection.TabButton.ButtonType btnType )
	{
		if( btnType == Collection.TabButton.ButtonType.Chapter1 )
		{
			return 1;
		} // if
		else if( btnType == Collection.TabButton.ButtonType.Chapter2 )
		{
			return 2;
		} // if
		else if( btnType == Collection.TabButton.ButtonType.Chapter3 )
		{
			return 3;
		} // if
		else if( btnType == Collection.TabButton.ButtonType.Chapter4 )
		{
			return 4;
		} // if
		else if( btnType == Collection.TabButton.ButtonType.Chapter5 )
		{
			return 5;
		} // if

		// -1 marks a non-chapter button; the caller rejects it.
		return -1;
	}

	/// <summary>
	/// Determines whether this instance is collection item complete the specified nHorseNo bUltimate.
	/// </summary>
	/// <returns><c>true</c> if this instance is collection item complete the specified nHorseNo bUltimate; otherwise, <c>false</c>.</returns>
	/// <param name="nHorseNo">N horse no.</param>
	/// <param name="bUltimate">If set to <c>true</c> b ultimate.</param>
	public bool IsCollectionItemComplete( int nHorseNo, bool bUltimate )
	{
		// Card states by (nStarCount, nRewardFlag): (1,0) open, (1,≠0) open reward, (2,≠0)
		// evolution, (3,≠0) ultimate. Complete needs flag 0 with 2 stars for a basic card or 3 for
		// an ultimate one. So a basic card at (2,1) is evolution, not complete.
		int nRewardFlag = 0;
		if( bUltimate )
		{
			nRewardFlag = 3;
		} // if
		else
		{
			nRewardFlag = 2;
		} // if else

		if( this.IsReceiveUserCollectionInfo() == false )
		{
			return false;
		} // if
									
		// Linear scan. If several cards share the horse number, any one that matches gives true.
		foreach( HorseRace_HorseCard horseCard in Singleton<GlobalData>.Inst.m_UserCollectionInfo.vecHorseCards )
		{
			// horse no
			if( horseCard.nHorseUniqueNo == nHorseNo )
			{
				// complete
				if( horseCard.nStarCount == nRewardFlag && horseCard.nRewardFlag == 0 )
				{
					return true;
				} // if
			} // if
		} // foreach
		
		return false;
	}
	
	/// <summary>
	/// Determines whether this instance is collection item ultimate the specified nHorseNo.
	/// </summary>
	/// <returns><c>true</c> if this instance is collection item ultimate the specified nHorseNo; otherwise, <c>false</c>.</returns>
	/// <param name="nHorseNo">N horse no.</param>
	public bool IsCollectionItemUltimate( int nHorseNo )
	{
		if( this.IsReceiveUserCollectionInfo() == false )
		{
			return false;
		} // if
		
		foreach( HorseRace_HorseCard horseCard in Singleton<GlobalData>.Inst.m_UserCollectionInfo.vecHorseCards )
		{
			// horse no
			if( horseCard.nHorseUniqueNo == nHorseNo )
			{
				// complete
				if( horseCard.nStarCount == 3 && horseCard.nRewardFlag != 0 )
				{
					return true;
				} // if
			} // if
		} // foreach
		
		return false;
	} // IsCollectionItemUltimate()

	/// <summary>
	/// Determines whether this instance is collection item evolution the specified nHorseNo.
	/// </summary>
	/// <returns><c>true</c> if this instance is collection item evolution the specified nHorseNo; otherwise, <c>false</c>.</returns>
	/// <param name="nHorseNo">N horse no.</param>
	public bool IsCollectionItemEvolution( int nHorseNo )
	{
		if( this.IsReceiveUserCollectionInfo() == false )
		{
			return false;
		} // if
		
		foreach( HorseRace_HorseCard horseCard in Singleton<GlobalData>.Inst.m_UserCollectionInfo.vecHorseCards )
		{
			// horse no
			if( horseCard.nHorseUniqueNo == nHorseNo )
			{
				// complete
				if( horseCard.nStarCount == 2 && horseCard.nRewardFlag != 0 )
				{
					return true;
				} // if
			} // if
		} // foreach
		
		return false;
	} // IsCollectionItemEvolution()


	/// <summary>
	/// Determines whether this instance is collection item open the specified nHorseNo.
	/// </summary>
	/// <returns><c>true</c> if this instance is collection item open the specified nHorseNo; otherwise, <c>false</c>.</returns>
	/// <param name="nHorseNo">N horse no.</param>
	public bool IsCollectionItemOpen( int nHorseNo )
	{
		if( this.IsReceiveUserCollectionInfo() == false )
		{
			return false;
		} // if
		
		foreach( HorseRace_HorseCard horseCard in Singleton<GlobalData>.Inst.m_UserCollectionInfo.vecHorseCards )
		{
			// horse no
			if( horseCard.nHorseUniqueNo == nHorseNo )
			{
				// complete
				if( horseCard.nStarCount == 1 && horseCard.nRewardFlag == 0 )
				{
					return true;
				} // if
			} // if
		} // foreach
		
		return false;
	} // IsCollectionItemOpen()

	/// <summary>
	/// Determines whether this instance is collection item open reward the specified nHorseNo.
	/// </summary>
	/// <returns><c>true</c> if this instance is collection item open reward the specified nHorseNo; otherwise, <c>false</c>.</returns>
	/// <param name="nHorseNo">N horse no.</param>
	public bool IsCollectionItemOpenReward( int nHorseNo )
	{
		if( this.IsReceiveUserCollectionInfo() == false )
		{
			return false;
		} // if
		
		foreach( HorseRace_HorseCard horseCard in Singleton<GlobalData>.Inst.m_UserCollectionInfo.vecHorseCards )
		{
			// horse no
			if( horseCard.nHorseUniqueNo == nHorseNo )
			{
				// complete
				if( horseCard.nStarCount == 1 && horseCard.nRewardFlag != 0 )
				{
					return true;
				} // if
			} // if
		} // foreach

		return false;
	}


	/// <summary>
	/// Determines whether this instance is satisfaction the specified nHorseNo nStartCnt.
	/// </summary>
	/// <returns><c>true</c> if this instance is satisfaction the specified nHorseNo nStartCnt; otherwise, <c>false</c>.</returns>
	/// <param name="nHorseNo">N horse no.</param>
	/// <param name="nStartCnt">N start cnt.</param>
	public bool IsSatisfaction( int nHorseNo, int nStartCnt )
	{
		if( this.IsReceiveUserCollectionInfo() == false )
		{
			return false;
		} // if
		
		// Ignores the reward flag. A card with 2 stars satisfies 1 and 2 but not 3.
		foreach( HorseRace_HorseCard horseCard in Singleton<GlobalData>.Inst.m_UserCollectionInfo.vecHorseCards )
		{
			// horse no
			if( horseCard.nHorseUniqueNo == nHorseNo )
			{
				// star cnt
				if( horseCard.nStarCount >= nStartCnt )
				{
					return true;
				} // if
			} // if
		} // foreach
		
		return false;
	}


	/// <summary>
	/// Determines whether this instance is receive user collection info.
	/// </summary>
	/// <returns><c>true</c> if this instance is receive user collection info; otherwise, <c>false</c>.</returns>
	public bool IsReceiveUserCollectionInfo()
	{
		if( Singleton<GlobalData>.Inst.m_UserCollectionInfo == null )
		{
			return false;
		}
		else
		{
			return true;
		} // if else
	}

	/// <summary>
	/// Gets the combi bonus index.
	/// </summary>
	/// <returns>The combi bonus index.</returns>
	public int GetCombiBonusIndex()
	{
		// 0 is also returned when the info is missing, and cannot be told apart from a real 0.
		if( this.IsReceiveUserCollectionInfo() == false )
		{
			return 0;
		} // if
		
		return Singleton<GlobalData>.Inst.m_UserCollectionInfo.nUserCombiBonusSetNumber;
	} // GetCombiBonusIndex()

	/// <summary>
	/// Gets the challenge chapter.
	/// </summary>
	/// <returns>The challenge chapter.</returns>
	public int GetChallengeChapter()
	{
		if( this.IsReceiveUserCollectionInfo() == false )
		{
			return 0;
		} // if
		
		return Singleton<GlobalData>.Inst.m_UserCollectionInfo.nChallengeChapter;
	} // GetChallengeChapter()


	/// <summary>
	/// Gets the user collection item info.
	/// </summary>
	/// <returns>The user collection item info.</returns>
	/// <param name="nHorseNo">N horse no.</param>
	public HorseRace_HorseCard GetUserCollectionItemInfo( int nHorseNo )
	{
		if( this.IsReceiveUserCollectionInfo() == false )
		{
			Debug.LogError( "Doesn't receive User Collection Info!" );
			return null;
		} // if

		// Returns null when the user has no card for this horse.
		return Singleton<GlobalData>.Inst.m_UserCollectionInfo.vecHorseCards.Find( item => item.nHorseUniqueNo == nHorseNo );
	} // GetUserCollectionItemInfo()


	/// <summary>
	/// Gets the star count.
	/// </summary>
	/// <returns>The star count.</returns>
	/// <param name="nHorseNo">N horse no.</param>
	public int GetStarCount( int nHorseNo )
	{
		if( this.IsReceiveUserCollectionInfo() == false )
		{
			return 0;
		} // if
		
		HorseRace_HorseCard horseCard = Singleton<GlobalData>.Inst.m_UserCollectionInfo.vecHorseCards.Find( item => item.nHorseUniqueNo == nHorseNo );
		if( horseCard == null )
		{
			Debug.LogWarning( "horseCard is null!, nHorseNo : " + nHorseNo );
			return 0;
		} // if
		
		return horseCard.nStarCount;
	}


	/// <summary>
	/// Determines whether this instance is all basic cards complete the specified nChapter.
	/// </summary>
	/// <returns><c>true</c> if this instance is all basic cards complete the specified nChapter; otherwise, <c>false</c>.</returns>
	/// <param name="nChapter">N chapter.</param>
	public bool IsAllBasicCardsComplete( int nChapter )
	{
		// Find All Collection Items.
		int nCollectionItemCount = 0;
		// An empty chapter list gives 0 == 0, so this returns true. Cards are judged as basic,
		// needing 2 stars.
		int nCollectionItemCount_Complete = 0;
		List< CollectionItem > collectionItems = Singleton<CollectionItemManager>.Inst.GetCollectionItems( nChapter, false );
		
		foreach( CollectionItem item in collectionItems )
		{
			nCollectionItemCount++;
			if( this.IsCollectionItemComplete( item.GetHorseNo(), false ) )
				nCollectionItemCount_Complete++;
		}
		
		if( nCollectionItemCount == nCollectionItemCount_Complete )
			return true;
		else 
			return false;
	}

	/// <summary>
	/// True when any owned card of the chapter still has a nonzero reward flag. Cards not owned are
	/// ignored.
	/// </summary>
	public bool IsChapterNew(int nChapter)
	{
		if( this.IsReceiveUserCollectionInfo() == false )
		{
			return false;
		}

		// Find All Collection Items.
		List< CollectionItem > collectionItems = Singleton<CollectionItemManager>.Inst.GetCollectionItems( nChapter, true );

		foreach( CollectionItem item in collectionItems )
		{
			HorseRace_HorseCard horseCard = Singleton<GlobalData>.Inst.m_UserCollectionInfo.vecHorseCards.Find( card => card.nHorseUniqueNo == item.GetHorseNo() );
			if(horseCard != null)
			{
				if(horseCard.nRewardFlag != 0)
				{
					return true;
				}
			}
		}
		return false;
	}

	private void OnRestoreNetwork()
	{
		Global.Inst.SceneControl.GoToScene(SCENE.LobbyScene);
	}
	#endregion

	#region Challenge Packet
	public void SetChallengePacketInfo(int nHorseNo, int nCardType, int nCarrotUseCount, int nGemUseCount)
	{
		_ChallengePacketToSend.nHorseUniqueNo = nHorseNo;
		_ChallengePacketToSend.nCardType = nCardType;
		_ChallengePacketToSend.nCarrotUseCount = nCarrotUseCount;
		_ChallengePacketToSend.nGemUseCount = nGemUseCount;
	}
	
	public Cmd_HorseRace_ChooseHorseLane_Req GetChallengePacketInfo()
	{
		return _ChallengePacketToSend;
	}
	
	public void ResetChallengePacketInfo()
	{
		_ChallengePacketToSend.nHorseUniqueNo = 0;
		_ChallengePacketToSend.nCardType = 0;
		_ChallengePacketToSend.nCarrotUseCount = 0;
		_ChallengePacketToSend.nGemUseCount = 0;
	}
	#endregion

	public void UpdateGalleryButton()
	{
		_CollectionTab.UpdateGalleryButton();
	}

	public bool HasNewHiddenCard()
	{
		// Chapters run 1..CHAPTER_NUM inclusive. A hidden card is new when the chapter's ultimate
		// card is complete and no PlayerPrefs key such as "HiddenCard_3" exists.
		for(int i =1 ;i<=(int)Collection.ETC.DEFINE.CHAPTER_NUM;++i)
		{
			// GetCollectionUltimateItem must return an item for every chapter, since it is used
			// without a null check.
			if(MonoSingleton<CollectionScene>.Inst.IsCollectionItemComplete(Singleton<Collection.CollectionItemManager>.Inst.GetCollectionUltimateItem(i).GetHorseNo(), true))
			{
				string strKey = "HiddenCard_" + i.ToString();
				if(!PlayerPrefs.HasKey(strKey))
				{
					return true;
				}
			}
		}
		
		return false;
	}

	public void GoToClubK()
	{
		// Selects the tab first, then the Club K sub-tab inside it.
		_CollectionTab.OnClubKCombiBonusTabClicked();
		_goClubK.GetComponent<ClubKAndCombiBonus>().OnClubKTabClicked();
	}

	/// <summary>
	/// Determines whether this instance is receive tutorial carrot gem.
	/// </summary>
	/// <returns><c>true</c> if this instance is receive tutorial carrot gem; otherwise, <c>false</c>.</returns>
	public bool IsReceiveTutorialCarrotGem()
	{
		// Bit test on the 64-bit tutorial flags; any set bit counts as received.
		return ( (Singleton<GlobalData>.Inst._myInfo.UserDetailInfo.llTutorialStatusFlag & (int)(ETutorial.TUTORIAL_INCEASE_CARROT_GEM)) == 0 )? false: true;
	}

	/// <summary>
	/// Marks the tutorial carrot gem.
	/// </summary>
	public void MarkTutorialCarrotGem()
	{
		// Sets the bit only in the local GlobalData copy. No request is sent here.
		Singleton<GlobalData>.Inst._myInfo.UserDetailInfo.llTutorialStatusFlag |= (int)ETutorial.TUTORIAL_INCEASE_CARROT_GEM;
	}




	/// <summary>
	/// Determines whether this instance is receive tutorial gold.
	/// </summary>
	/// <returns><c>true</c> if this instance is receive tutorial gold; otherwise, <c>false</c>.</returns>
	public bool IsReceiveTutorialGold()
	{
		return ( (Singleton<GlobalData>.Inst._myInfo.UserDetailInfo.llTutorialStatusFlag & (int)(ETutorial.TUTROAL_INCREASE_GOLD)) == 0 )? false: true;
	}
	

	/// <summary>
	/// Marks the tutorial gold.
	/// </summary>
	public void MarkTutorialGold()
	{
		Singleton<GlobalData>.Inst._myInfo.UserDetailInfo.llTutorialStatusFlag |= (int)ETutorial.TUTROAL_INCREASE_GOLD;
	}

	public void SetBookingBettingHorseNo( int nHorseNo )
	{
		_Chapter.SetBookingBettingHorseNo( nHorseNo );
	}
}
