/*
 * Builds the game client's request packets and sends each one to the lobby through
 * RCNet.SendToLobby. Every public method except the keep-alive creates a new Cmd_..._Req object,
 * copies its arguments into the packet's fields and sends it, so calls share no packet state. The
 * keep-alive resends one cached packet instead. Some methods also store part of the request in
 * public fields here or in Global.Inst before sending. Those values stay readable after the call
 * and are replaced by the next call of the same method. Only the keep-alive and client-message
 * methods return the send result; all others discard it.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using XDR;

/// <summary>
/// Derives from MonoSingleton&lt;SendPacketProcessing&gt;; Cmd_HorseRace_Enter_Race_Req reaches the
/// jackpot request through MonoSingleton&lt;SendPacketProcessing&gt;.Inst rather than through this.
/// </summary>
public class SendPacketProcessing : MonoSingleton<SendPacketProcessing> 
{	
	/// <summary>
	/// Holds the nickname from the latest Cmd_HorseRace_Whisper_Req. It is written before that
	/// packet is sent and stays empty until the first whisper.
	/// </summary>
	public string _strWhipserReqNick=string.Empty;
	/// <summary>
	/// Copied from the bRestoreNetwork argument on every Cmd_HorseRace_EnterRaceCourse_Req call.
	/// Because the argument defaults to false, an ordinary entry clears a true value left by an
	/// earlier restore.
	/// </summary>
	public bool _bRestoreNetworkEnterRaceCourse = false;
	/// <summary>
	/// World sent by the latest Cmd_HorseRace_Update_NickAndWorld_Req.
	/// Cmd_HorseRace_Update_WorldInfo_Req sends a world too but leaves this field alone.
	/// </summary>
	public int _nWorld = 0;
	/// <summary>
	/// Copied from the argument of each Cmd_HorseRace_Enter_Race_Req call. Omitting the argument
	/// resets it to false.
	/// </summary>
	public bool _bRestoreNetworkEnterRace = false;
	
	/// <summary>
	/// Friend info passed to the latest Cmd_HorseRace_Add_Friend_Req. It is never put into the
	/// packet, only kept here. It becomes null whenever that method is called without it.
	/// </summary>
	public HorseRace_FriendInfo _addFriendInfo = null;
	
	/// <summary>
	/// List type of the latest Cmd_HorseRace_Get_LikeInfo_Req. That packet carries only the target
	/// user number, so this field is the only record of which list was requested. It starts as MY,
	/// which is also the argument's default.
	/// </summary>
	public LIKELIST_TYPE _likeListType = LIKELIST_TYPE.MY;
	/// <summary>
	/// Tutorial type from the latest Cmd_HorseRace_Reward_Tutorial_Req; it is 1 until that method
	/// is first called.
	/// </summary>
	public int _nTutorialType = 1;
	
	/// <summary>
	/// Item type from the latest Cmd_HorseRace_PurchaseInGameItem_Req. The packet itself carries
	/// only the item id and pay type. The present-purchase variant does not change this field.
	/// </summary>
	public int _nPurchaseItemType = 0;

	/// <summary>
	/// Created once with the singleton and sent again on every keep-alive. No field of it is set
	/// here, so reusing the same object sends the same content each time.
	/// </summary>
	Cmd_HorseRace_KeepAlive_Req reqKeepAlive = new Cmd_HorseRace_KeepAlive_Req();

	/// <summary>
	/// Sends the lobby entry request: the member number, the auth ticket and a snapshot of the
	/// device and client. The snapshot covers OS name, model, app version, store code, language
	/// codes, country code, local time and device id. The restore flag is stored before anything is
	/// sent.
	/// </summary>
	public void Cmd_HorseRace_EnterRaceCourse_Req(long llMemberNo, string strAuthTicket, bool bRestoreNetwork = false)
	{
		_bRestoreNetworkEnterRaceCourse = bRestoreNetwork;
		
		Cmd_HorseRace_EnterRaceCourse_Req packet = new Cmd_HorseRace_EnterRaceCourse_Req();
		packet.llMemberNo = llMemberNo;
		packet.strAuthTicket = strAuthTicket;

		// Keeps only the text before the first '/' in SystemInfo.operatingSystem. A value with no
		// '/' is sent whole, because Split then returns a single element.
		string strDeviceOS = SystemInfo.operatingSystem.Split('/')[0];
		string strDeviceModel = SystemInfo.deviceModel;
		string strAppVersion = HSPUnityPluginController.Instance.gameVersion;
		// The store code comes from GlobalData.GetMarketCode applied to the app version string
		// read just above.
		string strStoreCode = Singleton<GlobalData>.Inst.GetMarketCode(strAppVersion);

		packet.strOSName = strDeviceOS;
		packet.strAppVersion = HSPUnityPluginController.Instance.gameVersion;
		packet.strDeviceName = strDeviceModel;
		packet.strStore = strStoreCode;
		// The game's current language setting is sent here, separately from the device's system
		// language and country codes set below.
		packet.nLanguageCode = Global.Inst.GetCurrentLanguageCode();
		packet.llLocalTime = Global.GetCurrentUnixTimestampSeconds();
		packet.strDeviceLanguageCode = HSPUtil.GetSystemLanguageCode();
		packet.strDeviceContryCode = HSPUtil.GetCountryCode();
		// SystemInfo.deviceUniqueIdentifier is Unity's per-device id; its format differs between
		// platforms.
		packet.strDeviceID = SystemInfo.deviceUniqueIdentifier;

	
		RCNet.SendToLobby(packet);
	}

	/// <summary>
	/// Sends a world request whose meaning is chosen by nReqType. Unlike
	/// Cmd_HorseRace_Update_NickAndWorld_Req, it does not store the world in _nWorld.
	/// </summary>
	public void Cmd_HorseRace_Update_WorldInfo_Req( int nReqType, int nWorld )
	{
		Cmd_HorseRace_Update_WorldInfo_Req packet = new Cmd_HorseRace_Update_WorldInfo_Req();

		packet.nReqType = nReqType;
		packet.nWorld = nWorld;

		RCNet.SendToLobby(packet);
	}

	/// <summary>
	/// The world info request carries no fields.
	/// </summary>
	public void Cmd_HorseRace_WorldInfo_Req()
	{
		Cmd_HorseRace_WorldInfo_Req packet = new Cmd_HorseRace_WorldInfo_Req();

		RCNet.SendToLobby(packet);
	}

	/// <summary>
	/// Stores nWorld in _nWorld first, then sends the nickname and world in one packet. From this
	/// point _nWorld holds the requested world, whatever the server answers.
	/// </summary>
	public void Cmd_HorseRace_Update_NickAndWorld_Req( string strNickName, int nWorld )
	{
		_nWorld = nWorld;
		Cmd_HorseRace_Update_NickAndWorld_Req packet = new Cmd_HorseRace_Update_NickAndWorld_Req();

		packet.strNickName = strNickName;
		packet.nWorld = nWorld;


		RCNet.SendToLobby(packet);
	}

	/// <summary>
	/// Sends only the nickname to be checked; no length or character filtering is done on the
	/// client side here.
	/// </summary>
	public void Cmd_HorseRace_Check_NickName_Req( string strNickName )
	{
		Cmd_HorseRace_Check_NickName_Req packet = new Cmd_HorseRace_Check_NickName_Req();

		packet.strNickName = strNickName;

		RCNet.SendToLobby(packet);
	}

	/// <summary>
	/// Resends the cached reqKeepAlive and returns the bool from RCNet.SendToLobby unchanged.
	/// </summary>
	public bool Cmd_HorseRace_KeepAlive_Req()
	{
		return RCNet.SendToLobby(reqKeepAlive);
	}
	
	/// <summary>
	/// Carries only the member number passed in; no local state changes.
	/// </summary>
	public void Cmd_HorseRace_Notice_IDPMapping_Req( long llDeleteMemberNo )
	{
		Cmd_HorseRace_Notice_IDPMapping_Req packet = new Cmd_HorseRace_Notice_IDPMapping_Req();
				
		packet.llDeleteMemberNo = llDeleteMemberNo;

		RCNet.SendToLobby(packet);
	}
	
	/// <summary>
	/// Writes bLikeFriendInfo into the shared Global.Inst._bLikeFriendInfo before asking for one
	/// user's details. Calling without the second argument resets that shared flag to false.
	/// </summary>
	public void Cmd_HorseRace_UserDetailInfo_Req( long llUserNo, bool bLikeFriendInfo = false )
	{		
		Global.Inst._bLikeFriendInfo = bLikeFriendInfo;
		Cmd_HorseRace_UserDetailInfo_Req packet = new Cmd_HorseRace_UserDetailInfo_Req();
		packet.llUserNo = llUserNo;
		RCNet.SendToLobby(packet);
	}
	
	public void Cmd_HorseRace_SearchUserByNick_Req(string strNick)
	{
		Cmd_HorseRace_SearchUserByNick_Req packet = new Cmd_HorseRace_SearchUserByNick_Req();

		packet.strNick = strNick;

		RCNet.SendToLobby(packet);
	}

	/// <summary>
	/// The whole option set travels as one long value built by the caller; it is sent as given.
	/// </summary>
	public void Cmd_HorseRace_Update_UserOption_Req(long llOptionInfo)
	{
		Cmd_HorseRace_Update_UserOption_Req packet = new Cmd_HorseRace_Update_UserOption_Req();

		packet.llOptionInfo = llOptionInfo;

		RCNet.SendToLobby(packet);
	}

	/// <summary>
	/// Stores the restore flag, sends the race entry packet, then sends a jackpot info request as a
	/// second packet. Callers entering a race therefore do not need to request jackpot info
	/// themselves.
	/// </summary>
	public void Cmd_HorseRace_Enter_Race_Req(bool bRestoreNetworkEnterRace = false)
	{
		_bRestoreNetworkEnterRace = bRestoreNetworkEnterRace;
		
		Cmd_HorseRace_Enter_Race_Req packet = new Cmd_HorseRace_Enter_Race_Req();

		RCNet.SendToLobby(packet);	
		
		// 레이스정보 이외 정보 추가 요청
		MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_JackpotInfo_Req();		// 잭팟정보
	}

	public void Cmd_HorseRace_Leave_Race_Req()
	{
		Cmd_HorseRace_Leave_Race_Req packet = new Cmd_HorseRace_Leave_Race_Req();

		RCNet.SendToLobby(packet);
	}	

	/// <summary>
	/// Asks for a single race by index; the index is not range-checked here.
	/// </summary>
	public void Cmd_HorseRace_RaceInfo_Req(int nRaceIndex)
	{
		Cmd_HorseRace_RaceInfo_Req packet = new Cmd_HorseRace_RaceInfo_Req();

		packet.nRaceIndex = nRaceIndex;

		RCNet.SendToLobby(packet);
	}

	public void Cmd_HorseRace_UserRankingInfo_Req()
	{
		Cmd_HorseRace_UserRankingInfo_Req packet = new Cmd_HorseRace_UserRankingInfo_Req();

		RCNet.SendToLobby(packet);
	}

	public void Cmd_HorseRace_FreeCharge_Req()
	{
		Cmd_HorseRace_FreeCharge_Req packet = new Cmd_HorseRace_FreeCharge_Req();

		RCNet.SendToLobby(packet);
	}

	/// <summary>
	/// Sends the number of horse tickets to exchange as passed in.
	/// </summary>
	public void Cmd_HorseRace_Exchange_HorseTicket_Req(long llHorseTicket)
	{
		Cmd_HorseRace_Exchange_HorseTicket_Req packet = new Cmd_HorseRace_Exchange_HorseTicket_Req();

		packet.llHorseTicket = llHorseTicket;

		RCNet.SendToLobby(packet);
	}

	public void Cmd_HorseRace_JackpotInfo_Req()
	{
		Cmd_HorseRace_JackpotInfo_Req packet = new Cmd_HorseRace_JackpotInfo_Req();

		RCNet.SendToLobby(packet);
	}

	/// <summary>
	/// Copies the race number, race order, auto-betting flag, betting info object and CRC value
	/// into the packet. Nothing here computes or checks the CRC, so the caller must supply a value
	/// that matches the betting data it passes.
	/// </summary>
	public void Cmd_HorseRace_Betting_Req(long llRaceNo, int nRaceOrder, bool bIsAutoBetting, HorseRace_BettingInfo clBettingInfo, long llCRCValue)
	{
		Cmd_HorseRace_Betting_Req packet = new Cmd_HorseRace_Betting_Req();

		packet.llRaceNo = llRaceNo;
		packet.nRaceOrder = nRaceOrder;
		packet.bIsAutoBetting = bIsAutoBetting;
		packet.clBettingInfo = clBettingInfo;
		packet.llCRCValue = llCRCValue;

		RCNet.SendToLobby(packet);
	}

	public void Cmd_HorseRace_JoinChatChannel_Req()
	{
		Cmd_HorseRace_JoinChatChannel_Req packet = new Cmd_HorseRace_JoinChatChannel_Req();

		RCNet.SendToLobby(packet);
	}

	/// <summary>
	/// Both the channel category and the channel number are needed to name a channel to switch to.
	/// </summary>
	public void Cmd_HorseRace_ChangeChatChannel_Req(int nChatChannelCategory, int nChatChannelNo)
	{
		Cmd_HorseRace_ChangeChatChannel_Req packet = new Cmd_HorseRace_ChangeChatChannel_Req();

		packet.nChatChannelCategory = nChatChannelCategory;
		packet.nChatChannelNo = nChatChannelNo;

		RCNet.SendToLobby(packet);
	}

	/// <summary>
	/// Sends a channel chat message.
	/// </summary>
	public void Cmd_HorseRace_Chat_Req(string strChatMsg)
	{
		// Returns without sending anything, and without touching the emoticon container, when
		// Global.Inst.AddProtectChat rejects the message.
		if( !Global.Inst.AddProtectChat(strChatMsg) ) return;
		Global.Inst.ShowEmoticonContainer(false);

		Cmd_HorseRace_Chat_Req packet = new Cmd_HorseRace_Chat_Req();
			
		// The emoji-converted text, not the raw strChatMsg, is what goes into the packet.
		string strChatMessage = Global.Inst.ConvertChatMsgEmoji(strChatMsg);
		packet.strChatMsg = strChatMessage;

		RCNet.SendToLobby(packet);
	}

	public void Cmd_HorseRace_ChatChannelList_Req()
	{
		Cmd_HorseRace_ChatChannelList_Req packet = new Cmd_HorseRace_ChatChannelList_Req();

		RCNet.SendToLobby(packet);
	}

	/// <summary>
	/// Unlike Cmd_HorseRace_Chat_Req, there is no AddProtectChat check. It hides the emoticon
	/// container, records the target nickname in _strWhipserReqNick, then sends the emoji-converted
	/// message.
	/// </summary>
	public void Cmd_HorseRace_Whisper_Req(string strNickName, string strWhisperMsg)
	{
		Global.Inst.ShowEmoticonContainer(false);

		Cmd_HorseRace_Whisper_Req packet = new Cmd_HorseRace_Whisper_Req();


		_strWhipserReqNick = strNickName;

		packet.strNickName = strNickName;
		string strChatMessage = Global.Inst.ConvertChatMsgEmoji(strWhisperMsg);
		packet.strWhisperMsg = strChatMessage;

		RCNet.SendToLobby(packet);
	}

	/// <summary>
	/// Uses the same emoticon hiding and emoji conversion as chat and whisper, and, like whisper,
	/// has no AddProtectChat check.
	/// </summary>
	public void Cmd_HorseRace_Announcement_Req(string strAnnouncementMsg)
	{
		Global.Inst.ShowEmoticonContainer(false);

		Cmd_HorseRace_Announcement_Req packet = new Cmd_HorseRace_Announcement_Req();

		string strChatMessage = Global.Inst.ConvertChatMsgEmoji(strAnnouncementMsg);
		packet.strAnnouncementMsg = strChatMessage;
		
		RCNet.SendToLobby(packet);
	}

	/// <summary>
	/// Buys an announcement ticket with an empty packet; the announcement text itself is sent
	/// separately by Cmd_HorseRace_Announcement_Req.
	/// </summary>
	public void Cmd_HorseRace_Buy_AnnouncementTicket_Req()
	{
		Cmd_HorseRace_Buy_AnnouncementTicket_Req packet = new Cmd_HorseRace_Buy_AnnouncementTicket_Req();

		RCNet.SendToLobby(packet);
	}
	
	public void Cmd_HorseRace_PrivateChat_Req(long llTargetUserNo)
	{
		Cmd_HorseRace_PrivateChat_Req packet = new Cmd_HorseRace_PrivateChat_Req();
		packet.llTargetUserNo = llTargetUserNo;
		RCNet.SendToLobby(packet);
	}
	
	/// <summary>
	/// Answers a private chat invitation: the requester's number and nickname identify it, and
	/// nResult carries the answer.
	/// </summary>
	public void Cmd_HorseRace_PrivateChat_Confirm_Result_Req(long llReqUserNo, string strReqUserNick, int nResult)
	{
		Cmd_HorseRace_PrivateChat_Confirm_Result_Req packet = new Cmd_HorseRace_PrivateChat_Confirm_Result_Req();
		packet.llReqUserNo = llReqUserNo;
		packet.strReqUserNick = strReqUserNick;
		packet.nResult = nResult;
		RCNet.SendToLobby(packet);
	}

	/// <summary>
	/// Private chat text is sent exactly as given, with no emoji conversion, no AddProtectChat
	/// check and no emoticon container change.
	/// </summary>
	public void Cmd_HorseRace_PrivateChat_Msg_Req(long llRecvUserNo, string strChatMsg)
	{		
		Cmd_HorseRace_PrivateChat_Msg_Req packet = new Cmd_HorseRace_PrivateChat_Msg_Req();
		packet.llRecvUserNo = llRecvUserNo;
		packet.strChatMsg = strChatMsg;
		RCNet.SendToLobby(packet);
	}

	public void Cmd_HorseRace_PrivateChat_Leave_Req(long llRecvUserNo)
	{
		Cmd_HorseRace_PrivateChat_Leave_Req packet = new Cmd_HorseRace_PrivateChat_Leave_Req();
		packet.llRecvUserNo = llRecvUserNo;
		RCNet.SendToLobby(packet);
	}

	public void Cmd_HorseRace_MemoList_Req()
	{
		Cmd_HorseRace_MemoList_Req packet = new Cmd_HorseRace_MemoList_Req();
		
		RCNet.SendToLobby(packet);
	}

	public void Cmd_HorseRace_Read_Memo_Req(long llMemoNo)
	{
		Cmd_HorseRace_Read_Memo_Req packet = new Cmd_HorseRace_Read_Memo_Req();
		packet.llMemoNo = llMemoNo;
		RCNet.SendToLobby(packet);
	}
	/// <summary>
	/// Sends the memo type, the recipient's nickname and the content; the recipient is named by
	/// nickname, not by user number.
	/// </summary>
	public void Cmd_HorseRace_Write_Memo_Req(int nMemoType,string strRecvUserNick,string strContent)
	{
		Cmd_HorseRace_Write_Memo_Req packet = new Cmd_HorseRace_Write_Memo_Req();
		packet.nMemoType = nMemoType;
		packet.strRecvUserNick = strRecvUserNick;
		packet.strContent = strContent;
		RCNet.SendToLobby(packet);
	}
	/// <summary>
	/// Sends the delete request, then removes the same memo numbers from GlobalData's local store
	/// right away. It does not wait for the server's reply, so the local list changes even if the
	/// server later refuses.
	/// </summary>
	public void Cmd_HorseRace_Delete_Memo_Req(int nMemoListType, List<long> vecDeleteMemoList)
	{
		Cmd_HorseRace_Delete_Memo_Req packet = new Cmd_HorseRace_Delete_Memo_Req();
		packet.nMemoListType = nMemoListType;
		packet.vecDeleteMemoList = vecDeleteMemoList;
		RCNet.SendToLobby(packet);
		
		Singleton<GlobalData>.Inst.DeleteMemo(vecDeleteMemoList);
	}
	
	public void Cmd_HorseRace_Memo_GetItem_Req(long llMemoNo)
	{
		Cmd_HorseRace_Memo_GetItem_Req packet = new Cmd_HorseRace_Memo_GetItem_Req();
		packet.llMemoNo = llMemoNo;
		RCNet.SendToLobby(packet);
	}
	
	/// <summary>
	/// Forwards the delivery sequence, transaction id and receipt string unchanged for the server
	/// to process.
	/// </summary>
	public void Cmd_HorseRace_DeliveryItem_Req(long llItemDeliverySeq, long llTransactionID, string strDeliveryReceipt)
	{
		Cmd_HorseRace_DeliveryItem_Req packet = new Cmd_HorseRace_DeliveryItem_Req();
		packet.llItemDeliverySeq = llItemDeliverySeq;
		packet.llTransactionID = llTransactionID;
		packet.strDeliveryReceipt = strDeliveryReceipt;
		RCNet.SendToLobby(packet);
	}
	
	/// <summary>
	/// Copies all seven report fields one-to-one into the packet; llMemoNo links the report to a
	/// memo.
	/// </summary>
	public void Cmd_HorseRace_Complaint_Req(int nReportPos, int nReportNType, string strReportSType, long llOpMemberNo, string strOpNickName, long llMemoNo, string strDescription)
	{
		Cmd_HorseRace_Complaint_Req packet = new Cmd_HorseRace_Complaint_Req();
		packet.nReportPos = nReportPos;
		packet.nReportNType = nReportNType;
		packet.strReportSType = strReportSType;
		packet.llOpMemberNo = llOpMemberNo;
		packet.strOpNickName = strOpNickName;
		packet.llMemoNo = llMemoNo;
		packet.strDescription = strDescription;
		RCNet.SendToLobby(packet);
	}
	
	public void Cmd_HorseRace_All_FriendList_Req()
	{
		Cmd_HorseRace_All_FriendList_Req packet = new Cmd_HorseRace_All_FriendList_Req();
		RCNet.SendToLobby(packet);
	}
	
	/// <summary>
	/// Calls GlobalCamera.Inst.ShowIndicator(false, null) before sending. nPageNum defaults to 1,
	/// so a call without it asks for page 1.
	/// </summary>
	public void Cmd_HorseRace_FriendList_Req(int nListType,int nPageNum=1)
	{
		GlobalCamera.Inst.ShowIndicator( false, null );
		
		Cmd_HorseRace_FriendList_Req packet = new Cmd_HorseRace_FriendList_Req();
		
		packet.nListType = nListType;
		
		packet.nPageNum= nPageNum;
		RCNet.SendToLobby(packet);
	}
	
	/// <summary>
	/// Keeps friendInfo in _addFriendInfo; the packet carries only the target number and nickname.
	/// </summary>
	public void Cmd_HorseRace_Add_Friend_Req(long llTargetUserNo, string strTargetNickName, HorseRace_FriendInfo friendInfo = null)
	{
		_addFriendInfo = friendInfo;
		Cmd_HorseRace_Add_Friend_Req packet = new Cmd_HorseRace_Add_Friend_Req();
		packet.llTargetUserNo = llTargetUserNo;
		packet.strTargetNickName = strTargetNickName;
		RCNet.SendToLobby(packet);
	}

	/// <summary>
	/// Sends the answer to a friend request; nResult is passed as given.
	/// </summary>
	public void Cmd_HorseRace_Add_Friend_Result_Req(long llTargetUserNo, string strTargetNickName, int nResult)
	{
		Cmd_HorseRace_Add_Friend_Result_Req packet = new Cmd_HorseRace_Add_Friend_Result_Req();
		packet.llTargetUserNo = llTargetUserNo;
		packet.strTargetNickName = strTargetNickName;
		packet.nResult = nResult;
		RCNet.SendToLobby(packet);
	}

	public void Cmd_HorseRace_Block_Friend_Req(long llBlockUserNo, string strBlockNickName)
	{
		Cmd_HorseRace_Block_Friend_Req packet = new Cmd_HorseRace_Block_Friend_Req();
		packet.llBlockUserNo = llBlockUserNo;
		packet.strBlockNickName = strBlockNickName;
		RCNet.SendToLobby(packet);
	}

	public void Cmd_HorseRace_Unblock_Friend_Req(long llUnblockUserNo, string strUnblockNickName)
	{
		Cmd_HorseRace_Unblock_Friend_Req packet = new Cmd_HorseRace_Unblock_Friend_Req();
		packet.llUnblockUserNo = llUnblockUserNo;
		packet.strUnblockNickName = strUnblockNickName;
		RCNet.SendToLobby(packet);
	}

	/// <summary>
	/// Before filling in and sending the delete request, calls SetPreScrollValue on a
	/// FriendInfo_MyFriend found in the scene. If no such object exists, the request is still sent.
	/// </summary>
	public void Cmd_HorseRace_Delete_Friend_Req(long llDeleteUserNo, string strDeleteNickName)
	{
		Cmd_HorseRace_Delete_Friend_Req packet = new Cmd_HorseRace_Delete_Friend_Req();
		// 친구삭제시 스크롤
		FriendInfo_MyFriend myFriend = GameObject.FindObjectOfType<FriendInfo_MyFriend>();
		if( myFriend != null ){
			myFriend.SetPreScrollValue();
		}
		packet.llDeleteUserNo = llDeleteUserNo;
		packet.strDeleteNickName = strDeleteNickName;
		RCNet.SendToLobby(packet);
	}

	/// <summary>
	/// Makes the same ShowIndicator(false, null) call as the paged friend list before asking for
	/// recommendations.
	/// </summary>
	public void Cmd_HorseRace_Recommend_FriendList_Req()
	{
		GlobalCamera.Inst.ShowIndicator( false, null );

		Cmd_HorseRace_Recommend_FriendList_Req packet = new Cmd_HorseRace_Recommend_FriendList_Req();

		RCNet.SendToLobby( packet );
	}

	public void Cmd_HorseRace_Send_Carrot_Req(long llTargetUserNo)
	{
		Cmd_HorseRace_Send_Carrot_Req packet = new Cmd_HorseRace_Send_Carrot_Req();
		packet.llTargetUserNo = llTargetUserNo;
		RCNet.SendToLobby(packet);
	}

	public void Cmd_HorseRace_Recv_Carrot_Req(long llSendUserNo)
	{
		Cmd_HorseRace_Recv_Carrot_Req packet = new Cmd_HorseRace_Recv_Carrot_Req();
		packet.llSendUserNo = llSendUserNo;
		RCNet.SendToLobby(packet);
	}

	public void Cmd_HorseRace_Search_Friend_Req(string strSearchNickname)
	{
		Cmd_HorseRace_Search_Friend_Req packet = new Cmd_HorseRace_Search_Friend_Req();
		packet.strSearchNickname = strSearchNickname;
		RCNet.SendToLobby(packet);
	}


	//튜토리얼
	public void Cmd_HorseRace_Enter_Tutorial1_Req()
	{
		Cmd_HorseRace_Enter_Tutorial1_Req packet = new Cmd_HorseRace_Enter_Tutorial1_Req();
		RCNet.SendToLobby(packet);
	}

	/// <summary>
	/// Stores nTutorialType in _nTutorialType before sending, so the field matches the latest
	/// reward request.
	/// </summary>
	public void Cmd_HorseRace_Reward_Tutorial_Req( int nTutorialType )
	{
		_nTutorialType = nTutorialType;
		
		Cmd_HorseRace_Reward_Tutorial_Req packet = new Cmd_HorseRace_Reward_Tutorial_Req();
		packet.nTutorialType = nTutorialType;
		RCNet.SendToLobby(packet);
	}

	public void Cmd_HorseRace_Leave_Tutorial1_Req()
	{
		Cmd_HorseRace_Leave_Tutorial1_Req packet = new Cmd_HorseRace_Leave_Tutorial1_Req();
		RCNet.SendToLobby(packet);
	}
	
	// 채팅채널 공지
	public void Cmd_HorseRace_ChatChannel_Notice_Req(int nNoticeType, string strNoticeContent){
		Cmd_HorseRace_ChatChannel_Notice_Req packet = new Cmd_HorseRace_ChatChannel_Notice_Req();
		packet.nNoticeType = nNoticeType;
		packet.strNoticeContent = strNoticeContent;
		RCNet.SendToLobby(packet);
	}

	// 채팅 금지된 유저 목록(30건)
	public void Cmd_HorseRace_Admin_ChatPunish_UserInfo_Req(string strNickName){
		Cmd_HorseRace_Admin_ChatPunish_UserInfo_Req packet = new Cmd_HorseRace_Admin_ChatPunish_UserInfo_Req();
		packet.strNickName = strNickName;
		RCNet.SendToLobby(packet);
	}

	/// <summary>
	/// Sends the user number, punishment type and duration type as given.
	/// </summary>
	public void Cmd_HorseRace_Admin_Punish_Req(long llPunishUserNo, int nPunishType, int nPunishDateType){
		Cmd_HorseRace_Admin_Punish_Req packet = new Cmd_HorseRace_Admin_Punish_Req();
		packet.llPunishUserNo = llPunishUserNo;
		packet.nPunishType = nPunishType;
		packet.nPunishDateType = nPunishDateType;
		RCNet.SendToLobby(packet);
	}

	// 미션
	public void Cmd_HorseRace_UserMissionComplete_Req(int nMissionGroupNo)
	{
		Cmd_HorseRace_UserMissionComplete_Req packet = new Cmd_HorseRace_UserMissionComplete_Req();
		packet.nMissionGroupNo = nMissionGroupNo;
		RCNet.SendToLobby(packet);
	}

	public void Cmd_HorseRace_UserNoRewardMissionClear_Req(int nMissionType)
	{
		Cmd_HorseRace_UserNoRewardMissionClear_Req packet = new Cmd_HorseRace_UserNoRewardMissionClear_Req();
		packet.nMissionType = nMissionType;
		RCNet.SendToLobby(packet);
	}

	// 한도초과 정보
	public void Cmd_HorseRace_OverMoney_Info_Req()
	{
		Cmd_HorseRace_OverMoney_Info_Req packet = new Cmd_HorseRace_OverMoney_Info_Req();
		RCNet.SendToLobby(packet);
	}

	// 한도초과 수령
	public void Cmd_HorseRace_Recv_OverMoney_Req(){
		Cmd_HorseRace_Recv_OverMoney_Req packet = new Cmd_HorseRace_Recv_OverMoney_Req();
		RCNet.SendToLobby(packet);
	}

	public void Cmd_HorseRace_Enter_CarrotBox_Req()
	{
		Cmd_HorseRace_Enter_CarrotBox_Req packet = new Cmd_HorseRace_Enter_CarrotBox_Req();
		RCNet.SendToLobby(packet);
	}
	
	public void Cmd_HorseRace_Leave_CarrotBox_Req()
	{
		Cmd_HorseRace_Leave_CarrotBox_Req packet = new Cmd_HorseRace_Leave_CarrotBox_Req();
		RCNet.SendToLobby(packet);
	}
	
	
	/// <summary>
	/// Start and end requests for the carrot farm are separate packets, so a caller pairs them.
	/// </summary>
	public void Cmd_HorseRace_Start_CarrotFarm_Req()
	{
		Cmd_HorseRace_Start_CarrotFarm_Req packet = new Cmd_HorseRace_Start_CarrotFarm_Req();
		RCNet.SendToLobby(packet);
	}
	
	public void Cmd_HorseRace_End_CarrotFarm_Req()
	{
		Cmd_HorseRace_End_CarrotFarm_Req packet = new Cmd_HorseRace_End_CarrotFarm_Req();
		RCNet.SendToLobby(packet);
	}
	
	// 씨앗심기
	public void Cmd_HorseRace_Plant_Seed_Req(int nSeedType, long llFlowerPotNo)
	{
		Cmd_HorseRace_Plant_Seed_Req packet = new Cmd_HorseRace_Plant_Seed_Req();
		packet.nSeedType = nSeedType;
		packet.llFlowerPotNo = llFlowerPotNo;
		RCNet.SendToLobby(packet);
	}
	
	public void Cmd_HorseRace_Harvest_Seed_Req(long llFlowerPotNo)
	{
		Cmd_HorseRace_Harvest_Seed_Req packet = new Cmd_HorseRace_Harvest_Seed_Req();
		packet.llFlowerPotNo = llFlowerPotNo;
		RCNet.SendToLobby(packet);	
	}

	// 화분타이머 정지
	public void Cmd_HorseRace_FlowerPot_InstantComplete_Req(int nReqType, long llFlowerPotNo)
	{
		Cmd_HorseRace_FlowerPot_InstantComplete_Req packet = new Cmd_HorseRace_FlowerPot_InstantComplete_Req();
		packet.nReqType = nReqType;
		packet.llFlowerPotNo = llFlowerPotNo;
		RCNet.SendToLobby(packet);
	}
 
	// 당근교환소의 교환
	public void Cmd_HorseRace_Exchange_Carrot_Req(int nExchangeType)
	{
		Cmd_HorseRace_Exchange_Carrot_Req packet = new Cmd_HorseRace_Exchange_Carrot_Req();
		packet.nExchangeType = nExchangeType;
		RCNet.SendToLobby(packet);
	}


	// 화분을 엶
	public void Cmd_HorseRace_Open_FlowerPot_Req(int nOpenType, int nFlowerPotType, int nPotPos)
	{
		Cmd_HorseRace_Open_FlowerPot_Req packet = new Cmd_HorseRace_Open_FlowerPot_Req();
		packet.nOpenType = nOpenType;
		packet.nFlowerPotType = nFlowerPotType;
		packet.nFlowerPotPos = nPotPos;
		RCNet.SendToLobby(packet);
	}

	// 씨앗 얻기
	public void Cmd_HorseRace_Get_NormalSeed_Req()
	{
		Cmd_HorseRace_Get_NormalSeed_Req packet = new Cmd_HorseRace_Get_NormalSeed_Req();
		RCNet.SendToLobby(packet);
	}

	// 씨앗 사기
	public void Cmd_HorseRace_Buy_Seed_Req(int nSeedType, int nBuyType)
	{
		Cmd_HorseRace_Buy_Seed_Req packet = new Cmd_HorseRace_Buy_Seed_Req();
		packet.nSeedType = nSeedType;
		packet.nBuyType = nBuyType;
		RCNet.SendToLobby(packet);
	}

	// 화분업그레이드
	public void Cmd_HorseRace_Upgrade_FlowerPot_Req(long llFlowerPotNo)
	{
		Cmd_HorseRace_Upgrade_FlowerPot_Req packet = new Cmd_HorseRace_Upgrade_FlowerPot_Req();
		packet.llFlowerPotNo = llFlowerPotNo;
		RCNet.SendToLobby(packet);
	}
	
	//불도저클릭
	public void Cmd_HorseRace_Start_DerbyDozer_Req()
	{
		Cmd_HorseRace_Start_DerbyDozer_Req packet = new Cmd_HorseRace_Start_DerbyDozer_Req();
		RCNet.SendToLobby(packet);
	}
	
	public void Cmd_HorseRace_End_DerbyDozer_Req()
	{
		Cmd_HorseRace_End_DerbyDozer_Req packet = new Cmd_HorseRace_End_DerbyDozer_Req();
		RCNet.SendToLobby(packet);
	}
	
	//좋아요
	public void Cmd_HorseRace_Set_Like_Req(long llTargetUserNo)
	{
		GlobalCamera.Inst.ShowIndicator( false, null );
		
		Global.Inst._llSetLikeTargetUserNo = llTargetUserNo;
		Cmd_HorseRace_Set_Like_Req packet = new Cmd_HorseRace_Set_Like_Req();
		packet.llTargetUserNo = llTargetUserNo;
		RCNet.SendToLobby(packet);
	}
	
	/// <summary>
	/// Stores the list type in _likeListType and calls ShowIndicator(false, null) before sending.
	/// The packet sends only the target user, so the list type exists only in that field.
	/// </summary>
	public void Cmd_HorseRace_Get_LikeInfo_Req(long llTargetUserNo, LIKELIST_TYPE likeListType = LIKELIST_TYPE.MY)
	{
		_likeListType = likeListType;
		
		GlobalCamera.Inst.ShowIndicator( false, null );
		
		Cmd_HorseRace_Get_LikeInfo_Req packet = new Cmd_HorseRace_Get_LikeInfo_Req();
		packet.llTargetUserNo = llTargetUserNo;
		
		RCNet.SendToLobby(packet);
	}
	
	/// <summary>
	/// The extra info travels as a single long built by the caller.
	/// </summary>
	public void Cmd_HorseRace_Update_ExtraInfo_Req(long llExtraInfo)
	{
		Cmd_HorseRace_Update_ExtraInfo_Req packet = new Cmd_HorseRace_Update_ExtraInfo_Req();
		packet.llExtraInfo = llExtraInfo;
		RCNet.SendToLobby(packet);
	}

	// (21 ~ 30)
	// 300회 적중 순위
	public void Cmd_HorseRace_UserWinBettingHistory_Req(long llUserNo, int nSortType, int nPageStartNo)
	{
		GlobalCamera.Inst.ShowIndicator( false, null );
		Cmd_HorseRace_UserWinBettingHistory_Req packet = new Cmd_HorseRace_UserWinBettingHistory_Req();
		packet.llUserNo = llUserNo;
		packet.nSortType = nSortType;
		packet.nPageStartNo = nPageStartNo;
		RCNet.SendToLobby(packet);
	}

	// myPage (75 ~ 94)
	// 예상 히스토리 요청
	public void Cmd_HorseRace_UserBettingHistory_Req(long llUserNo, int nPageStartNo)
	{
		GlobalCamera.Inst.ShowIndicator( false, null );
		Cmd_HorseRace_UserBettingHistory_Req packet = new Cmd_HorseRace_UserBettingHistory_Req();
		packet.llUserNo = llUserNo;
		packet.nPageStartNo = nPageStartNo;
		RCNet.SendToLobby(packet);
	}

	/// <summary>
	/// llUserNo is filled from GlobalData.GetMyUserNo rather than taken as an argument, so the
	/// reservation always targets the local user.
	/// </summary>
	public void Cmd_HorseRace_EditReserveBetting_Req(int nBettingType, long llBetCount, int nReservedCount, int nBettingCondition, int nDogamNo)
	{
		Cmd_HorseRace_EditReserveBetting_Req packet = new Cmd_HorseRace_EditReserveBetting_Req();
		packet.llUserNo = Singleton<GlobalData>.Inst.GetMyUserNo();
		packet.nBettingType = nBettingType;
		packet.llBetCount = llBetCount;
		packet.nReservedCount = nReservedCount;
		packet.nBettingCondition = nBettingCondition;
		packet.nDogamNo = nDogamNo;
		RCNet.SendToLobby(packet);
	}

	/// <summary>
	/// The reserve betting query also fills llUserNo from GlobalData.GetMyUserNo.
	/// </summary>
	public void Cmd_HorseRace_ReserveBettingInfo_req()
	{
		Cmd_HorseRace_ReserveBettingInfo_req packet = new Cmd_HorseRace_ReserveBettingInfo_req();
		packet.llUserNo = Singleton<GlobalData>.Inst.GetMyUserNo();
		RCNet.SendToLobby(packet);
	}

	public void Cmd_HorseRace_UserMissionInfo_Req()
	{
		Cmd_HorseRace_UserMissionInfo_Req packet = new Cmd_HorseRace_UserMissionInfo_Req();
		packet.llUserNo = Singleton<GlobalData>.Inst.GetMyUserNo();
		RCNet.SendToLobby(packet);
	}

	/// <summary>
	/// Fills llUserNo from GlobalData.GetMyUserNo together with the mission number and type.
	/// </summary>
	public void Cmd_HorseRace_UserMissionReward_Req(int nMissionNo, int nMissionType)
	{
		Cmd_HorseRace_UserMissionReward_Req packet = new Cmd_HorseRace_UserMissionReward_Req();
		packet.llUserNo = Singleton<GlobalData>.Inst.GetMyUserNo();
		packet.nMissionNo = nMissionNo;
		packet.nMissionType = nMissionType;
		RCNet.SendToLobby(packet);
	}
	/// <summary>
	/// Unlike Cmd_HorseRace_UserMissionReward_Req, no llUserNo is set here; only the mission type
	/// is sent.
	/// </summary>
	public void Cmd_HorseRace_UserMissionRewardAll_Req(int nMissionType)
	{
		Cmd_HorseRace_UserMissionRewardAll_Req packet = new Cmd_HorseRace_UserMissionRewardAll_Req();
		packet.nMissionType = nMissionType;
		RCNet.SendToLobby(packet);
	}

	// (73 ~ 74)
	public void Cmd_HorseRace_MyRankingInfo_Req()
	{
		Cmd_HorseRace_MyRankingInfo_Req packet = new Cmd_HorseRace_MyRankingInfo_Req();
		RCNet.SendToLobby(packet);
	}

	// (71 ~ 72)
	public void Cmd_HorseRace_UserRankingList_Req(int nRankingType, int nRankingSubType, int nStartRank, int nCount)
	{
		Cmd_HorseRace_UserRankingList_Req packet = new Cmd_HorseRace_UserRankingList_Req();
		packet.nRankingSubType = nRankingSubType;
		packet.nRankingType = nRankingType;
		packet.nStartRank = nStartRank;
		packet.nCount = nCount;
		RCNet.SendToLobby(packet);
	}

	public void Cmd_HorseRace_RankingReward_Req(int nRankingType)
	{
		Cmd_HorseRace_RankingReward_Req packet = new Cmd_HorseRace_RankingReward_Req();
		packet.nRankingType = nRankingType;
		RCNet.SendToLobby(packet);
	}

	// 출석
	public void Cmd_HorseRace_Attendance_req(bool bPopup)
	{
		// The bool is sent as an int: bPopup true sends nClientValue 1, false sends 0.
		Cmd_HorseRace_Attendance_Req packet = new Cmd_HorseRace_Attendance_Req();
		if (bPopup)
			packet.nClientValue = 1;
		else
			packet.nClientValue = 0;
		RCNet.SendToLobby(packet);
	}
	
	public void Cmd_HorseRace_MyCollection_Req()
	{
		Cmd_HorseRace_MyCollection_Req packet = new Cmd_HorseRace_MyCollection_Req();
		RCNet.SendToLobby(packet);
	}
	
	// 경주선택
	public void Cmd_HorseRace_ChooseHorseLane_Req(int nHorseNo, int nCardType, int nCarrotUseCount, int nGemUseCount, bool bTutorialMode = false)
	{
		Cmd_HorseRace_ChooseHorseLane_Req packet = new Cmd_HorseRace_ChooseHorseLane_Req();
		packet.nHorseUniqueNo = nHorseNo;
		packet.nCardType = nCardType;
		packet.nCarrotUseCount = nCarrotUseCount;
		packet.nGemUseCount = nGemUseCount;
		packet.bTutorialMode = bTutorialMode;
		RCNet.SendToLobby(packet);
	}
	
	public void Cmd_HorseRace_ChapterReward_Req(int nChapterRewardFlag)
	{
		Cmd_HorseRace_ChapterReward_Req packet = new Cmd_HorseRace_ChapterReward_Req();
		packet.nChapterRewardFlag = nChapterRewardFlag;
		RCNet.SendToLobby(packet);
	}

	/// <summary>
	/// The argument is sent as the packet's nUserCombiBonusSetNumber.
	/// </summary>
	public void Cmd_HorseRace_ChooseUserCombiBonus_Req(int nUserCombiBonus)
	{
		Cmd_HorseRace_ChooseUserCombiBonus_Req packet = new Cmd_HorseRace_ChooseUserCombiBonus_Req();
		packet.nUserCombiBonusSetNumber = nUserCombiBonus;
		RCNet.SendToLobby(packet);
	}

	public void Cmd_HorseRace_ConnectionTimeEventInfo_Req()
	{
		Cmd_HorseRace_ConnectionTimeEventInfo_Req packet = new Cmd_HorseRace_ConnectionTimeEventInfo_Req();
		RCNet.SendToLobby(packet);
	}

	/// <summary>
	/// nHour is sent as nRewardHour.
	/// </summary>
	public void Cmd_HorseRace_ConnectionTimeReward_Req( int nHour )
	{
		Cmd_HorseRace_ConnectionTimeReward_Req packet = new Cmd_HorseRace_ConnectionTimeReward_Req();
		packet.nRewardHour = nHour;
		RCNet.SendToLobby(packet);
	}

	/// <summary>
	/// Sends a packet of type Cmd_HorseRace_CollectionTutorialCarrotGem_Req, which carries no
	/// fields.
	/// </summary>
	public void Cmd_HorseRace_CollectionTutorialCarrot_Req()
	{
		Cmd_HorseRace_CollectionTutorialCarrotGem_Req packet = new Cmd_HorseRace_CollectionTutorialCarrotGem_Req();
		RCNet.SendToLobby(packet);
	}


	/// <summary>
	/// nLevel is sent as nRewardClubK.
	/// </summary>
	public void Cmd_HorseRace_ClubKReward_Req(int nLevel)
	{
		Cmd_HorseRace_ClubKReward_Req packet = new Cmd_HorseRace_ClubKReward_Req();
		packet.nRewardClubK = nLevel;
		RCNet.SendToLobby(packet);
	}

	public void Cmd_HorseRace_EnterCollection_Req()
	{
		Cmd_HorseRace_EnterCollection_Req packet = new Cmd_HorseRace_EnterCollection_Req();
		RCNet.SendToLobby(packet);
	}
	
	// 상점
	public void Cmd_HorseRace_MarketInfo_Req()
	{
		Cmd_HorseRace_MarketInfo_Req packet = new Cmd_HorseRace_MarketInfo_Req();
		RCNet.SendToLobby(packet);
	}
	
	/// <summary>
	/// Stores nPurchaseItemType in _nPurchaseItemType; only the item id and pay type are sent.
	/// </summary>
	public void Cmd_HorseRace_PurchaseInGameItem_Req(string strItemId, int nPayType, int nPurchaseItemType)
	{
		_nPurchaseItemType = nPurchaseItemType;
		Cmd_HorseRace_PurchaseInGameItem_Req packet = new Cmd_HorseRace_PurchaseInGameItem_Req();
		packet.strItemId = strItemId;
		packet.nPayType = nPayType;
		RCNet.SendToLobby(packet);
	}

	/// <summary>
	/// Same as the in-game purchase but with a receiver user number; _nPurchaseItemType is not
	/// touched.
	/// </summary>
	public void Cmd_HorseRace_PurchaseInGameItemForPresent_Req(string strItemId, int nPayType, long llReceiverUserNo)
	{
		Cmd_HorseRace_PurchaseInGameItemForPresent_Req packet = new Cmd_HorseRace_PurchaseInGameItemForPresent_Req();
		packet.strItemId = strItemId;
		packet.nPayType = nPayType;
		packet.llReceiverUserNo = llReceiverUserNo;
		RCNet.SendToLobby(packet);
	}

	// IAP
	public void Cmd_HorseRace_PurchaseItem_Req()
	{
		Cmd_HorseRace_PurchaseItem_Req packet = new Cmd_HorseRace_PurchaseItem_Req();
		RCNet.SendToLobby(packet);
	}

	/// <summary>
	/// The receiver is given by member number and is the only field sent.
	/// </summary>
	public void Cmd_HorseRace_PurchaseItemForPresent_Req(long llRecvMemberNo)
	{
		Cmd_HorseRace_PurchaseItemForPresent_Req packet = new Cmd_HorseRace_PurchaseItemForPresent_Req();
		
		packet.llRecvMemberNo = llRecvMemberNo;
		
		RCNet.SendToLobby(packet);
	}


	public void Cmd_HorseRace_PackagePopup_Req()
	{
		Cmd_HorseRace_PackagePopup_Req packet = new Cmd_HorseRace_PackagePopup_Req();
		
		RCNet.SendToLobby(packet);
	}

	
	//--- 이벤트 ---//
	public void Cmd_HorseRace_RegisterCoupon_Req(string strCouponNumber)
	{
		Cmd_HorseRace_RegisterCoupon_Req packet = new Cmd_HorseRace_RegisterCoupon_Req();
		packet.strCouponNumber = strCouponNumber;
		RCNet.SendToLobby(packet);
	}
	
	//ㅡ 돼지 럭키드로 start,end
	public void Cmd_HorseRace_Start_LuckyDraw_Req()
	{
		Cmd_HorseRace_Start_LuckyDraw_Req packet = new Cmd_HorseRace_Start_LuckyDraw_Req();
		RCNet.SendToLobby(packet);
	}

	public void Cmd_HorseRace_End_LuckyDraw_Req()
	{
		Cmd_HorseRace_End_LuckyDraw_Req packet = new Cmd_HorseRace_End_LuckyDraw_Req();
		RCNet.SendToLobby(packet);
	}
	
	/// <summary>
	/// nTicketType selects which ticket the draw uses.
	/// </summary>
	public void Cmd_HorseRace_LuckyDraw_Draw_Req(int nTicketType)
	{
		Cmd_HorseRace_LuckyDraw_Draw_Req packet = new Cmd_HorseRace_LuckyDraw_Draw_Req();
		packet.nTicketType = nTicketType;
		RCNet.SendToLobby(packet);
	}
	
	public void Cmd_HorseRace_LuckyDraw_Reward_Req()
	{
		Cmd_HorseRace_LuckyDraw_Reward_Req packet = new Cmd_HorseRace_LuckyDraw_Reward_Req();
		RCNet.SendToLobby(packet);
	}
	
	public void Cmd_HorseRace_Start_Roulette_Req()
	{
		Cmd_HorseRace_Start_Roulette_Req packet = new Cmd_HorseRace_Start_Roulette_Req();
		RCNet.SendToLobby(packet);
	}
	
	
	public void Cmd_HorseRace_End_Roulette_Req()
	{
		Cmd_HorseRace_End_Roulette_Req packet = new Cmd_HorseRace_End_Roulette_Req();
		RCNet.SendToLobby(packet);
	}
	
	//ㅡ 룰렛관련 Spin, Reward
	public void Cmd_HorseRace_Spin_Roulette_Req(int nLastChipType, List<HorseRace_RouletteBetInfo> vecBetInfo)
	{
		Cmd_HorseRace_Spin_Roulette_Req packet = new Cmd_HorseRace_Spin_Roulette_Req();
		packet.nLastChipType = nLastChipType;
		packet.vecBetInfo = vecBetInfo;
		RCNet.SendToLobby(packet);
	}
	
	public void Cmd_HorseRace_Reward_Roulette_Req()
	{
		Cmd_HorseRace_Reward_Roulette_Req packet = new Cmd_HorseRace_Reward_Roulette_Req();
		RCNet.SendToLobby(packet);
	}
	
	public void Cmd_HorseRace_FriendInvitationEventInfo_Req()
	{
		Cmd_HorseRace_FriendInvitationEventInfo_Req packet = new Cmd_HorseRace_FriendInvitationEventInfo_Req();
		
		RCNet.SendToLobby(packet);
	}
	
	public void Cmd_HorseRace_FriendInvitationEvent_Req()
	{
		Cmd_HorseRace_FriendInvitationEvent_Req packet = new Cmd_HorseRace_FriendInvitationEvent_Req();
		
		RCNet.SendToLobby(packet);
	}

	/// <summary>
	/// Only the GUEST, FACEBOOK and GOOGLE login types set nIDPType, each to its enum value cast to
	/// int. For any other login type the packet is sent without nIDPType being assigned here.
	/// </summary>
	public void Cmd_HorseRace_Update_IDPInfo_Req(HSPCore.HSPLoginType loginType)
	{
		Cmd_HorseRace_Update_IDPInfo_Req packet = new Cmd_HorseRace_Update_IDPInfo_Req();
		if (loginType == HSPCore.HSPLoginType.GUEST)
		{
			packet.nIDPType = (int)HSPCore.HSPLoginType.GUEST;
		}
		else if( loginType == HSPCore.HSPLoginType.FACEBOOK )
		{
			packet.nIDPType = (int)HSPCore.HSPLoginType.FACEBOOK;
		}
		else if( loginType == HSPCore.HSPLoginType.GOOGLE )
		{
			packet.nIDPType = (int)HSPCore.HSPLoginType.GOOGLE;
		}
		
		RCNet.SendToLobby(packet);
	}

	/// <summary>
	/// Returns RCNet.SendToLobby's bool unchanged, like the keep-alive.
	/// </summary>
	public bool Cmd_HorseRace_ClientMessage_Req(string strText)
	{
		Cmd_HorseRace_ClientMessage_Req packet = new Cmd_HorseRace_ClientMessage_Req();

		packet.strText = strText;

		return RCNet.SendToLobby(packet);
	}

	/// <summary>
	/// The transaction id and mission value are long values despite their n prefix.
	/// </summary>
	public void Cmd_HorseRace_Toast_Promotion_Req( long nTransactionId, string strMissionKey, long nMissionValue )
	{
		Cmd_HorseRace_Toast_Promotion_Req packet = new Cmd_HorseRace_Toast_Promotion_Req();

		packet.nTransactionId 	= nTransactionId;
		packet.strMissionKey 	= strMissionKey;
		packet.nMissionValue 	= nMissionValue;

		RCNet.SendToLobby( packet );
	}

	/// <summary>
	/// llActionValue is always 0; only nActionType varies.
	/// </summary>
	public void Cmd_HorseRace_ClientActionNoti_Req(int nActionType)
	{
		Cmd_HorseRace_ClientActionNoti_Req packet = new Cmd_HorseRace_ClientActionNoti_Req();
		packet.nActionType = nActionType;
		packet.llActionValue = 0;
		RCNet.SendToLobby(packet);
	}
	
	// 올인 충전
	public void Cmd_HorseRace_AllinRecharge_Req()
	{
		Cmd_HorseRace_AllinRecharge_Req packet = new Cmd_HorseRace_AllinRecharge_Req();
		RCNet.SendToLobby(packet);
	}

	public void Cmd_HorseRace_AutoRechargeInfo_Req()
	{
		Cmd_HorseRace_AutoRechargeInfo_Req packet = new Cmd_HorseRace_AutoRechargeInfo_Req();
		RCNet.SendToLobby(packet);
	}

	public void Cmd_HorseRace_AutoRecharge_Req()
	{
		Cmd_HorseRace_AutoRecharge_Req packet = new Cmd_HorseRace_AutoRecharge_Req();
		RCNet.SendToLobby(packet);
	}
	
	/// <summary>
	/// The SNS type, reward type and reward value are all sent as the caller gives them.
	/// </summary>
	public void Cmd_HorseRace_SNSEventReward_req(int nSNSType, int nRewardType, int nRewardValue)
	{
		Cmd_HorseRace_SNSEventReward_Req packet = new Cmd_HorseRace_SNSEventReward_Req();
		packet.nSNSType = nSNSType;
		packet.nRewardType = nRewardType;
		packet.nRewardValue = nRewardValue;
		RCNet.SendToLobby(packet);
	}

	public void Cmd_HorseRace_Rookie_Mission_Req()
	{
		Cmd_HorseRace_Rookie_Mission_Req packet = new Cmd_HorseRace_Rookie_Mission_Req();
		RCNet.SendToLobby(packet);
	}

	/// <summary>
	/// Sends the OS name, cut at the first '/' as in the course entry request, together with the
	/// caller's verify list placed in the packet as given.
	/// </summary>
	public void Cmd_HorseRace_MasterVerifyList_Req(List<HorseRace_MasterVerifyInfo> list)
	{
		Cmd_HorseRace_MasterVerifyList_Req packet = new Cmd_HorseRace_MasterVerifyList_Req();
		string strDeviceOS = SystemInfo.operatingSystem.Split('/')[0];
		packet.strOSName = strDeviceOS;
		packet.vecClientMasterList = list;

		foreach(HorseRace_MasterVerifyInfo info in packet.vecClientMasterList)
		{
		}

		RCNet.SendToLobby(packet);
	}

	public void Cmd_HorseRace_Reward_Gacha_Req()
	{
		Cmd_HorseRace_Reward_Gacha_Req packet = new Cmd_HorseRace_Reward_Gacha_Req();
		RCNet.SendToLobby(packet);
	}


	/// <summary>
	/// The type argument is sent as nSpinType.
	/// </summary>
	public void Cmd_HorseRace_Gacha_Result_Test_Req(int type)
	{
		Cmd_HorseRace_Gacha_Result_Test_Req packet = new Cmd_HorseRace_Gacha_Result_Test_Req();
		packet.nSpinType = type;
		RCNet.SendToLobby(packet);
	}

	//레벨 당근 이벤트
	public void Cmd_HorseRace_LevelRewardEventInfo_Req()
	{
		Cmd_HorseRace_LevelRewardEventInfo_Req packet = new Cmd_HorseRace_LevelRewardEventInfo_Req();
		RCNet.SendToLobby(packet);
	}

	/// <summary>
	/// nLevel names the level whose reward is claimed.
	/// </summary>
	public void Cmd_HorseRace_LevelRewardEvent_Reward_Req(int nLevel)
	{
		Cmd_HorseRace_LevelRewardEvent_Reward_Req packet = new Cmd_HorseRace_LevelRewardEvent_Reward_Req();
		packet.nLevel = nLevel;
		RCNet.SendToLobby(packet);
	}

	public void Cmd_HorseRace_GetUserAssetInfo_Req()
	{
		Cmd_HorseRace_GetUserAssetInfo_Req packet = new Cmd_HorseRace_GetUserAssetInfo_Req();
		RCNet.SendToLobby(packet);
	}

	public void Cmd_HorseRace_Check_WaitHarvest_FlowerPot_Req()
	{
		Cmd_HorseRace_Check_WaitHarvest_FlowerPot_Req packet = new Cmd_HorseRace_Check_WaitHarvest_FlowerPot_Req();
		RCNet.SendToLobby(packet);
	}

	public void Cmd_HorseRace_PopupInfo_Req()
	{
		Cmd_HorseRace_PopupInfo_Req packet = new Cmd_HorseRace_PopupInfo_Req();
		RCNet.SendToLobby(packet);
	}
	
	/// <summary>
	/// The packet id and send time come from the caller; nothing here stamps the current time.
	/// </summary>
	public void TestProtocolReq(int nTestType, long llPacketID, long llSendTime, string strText)
	{
		TestProtocolReq packet = new TestProtocolReq();
		packet.nTestType = nTestType;
		packet.llPacketID = llPacketID;
		packet.llSendTime = llSendTime;
		packet.strText = strText;
		RCNet.SendToLobby(packet);
		
	}

	// 채널잭팟 (말타는일보다)
	public void Cmd_HorseRace_ChannelJackpotInfo_Req()
	{
		Cmd_HorseRace_ChannelJackpotInfo_Req packet = new Cmd_HorseRace_ChannelJackpotInfo_Req();
		RCNet.SendToLobby(packet);
	}

	// Vaunt (자랑하기) 용 요청
	public void Cmd_HorseRace_Vaunt_Req(long llTargetUserNo)
	{
		Cmd_HorseRace_Vaunt_Req packet = new Cmd_HorseRace_Vaunt_Req();
		packet.llTargetUserNo = llTargetUserNo;
		RCNet.SendToLobby(packet);
	}
}
