// Part of the game-server stand-in: channel list, masters, race-course entry, nickname and world, user info.
using System;
using System.Collections.Generic;
using System.Reflection;
using XDR;

namespace GameServer
{
	public partial class Server
	{
		/// <summary>Requests a connection may send before it has entered the race course.</summary>
		static readonly HashSet<string> s_beforeLogin = new HashSet<string>
		{
			"Cmd_HorseRace_MasterVerifyList_Req", "Cmd_HorseRace_EnterRaceCourse_Req", "Cmd_HorseRace_KeepAlive_Req",
			"Cmd_HorseRace_ClientMessage_Req", "Cmd_HorseRace_WorldInfo_Req",
		};

		/// <summary>Requests a member without a nickname or world may send (the nickname and world popup).</summary>
		static readonly HashSet<string> s_beforeNick = new HashSet<string>
		{
			"Cmd_HorseRace_Check_NickName_Req", "Cmd_HorseRace_Update_NickAndWorld_Req", "Cmd_HorseRace_Update_NickName_Req",
			"Cmd_HorseRace_Update_WorldInfo_Req",
		};

		bool MaySend(Session s, string name)
		{
			if (s.IsCds || s_beforeLogin.Contains(name)) return true;
			if (s.Member == null) return false;
			return s.LoggedIn || s_beforeNick.Contains(name);
		}

		//------------------------------------------------------------------
		// CDS

		/// <summary>Channel name and version in the CDS row: the settings, else Defines.CHANNEL_FILTER and BundleVersion.code of the Game assembly.</summary>
		string ChannelName()
		{
			if (Settings.ChannelName != null) return Settings.ChannelName;
			return StaticString("Defines", "CHANNEL_FILTER") ?? "";
		}

		string ChannelVersion()
		{
			if (Settings.ChannelVersion != null) return Settings.ChannelVersion;
			return StaticString("BundleVersion", "code") ?? "0";
		}

		static string StaticString(string type, string member)
		{
			Type t = typeof(IMessage).Assembly.GetType(type);
			if (t == null) return null;
			const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static;
			FieldInfo f = t.GetField(member, flags);
			if (f != null) return Convert.ToString(f.IsLiteral ? f.GetRawConstantValue() : f.GetValue(null));
			PropertyInfo p = t.GetProperty(member, flags);
			return p != null ? Convert.ToString(p.GetValue(null)) : null;
		}

		/// <summary>
		/// One row for the lobby, laid out as LoginScene.CDS_ResChannelList reads it: [2] version,
		/// [5] channel name, [7] IP, [8] port, [9] max users, [10] current users (14 columns).
		/// </summary>
		void CDS_ReqChannelList(Session s, CDS_ReqChannelList req)
		{
			var res = new CDS_ResChannelList { contextid = req.contextid, error = 0, table = req.table };
			string[] columns = { "ServerNo", "ServerType", "Version", "WorldNo", "ChannelNo", "ChannelName", "ServerName", "IP", "Port", "MaxUser", "CurUser", "State", "Region", "Option" };
			res.columns.AddRange(columns);
			if (req.table == "LobbyServer")
			{
				int users = 0;
				foreach (Session o in LobbySessions()) users++;
				var row = new StrList();
				row.strList.AddRange(new[]
				{
					"1", "Lobby", ChannelVersion(), "1", "1", ChannelName(), "Lobby1", Settings.Host,
					LobbyPort.ToString(), Settings.ChannelMaxUsers.ToString(), users.ToString(), "1", "", "",
				});
				res.chnDataList.Add(row);
			}
			Send(s, res);
		}

		//------------------------------------------------------------------
		// login

		/// <summary>Sends each master whose version differs from the client's, then the answer.</summary>
		void Cmd_HorseRace_MasterVerifyList_Req(Session s, Cmd_HorseRace_MasterVerifyList_Req req)
		{
			foreach (HorseRace_MasterVerifyInfo info in req.vecClientMasterList)
			{
				if (info == null || info.nVersion == Masters.Version) continue;
				IMessage master = Masters.MasterByName(info.strMastName);
				if (master != null) Send(s, master);
			}
			Send(s, new Cmd_HorseRace_MasterVerifyList_Ans { nErrorCode = 0 });
		}

		/// <summary>
		/// 0 for a known member with a nickname and a world; 4 for a member seen the first time, 2 for
		/// one without a nickname, 3 for one without a world (the client opens the nickname and world
		/// popup); 1 when no ticket comes with the member number.
		/// </summary>
		void Cmd_HorseRace_EnterRaceCourse_Req(Session s, Cmd_HorseRace_EnterRaceCourse_Req req)
		{
			var ans = new Cmd_HorseRace_EnterRaceCourse_Ans { strErrorMessage = "" };
			Wire.Complete(ans);
			if (req.llMemberNo <= 0 || string.IsNullOrEmpty(req.strAuthTicket))
			{
				ans.nErrorCode = 1;
				Send(s, ans);
				return;
			}
			bool known = _members.ContainsKey(req.llMemberNo);
			Member m = GetOrCreateMember(req.llMemberNo);
			m.Ticket = req.strAuthTicket;
			m.LanguageCode = req.nLanguageCode;
			// one connection per member: an older one loses the member
			foreach (Session o in new List<Session>(LobbySessions()))
				if (o != s && o.Member == m)
				{
					// ConstValue.DISCONNECT_REASON.RECONNECT_OTHER_DEVICE
					Send(o, new Cmd_HorseRace_Notice_ForceDisconnect_Sig { nDisconnectType = 0 });
					LeaveChat(o);
					o.Member = null;
					o.LoggedIn = false;
					o.InRace = false;
				}
			s.Member = m;
			ans.vecWorldInfo = WorldInfos();
			if (!known) ans.nErrorCode = 4;
			else if (string.IsNullOrEmpty(m.NickName)) ans.nErrorCode = 2;
			else if (m.World <= 0) ans.nErrorCode = 3;
			if (ans.nErrorCode != 0)
			{
				Send(s, ans);
				return;
			}

			s.LoggedIn = true;
			s.InRace = false;
			s.LoginTime = Now();
			// a member's first login is its tutorial's: the client asks for the attendance when the tutorial ends
			s.LoginEventsPushed = m.LastLoginTime == 0;
			s.CRCCode = ((long)_rng.Next(1, int.MaxValue) << 16) ^ _rng.Next();
			// the day's first login (its attendance not yet stamped) offers the share rewards again (extra info bits 0 and 1),
			// as the client clears them at the day's stamp
			if (m.AttendanceDay != Today()) m.ExtraInfo &= ~3L;
			m.LastLoginTime = Now();
			EnsureMissions(m);
			Progress(m, Masters.ClearLogin, 1);

			ans.nSidValid = 1;
			ans.UserDetailInfo = UserDetail(m);
			ans.nChannelLevel = ChannelLevel(m);
			ans.llCurRaceNo = _race != null ? _race.RaceNo : 0;
			ans.llClientOptionInfo = m.OptionInfo;
			ans.llCRCCode = s.CRCCode;
			ans.llExtraInfo = m.ExtraInfo;
			ans.llCurServerTime = Now();
			ans.bIsShowRaceTutorialICON = !m.MainTutorialDone();
			ans.CurrentSeasonInfo = Masters.Season(DateTime.Now);
			ans.nLimitBettingTicketPerRace = Settings.LimitBettingTicketPerRace;
			ans.nLimitBettingCountPerRace = Settings.LimitBettingCountPerRace;
			ans.vecClubKLevelMast = Masters.ClubKLevels();
			ans.vecUserDailyMissionInfo = MissionInfos(m.DailyMissions);
			ans.vecUserWorldMissionInfo = MissionInfos(m.WorldMissions);
			ans.bNewCompleteDailyMission = m.DailyMissions.Exists(x => x.State == 2);
			ans.bNewCompleteWorldMission = m.WorldMissions.Exists(x => x.State == 2);
			Send(s, ans);
		}

		List<HorseRace_WorldInfo> WorldInfos()
		{
			var list = new List<HorseRace_WorldInfo>();
			for (int w = 1; w <= Masters.WorldCount; w++)
			{
				int users = 0;
				foreach (Member m in _members.Values) if (m.World == w) users++;
				list.Add(new HorseRace_WorldInfo { nWorldNo = w, nWorldState = Masters.WorldOnline, nWorldUserCount = users });
			}
			return list;
		}

		/// <summary>The member as HorseRace_UserDetailInfo.</summary>
		HorseRace_UserDetailInfo UserDetail(Member m)
		{
			return new HorseRace_UserDetailInfo
			{
				nServerID = 1,
				llUserNo = m.UserNo,
				llMemberNo = m.MemberNo,
				strNickName = m.NickName,
				strProfilePhoto = m.ProfilePhoto,
				strProfileThumbnail = m.ProfileThumbnail,
				nClubK = m.ClubK,
				nClubKExp = m.ClubKExp,
				nRewardedClubK = m.RewardedClubK,
				nLevel = m.Level,
				llExp = m.Exp,
				nUserClass = (sbyte)m.UserClass,
				nWorld = m.World,
				llMoney = m.Money,
				llHorseTicket = m.HorseTicket,
				nGem = m.Gem,
				nCarrot = m.Carrot,
				nAnnouncementTicket = m.AnnouncementTicket,
				nNormalSeed = m.NormalSeed,
				nOrganicSeed = m.OrganicSeed,
				nRareSeed = m.RareSeed,
				nLegendSeed = m.LegendSeed,
				nDozerCoin = m.DozerCoin,
				nFreeLuckyTicket = m.FreeLuckyTicket,
				nOEConsecutiveWinCnt = m.OEWinStreak,
				nHLConsecutiveWinCnt = m.HLWinStreak,
				bExistReserveBetting = m.Reserve.Exist,
				nRaceRank = RankOf(m, x => x.TotalEarnMoney),
				llRaceRankScore = m.TotalEarnMoney,
				nRaceTopRank = RankOf(m, x => x.TotalEarnMoney),
				nMoneyTopRank = RankOf(m, x => x.Money),
				nCarrotBoxTopRank = RankOf(m, x => x.Carrot),
				nTotalRecvLikeCount = m.Likes.Count,
				nRankWinRatio = m.TotalBetCount == 0 ? 0 : m.TotalWinCount * 100 / m.TotalBetCount,
				llTutorialStatusFlag = m.TutorialStatusFlag,
			};
		}

		/// <summary>1-based place of a member among all members by a score (ties share the better place).</summary>
		int RankOf(Member m, Func<Member, long> score)
		{
			long mine = score(m);
			int rank = 1;
			foreach (Member o in _members.Values)
				if (o != m && !string.IsNullOrEmpty(o.NickName) && score(o) > mine) rank++;
			return rank;
		}

		/// <summary>Nicknames: 4 to 12 characters, no spaces, not taken by another member.</summary>
		bool NickAvailable(string nick, Member self)
		{
			if (string.IsNullOrEmpty(nick) || nick.Length < 4 || nick.Length > 12) return false;
			foreach (char c in nick) if (char.IsWhiteSpace(c) || char.IsControl(c)) return false;
			Member owner = MemberByNick(nick);
			return owner == null || owner == self;
		}

		void Cmd_HorseRace_Check_NickName_Req(Session s, Cmd_HorseRace_Check_NickName_Req req)
		{
			Send(s, new Cmd_HorseRace_Check_NickName_Ans { nErrorCode = NickAvailable(req.strNickName, s.Member) ? 0 : 1 });
		}

		/// <summary>0 saved; 1 nickname unavailable; 2 no such world.</summary>
		void Cmd_HorseRace_Update_NickAndWorld_Req(Session s, Cmd_HorseRace_Update_NickAndWorld_Req req)
		{
			Member m = s.Member;
			int code = 0;
			if (!NickAvailable(req.strNickName, m)) code = 1;
			else if (req.nWorld < 1 || req.nWorld > Masters.WorldCount) code = 2;
			else
			{
				m.NickName = req.strNickName;
				m.World = req.nWorld;
			}
			Send(s, new Cmd_HorseRace_Update_NickAndWorld_Ans { nErrorCode = code });
		}

		/// <summary>Type 0 sets the first nickname, type 1 renames (for 10 gems); 1 = unavailable, 2 = not enough gems.</summary>
		void Cmd_HorseRace_Update_NickName_Req(Session s, Cmd_HorseRace_Update_NickName_Req req)
		{
			Member m = s.Member;
			int code = 0;
			const int renameGem = 10;
			if (!NickAvailable(req.strNickName, m)) code = 1;
			else if (req.nReqType == 1 && m.Gem < renameGem) code = 2;
			else
			{
				if (req.nReqType == 1) m.Gem -= renameGem;
				m.NickName = req.strNickName;
			}
			Send(s, new Cmd_HorseRace_Update_NickName_Ans { nErrorCode = code, strErrorMessage = "", nReqType = req.nReqType, strNickName = code == 0 ? req.strNickName : m.NickName });
		}

		void Cmd_HorseRace_WorldInfo_Req(Session s, Cmd_HorseRace_WorldInfo_Req req)
		{
			Send(s, new Cmd_HorseRace_WorldInfo_Ans { vecWorldInfo = WorldInfos() });
		}

		/// <summary>Type 0 picks the first world (free), type 1 moves to another world for 30 gems.</summary>
		void Cmd_HorseRace_Update_WorldInfo_Req(Session s, Cmd_HorseRace_Update_WorldInfo_Req req)
		{
			Member m = s.Member;
			const int moveGem = 30;
			int code = 0;
			if (req.nWorld < 1 || req.nWorld > Masters.WorldCount) code = 1;
			else if (req.nReqType == 0 && m.World > 0) code = 2;
			else if (req.nReqType == 1 && m.World == req.nWorld) code = 3;
			else if (req.nReqType == 1 && m.Gem < moveGem) code = 4;
			else
			{
				if (req.nReqType == 1) m.Gem -= moveGem;
				m.World = req.nWorld;
			}
			Send(s, new Cmd_HorseRace_Update_WorldInfo_Ans { nErrorCode = code, strErrorMessage = "", nReqType = req.nReqType, nWorld = m.World, nGem = m.Gem });
		}

		void Cmd_HorseRace_KeepAlive_Req(Session s, Cmd_HorseRace_KeepAlive_Req req)
		{
			Send(s, new Cmd_HorseRace_KeepAlive_Ans());
		}

		void Cmd_HorseRace_ClientMessage_Req(Session s, Cmd_HorseRace_ClientMessage_Req req)
		{
			Log("client says: " + req.strText);
		}

		void Cmd_HorseRace_Update_IDPInfo_Req(Session s, Cmd_HorseRace_Update_IDPInfo_Req req)
		{
			s.Member.IDPType = req.nIDPType;
		}

		void Cmd_HorseRace_Update_UserOption_Req(Session s, Cmd_HorseRace_Update_UserOption_Req req)
		{
			s.Member.OptionInfo = req.llOptionInfo;
		}

		void Cmd_HorseRace_Update_ExtraInfo_Req(Session s, Cmd_HorseRace_Update_ExtraInfo_Req req)
		{
			s.Member.ExtraInfo = req.llExtraInfo;
		}

		/// <summary>An action the client reports (ENUM_SEND_ACTION_TYPE) counts toward the rookie mission under way.</summary>
		void Cmd_HorseRace_ClientActionNoti_Req(Session s, Cmd_HorseRace_ClientActionNoti_Req req)
		{
			Log("client action " + req.nActionType + " (" + req.llActionValue + ")");
			ProgressRookie(s.Member, Masters.ClearAction + req.nActionType, 1);
		}

		void Cmd_HorseRace_Toast_Promotion_Req(Session s, Cmd_HorseRace_Toast_Promotion_Req req)
		{
			// No promotion campaign runs on this server: the answer says so for the transaction asked about.
			Send(s, new Cmd_HorseRace_Toast_Promotion_Ans
			{
				nTransactionId = req.nTransactionId, isSuccessful = false, nResultCode = 1,
				strMissionKey = req.strMissionKey, nMissionValue = (int)req.nMissionValue,
				strPromoDateBegin = "", strPromoDateEnd = "", strDateBegin = "", strDateEnd = "", strRewardCode = "",
			});
		}

		/// <summary>After the platform merged two accounts, the deleted member's record goes.</summary>
		void Cmd_HorseRace_Notice_IDPMapping_Req(Session s, Cmd_HorseRace_Notice_IDPMapping_Req req)
		{
			int code = 0;
			if (req.llDeleteMemberNo == s.Member.MemberNo) code = 1;
			else _members.Remove(req.llDeleteMemberNo);
			Send(s, new Cmd_HorseRace_Notice_IDPMapping_Ans { nErrorCode = code, strErrorMessage = "" });
		}

		void Cmd_HorseRace_UserDetailInfo_Req(Session s, Cmd_HorseRace_UserDetailInfo_Req req)
		{
			Member m = MemberByUserNo(req.llUserNo);
			if (m == null)
			{
				Log("no user " + req.llUserNo);
				return;
			}
			Send(s, new Cmd_HorseRace_UserDetailInfo_Ans { UserDetailInfo = UserDetail(m) });
		}

		/// <summary>0 found; 1 no member has that nickname.</summary>
		void Cmd_HorseRace_SearchUserByNick_Req(Session s, Cmd_HorseRace_SearchUserByNick_Req req)
		{
			Member m = MemberByNick(req.strNick);
			var ans = new Cmd_HorseRace_SearchUserByNick_Ans { nErrorCode = m == null ? 1 : 0, strErrorMessage = "" };
			if (m != null) ans.UserInfo = new HorseRace_UserInfo { llUserNo = m.UserNo, strNickName = m.NickName, nUserClass = m.UserClass };
			Send(s, ans);
		}

		void Cmd_HorseRace_GetUserAssetInfo_Req(Session s, Cmd_HorseRace_GetUserAssetInfo_Req req)
		{
			SendAssets(s);
		}

		/// <summary>The member's four amounts as the client reads them; also sent after a change whose answer carries none.</summary>
		void SendAssets(Session s)
		{
			Member m = s.Member;
			Send(s, new Cmd_HorseRace_GetUserAssetInfo_Ans { llMoney = m.Money, llHorseTicket = m.HorseTicket, nGem = m.Gem, nCarrot = m.Carrot });
		}
	}
}
