// Part of the game-server stand-in: chat, friends, likes, carrot gifts and mail.
using System;
using XDR;
using System.Collections.Generic;

namespace GameServer
{
	public partial class Server
	{
		//------------------------------------------------------------------
		// chat

		/// <summary>Chat types (ENUM_CHAT_TYPE on the client): 0 everyone in the channel, 1 whisper, 2 announcement.</summary>
		const int ChatAll = 0, ChatWhisper = 1, ChatAnnouncement = 2;

		List<HorseRace_UserInfo> ChannelUsers(int category, int channel)
		{
			var list = new List<HorseRace_UserInfo>();
			foreach (Session o in LobbySessions())
				if (o.ChatCategory == category && o.ChatChannel == channel)
					list.Add(new HorseRace_UserInfo { llUserNo = o.Member.UserNo, strNickName = o.Member.NickName, nUserClass = o.Member.UserClass });
			return list;
		}

		int ChannelCount(int category, int channel)
		{
			int n = 0;
			foreach (Session o in LobbySessions())
				if (o.ChatCategory == category && o.ChatChannel == channel) n++;
			return n;
		}

		void Cmd_HorseRace_ChatChannelList_Req(Session s, Cmd_HorseRace_ChatChannelList_Req req)
		{
			var ans = new Cmd_HorseRace_ChatChannelList_Ans();
			foreach (int cat in Masters.ChatCategories)
			{
				var ci = new HorseRace_ChatChannelCategoryInfo { nCategoryNo = cat };
				for (int ch = 1; ch <= Masters.ChatChannelsPerCategory; ch++)
					ci.vecChatChannelList.Add(new HorseRace_ChatChannelInfo { nChannelNo = ch, nChannelUserCount = ChannelCount(cat, ch), nChannelMaxUserCount = Masters.ChatChannelMax });
				ans.vecChatChannelCategoryList.Add(ci);
			}
			Send(s, ans);
		}

		/// <summary>Joins the least busy channel of the first category.</summary>
		void Cmd_HorseRace_JoinChatChannel_Req(Session s, Cmd_HorseRace_JoinChatChannel_Req req)
		{
			int cat = Masters.ChatCategories[0], best = 1;
			for (int ch = 2; ch <= Masters.ChatChannelsPerCategory; ch++)
				if (ChannelCount(cat, ch) < ChannelCount(cat, best)) best = ch;
			int code = JoinChat(s, cat, best);
			Send(s, new Cmd_HorseRace_JoinChatChannel_Ans
			{
				nErrorCode = code, strErrorMessage = "", nChatChannelCategory = s.ChatCategory, nChatChannelNo = s.ChatChannel,
				vecUserList = ChannelUsers(s.ChatCategory, s.ChatChannel),
			});
		}

		/// <summary>0 joined; 1 no such channel; 2 channel full.</summary>
		int JoinChat(Session s, int category, int channel)
		{
			if (Array.IndexOf(Masters.ChatCategories, category) < 0 || channel < 1 || channel > Masters.ChatChannelsPerCategory) return 1;
			if (ChannelCount(category, channel) >= Masters.ChatChannelMax) return 2;
			LeaveChat(s);
			s.ChatCategory = category;
			s.ChatChannel = channel;
			var user = new HorseRace_UserInfo { llUserNo = s.Member.UserNo, strNickName = s.Member.NickName, nUserClass = s.Member.UserClass };
			foreach (Session o in LobbySessions())
				if (o != s && o.ChatCategory == category && o.ChatChannel == channel)
					Send(o, new Cmd_HorseRace_JoinChatChannel_Sig { nChatChannelNo = channel, UserInfo = user });
			return 0;
		}

		void LeaveChat(Session s)
		{
			if (s.ChatChannel == 0 || s.Member == null) return;
			foreach (Session o in LobbySessions())
				if (o != s && o.ChatCategory == s.ChatCategory && o.ChatChannel == s.ChatChannel)
					Send(o, new Cmd_HorseRace_LeaveChatChannel_Sig { llUserNo = s.Member.UserNo, nChatChannelNo = s.ChatChannel });
			s.ChatCategory = 0;
			s.ChatChannel = 0;
		}

		void Cmd_HorseRace_ChangeChatChannel_Req(Session s, Cmd_HorseRace_ChangeChatChannel_Req req)
		{
			int code = JoinChat(s, req.nChatChannelCategory, req.nChatChannelNo);
			Send(s, new Cmd_HorseRace_ChangeChatChannel_Ans
			{
				nErrorCode = code, strErrorMessage = "", nChatChannelCategory = code == 0 ? req.nChatChannelCategory : s.ChatCategory,
				nChatChannelNo = code == 0 ? req.nChatChannelNo : s.ChatChannel, vecUserList = ChannelUsers(s.ChatCategory, s.ChatChannel),
			});
		}

		HorseRace_ChatMsgInfo ChatMsg(Member m, int type, string text)
		{
			return new HorseRace_ChatMsgInfo
			{
				nChatType = type, llUserNo = m.UserNo, llMemberNo = m.MemberNo, strNickName = m.NickName,
				nUserClass = m.UserClass, nClubK = m.ClubK, nLevel = m.Level, strChatMsg = text,
			};
		}

		/// <summary>0 sent to the channel; 1 not in a channel; 2 empty message.</summary>
		void Cmd_HorseRace_Chat_Req(Session s, Cmd_HorseRace_Chat_Req req)
		{
			int code = s.ChatChannel == 0 ? 1 : string.IsNullOrEmpty(req.strChatMsg) ? 2 : 0;
			Send(s, new Cmd_HorseRace_Chat_Ans { nErrorCode = code, strErrorMessage = "" });
			if (code != 0) return;
			var sig = new Cmd_HorseRace_Chat_Sig { nChatChannelNo = s.ChatChannel };
			sig.vecChatMsgInfo.Add(ChatMsg(s.Member, ChatAll, req.strChatMsg));
			foreach (Session o in LobbySessions())
				if (o.ChatCategory == s.ChatCategory && o.ChatChannel == s.ChatChannel) Send(o, sig);
		}

		/// <summary>0 delivered; 1 no such nickname; 2 not online; 3 to oneself.</summary>
		void Cmd_HorseRace_Whisper_Req(Session s, Cmd_HorseRace_Whisper_Req req)
		{
			Member to = MemberByNick(req.strNickName);
			Session target = to != null ? SessionOfMember(to) : null;
			int code = to == null ? 1 : to == s.Member ? 3 : target == null ? 2 : 0;
			Send(s, new Cmd_HorseRace_Whisper_Ans { nErrorCode = code, strErrorMessage = "" });
			if (code != 0) return;
			var sig = new Cmd_HorseRace_Chat_Sig { nChatChannelNo = target.ChatChannel };
			sig.vecChatMsgInfo.Add(ChatMsg(s.Member, ChatWhisper, req.strWhisperMsg));
			Send(target, sig);
			Send(s, sig);
		}

		/// <summary>An announcement costs one announcement ticket and goes to every channel; 1 = no ticket.</summary>
		void Cmd_HorseRace_Announcement_Req(Session s, Cmd_HorseRace_Announcement_Req req)
		{
			Member m = s.Member;
			int code = m.AnnouncementTicket <= 0 ? 1 : string.IsNullOrEmpty(req.strAnnouncementMsg) ? 2 : 0;
			if (code == 0) m.AnnouncementTicket--;
			Send(s, new Cmd_HorseRace_Announcement_Ans { nErrorCode = code, strErrorMessage = "", nAnnouncementTicketCount = m.AnnouncementTicket, nWaitMsgCount = 0 });
			if (code != 0) return;
			foreach (Session o in LobbySessions())
			{
				var sig = new Cmd_HorseRace_Chat_Sig { nChatChannelNo = o.ChatChannel };
				sig.vecChatMsgInfo.Add(ChatMsg(m, ChatAnnouncement, req.strAnnouncementMsg));
				Send(o, sig);
			}
		}

		/// <summary>One announcement ticket for gems; 1 = not enough gems.</summary>
		void Cmd_HorseRace_Buy_AnnouncementTicket_Req(Session s, Cmd_HorseRace_Buy_AnnouncementTicket_Req req)
		{
			Member m = s.Member;
			int code = m.Gem < Masters.AnnouncementTicketGem ? 1 : 0;
			if (code == 0)
			{
				m.Gem -= Masters.AnnouncementTicketGem;
				m.AnnouncementTicket++;
			}
			Send(s, new Cmd_HorseRace_Buy_AnnouncementTicket_Ans { nErrorCode = code, strErrorMessage = "", nGemCount = m.Gem, nAnnouncementTicketCount = m.AnnouncementTicket });
		}

		void Cmd_HorseRace_PrivateChat_Msg_Req(Session s, Cmd_HorseRace_PrivateChat_Msg_Req req)
		{
			Member to = MemberByUserNo(req.llRecvUserNo);
			Session target = to != null ? SessionOfMember(to) : null;
			if (target == null || string.IsNullOrEmpty(req.strChatMsg))
			{
				// no such member online, or an empty message: nothing to deliver
				Send(s, new Cmd_HorseRace_Fail_SendMsg_Sig());
				return;
			}
			Send(target, new Cmd_HorseRace_PrivateChat_Msg_Sig { llRecvUserNo = to.UserNo, llSendUserNo = s.Member.UserNo, strSendUserNick = s.Member.NickName, strChatMsg = req.strChatMsg });
		}

		void Cmd_HorseRace_ChatChannel_Notice_Req(Session s, Cmd_HorseRace_ChatChannel_Notice_Req req)
		{
			if (string.IsNullOrEmpty(req.strNoticeContent)) return;   // an empty notice is not posted
			foreach (Session o in LobbySessions())
				if (o.ChatCategory == s.ChatCategory && o.ChatChannel == s.ChatChannel)
					Send(o, new Cmd_HorseRace_ChatChannel_Notice_Sig { strNoticeContent = req.strNoticeContent });
		}

		//------------------------------------------------------------------
		// friends

		const int FriendWaiting = 1, FriendFriends = 2;
		const int MaxFriends = 50;

		FriendLink Link(Member m, long userNo)
		{
			return m.Friends.Find(f => f.UserNo == userNo);
		}

		HorseRace_FriendInfo FriendInfo(Member other, FriendLink link)
		{
			return new HorseRace_FriendInfo
			{
				llUserNo = other.UserNo, llMemberNo = other.MemberNo, strNickName = other.NickName, strProfileThumbnail = "",
				nWorld = other.World, nClubK = other.ClubK, nLevel = other.Level, nFriendState = link != null ? link.State : 0,
				llFriendDate = link != null ? link.Date : 0, llRecvCarrotDate = link != null ? link.RecvCarrotDate : 0,
				llSendCarrotDate = link != null ? link.SendCarrotDate : 0, llTakeCarrotDate = link != null ? link.TakeCarrotDate : 0,
				llLastLogOutDate = other.LastLogoutTime, bIsOnline = IsOnline(other),
			};
		}

		/// <summary>List type 2 = friends, 1 = requests waiting for my answer (as the answer handler reads them).</summary>
		void Cmd_HorseRace_FriendList_Req(Session s, Cmd_HorseRace_FriendList_Req req)
		{
			var ans = new Cmd_HorseRace_FriendList_Ans { nListType = req.nListType, nPageNum = req.nPageNum, llCurServerTime = Now() };
			foreach (FriendLink f in s.Member.Friends)
			{
				if (f.State != req.nListType) continue;
				Member o = MemberByUserNo(f.UserNo);
				if (o != null) ans.vecFriendList.Add(FriendInfo(o, f));
			}
			ans.nTotalFriendNum = s.Member.Friends.FindAll(f => f.State == FriendFriends).Count;
			Send(s, ans);
		}

		void Cmd_HorseRace_All_FriendList_Req(Session s, Cmd_HorseRace_All_FriendList_Req req)
		{
			var ans = new Cmd_HorseRace_All_FriendList_Ans();
			foreach (FriendLink f in s.Member.Friends)
			{
				Member o = MemberByUserNo(f.UserNo);
				if (o == null) continue;
				if (f.State == FriendWaiting) ans.vecWaitFriendList.Add(FriendInfo(o, f));
				else ans.vecFriendList.Add(FriendInfo(o, f));
			}
			Send(s, ans);
		}

		/// <summary>Up to 10 members with a nickname who are neither me nor linked to me, online ones first.</summary>
		void Cmd_HorseRace_Recommend_FriendList_Req(Session s, Cmd_HorseRace_Recommend_FriendList_Req req)
		{
			var ans = new Cmd_HorseRace_Recommend_FriendList_Ans { strErrorMessage = "" };
			var list = new List<Member>();
			foreach (Member o in _members.Values)
				if (o != s.Member && !string.IsNullOrEmpty(o.NickName) && Link(s.Member, o.UserNo) == null && Link(o, s.Member.UserNo) == null) list.Add(o);
			list.Sort((a, b) => IsOnline(b).CompareTo(IsOnline(a)));
			for (int i = 0; i < list.Count && i < 10; i++) ans.vecFriendInfo.Add(FriendInfo(list[i], null));
			Send(s, ans);
		}

		/// <summary>0 found; 1 no member has that nickname.</summary>
		void Cmd_HorseRace_Search_Friend_Req(Session s, Cmd_HorseRace_Search_Friend_Req req)
		{
			Member o = MemberByNick(req.strSearchNickname);
			var ans = new Cmd_HorseRace_Search_Friend_Ans { nErrorCode = o == null ? 1 : 0, strErrorMessage = "" };
			if (o != null) ans.FriendInfo = FriendInfo(o, Link(s.Member, o.UserNo));
			Send(s, ans);
		}

		/// <summary>0 asked; 1 no such user; 2 oneself; 3 already friends or already asked; 4 friend list full.</summary>
		void Cmd_HorseRace_Add_Friend_Req(Session s, Cmd_HorseRace_Add_Friend_Req req)
		{
			Member me = s.Member;
			Member o = MemberByUserNo(req.llTargetUserNo) ?? MemberByNick(req.strTargetNickName);
			int code = 0;
			if (o == null) code = 1;
			else if (o == me) code = 2;
			else if (Link(me, o.UserNo) != null || Link(o, me.UserNo) != null) code = 3;
			else if (me.Friends.FindAll(f => f.State == FriendFriends).Count >= MaxFriends) code = 4;
			else
			{
				o.Friends.Add(new FriendLink { UserNo = me.UserNo, State = FriendWaiting, Date = Now() });
				Session target = SessionOfMember(o);
				if (target != null) Send(target, new Cmd_HorseRace_Add_Friend_Confirm_Sig { llSourceUserNo = me.UserNo, strSourceNickName = me.NickName });
			}
			Send(s, new Cmd_HorseRace_Add_Friend_Ans { nErrorCode = code, strErrorMessage = "", llAddFriendUserNo = o != null ? o.UserNo : req.llTargetUserNo });
		}

		/// <summary>nResult 1 accepts, 0 refuses a waiting request; error 1 = no such request.</summary>
		void Cmd_HorseRace_Add_Friend_Result_Req(Session s, Cmd_HorseRace_Add_Friend_Result_Req req)
		{
			Member me = s.Member;
			Member o = MemberByUserNo(req.llTargetUserNo) ?? MemberByNick(req.strTargetNickName);
			FriendLink link = o != null ? Link(me, o.UserNo) : null;
			var ans = new Cmd_HorseRace_Add_Friend_Result_Ans { strErrorMessage = "", nResult = req.nResult };
			if (link == null || link.State != FriendWaiting) ans.nErrorCode = 1;
			else if (req.nResult == 1)
			{
				link.State = FriendFriends;
				link.Date = Now();
				FriendLink back = Link(o, me.UserNo);
				if (back == null) o.Friends.Add(back = new FriendLink { UserNo = me.UserNo });
				back.State = FriendFriends;
				back.Date = link.Date;
			}
			else me.Friends.Remove(link);
			if (o != null) ans.FriendInfo = FriendInfo(o, Link(me, o.UserNo));
			Send(s, ans);
			if (ans.nErrorCode == 0 && o != null)
			{
				Session requester = SessionOfMember(o);
				if (requester != null) Send(requester, new Cmd_HorseRace_Add_Friend_Result_Sig { FriendInfo = FriendInfo(me, Link(o, me.UserNo)), nResult = req.nResult });
			}
		}

		/// <summary>0 removed on both sides; 1 not a friend.</summary>
		void Cmd_HorseRace_Delete_Friend_Req(Session s, Cmd_HorseRace_Delete_Friend_Req req)
		{
			Member me = s.Member;
			Member o = MemberByUserNo(req.llDeleteUserNo) ?? MemberByNick(req.strDeleteNickName);
			FriendLink link = o != null ? Link(me, o.UserNo) : null;
			var ans = new Cmd_HorseRace_Delete_Friend_Ans { strErrorMessage = "", nErrorCode = link == null ? 1 : 0 };
			if (o != null) ans.FriendInfo = FriendInfo(o, link);
			if (link != null)
			{
				me.Friends.Remove(link);
				o.Friends.RemoveAll(f => f.UserNo == me.UserNo);
			}
			Send(s, ans);
		}

		void Cmd_HorseRace_Block_Friend_Req(Session s, Cmd_HorseRace_Block_Friend_Req req)
		{
			Member o = MemberByUserNo(req.llBlockUserNo) ?? MemberByNick(req.strBlockNickName);
			var ans = new Cmd_HorseRace_Block_Friend_Ans { strErrorMessage = "", nErrorCode = o == null ? 1 : 0 };
			if (o != null)
			{
				if (!s.Member.BlockedMemoUsers.Contains(o.UserNo)) s.Member.BlockedMemoUsers.Add(o.UserNo);
				ans.FriendInfo = FriendInfo(o, Link(s.Member, o.UserNo));
			}
			Send(s, ans);
		}

		void Cmd_HorseRace_Unblock_Friend_Req(Session s, Cmd_HorseRace_Unblock_Friend_Req req)
		{
			Member o = MemberByUserNo(req.llUnblockUserNo) ?? MemberByNick(req.strUnblockNickName);
			bool was = o != null && s.Member.BlockedMemoUsers.Remove(o.UserNo);
			var ans = new Cmd_HorseRace_Unblock_Friend_Ans { strErrorMessage = "", nErrorCode = was ? 0 : 1 };
			if (o != null) ans.FriendInfo = FriendInfo(o, Link(s.Member, o.UserNo));
			Send(s, ans);
		}

		static bool SameDay(long a, long b)
		{
			return a != 0 && DateTimeOffset.FromUnixTimeSeconds(a).ToLocalTime().Date == DateTimeOffset.FromUnixTimeSeconds(b).ToLocalTime().Date;
		}

		/// <summary>A carrot to a friend once a day; 1 = not enough carrots, 2 = already sent today, 3 = not a friend.</summary>
		void Cmd_HorseRace_Send_Carrot_Req(Session s, Cmd_HorseRace_Send_Carrot_Req req)
		{
			Member me = s.Member;
			Member o = MemberByUserNo(req.llTargetUserNo);
			FriendLink link = Link(me, req.llTargetUserNo);
			FriendLink back = o != null ? Link(o, me.UserNo) : null;
			int code = 0;
			if (link == null || link.State != FriendFriends || back == null) code = 3;
			else if (SameDay(link.SendCarrotDate, Now())) code = 2;
			else if (me.Carrot < Masters.SendCarrotCost) code = 1;
			else
			{
				link.SendCarrotDate = Now();
				back.RecvCarrotDate = Now();
				Session target = SessionOfMember(o);
				if (target != null) Send(target, new Cmd_HorseRace_Arrive_Carrot_Sig { llSendCarrotUserNo = me.UserNo, llRecvCarrotDate = back.RecvCarrotDate, llSendCarrotDate = back.SendCarrotDate, llTakeCarrotDate = back.TakeCarrotDate });
			}
			var ans = new Cmd_HorseRace_Send_Carrot_Ans { nErrorCode = code, strErrorMessage = "", llTargetUserNo = req.llTargetUserNo };
			if (link != null)
			{
				ans.llRecvCarrotDate = link.RecvCarrotDate;
				ans.llSendCarrotDate = link.SendCarrotDate;
				ans.llTakeCarrotDate = link.TakeCarrotDate;
			}
			Send(s, ans);
		}

		/// <summary>Takes a carrot a friend sent; 2 = taken but the carrot count is at its cap; 1 = nothing to take.</summary>
		void Cmd_HorseRace_Recv_Carrot_Req(Session s, Cmd_HorseRace_Recv_Carrot_Req req)
		{
			Member me = s.Member;
			FriendLink link = Link(me, req.llSendUserNo);
			int code = 0;
			if (link == null || link.RecvCarrotDate == 0 || link.TakeCarrotDate >= link.RecvCarrotDate) code = 1;
			else
			{
				link.TakeCarrotDate = Now();
				if (me.Carrot + Masters.RecvCarrotGain > Masters.CarrotMax)
				{
					me.Carrot = Masters.CarrotMax;
					code = 2;
				}
				else me.Carrot += Masters.RecvCarrotGain;
			}
			var ans = new Cmd_HorseRace_Recv_Carrot_Ans { nErrorCode = code, strErrorMessage = "", nCarrotCount = me.Carrot, llSendUserNo = req.llSendUserNo };
			if (link != null)
			{
				ans.llRecvCarrotDate = link.RecvCarrotDate;
				ans.llSendCarrotDate = link.SendCarrotDate;
				ans.llTakeCarrotDate = link.TakeCarrotDate;
			}
			Send(s, ans);
		}

		/// <summary>A like once a day per member gives the liker a carrot; 1 = no such user or oneself, 3 = already liked today, 2 = liked but carrots at their cap.</summary>
		void Cmd_HorseRace_Set_Like_Req(Session s, Cmd_HorseRace_Set_Like_Req req)
		{
			Member me = s.Member;
			Member o = MemberByUserNo(req.llTargetUserNo);
			if (me.LikedDay != Today())
			{
				me.LikedDay = Today();
				me.LikedUsers.Clear();
			}
			int code = 0;
			if (o == null || o == me) code = 1;
			else if (me.LikedUsers.Contains(o.UserNo)) code = 3;
			else
			{
				me.LikedUsers.Add(o.UserNo);
				o.Likes.Add(new LikeRecord { UserNo = me.UserNo, Date = Now() });
				if (me.Carrot + 1 > Masters.CarrotMax) code = 2;
				else me.Carrot++;
			}
			Send(s, new Cmd_HorseRace_Set_Like_Ans { nErrorCode = code, strErrorMessage = "", nCarrot = me.Carrot, nGem = me.Gem });
		}

		void Cmd_HorseRace_Get_LikeInfo_Req(Session s, Cmd_HorseRace_Get_LikeInfo_Req req)
		{
			Member o = req.llTargetUserNo == 0 ? s.Member : MemberByUserNo(req.llTargetUserNo);
			var ans = new Cmd_HorseRace_Get_LikeInfo_Ans { nErrorCode = o == null ? 1 : 0, strErrorMessage = "" };
			if (o != null)
				for (int i = o.Likes.Count - 1; i >= 0 && ans.vecLikeInfo.Count < 50; i--)
				{
					Member liker = MemberByUserNo(o.Likes[i].UserNo);
					if (liker != null)
						ans.vecLikeInfo.Add(new HorseRace_LikeInfo { llUserNo = liker.UserNo, llMemberNo = liker.MemberNo, strNickName = liker.NickName, strProfileThumbnail = "", llLikeDate = o.Likes[i].Date });
				}
			Send(s, ans);
		}

		/// <summary>Boasting about a result to a friend gives a carrot; 1 = not a friend.</summary>
		void Cmd_HorseRace_Vaunt_Req(Session s, Cmd_HorseRace_Vaunt_Req req)
		{
			FriendLink link = Link(s.Member, req.llTargetUserNo);
			int code = link == null || link.State != FriendFriends ? 1 : 0;
			if (code == 0 && s.Member.Carrot < Masters.CarrotMax) s.Member.Carrot++;
			Send(s, new Cmd_HorseRace_Vaunt_Ans { nErrorCode = code, nCarrot = s.Member.Carrot, nGem = s.Member.Gem });
		}

		//------------------------------------------------------------------
		// mail

		HorseRace_MemoInfo MemoInfo(MemoRecord r)
		{
			Member other = MemberByUserNo(r.OtherUserNo);
			return new HorseRace_MemoInfo
			{
				llMemoNo = r.MemoNo, nMemoType = r.MemoType, llMemoDataNo = r.MemoNo, llMemoUserNo = r.OtherUserNo,
				llMemoMemberNo = other != null ? other.MemberNo : 0, strNickName = r.OtherNick, strTitle = r.Title, llMemoDate = r.Date,
				bIsRead = r.Read, strMoneyCode = r.AssetType != 0 ? "GIFT" : "", nItemAssetType = r.AssetType, llItemAssetValue = r.AssetValue,
				llGetItemDate = r.GetItemDate, strReason = r.Reason, strAdminID = "",
			};
		}

		/// <summary>Puts a memo (with a gift when assetType is set) into a member's mailbox and tells the member if online.</summary>
		void DeliverMemo(Member to, int memoType, long fromUserNo, string fromNick, string title, int assetType, long assetValue, string reason)
		{
			var r = new MemoRecord
			{
				MemoNo = _state.NextMemoNo++, MemoType = memoType, OtherUserNo = fromUserNo, OtherNick = fromNick ?? "",
				Title = title ?? "", Date = Now(), AssetType = assetType, AssetValue = assetValue, Reason = reason ?? "",
			};
			to.RecvMemos.Add(r);
			Session s = SessionOfMember(to);
			if (s != null) Send(s, new Cmd_HorseRace_NewMemo_Sig { MemoInfo = MemoInfo(r) });
		}

		/// <summary>A reward the server gives through the mailbox (memo type 3, a gift from the operator).</summary>
		void GiftByMail(Member to, int rewardType, long count, string title)
		{
			DeliverMemo(to, 3, 0, "", title, rewardType, count, title);
		}

		void Cmd_HorseRace_MemoList_Req(Session s, Cmd_HorseRace_MemoList_Req req)
		{
			var ans = new Cmd_HorseRace_MemoList_Ans();
			foreach (MemoRecord r in s.Member.RecvMemos) ans.vecRecvMemoList.Add(MemoInfo(r));
			foreach (MemoRecord r in s.Member.SendMemos) ans.vecSendMemoList.Add(MemoInfo(r));
			ans.vecBlockMemoUserNoList.AddRange(s.Member.BlockedMemoUsers);
			Send(s, ans);
		}

		void Cmd_HorseRace_Read_Memo_Req(Session s, Cmd_HorseRace_Read_Memo_Req req)
		{
			MemoRecord r = s.Member.RecvMemos.Find(x => x.MemoNo == req.llMemoNo);
			int listType = 0;
			if (r == null)
			{
				r = s.Member.SendMemos.Find(x => x.MemoNo == req.llMemoNo);
				listType = 1;
			}
			if (r == null)
			{
				Log("no memo " + req.llMemoNo);
				return;
			}
			r.Read = true;
			Send(s, new Cmd_HorseRace_Read_Memo_Ans { nMemoListType = listType, llMemberNo = s.Member.MemberNo, strContent = r.Title, MemoInfo = MemoInfo(r) });
		}

		/// <summary>0 sent; 1 no such nickname; 2 the receiver blocks me; 3 empty text.</summary>
		void Cmd_HorseRace_Write_Memo_Req(Session s, Cmd_HorseRace_Write_Memo_Req req)
		{
			Member me = s.Member;
			Member to = req.llRecvUserNo != 0 ? MemberByUserNo(req.llRecvUserNo) : MemberByNick(req.strRecvUserNick);
			var ans = new Cmd_HorseRace_Write_Memo_Ans { strErrorMessage = "" };
			if (to == null) ans.nErrorCode = 1;
			else if (to.BlockedMemoUsers.Contains(me.UserNo)) ans.nErrorCode = 2;
			else if (string.IsNullOrEmpty(req.strContent)) ans.nErrorCode = 3;
			else
			{
				int type = req.nMemoType == 1 || req.nMemoType == 3 ? 0 : req.nMemoType;
				var sent = new MemoRecord { MemoNo = _state.NextMemoNo++, MemoType = type, OtherUserNo = to.UserNo, OtherNick = to.NickName, Title = req.strContent, Date = Now(), Read = true };
				me.SendMemos.Add(sent);
				DeliverMemo(to, type, me.UserNo, me.NickName, req.strContent, 0, 0, "");
				ans.MemoInfo = MemoInfo(sent);
			}
			Send(s, ans);
		}

		/// <summary>Memo numbers are unique per server, so they are looked up in both lists (ItemMail passes the memo's type as the list type); gifts not yet taken stay.</summary>
		void Cmd_HorseRace_Delete_Memo_Req(Session s, Cmd_HorseRace_Delete_Memo_Req req)
		{
			s.Member.SendMemos.RemoveAll(r => req.vecDeleteMemoList.Contains(r.MemoNo));
			s.Member.RecvMemos.RemoveAll(r => req.vecDeleteMemoList.Contains(r.MemoNo) && (r.AssetType == 0 || r.GetItemDate != 0));
		}

		/// <summary>Takes the gift of one memo, or of all (memo number 0); 1 = nothing to take.</summary>
		void Cmd_HorseRace_Memo_GetItem_Req(Session s, Cmd_HorseRace_Memo_GetItem_Req req)
		{
			Member m = s.Member;
			var ans = new Cmd_HorseRace_Memo_GetItem_Ans();
			var totals = new Dictionary<int, long>();
			foreach (MemoRecord r in new List<MemoRecord>(m.RecvMemos))
			{
				if (r.AssetType == 0 || r.GetItemDate != 0) continue;
				if (req.llMemoNo != 0 && r.MemoNo != req.llMemoNo) continue;
				Grant(m, r.AssetType, r.AssetValue);
				r.GetItemDate = Now();
				long sum;
				totals.TryGetValue(r.AssetType, out sum);
				totals[r.AssetType] = sum + r.AssetValue;
				ans.vecMemoNoList.Add(r.MemoNo);
				m.RecvMemos.Remove(r);
			}
			ans.nErrorCode = ans.vecMemoNoList.Count == 0 ? 1 : 0;
			foreach (KeyValuePair<int, long> kv in totals)
				ans.vecUpdatedAssetList.Add(new HorseRace_AssetInfo { nAssetType = kv.Key, llAssetValue = AssetOf(m, kv.Key), llAdditionalAssetValue = kv.Value });
			Send(s, ans);
		}

		/// <summary>Adds an amount of a reward type (ENUM_REWARD_TYPE) to a member.</summary>
		void Grant(Member m, int type, long count)
		{
			switch (type)
			{
				case Masters.RewardTicket: m.HorseTicket += count; break;
				case Masters.RewardMoney: m.Money = Math.Min(Masters.MoneyMax, m.Money + count); break;
				case Masters.RewardGem: m.Gem += (int)count; break;
				case Masters.RewardCarrot: m.Carrot = (int)Math.Min(Masters.CarrotMax, m.Carrot + count); break;
				case Masters.RewardNormalSeed: m.NormalSeed += (int)count; break;
				case Masters.RewardOrganicSeed: m.OrganicSeed += (int)count; break;
				case Masters.RewardRareSeed: m.RareSeed += (int)count; break;
				case Masters.RewardLegendSeed: m.LegendSeed += (int)count; break;
				case 9: m.DozerCoin += (int)count; break;
				case Masters.RewardAnnouncement: m.AnnouncementTicket += (int)count; break;
				case Masters.RewardLuckyTicket: m.FreeLuckyTicket += (int)count; break;
			}
		}

		static long AssetOf(Member m, int type)
		{
			switch (type)
			{
				case Masters.RewardTicket: return m.HorseTicket;
				case Masters.RewardMoney: return m.Money;
				case Masters.RewardGem: return m.Gem;
				case Masters.RewardCarrot: return m.Carrot;
				case Masters.RewardNormalSeed: return m.NormalSeed;
				case Masters.RewardOrganicSeed: return m.OrganicSeed;
				case Masters.RewardRareSeed: return m.RareSeed;
				case Masters.RewardLegendSeed: return m.LegendSeed;
				case 9: return m.DozerCoin;
				case Masters.RewardAnnouncement: return m.AnnouncementTicket;
				case Masters.RewardLuckyTicket: return m.FreeLuckyTicket;
			}
			return 0;
		}
	}
}
