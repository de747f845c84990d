#define CAssert

using UnityEngine;
using System;
#if !CLIENTBINARY_EXPORT
using System.Collections.Generic;
#endif
using XDR;
using RouletteGame;

public class ReceivePacketProcessing : MonoSingleton<ReceivePacketProcessing>
{
	private bool _bFirstEnterRace = true;
 
    public void Cmd_HorseRace_EnterRaceCourse_Ans(XDR.IMessage msg)
    {
        Cmd_HorseRace_EnterRaceCourse_Ans temp = (Cmd_HorseRace_EnterRaceCourse_Ans)msg;

        if (temp.nErrorCode == 0)
        {
            Global.Inst.Login(temp);

            string strMessage = "";
            bool bTrue = GlobalData.Inst.CheckLevelExp(temp.UserDetailInfo.nLevel, temp.UserDetailInfo.llExp, out strMessage);
            CAssert.Test(bTrue, "Cmd_HorseRace_EnterRaceCourse_Ans(), ", strMessage);

            GlobalData.Inst.SetMissionItemUserInfo();

            if (Global.Inst.RestoreNetworkIsOn())
            {
                Global.Inst.RestoreNetworkComplete();
            }
            else
            {
            
            }
        }
        else
        {
        }
    }
	
	public void Cmd_HorseRace_Update_WorldInfo_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_Update_WorldInfo_Ans temp = (Cmd_HorseRace_Update_WorldInfo_Ans)msg;
		
		if( Global.Inst.SceneControl.m_CurScene == SCENE.LoginScene ||
            Global.Inst.SceneControl.m_CurScene == SCENE.StoryMovieScene )
			return;

		if( temp.nErrorCode != 0 )
		{
			Global.Inst.ErrorMsgBox( temp.GetName(), temp.nErrorCode );
		}
		else
		{
			Global.Inst.ErrorMsgBox( temp.GetName(), temp.nErrorCode );
			
			GlobalData.Inst.SetWorldCount( temp.nWorld );
			if( Global.Inst.IsLogined() )
			{
				GlobalData.Inst.SetGemCount( temp.nGem );
			}
		}
	}
	
	public void Cmd_HorseRace_WorldInfo_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_WorldInfo_Ans temp = (Cmd_HorseRace_WorldInfo_Ans)msg;
		
		GlobalData.Inst.SetWorldInfo( temp.vecWorldInfo );
	}
	
	public void Cmd_HorseRace_KeepAlive_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_KeepAlive_Ans temp = (Cmd_HorseRace_KeepAlive_Ans)msg;

	}
	
	public void Cmd_HorseRace_Notice_IDPMapping_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_Notice_IDPMapping_Ans temp = (Cmd_HorseRace_Notice_IDPMapping_Ans)msg;
		GlobalCamera.Inst.HideIndicator();
		Global.UpdateDelegateEx( UPDATE_TYPE_EX.Cmd_HorseRace_Notice_IDPMapping_Ans, msg );
	}
	
	public void Cmd_HorseRace_UserDetailInfo_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_UserDetailInfo_Ans temp = (Cmd_HorseRace_UserDetailInfo_Ans)msg;
		
		if( temp.UserDetailInfo.strNickName == GlobalData.Inst.GetMyNickname() )
		{
			GlobalData.Inst._myInfo.UserDetailInfo = temp.UserDetailInfo;
			Global.Inst.UpdateDelegate( UPDATE_TYPE.MyInfo );
		}
		else
		{
			Global.Inst.OpenPopupFriendInfo(	temp.UserDetailInfo );
		}
	}
	
	public void Cmd_HorseRace_SearchUserByNick_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_SearchUserByNick_Ans temp = (Cmd_HorseRace_SearchUserByNick_Ans)msg;
		
		GlobalData.Inst.nSearchUserErrorCode = temp.nErrorCode;
		if( temp.nErrorCode != 0 )
		{
			GlobalData.Inst._searchUserInfo = null;
		}
		else
		{
			GlobalData.Inst._searchUserInfo = temp.UserInfo;
		}
	}
	
	public void Cmd_HorseRace_Enter_Race_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_Enter_Race_Ans temp = (Cmd_HorseRace_Enter_Race_Ans)msg;
		
		if( temp.nErrorCode == 0 )
		{
			if( SendPacketProcessing.Inst._bRestoreNetworkEnterRaceCourse )
			{
				SendPacketProcessing.Inst.Cmd_HorseRace_JoinChatChannel_Req();
			}

			if( Global.Inst.RaceInfo.GetCurrentMainRaceInfo() == null )
			{
				SendPacketProcessing.Inst._bRestoreNetworkEnterRaceCourse = false;
			}
			
			if( SendPacketProcessing.Inst._bRestoreNetworkEnterRaceCourse &&
			    Global.Inst.RaceInfo.GetCurrentMainRaceInfo().clRaceInfo.i64RaceSeq == temp.RaceInfo.clRaceInfo.i64RaceSeq &&
			    GlobalData.Inst._raceSyncInfo != null )
			{
				GlobalData.Inst.SetRaceInfo( temp.nCurRaceOrder, temp.RaceInfo );
				
				GlobalData.Inst._raceSyncInfo = temp.RaceSyncInfo;
                Global.Inst.RaceInfo.SetSpeed3xTime(temp.fSpeed3xStartTm, temp.fSpeed3xEndTm);

				Global.Inst._bResetMyBet = false;
				
				if( GlobalData.Inst._raceSyncInfo.nState == 2 &&
				    temp.RaceSyncInfo.nState == 2 )
				{
					if( Global.Inst.RaceInfo.IsLoading )
					{
					}
					else if( Global.Inst.RaceInfo.Paddock == null )
					{
						Global.Inst.RaceInfo.StartPaddock( true );
					}
					
					Global.Inst.UpdateDelegate( UPDATE_TYPE.NewRaceInfo );
				}
				else if( GlobalData.Inst._raceSyncInfo.nState == 2 &&
				         temp.RaceSyncInfo.nState == 3 )
				{
					float startTime = temp.RaceSyncInfo.llElapsedTm / 1000.0f;
					Global.Inst.RaceInfo.StartSimulator( startTime );
					
					Global.Inst.InitGlobalDataForRace();
					
					Global.Inst.UpdateDelegate( UPDATE_TYPE.RaceStart );
					
					if( _bFirstEnterRace )
					{
						Global.Inst.ShowRaceAlarm(true);
					}
				}
				else if( GlobalData.Inst._raceSyncInfo.nState == 3 &&
				         temp.RaceSyncInfo.nState == 3 )
				{
					float startTime = temp.RaceSyncInfo.llElapsedTm / 1000.0f;
					
					if( Global.Inst.RaceInfo.IsLoading )
					{
					}
					else if( Global.Inst.RaceInfo.RaceBorder == null )
					{
						Global.Inst.RaceInfo.StartSimulator( startTime );
						
						if( _bFirstEnterRace )
						{
							Global.Inst.ShowRaceAlarm(true);
						}
					}
					else
					{
						Global.Inst.RaceInfo.RaceBorder.SetSkipTime( startTime );
					}
					
					Global.Inst.UpdateDelegate( UPDATE_TYPE.RaceStart );
				}
				
				long llCurJackpotMoney = Global.Inst.GetJackpotMoney( GlobalData.Inst._raceSyncInfo.llJackpotMoneyAmateur,
				                                                     GlobalData.Inst._raceSyncInfo.llJackpotMoneyPro,
				                                                     GlobalData.Inst._raceSyncInfo.llJackpotMoneyMaster );
				GlobalData.Inst._llJackpotMoney = llCurJackpotMoney;
				
				GlobalData.Inst.SetChannelLevel( temp.nChannelLevel, false );
			}
			else
			{
				Global.Inst.HideAllResult();
				Global.Inst.ClearUserBetHistoryAndRatio();
				Global.Inst.InitGlobalDataForRace();
				GlobalData.Inst._listRaceFrameData.Clear();
				GlobalData.Inst._listGetFrameOrderInfo.Clear();
				GlobalData.Inst._myInfo.UserDetailInfo.bExistReserveBetting = temp.bExistReserveBetting;
				GlobalData.Inst._myInfo.UserDetailInfo.nOEConsecutiveWinCnt = temp.nOEConsecutiveWinCnt;
				GlobalData.Inst._myInfo.UserDetailInfo.nHLConsecutiveWinCnt = temp.nHLConsecutiveWinCnt;
				if (GlobalData.Inst._myInfo.llCurRaceNo != temp.RaceInfo.clRaceInfo.i64RaceSeq)
				{
					GlobalData.Inst._myInfo.llCurRaceNo = temp.RaceInfo.clRaceInfo.i64RaceSeq;
				}
				else
				{
					// 레이스 변경없이 접속한 경우 취소주의보 플래그를 false 로 변경합니다.
					Global.Inst._bResetMyBet = false;
				}
				GlobalData.Inst.SetRaceInfo( temp.nCurRaceOrder, temp.RaceInfo );
				
				GlobalData.Inst._raceSyncInfo = temp.RaceSyncInfo;
                Global.Inst.RaceInfo.SetSpeed3xTime(temp.fSpeed3xStartTm, temp.fSpeed3xEndTm);

				Global.Inst.StartRaceTrack();
				
				long llCurJackpotMoney = Global.Inst.GetJackpotMoney( GlobalData.Inst._raceSyncInfo.llJackpotMoneyAmateur,
				                                                     GlobalData.Inst._raceSyncInfo.llJackpotMoneyPro,
				                                                     GlobalData.Inst._raceSyncInfo.llJackpotMoneyMaster );
				GlobalData.Inst._llJackpotMoney = llCurJackpotMoney;
				
				if( GlobalData.Inst._raceSyncInfo.nState == 3 && 
				   _bFirstEnterRace )
				{
					Global.Inst.ShowRaceAlarm(true);
				}
			}
			GlobalData.Inst._llRemainTicketCountCurRace = temp.nRemainBetCountCurRace;
			
			GlobalData.Inst._nBettingCount = temp.nBettingCount;
			GlobalData.Inst.ClearMyBet();
			GlobalData.Inst.SetMyBetList( temp.vecUserBettingInfo );
			
			SendPacketProcessing.Inst._bRestoreNetworkEnterRaceCourse = false;
		}
		else
		{
			Debug.LogError("ERROR (ReceivePacketProcessing): " + temp.GetName());
			
			if( SendPacketProcessing.Inst._bRestoreNetworkEnterRaceCourse )
			{
				SendPacketProcessing.Inst._bRestoreNetworkEnterRaceCourse = false;
				Global.Inst.SceneControl.GoToScene( SCENE.LobbyScene );
			}
		}
		
		_bFirstEnterRace = false;
	}
	
	public void Cmd_HorseRace_RaceFrameInfo_Sig( XDR.IMessage msg )
	{
		if( Global.Inst.IsTutorial() )
		{
			return;
		}
		
		GlobalData.Inst.SetListRaceFrameData( ((Cmd_HorseRace_RaceFrameInfo_Sig)msg).llRaceNo, 
		                                     ((Cmd_HorseRace_RaceFrameInfo_Sig)msg).vecRaceFrameData,
		                                     ((Cmd_HorseRace_RaceFrameInfo_Sig)msg).nRaceFrameDataCount,
		                                     ((Cmd_HorseRace_RaceFrameInfo_Sig)msg).nFrameOrder );
	}
	
	public void Cmd_HorseRace_Leave_Race_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_Leave_Race_Ans temp = (Cmd_HorseRace_Leave_Race_Ans)msg;
		
		if( temp.nErrorCode != 0 )
		{
			Global.Inst.ErrorMsgBox( temp.GetName(), temp.nErrorCode );
		}
	}
	
	public void Cmd_HorseRace_RaceInfo_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_RaceInfo_Ans temp = (Cmd_HorseRace_RaceInfo_Ans)msg;
		
		GlobalData.Inst.SetRaceInfo( temp.nCurMainRaceOrder, temp.RaceInfo );
	}
	
	public void Cmd_HorseRace_NextRaceInfo_Sig( XDR.IMessage msg )
	{
		Cmd_HorseRace_NextRaceInfo_Sig temp = (Cmd_HorseRace_NextRaceInfo_Sig)msg;
		
		Global.Inst.InitGlobalDataForRace();
		Global.Inst._bResetMyBet = true;

		GlobalData.Inst.SetGCoin( temp.llMoney );
		GlobalData.Inst.SetRaceInfo( temp.nNextMainRaceOrder, temp.RaceInfo, true );
	}
	
	public void Cmd_HorseRace_RaceSyncInfo_Sig( XDR.IMessage msg )
	{
		Cmd_HorseRace_RaceSyncInfo_Sig temp = (Cmd_HorseRace_RaceSyncInfo_Sig)msg;
		
		if( Global.Inst.RaceInfo.GetCurrentMainRaceInfo().clRaceInfo.i64RaceSeq != temp.RaceSyncInfo.llRaceNo )
		{
			return;
		}
		
		GlobalData.Inst._raceSyncInfo = temp.RaceSyncInfo;
		
		long llCurJackpotMoney = Global.Inst.GetJackpotMoney( GlobalData.Inst._raceSyncInfo.llJackpotMoneyAmateur,
		                                                     GlobalData.Inst._raceSyncInfo.llJackpotMoneyPro,
		                                                     GlobalData.Inst._raceSyncInfo.llJackpotMoneyMaster );
		GlobalData.Inst._llJackpotMoney = llCurJackpotMoney;
		
		if( temp.RaceSyncInfo.nState == 2 )
		{
			Global.Inst._llBettingRemainTime = temp.RaceSyncInfo.llTotalTm - temp.RaceSyncInfo.llElapsedTm;
		}
		else if( temp.RaceSyncInfo.nState == 3 )
		{
			if( Global.Inst.RaceInfo.RaceBorder != null )
			{
				Global.Inst.RaceInfo.RaceBorder.SetSkipTime( temp.RaceSyncInfo.llElapsedTm / 1000.0f );
			}
		}
	}
	
	public void Cmd_HorseRace_Race_TimeAlarm_Sig( XDR.IMessage msg )
	{
		Cmd_HorseRace_Race_TimeAlarm_Sig temp = (Cmd_HorseRace_Race_TimeAlarm_Sig)msg;

		GlobalData.Inst._nAlarmType = temp.nAlarmType;
	}
	
	public void Cmd_HorseRace_RaceStart_Sig( XDR.IMessage msg )
	{
		Cmd_HorseRace_RaceStart_Sig temp = (Cmd_HorseRace_RaceStart_Sig)msg;
		
		GlobalData.Inst._raceStartSig = temp;
		Global.Inst._llBettingRemainTime = -1;
		Global.Inst.ShowBettingInfo( false );
		Global.Inst.ShowRaceInfo( false );
	}
	
	public void Cmd_HorseRace_RaceResult_Sig( XDR.IMessage msg )
	{
		Cmd_HorseRace_RaceResult_Sig temp = (Cmd_HorseRace_RaceResult_Sig)msg;
		
		GlobalData.Inst._raceResult = temp;
	}
	
	public void Cmd_HorseRace_UserRankingInfo_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_UserRankingInfo_Ans temp = (Cmd_HorseRace_UserRankingInfo_Ans)msg;
	}

	public void Cmd_HorseRace_FreeCharge_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_FreeCharge_Ans temp = (Cmd_HorseRace_FreeCharge_Ans)msg;
		
		if( temp.nErrorCode != 0 )
		{
			Global.Inst.ErrorMsgBox( temp.GetName(), temp.nErrorCode );
		}
		 
	}
	
	public void Cmd_HorseRace_Exchange_HorseTicket_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_Exchange_HorseTicket_Ans temp = (Cmd_HorseRace_Exchange_HorseTicket_Ans)msg;
		
		if( temp.nErrorCode != 0 )
		{
			Global.Inst.ErrorMsgBox( temp.GetName(), temp.nErrorCode );
		}
		else
		{
			GlobalData.Inst.SetGCoin( temp.llTotalMoney );
			GlobalData.Inst.SetHorseTicket( temp.llHorseTicket );
		}
	}
	
	public void Cmd_HorseRace_JackpotInfo_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_JackpotInfo_Ans temp = (Cmd_HorseRace_JackpotInfo_Ans)msg;
		
		GlobalData.Inst._listJackpotInfo = temp.vecJackpotInfo;
		GlobalData.Inst._listJackpotUserInfo = temp.vecJackpotUserInfo;
		GlobalData.Inst._bReceiveJackpotInfo = true;
	}
	
	public void Cmd_HorseRace_User_JackpotPrizeInfo_Sig( XDR.IMessage msg )
	{
		Cmd_HorseRace_User_JackpotPrizeInfo_Sig temp = (Cmd_HorseRace_User_JackpotPrizeInfo_Sig)msg;
		
		GlobalData.Inst._jackpotPrizeInfo = temp;
	}
	
	public void Cmd_HorseRace_Betting_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_Betting_Ans temp = (Cmd_HorseRace_Betting_Ans)msg;
		
		if( temp.clHeader.nErrorCode == 0 )
		{
			GlobalData.Inst._bettingInfo = temp;
		}
		else
		{
			Global.Inst.ErrorMsgBox( temp.GetName(), temp.clHeader.nErrorCode );
		}
	}
	
	public void Cmd_HorseRace_BettingResult_Sig( XDR.IMessage msg )
	{
		Cmd_HorseRace_BettingResult_Sig temp = (Cmd_HorseRace_BettingResult_Sig)msg;
		
		GlobalData.Inst._bettingResult = temp;
		GlobalData.Inst._bReceiveBettingResult = true;
	}
	
	public void Cmd_HorseRace_BettingStart_Sig( XDR.IMessage msg )
	{
		Cmd_HorseRace_BettingStart_Sig temp = (Cmd_HorseRace_BettingStart_Sig)msg;
	}
	
	public void Cmd_HorseRace_BettingEnd_Sig( XDR.IMessage msg )
	{
		Cmd_HorseRace_BettingEnd_Sig temp = (Cmd_HorseRace_BettingEnd_Sig)msg;
		
		GlobalData.Inst._bettingEnd = temp;
	}
	
	public void Cmd_HorseRace_RefundBettingHorseTicket_Sig( XDR.IMessage msg )
	{
		Cmd_HorseRace_RefundBettingHorseTicket_Sig temp = (Cmd_HorseRace_RefundBettingHorseTicket_Sig)msg;
		//사용하지 않음
	}
	
	public void Cmd_HorseRace_User_VoidBettingTypeRefund_Sig( XDR.IMessage msg )
	{
		Cmd_HorseRace_User_VoidBettingTypeRefund_Sig temp = (Cmd_HorseRace_User_VoidBettingTypeRefund_Sig)msg;
		
		GlobalData.Inst._voidBettingTypeRefund = temp;
	}
	
	public void Cmd_HorseRace_JoinChatChannel_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_JoinChatChannel_Ans temp = (Cmd_HorseRace_JoinChatChannel_Ans)msg;
		
		if( temp.nErrorCode != 0 )
		{
			Global.Inst.ErrorMsgBox( temp.GetName(), temp.nErrorCode );
		}
		else
		{
			GlobalData.Inst._nChatChannelCategory = temp.nChatChannelCategory;
			GlobalData.Inst._nCurChatChannelNo = temp.nChatChannelNo;
			GlobalData.Inst._listChatUser = temp.vecUserList;
			
			Global.Inst.UpdateDelegate( UPDATE_TYPE.ChangeChatChannel );
		}
	}
	
	public void Cmd_HorseRace_JoinChatChannel_Sig( XDR.IMessage msg )
	{
		Cmd_HorseRace_JoinChatChannel_Sig temp = (Cmd_HorseRace_JoinChatChannel_Sig)msg;
	}
	
	public void Cmd_HorseRace_DisconnectChatChannel_Sig( XDR.IMessage msg )
	{
		Cmd_HorseRace_DisconnectChatChannel_Sig temp = (Cmd_HorseRace_DisconnectChatChannel_Sig)msg;
	}
	
	public void Cmd_HorseRace_ReconnectChatChannel_Sig( XDR.IMessage msg )
	{
		Cmd_HorseRace_ReconnectChatChannel_Sig temp = (Cmd_HorseRace_ReconnectChatChannel_Sig)msg;
		
		SendPacketProcessing.Inst.Cmd_HorseRace_JoinChatChannel_Req( );
	}
	
	public void Cmd_HorseRace_LeaveChatChannel_Sig( XDR.IMessage msg )
	{
		Cmd_HorseRace_LeaveChatChannel_Sig temp = (Cmd_HorseRace_LeaveChatChannel_Sig)msg;
	}

	
	public void Cmd_HorseRace_ChangeChatChannel_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_ChangeChatChannel_Ans temp = (Cmd_HorseRace_ChangeChatChannel_Ans)msg;
		
		if( temp.nErrorCode != 0 )
		{
			Global.Inst.ShowChangeChatChannel();
		}
		else
		{
			GlobalData.Inst._nChatChannelCategory = temp.nChatChannelCategory;
			GlobalData.Inst._nCurChatChannelNo = temp.nChatChannelNo;
			
			Global.Inst.ShowChangeChatChannel();
			
			Global.Inst.UpdateDelegate( UPDATE_TYPE.ChangeChatChannel );
		}
	}

	public void Cmd_HorseRace_Chat_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_Chat_Ans temp = (Cmd_HorseRace_Chat_Ans)msg;
		
		if( temp.nErrorCode != 0 )
		{
			Global.Inst.ErrorMsgBox( temp.GetName(), temp.nErrorCode );
		}
	}
	
	public void Cmd_HorseRace_Chat_Sig( XDR.IMessage msg )
	{
		Cmd_HorseRace_Chat_Sig temp = (Cmd_HorseRace_Chat_Sig)msg;
		
		for( int i = 0; i < temp.vecChatMsgInfo.Count; i++ )
		{
			GlobalData.Inst.SetChatMsgInfo( temp.vecChatMsgInfo[i], true );
			
			if( temp.vecChatMsgInfo[i].nChatType == 2 )
			{
				int nWaitSeq = GlobalData.Inst._nWaitSeq;
				
				if( temp.vecChatMsgInfo[i].strNickName == GlobalData.Inst.GetMyNickname() )
				{
					// 응원글 차례 대기 메시지를 수신한 경우에는 nWaitSeq 값을 1 낮게 보여줍니다.
					// 서버에서는 보내주지 않아서 클라이언트에서 처리하고 있습니다.
					nWaitSeq = GlobalData.Inst._nWaitSeq - 1;
					
					if( nWaitSeq < 0 )
					{
						nWaitSeq = 0;
					}
				}
				
				GlobalData.Inst.SetAnnounceInfo( GlobalData.Inst._myInfo.UserDetailInfo.nAnnouncementTicket, nWaitSeq );
			}
		}
	}
	
	public void Cmd_HorseRace_ChatChannelList_Ans( XDR.IMessage msg)
	{
		Cmd_HorseRace_ChatChannelList_Ans temp = (Cmd_HorseRace_ChatChannelList_Ans)msg;
		
		GlobalData.Inst._listChatChannelCategoryInfo = temp.vecChatChannelCategoryList;
		Global.Inst.UpdateDelegate( UPDATE_TYPE.ChangeChannelLevel );
	}
	
	public void Cmd_HorseRace_Whisper_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_Whisper_Ans temp = (Cmd_HorseRace_Whisper_Ans)msg;
		
		if( temp.nErrorCode != 0 )
		{
			Global.Inst.ErrorMsgBox( temp.GetName(), temp.nErrorCode );
		}
	}
	
	public void Cmd_HorseRace_Announcement_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_Announcement_Ans temp = (Cmd_HorseRace_Announcement_Ans)msg;
		
		if( temp.nErrorCode != 0 )
		{
			Global.Inst.ErrorMsgBox( temp.GetName(), temp.nErrorCode );
		}
		else
		{
			GlobalData.Inst.SetAnnounceInfo( temp.nAnnouncementTicketCount, temp.nWaitMsgCount );
		}
		
	}

	public void Cmd_HorseRace_Buy_AnnouncementTicket_Ans( XDR.IMessage msg )
	{		
		Cmd_HorseRace_Buy_AnnouncementTicket_Ans temp = (Cmd_HorseRace_Buy_AnnouncementTicket_Ans)msg;
		
		if( temp.nErrorCode != 0 )
		{
			Global.Inst.ErrorMsgBox( temp.GetName(), temp.nErrorCode );
		}
		else
		{
			GlobalData.Inst.SetAnnounceInfo( temp.nAnnouncementTicketCount, GlobalData.Inst._nWaitSeq );
			GlobalData.Inst.SetGemCount( temp.nGemCount );
		}
	}

	
	public void Cmd_HorseRace_PrivateChat_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_PrivateChat_Ans temp = (Cmd_HorseRace_PrivateChat_Ans)msg;
		
		if( temp.nErrorCode != 0 )
		{
			Global.Inst.ErrorMsgBox( temp.GetName(), temp.nErrorCode );
		}
	}
	
	public void Cmd_HorseRace_PrivateChat_Confirm_Sig( XDR.IMessage msg )
	{
		Cmd_HorseRace_PrivateChat_Confirm_Sig temp = (Cmd_HorseRace_PrivateChat_Confirm_Sig)msg;
// 		// 특별히 처리할 부분은 없음
	}
	
	public void Cmd_HorseRace_PrivateChat_Confirm_Result_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_PrivateChat_Confirm_Result_Ans temp = (Cmd_HorseRace_PrivateChat_Confirm_Result_Ans)msg;
		
		if( temp.nErrorCode != 0 )
		{
			Global.Inst.ErrorMsgBox( temp.GetName(), temp.nErrorCode );
		}
	}
	
	public void Cmd_HorseRace_PrivateChat_Confirm_Result_Sig( XDR.IMessage msg )
	{
		Cmd_HorseRace_PrivateChat_Confirm_Result_Sig temp = (Cmd_HorseRace_PrivateChat_Confirm_Result_Sig)msg;
		
		if( temp.nErrorCode != 0 )
		{
			Global.Inst.ErrorMsgBox( temp.GetName(), temp.nErrorCode );
		}
	}
	
	public void Cmd_HorseRace_PrivateChat_Msg_Sig( XDR.IMessage msg )
	{
		Cmd_HorseRace_PrivateChat_Msg_Sig temp = (Cmd_HorseRace_PrivateChat_Msg_Sig)msg;
// 		// 사용하지 않음
	}
	
	public void Cmd_HorseRace_PrivateChat_Leave_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_PrivateChat_Leave_Ans temp = (Cmd_HorseRace_PrivateChat_Leave_Ans)msg;
		
		if( temp.nErrorCode != 0 )
		{
			Global.Inst.ErrorMsgBox( temp.GetName(), temp.nErrorCode );
		}
	}
	
	public void Cmd_HorseRace_PrivateChat_Leave_Sig( XDR.IMessage msg )
	{
		Cmd_HorseRace_PrivateChat_Leave_Sig temp = (Cmd_HorseRace_PrivateChat_Leave_Sig)msg;
// 		// 사용하지 않음
	}
	
	public void Cmd_HorseRace_MemoList_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_MemoList_Ans temp = (Cmd_HorseRace_MemoList_Ans)msg;
		
		GlobalData.Inst._bReceiveMemoList = true;
		GlobalData.Inst._vecRecvMemoList = temp.vecRecvMemoList;
		GlobalData.Inst._vecSendMemoList = temp.vecSendMemoList;
		GlobalData.Inst._vecBlockMemoUserNoList = temp.vecBlockMemoUserNoList;

		GlobalData.Inst.CheckMemoNew();
	}
	
	public void Cmd_HorseRace_NewMemo_Sig( XDR.IMessage msg )
	{
		Cmd_HorseRace_NewMemo_Sig temp = (Cmd_HorseRace_NewMemo_Sig)msg;
		
		if ( GlobalData.Inst.IsReceiveMemoList() == false )
		{
			return;
		}
		
		GlobalData.Inst._vecRecvMemoList.Add( temp.MemoInfo );
		GlobalData.Inst._vecRecvMemoListValue.Sort( delegate( HorseRace_MemoInfo a, HorseRace_MemoInfo b ){ return b.llMemoNo.CompareTo(a.llMemoNo); } );
		
		LuckyDrawBoard luckyDrawBoardTemp = FindObjectOfType<LuckyDrawBoard>();
		bool isVisibleAttendInd = true;
		if(luckyDrawBoardTemp != null && luckyDrawBoardTemp.IsDrawing() == true)
			isVisibleAttendInd = false;
		
		GlobalData.Inst._bNewMemo = true;
		if(isVisibleAttendInd == true)
			Global.Inst.UpdateDelegate( UPDATE_TYPE.NewMemo );
	}
	
	public void Cmd_HorseRace_Read_Memo_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_Read_Memo_Ans temp = (Cmd_HorseRace_Read_Memo_Ans)msg;
	}
	
	public void Cmd_HorseRace_Write_Memo_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_Write_Memo_Ans temp = (Cmd_HorseRace_Write_Memo_Ans)msg;
		
		if( temp.nErrorCode != 0 )
		{
			Global.Inst.ErrorMsgBox( temp.GetName(), temp.nErrorCode );
		}
		else
		{
			Global.Inst.ErrorMsgBox( temp.GetName(), temp.nErrorCode );
		}
	}

	public void Cmd_HorseRace_Memo_GetItem_Ans( XDR.IMessage msg )
	{
		GlobalCamera.Inst.HideIndicator();
		Cmd_HorseRace_Memo_GetItem_Ans temp = (Cmd_HorseRace_Memo_GetItem_Ans)msg;

		if (Global.Inst.IsMailAniReceiveAllGift())
		{
			Global.Inst.ShowMailAniReceiveAllGift(false);
			if (temp.nErrorCode != 0)
			{
				Global.Inst.ErrorMsgBox(temp.GetName(), temp.nErrorCode);
			}
			else
			{
				if(temp.vecUpdatedAssetList.Count == 0)
					return;
			}
		}
		else
		{
			if (temp.nErrorCode != 0)
			{
				Global.Inst.ErrorMsgBox(temp.GetName(), temp.nErrorCode);
				return;
			}
			else
			{
				if (temp.vecUpdatedAssetList.Count == 0)
					return;
				Global.Inst.ShowMailAniReceiveGift(true, temp.vecUpdatedAssetList[0].nAssetType, temp.vecUpdatedAssetList[0].llAdditionalAssetValue);
			}
		}


		for ( int i = 0; i < temp.vecUpdatedAssetList.Count; i++ )
		{
			if( temp.vecUpdatedAssetList[i].nAssetType == (int)GOODS_TYPE.TYPE_CARROT ) // Carrot
			{
				GlobalData.Inst.SetCarrotCount( (int)temp.vecUpdatedAssetList[i].llAssetValue );
			}
			else if ( temp.vecUpdatedAssetList[i].nAssetType == (int)GOODS_TYPE.TYPE_GEM )	// GEM
			{
				GlobalData.Inst.SetGemCount( (int)temp.vecUpdatedAssetList[i].llAssetValue );
			}
			else if ( temp.vecUpdatedAssetList[i].nAssetType == (int)GOODS_TYPE.TYPE_G )	// G
			{
				GlobalData.Inst.SetGCoin( temp.vecUpdatedAssetList[i].llAssetValue );
			}
			else if ( temp.vecUpdatedAssetList[i].nAssetType == (int)GOODS_TYPE.TYPE_TICKET )	// 말권
			{
				GlobalData.Inst.SetHorseTicket( temp.vecUpdatedAssetList[i].llAssetValue );
			}
			else if ( temp.vecUpdatedAssetList[i].nAssetType >= (int)GOODS_TYPE.TYPE_MELON_SEED &&
			          temp.vecUpdatedAssetList[i].nAssetType <= (int)GOODS_TYPE.TYPE_CHERRY_SEED ) // Farm Seed
			{
				FarmGlobalData.Inst.SetSeedCount( temp.vecUpdatedAssetList[i].nAssetType - (int)GOODS_TYPE.TYPE_MELON_SEED , (int)temp.vecUpdatedAssetList[i].llAssetValue );
			}
		}

		List<long> vecDeleteMemoNo = new List<long>();	// 우편 삭제
		for ( int i = 0; i < temp.vecMemoNoList.Count; i++ )
		{
			vecDeleteMemoNo.Add( temp.vecMemoNoList[i] );
		}
		GlobalData.Inst.DeleteMemo(vecDeleteMemoNo);
	}

	public void Cmd_HorseRace_DeliveryItem_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_DeliveryItem_Ans temp = (Cmd_HorseRace_DeliveryItem_Ans)msg;
		
		if( temp.nErrorCode != 0 )
		{
			Global.Inst.ErrorMsgBox( temp.GetName(), temp.nErrorCode );
		}
	}
	
	public void Cmd_HorseRace_Complaint_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_Complaint_Ans temp = (Cmd_HorseRace_Complaint_Ans)msg;
// 		// 사용하지 않음
	}
	
	public void Cmd_HorseRace_FriendList_Ans( XDR.IMessage msg )
	{
		GlobalCamera.Inst.HideIndicator();
	
		Cmd_HorseRace_FriendList_Ans temp = (Cmd_HorseRace_FriendList_Ans)msg;
		
		Global.Inst._llCurServerTime = temp.llCurServerTime;
		Global.Inst._llCurClientTime = Global.GetCurrentUnixTimestampSeconds();
		
		// 1: 수락대기리스트, 2 : 제한시간있는 친구리스트
		
		if( temp.nListType == 1 )
		{
			//맨 처음에만 혹은 내가 친구승인할 때
			GlobalData.Inst._vecAcceptFriendList = temp.vecFriendList;
			
			// 아직 검토중인 친구신청이 남아 있는 경우에 new 표시 창을 업데이트합니다.
			if (temp.vecFriendList.Count > 0)
			{
				GlobalData.Inst._bNewAcceptFriend = true;
				GlobalData.Inst._bNewAcceptFriendList = true;
				Global.Inst.UpdateDelegate( UPDATE_TYPE.NewAcceptFriend );
			}
			else
			{
				GlobalData.Inst._bNewAcceptFriend = false;
				GlobalData.Inst._bNewAcceptFriendList = false;
				Global.Inst.UpdateDelegate( UPDATE_TYPE.NewAcceptFriend );
			}
		}
		else if( temp.nListType == 2 )
		{
			GlobalData.Inst._vecFriendList = temp.vecFriendList;
		}
	}

	public void Cmd_HorseRace_Add_Friend_Ans( XDR.IMessage msg )
	{
		//실패시는 어찌됐든 받아본다
		Cmd_HorseRace_Add_Friend_Ans temp = (Cmd_HorseRace_Add_Friend_Ans)msg;
		
		if (temp.nErrorCode != 0)
		{
			Global.Inst.ErrorMsgBox( temp.GetName(), temp.nErrorCode );
		}
		else
		{
			// 추천친구명단에서 바로 들어가도록 해줌
			if (SendPacketProcessing.Inst._addFriendInfo != null)
			{
				GlobalData.Inst._vecReqFriendList.Add(SendPacketProcessing.Inst._addFriendInfo);
				Global.Inst.UpdateDelegate( UPDATE_TYPE.RecommendAddFriendList );
			}
			Global.Inst.ErrorMsgBox( temp.GetName(), temp.nErrorCode );
		}
	}
	
	public void Cmd_HorseRace_Add_Friend_Confirm_Sig( XDR.IMessage msg )
	{
		Cmd_HorseRace_Add_Friend_Confirm_Sig temp = (Cmd_HorseRace_Add_Friend_Confirm_Sig)msg;
		GlobalData.Inst._bNewAcceptFriend = true;
		GlobalData.Inst._bNewAcceptFriendList = true;
		Global.Inst.UpdateDelegate( UPDATE_TYPE.NewAcceptFriend );
	}
	
	public void Cmd_HorseRace_Add_Friend_Result_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_Add_Friend_Result_Ans temp = (Cmd_HorseRace_Add_Friend_Result_Ans)msg;
		
		//실패시는 어찌됐든 받아본다
		if (temp.nErrorCode != 0)
		{
			string tempKey = String.Format("Cmd_HorseRace_Add_Friend_Result_Ans_Err_{0}_{1}", temp.nResult, temp.nErrorCode);
			Global.Inst.ErrorMsgBox(Global.Inst.GetLocalizationErrorValue(tempKey));
		}
		else
		{
			string tempKey = String.Format("Cmd_HorseRace_Add_Friend_Result_Ans_Err_{0}_{1}", temp.nResult, temp.nErrorCode);
			Global.Inst.ErrorMsgBox(Global.Inst.GetLocalizationErrorValue(tempKey));
			
			
			SendPacketProcessing.Inst.Cmd_HorseRace_FriendList_Req( 2, 1 );
			SendPacketProcessing.Inst.Cmd_HorseRace_FriendList_Req( 1, 1 );
		}
	}
	
	public void Cmd_HorseRace_Add_Friend_Result_Sig( XDR.IMessage msg )
	{
		Cmd_HorseRace_Add_Friend_Result_Sig temp = (Cmd_HorseRace_Add_Friend_Result_Sig)msg;

		if (temp.nResult == 0)
		{
			// Fail
		}
		else if (temp.nResult == 1)
		{
			// Success
			GlobalData.Inst._vecFriendList.Add(temp.FriendInfo);
			GlobalData.Inst.SetFriendList(GlobalData.Inst._vecFriendList);
		}
	}

	public void Cmd_HorseRace_Block_Friend_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_Block_Friend_Ans temp = (Cmd_HorseRace_Block_Friend_Ans)msg;
		
		if( temp.nErrorCode != 0 )
		{
			Global.Inst.ErrorMsgBox( temp.GetName(), temp.nErrorCode );
		}
		else
		{
			Global.Inst.ErrorMsgBox( temp.GetName(), temp.nErrorCode );
		}
	}
	
	public void Cmd_HorseRace_Unblock_Friend_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_Unblock_Friend_Ans temp = (Cmd_HorseRace_Unblock_Friend_Ans)msg;
		if( temp.nErrorCode != 0 )
		{
			Global.Inst.ErrorMsgBox( temp.GetName(), temp.nErrorCode );
		}
	}
	
	public void Cmd_HorseRace_Delete_Friend_Ans( XDR.IMessage msg )
	{
		//실패시는 어찌됐든 받아본다
		Cmd_HorseRace_Delete_Friend_Ans temp = (Cmd_HorseRace_Delete_Friend_Ans)msg;
		
		if( temp.nErrorCode != 0 )
		{
			Global.Inst.ErrorMsgBox( temp.GetName(), temp.nErrorCode );
		}
		else
		{
			Global.Inst.ErrorMsgBox( temp.GetName(), temp.nErrorCode );
			Global.Inst.DeleteFriend( temp.FriendInfo );
			Global.Inst.UpdateDelegate( UPDATE_TYPE.DeleteFriendList );
		}

	}
	public void Cmd_HorseRace_Recommend_FriendList_Ans( XDR.IMessage msg )
	{
		GlobalCamera.Inst.HideIndicator();
	
		Cmd_HorseRace_Recommend_FriendList_Ans temp = (Cmd_HorseRace_Recommend_FriendList_Ans)msg;
		
		if( temp.nErrorCode != 0 )
		{
			Global.Inst.ErrorMsgBox( temp.GetName(), temp.nErrorCode );
		}
		else
		{
			GlobalData.Inst._vecRecommendFriendList = temp.vecFriendInfo;
		}	
	}

	public void Cmd_HorseRace_Send_Carrot_Ans( XDR.IMessage msg )
	{
		GlobalCamera.Inst.HideIndicator();
	
		Cmd_HorseRace_Send_Carrot_Ans temp = (Cmd_HorseRace_Send_Carrot_Ans)msg;
		if( temp.nErrorCode == 0 )
		{
			for (int i = 0; i < GlobalData.Inst._vecOnlineFriendList.Count; i++)
			{
				if (GlobalData.Inst._vecOnlineFriendList[i].llUserNo == temp.llTargetUserNo)
				{
					GlobalData.Inst._vecOnlineFriendList[i].llRecvCarrotDate = temp.llRecvCarrotDate;
					GlobalData.Inst._vecOnlineFriendList[i].llSendCarrotDate = temp.llSendCarrotDate;
					GlobalData.Inst._vecOnlineFriendList[i].llTakeCarrotDate = temp.llTakeCarrotDate;
					break;
				}
			}
			for (int i = 0; i < GlobalData.Inst._vecOfflineFriendList.Count; i++)
			{
				if (GlobalData.Inst._vecOfflineFriendList[i].llUserNo == temp.llTargetUserNo)
				{
					GlobalData.Inst._vecOfflineFriendList[i].llRecvCarrotDate = temp.llRecvCarrotDate;
					GlobalData.Inst._vecOfflineFriendList[i].llSendCarrotDate = temp.llSendCarrotDate;
					GlobalData.Inst._vecOfflineFriendList[i].llTakeCarrotDate = temp.llTakeCarrotDate;
					break;
				}
			}
			Global.Inst.UpdateDelegate( UPDATE_TYPE.RefreshFriendList );
		}
		else if (temp.nErrorCode == 1)
		{
			// Err_Carrot_Isnt_Enough
			Global.Inst.ErrorMsgBox( temp.GetName(), temp.nErrorCode );
		}
	}

	public void Cmd_HorseRace_Recv_Carrot_Ans( XDR.IMessage msg )
	{
		GlobalCamera.Inst.HideIndicator();
	
		Cmd_HorseRace_Recv_Carrot_Ans temp = (Cmd_HorseRace_Recv_Carrot_Ans)msg;
		if( temp.nErrorCode == 0 || temp.nErrorCode == 2 )
		{
			for (int i = 0; i < GlobalData.Inst._vecOnlineFriendList.Count; i++)
			{
				if (GlobalData.Inst._vecOnlineFriendList[i].llUserNo == temp.llSendUserNo)
				{
					GlobalData.Inst._vecOnlineFriendList[i].llRecvCarrotDate = temp.llRecvCarrotDate;
					GlobalData.Inst._vecOnlineFriendList[i].llSendCarrotDate = temp.llSendCarrotDate;
					GlobalData.Inst._vecOnlineFriendList[i].llTakeCarrotDate = temp.llTakeCarrotDate;
					break;
				}
			}
			for (int i = 0; i < GlobalData.Inst._vecOfflineFriendList.Count; i++)
			{
				if (GlobalData.Inst._vecOfflineFriendList[i].llUserNo == temp.llSendUserNo)
				{
					GlobalData.Inst._vecOfflineFriendList[i].llRecvCarrotDate = temp.llRecvCarrotDate;
					GlobalData.Inst._vecOfflineFriendList[i].llSendCarrotDate = temp.llSendCarrotDate;
					GlobalData.Inst._vecOfflineFriendList[i].llTakeCarrotDate = temp.llTakeCarrotDate;
					break;
				}
			}
			Global.Inst.UpdateDelegate( UPDATE_TYPE.RefreshFriendList );
			GlobalData.Inst.SetCarrotCount(temp.nCarrotCount);
			
            if (temp.nErrorCode == 2)
            {
				// 당근이 꽉차있습니다
				// 받은 후에 이 메시지를 띄워 줘야하기 때문에 v.14 이후에는 이곳에 이 함수 처리한다.
				Global.Inst.ErrorMsgBox( temp.GetName(), temp.nErrorCode );
            }
		}
		else
		{
			Global.Inst.ErrorMsgBox( temp.GetName(), temp.nErrorCode );
		}
	}

	public void Cmd_HorseRace_Arrive_Carrot_Sig( XDR.IMessage msg )
	{
// 		사용하지 않음
		Cmd_HorseRace_Arrive_Carrot_Sig temp = (Cmd_HorseRace_Arrive_Carrot_Sig)msg;
	}

	public void Cmd_HorseRace_Search_Friend_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_Search_Friend_Ans temp = (Cmd_HorseRace_Search_Friend_Ans)msg;
		CLogWrapper._DebugPrint( temp.FriendInfo );
		if( temp.nErrorCode != 0 )
		{
			Global.Inst.ErrorMsgBox( temp.GetName(), temp.nErrorCode );
		}
		else
		{
			GlobalData.Inst._searchFriendInfo = temp.FriendInfo;
		}
	}

	public void Cmd_HorseRace_Enter_Tutorial1_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_Enter_Tutorial1_Ans temp = (Cmd_HorseRace_Enter_Tutorial1_Ans)msg;

		if (temp.nErrorCode != 0)
		{
			Global.Inst.ErrorMsgBox( temp.GetName(), temp.nErrorCode );
		}
		else
		{
			GlobalData.Inst._tutorial1Ans = temp;
		    
			if( Global.Inst.SceneControl.m_CurScene != SCENE.LobbyScene )
			{
				Global.Inst.SceneControl.GoToScene( SCENE.LobbyScene );
			}
			else
			{
				if((null != PopupEvent.InviteFriend) && PopupEvent.InviteFriend.IsShow(1))
				{
					PopupEvent.InviteFriend.Destroy();
				}
				if((null != PopupEvent.TimeOnline) && PopupEvent.TimeOnline.IsShow(2))
				{
					PopupEvent.TimeOnline.Destroy();
				}
				if (ImageURLEventPopup.Inst != null)
				{
					ImageURLEventPopup.Destroy();
				}

				if (PopupAttendEventCtrl.Inst != null)
				{
					PopupAttendEventCtrl.Destroy();
				}
				
				LobbyScene scene = FindObjectOfType<LobbyScene>();
				
				if (scene != null)
				{
					scene.SetRookieMissionIndicator();
				}
			}
		}
	}

	public void Cmd_HorseRace_Reward_Tutorial_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_Reward_Tutorial_Ans temp = (Cmd_HorseRace_Reward_Tutorial_Ans)msg;
		
		if (temp.nTutorialType == 1)
		{
			if (temp.nErrorCode == 0)
			{
				// 튜토리얼을 완료한 경우는 경주 중 튜토리얼이 완료됨
				Global.Inst.CompleteTutoal();
				Global.Inst.ShowTutorialCompleteReward();
			}
			else
			{
				// 오류 발생시.
				Global.Inst.UpdateDelegate(UPDATE_TYPE.TutorialNextStep);
			}
		}
		else
		{
			if (temp.nErrorCode == 0)
			{
				Global.Inst.ShowTutorialCompleteReward();
			}
		}
	}

	public void Cmd_HorseRace_Leave_Tutorial1_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_Leave_Tutorial1_Ans temp = (Cmd_HorseRace_Leave_Tutorial1_Ans)msg;
		if( temp.nErrorCode != 0 )
		{
			Global.Inst.ErrorMsgBox( temp.GetName(), temp.nErrorCode );
		}
	}

	public void Cmd_HorseRace_Update_MoneyInfo_Sig( XDR.IMessage msg )
	{
		Cmd_HorseRace_Update_MoneyInfo_Sig temp = (Cmd_HorseRace_Update_MoneyInfo_Sig)msg;
		
		GlobalData.Inst.SetGCoin( temp.llTotalMoney );
		GlobalData.Inst.SetHorseTicket( temp.llTotalHorseTicket );
	}

	public void Cmd_HorseRace_Notice_Sig( XDR.IMessage msg )
	{
// 		// 사용하지 않음
		Cmd_HorseRace_Notice_Sig temp = (Cmd_HorseRace_Notice_Sig)msg;
	}
	
	public void Cmd_HorseRace_ChatChannel_Notice_Sig( XDR.IMessage msg )
	{
// 		// 사용하지 않음
		Cmd_HorseRace_ChatChannel_Notice_Sig temp = (Cmd_HorseRace_ChatChannel_Notice_Sig)msg;
	}
	
	public void Cmd_HorseRace_Admin_ChatPunish_UserInfo_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_Admin_ChatPunish_UserInfo_Ans temp = (Cmd_HorseRace_Admin_ChatPunish_UserInfo_Ans)msg;
		
		if( temp.nErrorCode != 0 )
		{
			Global.Inst.ErrorMsgBox( temp.GetName(), temp.nErrorCode );
		}
	}

	public void Cmd_HorseRace_Admin_Punish_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_Admin_Punish_Ans temp = (Cmd_HorseRace_Admin_Punish_Ans)msg;
		
		if( temp.nErrorCode != 0 )
		{
			Global.Inst.ErrorMsgBox( temp.GetName(), temp.nErrorCode );
		}
	}
	
	public void Cmd_HorseRace_Admin_Punish_Sig( XDR.IMessage msg )
	{
		Cmd_HorseRace_Admin_Punish_Sig temp = (Cmd_HorseRace_Admin_Punish_Sig)msg;
// 		// 사용하지 않음
	}
	
	public void Cmd_HorseRace_PunishChat_Sig( XDR.IMessage msg)
	{
		Cmd_HorseRace_PunishChat_Sig temp = (Cmd_HorseRace_PunishChat_Sig)msg;
// 		// 사용하지 않음
	}
		
	public void Cmd_HorseRace_Change_Avatar_Sig( XDR.IMessage msg )
	{
		Cmd_HorseRace_Change_Avatar_Sig temp = (Cmd_HorseRace_Change_Avatar_Sig)msg;
// 		// 사용하지 않음
	}
	
	public void Cmd_HorseRace_UserMissionComplete_Sig( XDR.IMessage msg )
	{
		Cmd_HorseRace_UserMissionComplete_Sig temp = (Cmd_HorseRace_UserMissionComplete_Sig)msg;
// 		// 사용하지 않음
	}
	
	public void Cmd_HorseRace_OverMoney_Info_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_OverMoney_Info_Ans temp = (Cmd_HorseRace_OverMoney_Info_Ans)msg;
	}
	
	public void Cmd_HorseRace_Recv_OverMoney_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_Recv_OverMoney_Ans temp = (Cmd_HorseRace_Recv_OverMoney_Ans)msg;
		
		if( temp.nErrorCode != 0 )
		{
			Global.Inst.ErrorMsgBox( temp.GetName(), temp.nErrorCode );
		}
	}
	
	public void Cmd_HorseRace_Pause_Service_Sig( XDR.IMessage msg )
	{
		Cmd_HorseRace_Pause_Service_Sig temp = (Cmd_HorseRace_Pause_Service_Sig)msg;
// 		// 사용하지 않음
	}

	public void Cmd_HorseRace_Enter_CarrotBox_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_Enter_CarrotBox_Ans temp = (Cmd_HorseRace_Enter_CarrotBox_Ans)msg;
		
		if ( temp.nErrorCode != 0 )
		{
			Global.Inst.ErrorMsgBox( temp.GetName(), temp.nErrorCode );
		}
		else
		{
			GlobalData.Inst.SetCarrotFarmNewMark( temp.bIsCarrotFarmNewNoti );
		}

	}
	
	public void Cmd_HorseRace_Leave_CarrotBox_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_Leave_CarrotBox_Ans temp = (Cmd_HorseRace_Leave_CarrotBox_Ans)msg;
		
		if ( temp.nErrorCode != 0 )
		{
			Global.Inst.ErrorMsgBox( temp.GetName(), temp.nErrorCode );
		}
	}
	public void Cmd_HorseRace_Start_CarrotFarm_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_Start_CarrotFarm_Ans temp = (Cmd_HorseRace_Start_CarrotFarm_Ans)msg;
		
		if ( temp.nErrorCode != 0 )
		{
			Global.Inst.ErrorMsgBox( temp.GetName(), temp.nErrorCode );
		}
	}
	
	public void Cmd_HorseRace_End_CarrotFarm_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_End_CarrotFarm_Ans temp = (Cmd_HorseRace_End_CarrotFarm_Ans)msg;
		
		if ( temp.nErrorCode != 0 )
		{
			Global.Inst.ErrorMsgBox( temp.GetName(), temp.nErrorCode );
		}
	}
	
	public void Cmd_HorseRace_Plant_Seed_Ans( XDR.IMessage msg )
	{	// 사용안함
		Cmd_HorseRace_Plant_Seed_Ans temp = (Cmd_HorseRace_Plant_Seed_Ans)msg;
	}
	
	public void Cmd_HorseRace_Harvest_Seed_Ans( XDR.IMessage msg )
	{	// 사용안함
		Cmd_HorseRace_Harvest_Seed_Ans temp = (Cmd_HorseRace_Harvest_Seed_Ans)msg;
	}
	
	public void Cmd_HorseRace_Start_DerbyDozer_Ans( XDR.IMessage msg )//채굴 시작
	{
		Cmd_HorseRace_Start_DerbyDozer_Ans temp = (Cmd_HorseRace_Start_DerbyDozer_Ans)msg;
		
		if ( temp.nErrorCode != 0 )
		{
			Global.Inst.ErrorMsgBox( temp.GetName(), temp.nErrorCode );
		}
	}
	
	public void Cmd_HorseRace_End_DerbyDozer_Ans( XDR.IMessage msg )//채굴 종료
	{
		Cmd_HorseRace_End_DerbyDozer_Ans temp = (Cmd_HorseRace_End_DerbyDozer_Ans)msg;
		
		if ( temp.nErrorCode != 0 )
		{
			Global.Inst.ErrorMsgBox( temp.GetName(), temp.nErrorCode );
		}
	}
	
	// 당근달달
	public void Cmd_HorseRace_Set_Like_Ans( XDR.IMessage msg )
	{
		GlobalCamera.Inst.HideIndicator();
	
		Cmd_HorseRace_Set_Like_Ans temp = (Cmd_HorseRace_Set_Like_Ans)msg;
		
		if(temp.nErrorCode == 0 || temp.nErrorCode == 2)
		{
			GlobalData.Inst.SetCarrotCount(temp.nCarrot);
			
			SendPacketProcessing.Inst.Cmd_HorseRace_Get_LikeInfo_Req( Global.Inst._llSetLikeTargetUserNo, SendPacketProcessing.Inst._likeListType );
			
			if (temp.nErrorCode == 2)
			{
				Global.Inst.ErrorMsgBox( temp.GetName(), temp.nErrorCode );
			}
		}
		else 
		{
			//error
			Global.Inst.ErrorMsgBox( temp.GetName(), temp.nErrorCode );
		}
	}
	
	public void Cmd_HorseRace_Get_LikeInfo_Ans( XDR.IMessage msg )
	{
		GlobalCamera.Inst.HideIndicator();
	
		Cmd_HorseRace_Get_LikeInfo_Ans temp = (Cmd_HorseRace_Get_LikeInfo_Ans)msg;
		
		if(temp.nErrorCode == 0)
		{
			if(SendPacketProcessing.Inst._likeListType == LIKELIST_TYPE.MINE)
			{
				GlobalData.Inst._vecMyLikeInfo = temp.vecLikeInfo;
			}
			else if(SendPacketProcessing.Inst._likeListType == LIKELIST_TYPE.LIST1)
			{
				GlobalData.Inst._vecLikeInfo1 = temp.vecLikeInfo;
			}
			else if(SendPacketProcessing.Inst._likeListType == LIKELIST_TYPE.LIST2)
			{
				GlobalData.Inst._vecLikeInfo2 = temp.vecLikeInfo;
			}
		}
		else
		{
			Global.Inst.ErrorMsgBox( temp.GetName(), temp.nErrorCode );
			
			if(SendPacketProcessing.Inst._likeListType == LIKELIST_TYPE.MINE)
			{
				GlobalData.Inst._vecMyLikeInfo = null;
			}
			else if(SendPacketProcessing.Inst._likeListType == LIKELIST_TYPE.LIST1)
			{
				GlobalData.Inst._vecLikeInfo1 = null;
			}
			else if(SendPacketProcessing.Inst._likeListType == LIKELIST_TYPE.LIST2)
			{
				GlobalData.Inst._vecLikeInfo2 = null;
			}
		}
	}

	public void Cmd_HorseRace_Fail_SendMsg_Sig( XDR.IMessage msg )
	{
		Cmd_HorseRace_Fail_SendMsg_Sig temp = (Cmd_HorseRace_Fail_SendMsg_Sig)msg;
	}

	public void Cmd_HorseRace_UserWinBetingHistory_Ans( XDR.IMessage msg )
	{
		GlobalCamera.Inst.HideIndicator();
	
		Cmd_HorseRace_UserWinBetingHistory_Ans temp = (Cmd_HorseRace_UserWinBetingHistory_Ans)msg;
		GlobalData.Inst._userWinBettingHistory = temp;
	}

	public void Cmd_HorseRace_UserBetingHistory_Ans( XDR.IMessage msg )
	{
		GlobalCamera.Inst.HideIndicator();
	
		Cmd_HorseRace_UserBetingHistory_Ans temp = (Cmd_HorseRace_UserBetingHistory_Ans)msg;
		GlobalData.Inst._userBettingHistory = temp;
	}

	public void Cmd_HorseRace_EditReserveBetting_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_EditReserveBetting_Ans temp = (Cmd_HorseRace_EditReserveBetting_Ans)msg;
		
		if (temp.clHeader.nErrorCode == 0)
		{
			Global.Inst.UpdateDelegate(UPDATE_TYPE.EditReserveBettingInfo);
		}
		else
		{
			Global.Inst.ErrorMsgBox( temp.GetName(), temp.clHeader.nErrorCode );
		}
	}
	
	public void Cmd_HorseRace_ReserveBettingInfo_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_ReserveBettingInfo_Ans temp = (Cmd_HorseRace_ReserveBettingInfo_Ans)msg;
		
		GlobalData.Inst._reserveBettingInfo = temp;

	}

	public void Cmd_HorseRace_UserMissionInfo_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_UserMissionInfo_Ans temp = (Cmd_HorseRace_UserMissionInfo_Ans)msg;
// 		// 사용하지 않음 2015/08/04
	}

	public void Cmd_HorseRace_UserMissionReward_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_UserMissionReward_Ans temp = (Cmd_HorseRace_UserMissionReward_Ans)msg;
// 		// 사용하지 않음 2015/08/04
	}
	
	public void Cmd_HorseRace_RankingRewardInfo_Sig( XDR.IMessage msg )
	{
		Cmd_HorseRace_RankingRewardInfo_Sig temp = (Cmd_HorseRace_RankingRewardInfo_Sig)msg;
		
		// 사용하지 않음 2015/08/04
	}

	public void Cmd_HorseRace_RankingReward_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_RankingReward_Ans temp = (Cmd_HorseRace_RankingReward_Ans)msg;
		
		if( temp.nErrorNo == 0 )
		{
			PopupManager.CreateMsgBox( Global.Inst.GetLocalizationValue( "RankingRewardInfo" ) );
			
			SendPacketProcessing.Inst.Cmd_HorseRace_MyRankingInfo_Req( );
		}
		else
		{
		}
	}
	
	public void Cmd_HorseRace_UserMissionUpdate_Sig( XDR.IMessage msg )
	{
		Cmd_HorseRace_UserMissionUpdate_Sig temp = (Cmd_HorseRace_UserMissionUpdate_Sig)msg;

		GlobalData.Inst._userMissionUpdate = temp;
	}
	
	
	
	public void Cmd_HorseRace_Attendance_Reward_Table_Sig( XDR.IMessage msg )
	{
		Cmd_HorseRace_Attendance_Reward_Table_Sig temp = (Cmd_HorseRace_Attendance_Reward_Table_Sig)msg;
		
		GlobalData.Inst._vecDailyReward = temp.vecDailyReward;
		GlobalData.Inst._vecClubKReward = temp.vecClubKReward;
		GlobalData.Inst._nReceiveAttendEventTable = 1;
		
		Global.Inst.UpdateDelegate(UPDATE_TYPE.AttendanceRewardTalbeSig);
	}
	
	public void Cmd_HorseRace_Attendance_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_Attendance_Ans temp = (Cmd_HorseRace_Attendance_Ans)msg;
		
		GlobalData.Inst._nReceiveAttendEventTable = 2;

		GlobalData.Inst.LobbyEnterTime = System.DateTime.Now;
		if (temp.nErrorCode == 0)
		{
			GlobalData.Inst._nAttendanceCount = temp.nAttendanceCount;
			if(temp.bStamp == true)
			{
				Global.Inst.OpenPopupAttendEvent(temp.nAttendanceCount);
				Global.Inst.SetNSNEventDailyReset();
			}
		}
	}
	
	public void Cmd_HorseRace_ConnectionTimeReward_EventPopup_Sig( XDR.IMessage msg )
	{
		// 재로그인 보내지 않고 매 첫 로그인시 단 1회만 수행합니다.
		if (Global.Inst.m_bIsFirstTimeEvent == true)
		{
            Global.Inst.m_bIsFirstTimeEvent = false;
			Cmd_HorseRace_ConnectionTimeReward_EventPopup_Sig temp = (Cmd_HorseRace_ConnectionTimeReward_EventPopup_Sig)msg;
			Global.Inst.OpenPopupEvent(temp.tmBeginDate, temp.tmEndDate, 3);
			SendPacketProcessing.Inst.Cmd_HorseRace_PopupInfo_Req();
		}
	}
	
	public void Cmd_HorseRace_FriendInvitationReward_EventPopup_Sig( XDR.IMessage msg )
	{
		// 재로그인 보내지 않고 매 첫 로그인시 단 1회만 수행합니다.
		if (Global.Inst.m_bIsFirstFriendEvent == true)
		{
            Global.Inst.m_bIsFirstFriendEvent = false;
			Cmd_HorseRace_FriendInvitationReward_EventPopup_Sig temp = (Cmd_HorseRace_FriendInvitationReward_EventPopup_Sig)msg;
			Global.Inst.OpenPopupEvent(temp.tmBeginDate, temp.tmEndDate, 4);
		}
	}
	
	public void Cmd_HorseRace_MyCollection_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_MyCollection_Ans temp = (Cmd_HorseRace_MyCollection_Ans)msg;
		
		GlobalData.Inst.m_UserCollectionInfo = temp;
	}
	
	public void Cmd_HorseRace_ChooseHorseLane_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_ChooseHorseLane_Ans temp = (Cmd_HorseRace_ChooseHorseLane_Ans)msg;
		
		if (temp.nErrorCode != 0)
		{
			return;
		}
		
		if (temp.nChallengeResult == 0 && temp.ChallengeCard.nHorseUniqueNo != 0)
		{
			Collection.CollectionItem itemTemp = Collection.CollectionItemManager.Inst.GetCollectionItem(temp.ChallengeCard.nHorseUniqueNo);
			string strTemp = string.Empty;
			if (temp.ChallengeCard.nState == (int)Protocol.HorseCardState.OPENED)
			{
				strTemp = "OPEN";
			}
			else if (temp.ChallengeCard.nState == (int)Protocol.HorseCardState.EVOLUTION)
			{
				strTemp = "EVOLUTION";
			}
			else if (temp.ChallengeCard.nState == (int)Protocol.HorseCardState.ULTIMATE)
			{
				strTemp = "ULTIMATE";
			}
			string tempLog = string.Format("{0}_{1}_{2}", itemTemp.GetChapterNo(), itemTemp.GetHorseNo(), strTemp);
			Toast.Analytics.GameAnalytics.traceEvent("CHAPTER", "COLLECTION", tempLog, "GACHA", 1f, GlobalData.Inst.GetMyLevel());
		}

		GlobalData.Inst.SetCarrotCount(temp.nUserTotalCarrot);
		GlobalData.Inst.SetGemCount(temp.nUserTotalGem);
		GlobalData.Inst.SetGCoin(temp.llUserTotalMoney);

		if (temp.nChallengeResult != 0)
		{
			// Not Success
			
			return;
		}
		
		if (temp.ChallengeCard.nHorseUniqueNo != 0)
		{
			HorseRace_HorseCard card = GlobalData.Inst.m_UserCollectionInfo.vecHorseCards.Find(item => item.nHorseUniqueNo == temp.ChallengeCard.nHorseUniqueNo);
			
			if (card == null)
			{
				GlobalData.Inst.m_UserCollectionInfo.vecHorseCards.Add(temp.ChallengeCard);
			}
			else
			{
				card.nExp = temp.ChallengeCard.nExp;
				card.nRewardFlag = temp.ChallengeCard.nRewardFlag;
				card.nStarCount = temp.ChallengeCard.nStarCount;
				card.nState = temp.ChallengeCard.nState;
			}
			
			GlobalData.Inst.m_UserCollectionInfo = GlobalData.Inst.m_UserCollectionInfo;
		}
	}
	
	public void Cmd_HorseRace_ChapterReward_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_ChapterReward_Ans temp = (Cmd_HorseRace_ChapterReward_Ans)msg;
		
		if (temp.nClubK != 0)
		{
			GlobalData.Inst.SetClubKLevel( temp.nClubK );
		}

		HorseRace_HorseCard card = GlobalData.Inst.m_UserCollectionInfo.vecHorseCards.Find(item => item.nHorseUniqueNo == temp.TargetRewardCard.nHorseUniqueNo);

		if (card == null)
			return;
		
		card.nExp = temp.TargetRewardCard.nExp;
		card.nRewardFlag = temp.TargetRewardCard.nRewardFlag;
		card.nStarCount = temp.TargetRewardCard.nStarCount;
		card.nState = temp.TargetRewardCard.nState;
		
		if ( Collection.CollectionItemManager.Inst.GetCollectionItem(temp.TargetRewardCard.nHorseUniqueNo).IsUltimate() )
		{
			GlobalData.Inst.m_UserCollectionInfo.nChallengeChapter++;
			if (GlobalData.Inst.m_UserCollectionInfo.nChallengeChapter > 5)
			{
				GlobalData.Inst.m_UserCollectionInfo.nChallengeChapter = 5;
			}
		}
		
		GlobalData.Inst.m_UserCollectionInfo = GlobalData.Inst.m_UserCollectionInfo;

		
		Collection.CollectionItem itemTemp = Collection.CollectionItemManager.Inst.GetCollectionItem(temp.TargetRewardCard.nHorseUniqueNo);
		string strTemp = string.Empty;
		if (temp.TargetRewardCard.nState == (int)Protocol.HorseCardState.OPENED)
		{
			strTemp = "OPEN";
		}
		else if (temp.TargetRewardCard.nState == (int)Protocol.HorseCardState.EVOLUTION)
		{
			strTemp = "EVOLUTION";
		}
		else if (temp.TargetRewardCard.nState == (int)Protocol.HorseCardState.ULTIMATE)
		{
			strTemp = "ULTIMATE";
		}
		string tempLog = string.Format("{0}_{1}_{2}", itemTemp.GetChapterNo(), itemTemp.GetHorseNo(), strTemp);
		Toast.Analytics.GameAnalytics.traceEvent("CHAPTER", "COLLECTION", tempLog, "TOTAL", 1f, GlobalData.Inst.GetMyLevel());
	}
	
	public void Cmd_HorseRace_ChooseUserCombiBonus_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_ChooseUserCombiBonus_Ans temp = (Cmd_HorseRace_ChooseUserCombiBonus_Ans)msg;
		
		GlobalData.Inst.m_UserCollectionInfo.nUserCombiBonusSetNumber = temp.nUserCombiBonusSetNumber;

		GlobalData.Inst.m_UserCollectionInfo = GlobalData.Inst.m_UserCollectionInfo;
	}
	
	public void Cmd_HorseRace_CollectionTutorialCarrotGem_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_CollectionTutorialCarrotGem_Ans temp = (Cmd_HorseRace_CollectionTutorialCarrotGem_Ans)msg;
		if(temp.nErrorCode == 0)
		{
			GlobalData.Inst.SetCarrotCount(temp.nUserTotalCarrot);
			GlobalData.Inst.SetGemCount(temp.nUserTotalGem);
		}
		
	}
	
	public void Cmd_HorseRace_ClubKReward_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_ClubKReward_Ans temp = (Cmd_HorseRace_ClubKReward_Ans)msg;
		if( temp.nErrorCode != 0 )
		{
			Debug.LogWarning("[Cmd_HorseRace_ClubKReward_Ans] nErrorCode : " + temp.nErrorCode);
		}
		else
		{
			GlobalData.Inst.SetClubKRewardedLevel( temp.nRewardClubK );
		}
	}
	
	public void Cmd_HorseRace_MyRankingInfo_Ans(XDR.IMessage msg)
	{
		Cmd_HorseRace_MyRankingInfo_Ans temp = (Cmd_HorseRace_MyRankingInfo_Ans)msg;
		GlobalData.Inst.SetMyRankingInfo( temp.vecMyRankingInfo );
	}

	public void Cmd_HorseRace_UserRankingList_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_UserRankingList_Ans temp = (Cmd_HorseRace_UserRankingList_Ans)msg;
		GlobalData.Inst.SetUserRankingList( temp );
	}
	

	public void Cmd_HorseRace_ChangedUserInfoInRace_Sig( XDR.IMessage msg )
	{
		Cmd_HorseRace_ChangedUserInfoInRace_Sig temp = (Cmd_HorseRace_ChangedUserInfoInRace_Sig)msg;
		
		// 내 정보가 있지 않을 때는 패스 한다
		if( Global.Inst.IsLogined() )
		{
			Global.Inst.RankingLevel_Old( GlobalData.Inst._myInfo );
			Global.Inst.RankingLevel_New(temp);

			GlobalData.Inst.SetChangeUserInfoInRace( temp );
			
			string strMessage = "";
			bool bTrue = GlobalData.Inst.CheckLevelExp( temp.nLevel, temp.llExp, out strMessage );
			CAssert.Test(bTrue, "Cmd_HorseRace_ChangedUserInfoInRace_Sig(), ", strMessage);


			if (Global.Inst.RaceInfo.RaceState == RACE_STATE.CEREMONY )
			{
				Global.Inst.RankingLevel_Show();
			}
		}
	}
	
	public void Cmd_HorseRace_NoticeJackpotRaceState_Sig( XDR.IMessage msg )
	{
		Cmd_HorseRace_NoticeJackpotRaceState_Sig temp = (Cmd_HorseRace_NoticeJackpotRaceState_Sig)msg;
		
		RookieMissionManager.Inst.SetJackpot( temp.nJackpotRaceState );
		Global.Inst.UpdateDelegate( UPDATE_TYPE.RookieMission );
		
		Global.Inst.SetRookieZonePopup();
	}

	public void Cmd_HorseRace_MarketInfo_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_MarketInfo_Ans temp = (Cmd_HorseRace_MarketInfo_Ans)msg;
		
		GlobalData.Inst._marketInfo = temp;

		Global.UpdateDelegateEx( UPDATE_TYPE_EX.Cmd_HorseRace_MarketInfo_Ans, temp );
	}
	
	public void Cmd_HorseRace_PurchaseInGameItem_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_PurchaseInGameItem_Ans temp = (Cmd_HorseRace_PurchaseInGameItem_Ans)msg;
		
		if( temp.nResult == 0 )
		{ 
			GlobalData.Inst.SetHorseTicket( temp.llTicket );
			GlobalData.Inst.SetGCoin( temp.llMoney );
			GlobalData.Inst.SetGemCount( temp.nGem );
			GlobalData.Inst.SetCarrotCount(temp.nCarrot);
		}
		else if ( temp.nResult == 1 || temp.nResult == 2)
		{
			string strMsg = string.Format(Global.Inst.GetLocalizationErrorValue("OverMoney_Err" + temp.nResult.ToString()), GlobalData.GetPayTypeGoods(SendPacketProcessing.Inst._nPurchaseItemType));
			Global.Inst.ErrorMsgBox( strMsg );
		}
		else
		{
			string strMsg = Global.Inst.GetLocalizationErrorValue("Purchase_Err" + temp.nResult.ToString());
			Global.Inst.ErrorMsgBox( strMsg );
		}
	}
	
	public void Cmd_HorseRace_PurchaseInGameItemForPresent_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_PurchaseInGameItemForPresent_Ans temp = (Cmd_HorseRace_PurchaseInGameItemForPresent_Ans)msg;
	}
	
	public void Cmd_HorseRace_PurchaseItem_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_PurchaseItem_Ans temp = (Cmd_HorseRace_PurchaseItem_Ans)msg;
		
		if( temp.nResult == 0 )
		{ 
			if( temp.bIsGift )
			{
				Global.Inst.ErrorMsgBox( Global.Inst.GetLocalizationErrorValue( "Purchase_RecvGift_Success" ) );
			}
			
			GlobalData.Inst.SetHorseTicket( temp.llTicket );
			GlobalData.Inst.SetGCoin( temp.llMoney );
			GlobalData.Inst.SetGemCount( temp.nGem );
			GlobalData.Inst.SetCarrotCount( temp.nCarrot );

			GlobalData.Inst._myInfo.UserDetailInfo.nClubKExp = temp.nClubKExp;
			GlobalData.Inst.SetClubKLevel( temp.nClubK );
		}
	}


	public void Cmd_HorseRace_PackagePopup_Ans( XDR.IMessage msg )
	{

		Cmd_HorseRace_PackagePopup_Ans temp = (Cmd_HorseRace_PackagePopup_Ans)msg;

		foreach ( HorseRace_PackagePopupInfo info in temp.vecPopupInfo )
		{
			bool isPaackage = Global.Inst.GetCheckPopupShopPackageShow();
			long iValue = Global.Inst.GetCheckPopupShowPackageTime();

			Global.Inst._nPopupShopPackageIdx = info.nPopupId;
			Global.Inst.SetRookieZonePopup();
			
			//체크
			if ( Global.Inst._nPopupShopPackageIdx == 0 )
			{
				// 아무것도 없는경우
				Global.Inst.ClearCheckPopupShowPackageTime();
				Global.Inst.HidePackageBtn();
				break;
			}
			else if ( isPaackage == true )
			{
				//처음인경우
				iValue = 0;
				Global.Inst.SetCheckPopupShowPackageTime();
				if ( GlobalData.Inst.IsReceiveMarketInfo() )
				{
					LobbyScene scene = FindObjectOfType<LobbyScene>();
					if ( scene != null )
					{
						scene.OpenPopupShopPackage();
					}
				}
				break;
			}
			Global.Inst.ShowCheckPopupShowPackageBtn( iValue );
		}
	}

	public void Cmd_HorseRace_RegisterCoupon_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_RegisterCoupon_Ans temp = (Cmd_HorseRace_RegisterCoupon_Ans)msg;

		if ( temp.nResult == 0 )
		{
			string strReward = String.Empty;
			for ( int i = 0; i < temp.vecRewardInfo.Count; ++i )
			{
				if ( i > 0 )
				{
					strReward += ", ";
				}
				HorseRace_ItemRewardInfo reward = temp.vecRewardInfo[i];
				if ( reward.nRewardType == 1 )
				{
					strReward += String.Format( Global.Inst.GetLocalizationValue("Shop_Ticket_Count"), reward.nRewardCount );
				}
				else if ( reward.nRewardType == 2)
				{
					strReward += String.Format( Global.Inst.GetLocalizationValue("Shop_G_Count"), reward.nRewardCount );
				}
				else if ( temp.vecRewardInfo[i].nRewardType == 3 )
				{
					strReward += String.Format( Global.Inst.GetLocalizationValue("Shop_Gems_Count"), reward.nRewardCount );
				}
				else if ( temp.vecRewardInfo[i].nRewardType == 4 )
				{
					strReward += String.Format( Global.Inst.GetLocalizationValue("Shop_Carrot_Count"), reward.nRewardCount );
				}
			}
			
			string strMessage = String.Format( Global.Inst.GetLocalizationErrorValue("Cmd_HorseRace_RegisterCoupon_Ans_Err0"), strReward );
			Global.Inst.ErrorMsgBox( strMessage );
		}
		else
		{
			Global.Inst.ErrorMsgBox( temp.GetName(), temp.nResult );
		}
	}
	
	public void Cmd_HorseRace_Notice_ForceDisconnect_Sig( XDR.IMessage msg )
	{
		Cmd_HorseRace_Notice_ForceDisconnect_Sig temp = (Cmd_HorseRace_Notice_ForceDisconnect_Sig)msg;
		
		if ( temp.nDisconnectType == (int)ConstValue.DISCONNECT_REASON.RECONNECT_OTHER_DEVICE )
		{
			Global.Inst.OnError(ERROR_TYPE.ERR_CLIENT_OVERLAP_CONNECTION);
		}
	}
	
	public void Cmd_HorseRace_GetUserAssetInfo_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_GetUserAssetInfo_Ans temp = (Cmd_HorseRace_GetUserAssetInfo_Ans)msg;
		GlobalData.Inst.SetHorseTicket( temp.llHorseTicket );
		GlobalData.Inst.SetGCoin( temp.llMoney );
		GlobalData.Inst.SetGemCount( temp.nGem );
		GlobalData.Inst.SetCarrotCount(temp.nCarrot);
	}
	public void Cmd_HorseRace_Toast_Promotion_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_Toast_Promotion_Ans temp = (Cmd_HorseRace_Toast_Promotion_Ans)msg;
	}
	
	
	public void Cmd_HorseRace_Check_WaitHarvest_FlowerPot_Ans( XDR.IMessage msg ) // 수확 대기가 있는지 재확인
	{
		Cmd_HorseRace_Check_WaitHarvest_FlowerPot_Ans temp = (Cmd_HorseRace_Check_WaitHarvest_FlowerPot_Ans)msg;

		GlobalData.Inst.SetCarrotFarmNewMark( temp.bExistWaitHarvestFlowerPot );
		Global.Inst.UpdateDelegate( UPDATE_TYPE.CarrotFarmNew );
	}

	///////////////////////////////
	// 럭키드로우
	public void Cmd_HorseRace_Start_LuckyDraw_Ans( IMessage message )
	{
		Cmd_HorseRace_Start_LuckyDraw_Ans msg = (Cmd_HorseRace_Start_LuckyDraw_Ans)message;

		if (msg.nErrorCode != 0)
		{
			Debug.LogWarning("Cmd_HorseRace_Start_LuckyDraw_Ans error!, nErrorCode : " + msg.nErrorCode);
			return;
		}

		GlobalData.Inst.m_UserLuckyDrawInfo = msg;

		GlobalData.Inst.SetCarrotCount(msg.nCarrot);
		Global.Inst.SceneControl.GoToScene( SCENE.LuckyDrawScene );
	}
	
	public void Cmd_HorseRace_LuckyDraw_Reward_Ans( IMessage message )
	{
		Cmd_HorseRace_LuckyDraw_Reward_Ans msg = (Cmd_HorseRace_LuckyDraw_Reward_Ans)message;

		if (msg.nErrorCode == 0)
		{
			GlobalData.Inst.SetGemCount(msg.nGem);
			GlobalData.Inst.SetGCoin(msg.llMoney);
			GlobalData.Inst.SetCarrotCount(msg.nCarrot);
			GlobalData.Inst.m_UserLuckyDrawInfo.nFreeLuckyTicket = msg.nFreeTicket;
		}
	}
	// 럭키드로우
	///////////////////////////////

	// 룰렛
	public void Cmd_HorseRace_Start_Roulette_Ans( IMessage message )
	{
		Cmd_HorseRace_Start_Roulette_Ans msg = (Cmd_HorseRace_Start_Roulette_Ans)message;

		if( msg.nErrorCode != 0 )
		{
			Debug.LogWarning("Cmd_HorseRace_Start_Roulette_Ans error!, nErrorCode : " + msg.nErrorCode );
			return;
		}
		
		GlobalData.Inst.m_UserRouletteInfo = msg;
		
		GlobalData.Inst.SetGCoin( msg.llMoney );
		GlobalData.Inst.SetCarrotCount( msg.nCarrot );
		Global.Inst.SceneControl.GoToScene( SCENE.RouletteGameScene );
	}
	
	private void Cmd_HorseRace_Reward_Roulette_Ans( IMessage message )
	{
		Cmd_HorseRace_Reward_Roulette_Ans msg = (Cmd_HorseRace_Reward_Roulette_Ans)message;

		if (msg.nErrorCode == 0 || msg.nErrorCode == 2 )
		{
			GlobalData.Inst.SetCarrotCount(msg.nCarrot);
			GlobalData.Inst.SetGCoin(msg.llMoney);
		}
	}
	// 룰렛
	///////////////////////////////


	public void Cmd_HorseRace_ConnectionTimeEventInfo_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_ConnectionTimeEventInfo_Ans temp = (Cmd_HorseRace_ConnectionTimeEventInfo_Ans)msg;
		GlobalData.Inst.SetReceiveTimeEvent(temp);
	}

	public void Cmd_HorseRace_Allin_Sig( XDR.IMessage msg )
	{
		Cmd_HorseRace_Allin_Sig temp = (Cmd_HorseRace_Allin_Sig)msg;

		GlobalData.Inst.m_Cmd_HorseRace_Allin_Sig = temp;

		GlobalData.Inst.m_allinShowPopupItem1Pack = true;
		GlobalData.Inst.m_allinShowPopupItem3Pack = true;

		Global.UpdateDelegateEx( UPDATE_TYPE_EX.Cmd_HorseRace_Allin_Sig, msg );
	}

	public void Cmd_HorseRace_AllinRecharge_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_AllinRecharge_Ans temp = (Cmd_HorseRace_AllinRecharge_Ans)msg;
		
		if( temp.nErrorCode == 0 )
		{
			GlobalData.Inst.SetHorseTicket( temp.llHorseTicket );
		}

		Global.UpdateDelegateEx( UPDATE_TYPE_EX.Cmd_HorseRace_AllinRecharge_Ans, msg );
	}
	public void Cmd_HorseRace_AutoRechargeInfo_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_AutoRechargeInfo_Ans temp = (Cmd_HorseRace_AutoRechargeInfo_Ans)msg;
		Global.UpdateDelegateEx( UPDATE_TYPE_EX.Cmd_HorseRace_AutoRechargeInfo_Ans, msg );
	}

	public void Cmd_HorseRace_AutoRecharge_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_AutoRecharge_Ans temp = (Cmd_HorseRace_AutoRecharge_Ans)msg;
		
		if( temp.nErrorCode == 0 )
		{
			GlobalData.Inst.SetHorseTicket( temp.llHorseTicket );
		}
		Global.UpdateDelegateEx( UPDATE_TYPE_EX.Cmd_HorseRace_AutoRecharge_Ans, msg );
	}

	public void Cmd_HorseRace_PopupInfo_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_PopupInfo_Ans temp = (Cmd_HorseRace_PopupInfo_Ans)msg;
		
		for ( int i = 0; i < temp.vecPopupInfo.Count; ++i )
		{
			if( temp.vecPopupInfo[i] != null )
				Global.Inst.OpenImageURLEventPopup(temp.vecPopupInfo[i].nPopupId, temp.vecPopupInfo[i].strImageUrl, temp.vecPopupInfo[i].strLinkUrl );
		}
	}
	
	public void Cmd_HorseRace_SNSEventReward_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_SNSEventReward_Ans temp = (Cmd_HorseRace_SNSEventReward_Ans)msg;
		
		Global.Inst.SetSNSEventReward( temp.nRewardType );
	}

	public void Cmd_HorseRace_Rookie_Mission_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_Rookie_Mission_Ans temp = (Cmd_HorseRace_Rookie_Mission_Ans)msg;
		
		if( GlobalData.Inst._RookieMissionInfo != null )
		{
			GlobalData.Inst._RookieMissionInfo.vecMissionInfo.Clear();
		}
		
		GlobalData.Inst._RookieMissionInfo = temp;
		
		Global.Inst.ShowMissionIconLobby( GlobalData.Inst._RookieMissionInfo.bIsComplete );
		RookieMissionManager.Inst.GetMyRookieMission();
		Global.Inst.UpdateDelegate( UPDATE_TYPE.RookieMission );
	}
	
	public void Cmd_HorseRace_UserNoRewardMissionClear_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_UserNoRewardMissionClear_Ans temp = (Cmd_HorseRace_UserNoRewardMissionClear_Ans)msg;
	}

	
	
	public void Cmd_HorseRace_Rookie_Update_Sig( XDR.IMessage msg )
	{
		Cmd_HorseRace_Rookie_Update_Sig temp = (Cmd_HorseRace_Rookie_Update_Sig)msg;
		
		RookieMissionManager.Inst.SetUpdate( temp.clUpdateInfo, temp.nRewardOverLimit );
		
		Global.Inst.UpdateDelegate( UPDATE_TYPE.RookieMission );
	}

	public void Cmd_HorseRace_SeasonChange_Sig( XDR.IMessage msg )
	{
		Cmd_HorseRace_SeasonChange_Sig temp = (Cmd_HorseRace_SeasonChange_Sig)msg;
		Global.Inst.SetSeasonInfo(temp.CurrentSeasonInfo);
	}

    public void Cmd_HorseRace_MasterVerifyList_Ans(XDR.IMessage msg)
    {
        Cmd_HorseRace_MasterVerifyList_Ans temp = (Cmd_HorseRace_MasterVerifyList_Ans)msg;
    }

	public void Cmd_HorseRace_Master_Collection_Sig( XDR.IMessage msg )
	{
		Cmd_HorseRace_Master_Collection_Sig temp = (Cmd_HorseRace_Master_Collection_Sig)msg;
		Collection.CollectionItemManager.Inst.SetMaster(temp);
		Collection.CollectionItemManager.Inst.SaveMaster();
	}
	
	public void Cmd_HorseRace_Master_Banner_Sig( XDR.IMessage msg )
	{
		Cmd_HorseRace_Master_Banner_Sig temp = (Cmd_HorseRace_Master_Banner_Sig)msg;
		BannerManager.Inst.SetMaster(temp);
		BannerManager.Inst.SaveMaster();
	}
	
	public void Cmd_HorseRace_Master_LevelRewardEvent_Sig( XDR.IMessage msg )
	{
		Cmd_HorseRace_Master_LevelRewardEvent_Sig temp = (Cmd_HorseRace_Master_LevelRewardEvent_Sig)msg;
		EventMasterManager.Inst._MasterLevelRewardEvent = temp;
		EventMasterManager.Inst.SaveMaster();
	}

	public void Cmd_HorseRace_Master_Mission_Sig( XDR.IMessage msg )
	{
		Cmd_HorseRace_Master_Mission_Sig temp = (Cmd_HorseRace_Master_Mission_Sig)msg;
		
		GlobalData.Inst.SetMissionMaster(temp);
	}
	
	public void Cmd_HorseRace_Master_Level_Sig( XDR.IMessage msg )
	{
		Cmd_HorseRace_Master_Level_Sig temp = (Cmd_HorseRace_Master_Level_Sig)msg;
		
		GlobalData.Inst.SetLevelMaster(temp);
	}
	
	public void Cmd_HorseRace_Reward_Gacha_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_Reward_Gacha_Ans temp = (Cmd_HorseRace_Reward_Gacha_Ans)msg;
		
		if( temp.nErrorCode == 0 )
		{
			GlobalData.Inst.SetGCoin( temp.llMoney );
		}
		
		Global.UpdateDelegateEx( UPDATE_TYPE_EX.Cmd_HorseRace_Reward_Gacha_Ans, msg );
	}
	
	public void Cmd_HorseRace_Gacha_Result_Sig( XDR.IMessage msg )
	{
		Cmd_HorseRace_Gacha_Result_Sig temp = (Cmd_HorseRace_Gacha_Result_Sig)msg;
		
		Global.UpdateDelegateEx( UPDATE_TYPE_EX.Cmd_HorseRace_Gacha_Result_Sig, msg );
	}

	public void Cmd_HorseRace_SettingInfo_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_SettingInfo_Ans temp = (Cmd_HorseRace_SettingInfo_Ans)msg;
		
		Singleton<GachaMaster>.Inst.SetMaster(temp);
		Singleton<GachaMaster>.Inst.SaveMaster();
	}
	
	public void Cmd_HorseRace_SettingInfo_Ans_Print( Cmd_HorseRace_SettingInfo_Ans m_ans )
	{
		for(int i=0; i<m_ans.vecSettingInfo.Count; i++)
		{
			HorseRace_SettingInfo a = m_ans.vecSettingInfo[i];
			foreach(HorseRace_SettingValueInfo value in a.vecSettingValueInfo)
			{
			}
		}
	}
	
	public void Cmd_HorseRace_ChannelJackpotInfo_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_ChannelJackpotInfo_Ans temp = (Cmd_HorseRace_ChannelJackpotInfo_Ans)msg;
		
		GlobalData.Inst._llAmateurJackpotMoney = temp.llAmateurJackpotMoney;
		GlobalData.Inst._llProJackpotMoney = temp.llProJackpotMoney;
		GlobalData.Inst._llMasterJackpotMoney = temp.llMasterJackpotMoney;
		Global.Inst.UpdateDelegate( UPDATE_TYPE.ChangeJackpotMoney );
	}

	public void Cmd_HorseRace_LevelRewardEventInfo_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_LevelRewardEventInfo_Ans temp = (Cmd_HorseRace_LevelRewardEventInfo_Ans)msg;
		
		if(temp.vecReceivedLevels.Count != 0)
		{
			EventMasterManager.Inst.SetReceivedLevel(temp.vecReceivedLevels[temp.vecReceivedLevels.Count -1]);
		}
		else //fail
		{
			EventMasterManager.Inst.SetReceivedLevel(0);
		}
	}
	
	public void Cmd_HorseRace_LevelRewardEvent_Reward_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_LevelRewardEvent_Reward_Ans temp = (Cmd_HorseRace_LevelRewardEvent_Reward_Ans)msg;
		
		if (temp.nErrorCode == 0 || temp.nErrorCode == 1) // 성공 이던가.. 이미 지급한 경우
		{
			Global.Inst.LevelRewardEventReward(temp);

			EventMasterManager.Inst.SetReceivedLevel(temp.nRewardedLevel);
		}
		else // 실패
		{
		}
	}

	public void Cmd_HorseRace_Check_NickName_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_Check_NickName_Ans temp = (Cmd_HorseRace_Check_NickName_Ans)msg;
		Global.UpdateDelegateEx( UPDATE_TYPE_EX.Cmd_HorseRace_Check_NickName_Ans, msg );
	}

	public void Cmd_HorseRace_Vaunt_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_Vaunt_Ans temp = (Cmd_HorseRace_Vaunt_Ans)msg;
	}
} // end class
