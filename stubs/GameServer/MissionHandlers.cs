// Part of the game-server stand-in: missions, rookie missions, collection, ranking, events, attendance, tutorial and coupons.
using System;
using XDR;
using System.Collections.Generic;

namespace GameServer
{
	public partial class Server
	{
		//------------------------------------------------------------------
		// missions

		const int MissionUnderWay = 1, MissionCleared = 2, MissionRewarded = 99;
		/// <summary>Rookie mission states (RookieUI.ENUM_MISSION_STATE on the client): ready, under way, ended.</summary>
		const int RookieReady = 0, RookieUnderWay = 1, RookieEnded = 2;

		/// <summary>Gives a member today's daily missions, a current stage in each world group and the rookie program.</summary>
		void EnsureMissions(Member m)
		{
			if (m.MissionDay != Today())
			{
				m.MissionDay = Today();
				m.DailyMissions.Clear();
				foreach (Masters.Mission mi in Masters.Missions)
					if (mi.Type == 1) m.DailyMissions.Add(new MissionRecord { MissionNo = mi.No });
			}
			foreach (Masters.Mission mi in Masters.Missions)
			{
				if (mi.Type != 2 || mi.Stage != 1) continue;
				bool has = m.WorldMissions.Exists(r => Masters.FindMission(r.MissionNo) != null && Masters.FindMission(r.MissionNo).Group == mi.Group);
				if (!has) m.WorldMissions.Add(new MissionRecord { MissionNo = mi.No });
			}
			if (m.RookieMissions.Count == 0)
			{
				foreach (Masters.RookieMission rm in Masters.RookieMissions)
					m.RookieMissions.Add(new MissionRecord { MissionNo = rm.No, State = m.RookieMissions.Count == 0 ? RookieUnderWay : RookieReady });
			}
		}

		/// <summary>The count behind a clear type, for missions that track a total.</summary>
		static int Absolute(Member m, int clearType)
		{
			return clearType == Masters.ClearLevel ? m.Level : clearType == Masters.ClearEarnMoney ? (int)Math.Min(int.MaxValue, m.TotalEarnMoney) : -1;
		}

		/// <summary>Counts an action toward the member's missions; true when a daily or world mission changed.</summary>
		bool Progress(Member m, int clearType, int amount)
		{
			EnsureMissions(m);
			bool changed = false;
			foreach (MissionRecord r in m.DailyMissions) changed |= Count(r, Masters.FindMission(r.MissionNo), m, clearType, amount);
			foreach (MissionRecord r in m.WorldMissions) changed |= Count(r, Masters.FindMission(r.MissionNo), m, clearType, amount);
			ProgressRookie(m, clearType, amount);
			return changed;
		}

		static bool Count(MissionRecord r, Masters.Mission mi, Member m, int clearType, int amount)
		{
			if (mi == null || r.State != MissionUnderWay || mi.ClearType != clearType) return false;
			int before = r.Point;
			int abs = Absolute(m, clearType);
			r.Point = Math.Min(mi.ClearPoint, abs >= 0 ? abs : r.Point + amount);
			if (r.Point >= mi.ClearPoint) r.State = MissionCleared;
			return r.Point != before || r.State != MissionUnderWay;
		}

		static List<HorseRace_MissionUserInfo> MissionInfos(List<MissionRecord> list)
		{
			var infos = new List<HorseRace_MissionUserInfo>();
			foreach (MissionRecord r in list) infos.Add(new HorseRace_MissionUserInfo { nMissionNo = r.MissionNo, nCurrentClearPoint = r.Point, nMissionState = r.State });
			return infos;
		}

		void SendMissionUpdate(Session s)
		{
			Send(s, new Cmd_HorseRace_UserMissionUpdate_Sig
			{
				vecUserDailyMissionInfo = MissionInfos(s.Member.DailyMissions),
				vecUserWorldMissionInfo = MissionInfos(s.Member.WorldMissions),
			});
		}

		List<MissionRecord> MissionList(Member m, long type)
		{
			return type == 1 ? m.DailyMissions : type == 2 ? m.WorldMissions : null;
		}

		/// <summary>Rewards one cleared mission into the mailbox; a world mission then moves to its next stage. 1 = not cleared, 2 = no such mission.</summary>
		void Cmd_HorseRace_UserMissionReward_Req(Session s, Cmd_HorseRace_UserMissionReward_Req req)
		{
			Member m = s.Member;
			EnsureMissions(m);
			var ans = new Cmd_HorseRace_UserMissionReward_Ans { nMissionNo = req.nMissionNo, nMissionType = req.nMissionType };
			Wire.Complete(ans);
			List<MissionRecord> list = MissionList(m, req.nMissionType);
			MissionRecord r = list != null ? list.Find(x => x.MissionNo == req.nMissionNo) : null;
			Masters.Mission mi = Masters.FindMission((int)req.nMissionNo);
			if (r == null || mi == null) ans.nResult = 2;
			else if (r.State != MissionCleared) ans.nResult = 1;
			else
			{
				MissionRecord next = RewardMission(m, r, mi, list);
				ans.clRewardInfo = new HorseRace_MissionRewardInfo { nRewardType = mi.RewardType, nCount = mi.RewardCount };
				ans.clMissionInfo = new HorseRace_MissionUserInfo { nMissionNo = next.MissionNo, nCurrentClearPoint = next.Point, nMissionState = next.State };
			}
			Send(s, ans);
		}

		/// <summary>Marks a cleared mission rewarded, mails the reward and returns the record that follows (the next stage, or itself).</summary>
		MissionRecord RewardMission(Member m, MissionRecord r, Masters.Mission mi, List<MissionRecord> list)
		{
			r.State = MissionRewarded;
			GiftByMail(m, mi.RewardType, mi.RewardCount, "MissionReward_" + mi.No);
			if (mi.Type != 2) return r;
			Masters.Mission nextMi = null;
			foreach (Masters.Mission x in Masters.Missions)
				if (x.Type == 2 && x.Group == mi.Group && x.Stage == mi.Stage + 1) nextMi = x;
			if (nextMi == null) return r;
			list.Remove(r);
			var next = new MissionRecord { MissionNo = nextMi.No };
			list.Add(next);
			int abs = Absolute(m, nextMi.ClearType);
			if (abs >= 0) Count(next, nextMi, m, nextMi.ClearType, 0);
			return next;
		}

		void Cmd_HorseRace_UserMissionRewardAll_Req(Session s, Cmd_HorseRace_UserMissionRewardAll_Req req)
		{
			Member m = s.Member;
			EnsureMissions(m);
			var ans = new Cmd_HorseRace_UserMissionRewardAll_Ans { nMissionType = req.nMissionType };
			List<MissionRecord> list = MissionList(m, req.nMissionType);
			if (list != null)
			{
				foreach (MissionRecord r in new List<MissionRecord>(list))
				{
					Masters.Mission mi = Masters.FindMission(r.MissionNo);
					if (mi == null || r.State != MissionCleared || mi.RewardType == 0) continue;
					MissionRecord next = RewardMission(m, r, mi, list);
					ans.vecMissionInfo.Add(new HorseRace_UserMissionRewardAllNodeInfo
					{
						nBefMissionNo = r.MissionNo, nAftMissionNo = next.MissionNo, nMissionClearType = mi.ClearType,
						nCurrentClearPoint = next.Point, nRequiredCompletePoint = Masters.FindMission(next.MissionNo).ClearPoint, nMissionState = next.State,
						clMissionBenefitInfo = new HorseRace_MissionRewardInfo { nRewardType = mi.RewardType, nCount = mi.RewardCount },
					});
				}
			}
			Send(s, ans);
		}

		/// <summary>Closes cleared missions that carry no reward.</summary>
		void Cmd_HorseRace_UserNoRewardMissionClear_Req(Session s, Cmd_HorseRace_UserNoRewardMissionClear_Req req)
		{
			Member m = s.Member;
			EnsureMissions(m);
			var ans = new Cmd_HorseRace_UserNoRewardMissionClear_Ans { nMissionType = req.nMissionType };
			List<MissionRecord> list = MissionList(m, req.nMissionType);
			if (list != null)
				foreach (MissionRecord r in list)
				{
					Masters.Mission mi = Masters.FindMission(r.MissionNo);
					if (mi == null || r.State != MissionCleared || mi.RewardType != 0) continue;
					r.State = MissionRewarded;
					ans.vecMissionInfo.Add(new HorseRace_UserMissionRewardAllNodeInfo
					{
						nBefMissionNo = r.MissionNo, nAftMissionNo = r.MissionNo, nMissionClearType = mi.ClearType,
						nCurrentClearPoint = r.Point, nRequiredCompletePoint = mi.ClearPoint, nMissionState = r.State,
					});
				}
			Send(s, ans);
		}

		void Cmd_HorseRace_UserMissionInfo_Req(Session s, Cmd_HorseRace_UserMissionInfo_Req req)
		{
			EnsureMissions(s.Member);
			Send(s, new Cmd_HorseRace_UserMissionInfo_Ans { vecUserDailyMissionInfo = MissionInfos(s.Member.DailyMissions), vecUserWorldMissionInfo = MissionInfos(s.Member.WorldMissions) });
		}

		/// <summary>Gives the mission group's counts a fresh look (the client sends it from the race panels).</summary>
		void Cmd_HorseRace_UserMissionComplete_Req(Session s, XDR.IMessage req)
		{
			if (Progress(s.Member, Masters.ClearLevel, 0)) SendMissionUpdate(s);
		}

		//------------------------------------------------------------------
		// rookie missions: 5 stages of 5 (Masters.RookieMissions), one under way at a time, rewarded by the server on completion

		Rookie_Mission_info RookieInfo(MissionRecord r)
		{
			int stage = (r.MissionNo - 100000000) / 10, order = (r.MissionNo - 100000000) % 10;
			return new Rookie_Mission_info
			{
				nMissionNo = r.MissionNo, nStage = stage, nOrder = order, nDifficulty = stage,
				nRequiredCompletePoint = Masters.FindRookie(r.MissionNo).ClearPoint, nCurrentClearPoint = r.Point, nMissionState = r.State,
				nRewardType = Masters.RewardMoney, nRewardCount = 1000 * stage * order,
			};
		}

		void Cmd_HorseRace_Rookie_Mission_Req(Session s, Cmd_HorseRace_Rookie_Mission_Req req)
		{
			Member m = s.Member;
			EnsureMissions(m);
			var ans = new Cmd_HorseRace_Rookie_Mission_Ans { bIsComplete = !m.RookieMissions.Exists(r => r.State != RookieEnded) };
			for (int stage = 1; stage <= 5; stage++)
				ans.vecStageRewardInfo.Add(new Rookie_Stage_Reward_Info { nStage = stage, nRewardType = Masters.RewardGem, nRewardCount = 2 * stage });
			foreach (MissionRecord r in m.RookieMissions) ans.vecMissionInfo.Add(RookieInfo(r));
			Send(s, ans);
		}

		/// <summary>Counts a request the member made toward the rookie mission under way that names it.</summary>
		void ProgressRookieRequest(Member m, string request)
		{
			MissionRecord cur = m.RookieMissions.Find(r => r.State == RookieUnderWay);
			if (cur != null && Masters.FindRookie(cur.MissionNo).Request == request) AdvanceRookie(m, cur, 1);
		}

		/// <summary>Counts toward the rookie mission under way; a mission that tracks a total takes a fresh look at any count.</summary>
		void ProgressRookie(Member m, int clearType, int amount)
		{
			MissionRecord cur = m.RookieMissions.Find(r => r.State == RookieUnderWay);
			if (cur == null) return;
			int rookieType = Masters.FindRookie(cur.MissionNo).ClearType;
			if (rookieType == clearType || Absolute(m, rookieType) >= 0) AdvanceRookie(m, cur, amount);
		}

		void AdvanceRookie(Member m, MissionRecord cur, int amount)
		{
			Rookie_Mission_info info = RookieInfo(cur);
			int abs = Absolute(m, Masters.FindRookie(cur.MissionNo).ClearType);
			int before = cur.Point;
			cur.Point = Math.Min(info.nRequiredCompletePoint, abs >= 0 ? abs : cur.Point + amount);
			if (cur.Point == before && cur.Point < info.nRequiredCompletePoint) return;
			int overLimit = 0;
			if (cur.Point >= info.nRequiredCompletePoint)
			{
				cur.State = RookieEnded;
				Grant(m, info.nRewardType, info.nRewardCount);
				if (info.nOrder == 5) Grant(m, Masters.RewardGem, 2 * info.nStage);
				int i = m.RookieMissions.IndexOf(cur);
				if (i + 1 < m.RookieMissions.Count) m.RookieMissions[i + 1].State = RookieUnderWay;
				overLimit = 0; // ENUM_REWARD_OVER.OVER_ROOKIE_COPMPLETE: both rewards credited (nothing over a limit)
			}
			Session s = SessionOfMember(m);
			if (s != null) Send(s, new Cmd_HorseRace_Rookie_Update_Sig { nRewardOverLimit = overLimit, clUpdateInfo = RookieInfo(cur) });
		}

		//------------------------------------------------------------------
		// collection

		void Cmd_HorseRace_MyCollection_Req(Session s, Cmd_HorseRace_MyCollection_Req req)
		{
			Send(s, MyCollection(s.Member));
		}

		void Cmd_HorseRace_EnterCollection_Req(Session s, Cmd_HorseRace_EnterCollection_Req req)
		{
			Send(s, MyCollection(s.Member));
		}

		Cmd_HorseRace_MyCollection_Ans MyCollection(Member m)
		{
			var ans = new Cmd_HorseRace_MyCollection_Ans { nChallengeChapter = m.ChallengeChapter, nUserCombiBonusSetNumber = m.CombiBonusSet };
			foreach (CardRecord c in m.Cards) ans.vecHorseCards.Add(Card(c));
			return ans;
		}

		static HorseRace_HorseCard Card(CardRecord c)
		{
			return new HorseRace_HorseCard { nHorseUniqueNo = c.HorseNo, nStarCount = c.StarCount, nState = (short)c.State, nRewardFlag = (short)c.RewardFlag, nExp = c.Exp };
		}

		/// <summary>
		/// The gate challenge, paid with the card's carrot or gem price: card type 0 opens a card the member
		/// lacks, 1 evolves an opened card (1 star, reward taken), 2 makes a chapter's ultimate card once every
		/// basic card of the chapter is complete (2 stars, reward taken). Behind the three gates are the card and
		/// two money prizes; result 0 = the card (its stars go up and its reward waits: the reward flag names the
		/// card), 1 and 2 = the first and second money prize. Horse 0 is the client leaving the gates.
		/// Errors: 1 no such horse, 2 the card is not in the state the type needs, 3 price not paid, 4 not enough carrots or gems.
		/// </summary>
		void Cmd_HorseRace_ChooseHorseLane_Req(Session s, Cmd_HorseRace_ChooseHorseLane_Req req)
		{
			Member m = s.Member;
			var ans = new Cmd_HorseRace_ChooseHorseLane_Ans();
			Wire.Complete(ans);
			if (req.nHorseUniqueNo == 0)
			{
				ans.nChallengeResult = 1;
			}
			else
			{
				Masters.Horse h = Masters.FindHorse(req.nHorseUniqueNo);
				CardRecord card = m.Cards.Find(c => c.HorseNo == req.nHorseUniqueNo);
				int oc = 0, og = 0, ec = 0, eg = 0, uc = 0, ug = 0;
				if (h != null) Masters.CardPrices(h, out oc, out og, out ec, out eg, out uc, out ug);
				int priceCarrot = req.nCardType == 0 ? oc : req.nCardType == 1 ? ec : uc;
				int priceGem = req.nCardType == 0 ? og : req.nCardType == 1 ? eg : ug;
				if (h == null) ans.nErrorCode = 1;
				else if (!CanChallenge(m, h, card, req.nCardType)) ans.nErrorCode = 2;
				else if (!req.bTutorialMode && req.nCarrotUseCount < priceCarrot && req.nGemUseCount < priceGem) ans.nErrorCode = 3;
				else if (req.nCarrotUseCount > m.Carrot || req.nGemUseCount > m.Gem) ans.nErrorCode = 4;
				else
				{
					m.Carrot -= req.nCarrotUseCount;
					// the collection tutorial's draw costs the one gem its text names (StepGachaWithGem)
					m.Gem -= req.bTutorialMode ? Math.Min(req.nGemUseCount, 1) : req.nGemUseCount;
					ans.llRewardMoney1 = 1000L * (priceCarrot + priceGem * 5);
					ans.llRewardMoney2 = ans.llRewardMoney1 / 2;
					ans.nChallengeResult = req.bTutorialMode ? 0 : _rng.Next(3);
					if (ans.nChallengeResult == 0)
					{
						if (card == null) m.Cards.Add(card = new CardRecord { HorseNo = h.No });
						card.State = req.nCardType == 0 ? Masters.CardOpened : req.nCardType == 1 ? Masters.CardEvolution : Masters.CardUltimate;
						card.StarCount = req.nCardType + 1;
						card.RewardFlag = h.No;
						card.Exp += 10;
						ans.ChallengeCard = Card(card);
					}
					else m.Money += ans.nChallengeResult == 1 ? ans.llRewardMoney1 : ans.llRewardMoney2;
				}
			}
			ans.llUserTotalMoney = m.Money;
			ans.nUserTotalGem = m.Gem;
			ans.nUserTotalCarrot = m.Carrot;
			Send(s, ans);
		}

		/// <summary>Whether the card is in the state a challenge of that type needs (see ChooseHorseLane).</summary>
		static bool CanChallenge(Member m, Masters.Horse h, CardRecord card, int cardType)
		{
			if (cardType == 0) return !h.Ultimate && card == null;
			if (cardType == 1) return !h.Ultimate && card != null && card.StarCount == 1 && card.RewardFlag == 0;
			if (cardType != 2 || !h.Ultimate || card != null) return false;
			foreach (Masters.Horse b in Masters.Roster)
			{
				if (b.Chapter != h.Chapter || b.Ultimate) continue;
				CardRecord c = m.Cards.Find(x => x.HorseNo == b.No);
				if (c == null || c.StarCount < 2 || c.RewardFlag != 0) return false;
			}
			return true;
		}

		/// <summary>
		/// Takes the waiting reward of the card the flag names: gems by its stars; an ultimate card also
		/// raises Club K one grade and opens the next chapter. A flag naming no waiting reward gets no answer.
		/// </summary>
		void Cmd_HorseRace_ChapterReward_Req(Session s, Cmd_HorseRace_ChapterReward_Req req)
		{
			Member m = s.Member;
			CardRecord card = req.nChapterRewardFlag == 0 ? null : m.Cards.Find(c => c.RewardFlag == req.nChapterRewardFlag);
			if (card == null)
			{
				Log("no waiting card reward " + req.nChapterRewardFlag);
				return;
			}
			var ans = new Cmd_HorseRace_ChapterReward_Ans();
			Wire.Complete(ans);
			card.RewardFlag = 0;
			ans.nRewardGem = Masters.CardRewardGem[card.StarCount];
			m.Gem += ans.nRewardGem;
			Masters.Horse h = Masters.FindHorse(card.HorseNo);
			if (h.Ultimate)
			{
				m.ClubK = Math.Min(Masters.ClubKMax, m.ClubK + 1);
				ans.nClubK = m.ClubK;
				if (m.ChallengeChapter < 5 && m.ChallengeChapter == h.Chapter) m.ChallengeChapter++;
			}
			ans.TargetRewardCard = Card(card);
			Send(s, ans);
			// the client shows the reward's gems but reads no count from the answer: the new amounts follow
			SendAssets(s);
		}

		void Cmd_HorseRace_ChooseUserCombiBonus_Req(Session s, Cmd_HorseRace_ChooseUserCombiBonus_Req req)
		{
			if (req.nUserCombiBonusSetNumber >= 0 && req.nUserCombiBonusSetNumber <= 5) s.Member.CombiBonusSet = req.nUserCombiBonusSetNumber;
			Send(s, new Cmd_HorseRace_ChooseUserCombiBonus_Ans { nUserCombiBonusSetNumber = s.Member.CombiBonusSet });
		}

		/// <summary>Club K reward of a reached level, once; 1 = level not reached, 2 = already taken.</summary>
		void Cmd_HorseRace_ClubKReward_Req(Session s, Cmd_HorseRace_ClubKReward_Req req)
		{
			Member m = s.Member;
			int code = req.nRewardClubK > m.ClubK || req.nRewardClubK <= 0 ? 1 : req.nRewardClubK <= m.RewardedClubK ? 2 : 0;
			if (code == 0)
			{
				for (int l = m.RewardedClubK + 1; l <= req.nRewardClubK; l++) GiftByMail(m, Masters.ClubKRewardTypes[l - 1], Masters.ClubKRewardCounts[l - 1], "ClubKReward_" + l);
				m.RewardedClubK = req.nRewardClubK;
			}
			Send(s, new Cmd_HorseRace_ClubKReward_Ans { nErrorCode = code, nRewardClubK = m.RewardedClubK });
		}

		/// <summary>The collection tutorial's carrots and gems, once; 1 = already given.</summary>
		void Cmd_HorseRace_CollectionTutorialCarrotGem_Req(Session s, Cmd_HorseRace_CollectionTutorialCarrotGem_Req req)
		{
			Member m = s.Member;
			const int tutorial = 3, carrots = 10, gems = 5;
			var ans = new Cmd_HorseRace_CollectionTutorialCarrotGem_Ans();
			if (m.TutorialsRewarded.Contains(tutorial) || (m.TutorialStatusFlag & 0x02) != 0) ans.nErrorCode = 1;
			else
			{
				m.TutorialStatusFlag |= 0x02;
				m.Carrot += carrots;
				m.Gem += gems;
				ans.nRewardCarrot = carrots;
				ans.nRewardGem = gems;
			}
			ans.nUserTotalCarrot = m.Carrot;
			ans.nUserTotalGem = m.Gem;
			Send(s, ans);
		}

		//------------------------------------------------------------------
		// ranking

		/// <summary>Ranking types: 1 money earned at the races, 2 money held, 3 carrots.</summary>
		void Cmd_HorseRace_MyRankingInfo_Req(Session s, Cmd_HorseRace_MyRankingInfo_Req req)
		{
			Member m = s.Member;
			var ans = new Cmd_HorseRace_MyRankingInfo_Ans { nResult = 0 };
			ans.vecMyRankingInfo.Add(MyRanking(m, 1, x => x.TotalEarnMoney));
			ans.vecMyRankingInfo.Add(MyRanking(m, 2, x => x.Money));
			ans.vecMyRankingInfo.Add(MyRanking(m, 3, x => x.Carrot));
			Send(s, ans);
		}

		HorseRace_MyRankingInfo MyRanking(Member m, int type, Func<Member, long> score)
		{
			int all = 0, world = 0, worldRank = 1;
			foreach (Member o in _members.Values)
			{
				if (string.IsNullOrEmpty(o.NickName)) continue;
				all++;
				if (o.World == m.World)
				{
					world++;
					if (o != m && score(o) > score(m)) worldRank++;
				}
			}
			int rank = RankOf(m, score);
			return new HorseRace_MyRankingInfo
			{
				nRankingType = type, nAllRank = rank, llAllScore = score(m), fAllPercent = all > 0 ? 100f * rank / all : 100f,
				nWorldRank = worldRank, llWorldScore = score(m), fWorldPercent = world > 0 ? 100f * worldRank / world : 100f,
			};
		}

		/// <summary>The list's ranking type is the client's ENUM_RANKING_TYPE (RankingListPopulator): 0 race winnings, 1 G held, 2 carrots.</summary>
		void Cmd_HorseRace_UserRankingList_Req(Session s, Cmd_HorseRace_UserRankingList_Req req)
		{
			Func<Member, long> score = req.nRankingType == 1 ? (Func<Member, long>)(x => x.Money) : req.nRankingType == 2 ? (x => x.Carrot) : (x => x.TotalEarnMoney);
			var list = new List<Member>();
			foreach (Member o in _members.Values)
				if (!string.IsNullOrEmpty(o.NickName) && (req.nRankingSubType == 0 || o.World == s.Member.World)) list.Add(o);
			list.Sort((a, b) => score(b).CompareTo(score(a)));
			var ans = new Cmd_HorseRace_UserRankingList_Ans { nResult = 0, nRankingType = req.nRankingType, nRankingSubType = req.nRankingSubType, nStartRank = req.nStartRank };
			for (int i = Math.Max(0, req.nStartRank - 1); i < list.Count && ans.vecRankingInfo.Count < Math.Max(0, req.nCount); i++)
			{
				Member o = list[i];
				ans.vecRankingInfo.Add(new HorseRace_RankingInfo
				{
					llMemberNo = o.MemberNo, llUserNo = o.UserNo, strNickName = o.NickName, strPhotoUrl = "", nWorld = o.World,
					nClubK = o.ClubK, nChannelLevel = ChannelLevel(o), nLevel = o.Level, nRank = i + 1, llScore = score(o), bCanVaunt = o != s.Member,
				});
			}
			Send(s, ans);
		}

		void Cmd_HorseRace_UserRankingInfo_Req(Session s, Cmd_HorseRace_UserRankingInfo_Req req)
		{
			Send(s, new Cmd_HorseRace_UserRankingInfo_Ans { nRankWinRatio = 0, nRankBetType = 0, nRank = RankOf(s.Member, x => x.TotalEarnMoney) });
		}

		/// <summary>Ranking rewards are not given on this server (no season has ended with a ranking table): 1.</summary>
		void Cmd_HorseRace_RankingReward_Req(Session s, Cmd_HorseRace_RankingReward_Req req)
		{
			var ans = new Cmd_HorseRace_RankingReward_Ans { nErrorNo = 1, nRankingType = req.nRankingType };
			Wire.Complete(ans);
			Send(s, ans);
		}

		//------------------------------------------------------------------
		// events

		/// <summary>One stamp a day; the seventh day's reward ends a round. nClientValue is echoed.</summary>
		void Cmd_HorseRace_Attendance_Req(Session s, Cmd_HorseRace_Attendance_Req req)
		{
			Member m = s.Member;
			bool stamp = m.AttendanceDay != Today();
			if (stamp)
			{
				// the calendar runs 28 days (4 weeks of 7); the 7th day of a week adds the week's Club K bonus
				// for Club K 4 and up, and the 28th the calendar's bonus
				m.AttendanceDay = Today();
				int day = m.AttendanceCount % 28;
				m.AttendanceCount++;
				GiftByMail(m, Masters.AttendanceTypes[day % 7], Masters.AttendanceCounts[day % 7], "Attendance_" + (day + 1));
				if (day % 7 == 6 && m.ClubK >= 4)
					GiftByMail(m, Masters.AttendanceClubKType, Masters.AttendanceClubKCounts[day / 7], "Attendance_ClubK_" + (day / 7 + 1));
				if (day == 27) GiftByMail(m, Masters.AttendanceClubKType, Masters.AttendanceClubKCounts[4], "Attendance_Bonus");
			}
			// the calendar (the lobby's popup and the event page) is drawn from the table
			var table = new Cmd_HorseRace_Attendance_Reward_Table_Sig { bWhenLogin = true };
			for (int i = 0; i < 28; i++)
				table.vecDailyReward.Add(new HorseRace_DailyRewardInfo { nRewardType = Masters.AttendanceTypes[i % 7], nCount = Masters.AttendanceCounts[i % 7] });
			foreach (int count in Masters.AttendanceClubKCounts)
				table.vecClubKReward.Add(new HorseRace_DailyRewardInfo { nRewardType = Masters.AttendanceClubKType, nCount = count });
			Send(s, table);
			Send(s, new Cmd_HorseRace_Attendance_Ans { nErrorCode = 0, bStamp = stamp, nClientValue = req.nClientValue, nAttendanceCount = (m.AttendanceCount - 1) % 28 + 1 });
		}

		/// <summary>
		/// Once a login after the member's first, when the lobby has loaded (its package popup request), a member past the
		/// main tutorial gets the attendance answer with its table (the day's first login stamps the day) and the
		/// connection-time and invitation events' popups. A member in the tutorial asks for the attendance when it ends.
		/// </summary>
		void PushLoginEvents(Session s)
		{
			if (s.LoginEventsPushed || !s.Member.MainTutorialDone()) return;
			s.LoginEventsPushed = true;
			Cmd_HorseRace_Attendance_Req(s, new Cmd_HorseRace_Attendance_Req());
			HorseRace_SeasonInfo season = Masters.Season(DateTime.Now);
			Send(s, new Cmd_HorseRace_ConnectionTimeReward_EventPopup_Sig { tmBeginDate = new DateTimeOffset(DateTime.Today).ToUnixTimeSeconds(), tmEndDate = new DateTimeOffset(DateTime.Today.AddDays(1)).ToUnixTimeSeconds() - 1 });
			Send(s, new Cmd_HorseRace_FriendInvitationReward_EventPopup_Sig { tmBeginDate = season.llStartDate, tmEndDate = season.llEndDate });
		}

		void ConnectionDayCheck(Member m)
		{
			if (m.ConnectionDay == Today()) return;
			m.ConnectionDay = Today();
			m.ConnectionSecondsToday = 0;
			m.ConnectionRewardHours.Clear();
		}

		/// <summary>Today's play time counts this connection since login.</summary>
		long PlaySecondsToday(Session s)
		{
			ConnectionDayCheck(s.Member);
			return s.Member.ConnectionSecondsToday + Math.Max(0, Now() - Math.Max(s.LoginTime, new DateTimeOffset(DateTime.Today).ToUnixTimeSeconds()));
		}

		void Cmd_HorseRace_ConnectionTimeEventInfo_Req(Session s, Cmd_HorseRace_ConnectionTimeEventInfo_Req req)
		{
			long secs = PlaySecondsToday(s);
			var ans = new Cmd_HorseRace_ConnectionTimeEventInfo_Ans
			{
				tmBeginDate = new DateTimeOffset(DateTime.Today).ToUnixTimeSeconds(),
				tmEndDate = new DateTimeOffset(DateTime.Today.AddDays(1)).ToUnixTimeSeconds() - 1,
				nTodayConnectionTime = (int)secs,
			};
			for (int i = 0; i < Masters.ConnectionHours.Length; i++)
			{
				ans.vecRewardHours.Add(Masters.ConnectionHours[i]);
				ans.vecRewardTypes.Add(Masters.ConnectionTypes[i]);
				ans.vecRewardValues.Add(Masters.ConnectionValues[i]);
				ans.vecReceivedStates.Add(s.Member.ConnectionRewardHours.Contains(Masters.ConnectionHours[i]) ? 1 : 0);
			}
			Send(s, ans);
		}

		/// <summary>1 = not played long enough, 2 = already taken, 3 = no such hour.</summary>
		void Cmd_HorseRace_ConnectionTimeReward_Req(Session s, Cmd_HorseRace_ConnectionTimeReward_Req req)
		{
			Member m = s.Member;
			int i = Array.IndexOf(Masters.ConnectionHours, req.nRewardHour);
			var ans = new Cmd_HorseRace_ConnectionTimeReward_Ans { nRewardHour = req.nRewardHour };
			if (i < 0) ans.nErrorCode = 3;
			else if (m.ConnectionRewardHours.Contains(req.nRewardHour)) ans.nErrorCode = 2;
			else if (PlaySecondsToday(s) < Masters.ConnectionSeconds(req.nRewardHour)) ans.nErrorCode = 1;
			else
			{
				m.ConnectionRewardHours.Add(req.nRewardHour);
				Grant(m, Masters.ConnectionTypes[i], Masters.ConnectionValues[i]);
				ans.nReceivedRewardType = Masters.ConnectionTypes[i];
				ans.nReceivedRewardValue = Masters.ConnectionValues[i];
				// the answer names the reward only: the new amounts follow as the client reads them
				SendAssets(s);
			}
			Send(s, ans);
		}

		void Cmd_HorseRace_LevelRewardEventInfo_Req(Session s, Cmd_HorseRace_LevelRewardEventInfo_Req req)
		{
			var ans = new Cmd_HorseRace_LevelRewardEventInfo_Ans();
			var levels = new List<int>(s.Member.LevelRewardLevels);
			levels.Sort();
			ans.vecReceivedLevels.AddRange(levels);
			Send(s, ans);
		}

		/// <summary>0 given; 1 already given; 2 no reward for that level or level not reached.</summary>
		void Cmd_HorseRace_LevelRewardEvent_Reward_Req(Session s, Cmd_HorseRace_LevelRewardEvent_Reward_Req req)
		{
			Member m = s.Member;
			int i = Array.IndexOf(Masters.LevelRewardLevels, req.nLevel);
			var ans = new Cmd_HorseRace_LevelRewardEvent_Reward_Ans { nRewardedLevel = req.nLevel };
			if (i < 0 || m.Level < req.nLevel) ans.nErrorCode = 2;
			else
			{
				ans.nRewardType = Masters.LevelRewardTypes[i];
				ans.nRewardValue = Masters.LevelRewardValues[i];
				if (m.LevelRewardLevels.Contains(req.nLevel)) ans.nErrorCode = 1;
				else
				{
					m.LevelRewardLevels.Add(req.nLevel);
					Grant(m, ans.nRewardType, ans.nRewardValue);
				}
			}
			Send(s, ans);
		}

		/// <summary>The invitation event runs through this month; 10, 20, 30 and 40 invitations (the client's gauge) each earn 10 gems.</summary>
		void Cmd_HorseRace_FriendInvitationEventInfo_Req(Session s, Cmd_HorseRace_FriendInvitationEventInfo_Req req)
		{
			HorseRace_SeasonInfo season = Masters.Season(DateTime.Now);
			Send(s, new Cmd_HorseRace_FriendInvitationEventInfo_Ans { tmBeginDate = season.llStartDate, tmEndDate = season.llEndDate, nFriendInvitationCount = s.Member.FriendInvitationCount });
		}

		/// <summary>Counts one invitation (sent through the platform); each gift of the gauge reached earns the reward.</summary>
		void Cmd_HorseRace_FriendInvitationEvent_Req(Session s, Cmd_HorseRace_FriendInvitationEvent_Req req)
		{
			Member m = s.Member;
			m.FriendInvitationCount++;
			bool reward = m.FriendInvitationCount % 10 == 0 && m.FriendInvitationCount <= 40;
			if (reward)
			{
				GiftByMail(m, Masters.RewardGem, 10, "FriendInvitationReward");
			}
			Send(s, new Cmd_HorseRace_FriendInvitationEvent_Ans { nErrorCode = 0, nFriendInvitationCount = m.FriendInvitationCount, bRewardOK = reward });
		}

		/// <summary>
		/// A share on a social network earns the reward the client offers by the member's extra info (SNSEvent.SetRewardItem):
		/// gems while bit 0 is clear, then tickets while bit 1 is clear; the bit is set as the client sets it. A reward
		/// named that is not the one on offer (already taken) earns nothing, and the amount is the server's own. The new
		/// amounts follow, as after a coupon.
		/// </summary>
		void Cmd_HorseRace_SNSEventReward_Req(Session s, Cmd_HorseRace_SNSEventReward_Req req)
		{
			Member m = s.Member;
			var ans = new Cmd_HorseRace_SNSEventReward_Ans();
			int bit = (m.ExtraInfo & 1) == 0 ? 0 : (m.ExtraInfo & 2) == 0 ? 1 : -1;
			if (bit >= 0 && req.nRewardType == (bit == 0 ? Masters.RewardGem : Masters.RewardTicket))
			{
				m.ExtraInfo |= 1L << bit;
				ans.nRewardType = req.nRewardType;
				ans.nRewardValue = bit == 0 ? Masters.SnsRewardGems : Masters.SnsRewardTickets;
				Grant(m, ans.nRewardType, ans.nRewardValue);
			}
			ans.llTotalHorseTicket = m.HorseTicket;
			ans.llTotalMoney = m.Money;
			Send(s, ans);
			SendAssets(s);
		}

		/// <summary>The image popups of the running events (ImageURLEventPopup, title "ImageURLEventType" + id): 1 the win-sharing event, this season; no link.</summary>
		void Cmd_HorseRace_PopupInfo_Req(Session s, Cmd_HorseRace_PopupInfo_Req req)
		{
			HorseRace_SeasonInfo season = Masters.Season(DateTime.Now);
			var ans = new Cmd_HorseRace_PopupInfo_Ans();
			ans.vecPopupInfo.Add(new HorseRace_PopupInfo { nPopupId = 1, nPopupType = 1, nPopupOrder = 1, tStartTm = season.llStartDate, tEndTm = season.llEndDate, bIsShow = true, strImageUrl = Masters.ImageFolderUrl + "share.png", strLinkUrl = "" });
			Send(s, ans);
		}

		/// <summary>The coupons in the settings, once per member; 1 = unknown coupon, 2 = already used.</summary>
		void Cmd_HorseRace_RegisterCoupon_Req(Session s, Cmd_HorseRace_RegisterCoupon_Req req)
		{
			Member m = s.Member;
			var ans = new Cmd_HorseRace_RegisterCoupon_Ans();
			string code = (req.strCouponNumber ?? "").Trim();
			Dictionary<int, int> rewards;
			if (!Settings.Coupons.TryGetValue(code, out rewards)) ans.nResult = 1;
			else if (m.UsedCoupons.Contains(code)) ans.nResult = 2;
			else
			{
				m.UsedCoupons.Add(code);
				foreach (KeyValuePair<int, int> kv in rewards)
				{
					Grant(m, kv.Key, kv.Value);
					ans.vecRewardInfo.Add(new HorseRace_ItemRewardInfo { nRewardType = kv.Key, nRewardCount = kv.Value });
				}
				// the answer names the rewards only: the new amounts follow as the client reads them
				SendAssets(s);
			}
			Send(s, ans);
		}

		//------------------------------------------------------------------
		// tutorial

		const int TutorialRewardTickets = 200, TutorialRewardMoney = 30000;
		/// <summary>The seed of the tutorial race: the client plays it from its recording (Resources/Tutorial/tutorial.bytes), made from this race.</summary>
		const int TutorialRaceSeed = 20161;

		/// <summary>The tutorial race: a race of its own, already run, with its result and dividends.</summary>
		void Cmd_HorseRace_Enter_Tutorial1_Req(Session s, Cmd_HorseRace_Enter_Tutorial1_Req req)
		{
			Race r = Race.Create(0, 1, Masters.Season(DateTime.Now).nSeasonNo, Now(), TutorialRaceSeed);
			r.FixDividends();
			r.Finished = true;
			var ans = new Cmd_HorseRace_Enter_Tutorial1_Ans
			{
				nErrorCode = 0, strErrorMessage = "", bRecvTutorialReward = s.Member.TutorialsRewarded.Contains(1),
				RaceInfo = r.Info(null), llRaceNo = r.RaceNo, nRaceOrder = r.Order,
				llWinHorseRecord = (long)(r.FinishTime[r.LaneByRank[0] - 1] * 1000),
			};
			Wire.Complete(ans);
			foreach (HorseRace_SyncInfo sync in new[] { ans.Race_Base_SyncInfo, ans.Race_W_SyncInfo, ans.Race_OE_SyncInfo })
			{
				sync.llRaceNo = r.RaceNo;
				sync.nRaceOrder = r.Order;
				sync.nState = StateBetting;
				sync.llTotalTm = (long)(Settings.BettingSeconds * 1000);
				r.FillOdds(sync);
			}
			ans.ResultInfoW = new HorseRace_PrizeInfo { fDistributionRatio = r.OddsW, nHorseNo1 = r.LaneByRank[0] };
			ans.ResultInfoP1 = new HorseRace_PrizeInfo { fDistributionRatio = r.OddsP1, nHorseNo1 = r.LaneByRank[0] };
			ans.ResultInfoP2 = new HorseRace_PrizeInfo { fDistributionRatio = r.OddsP2, nHorseNo1 = r.LaneByRank[1] };
			ans.ResultInfoP3 = new HorseRace_PrizeInfo { fDistributionRatio = r.OddsP3, nHorseNo1 = r.LaneByRank[2] };
			ans.ResultInfoQ = new HorseRace_PrizeInfo { fDistributionRatio = r.OddsQ, nHorseNo1 = r.LaneByRank[0], nHorseNo2 = r.LaneByRank[1] };
			ans.ResultInfoOE = new HorseRace_PrizeInfo { fDistributionRatio = r.OddsOE, nHorseNo1 = r.OEWinner };
			ans.ResultInfoHL = new HorseRace_PrizeInfo { fDistributionRatio = r.OddsHL, nHorseNo1 = r.HLWinner };
			ans.llFinalMoney = s.Member.Money;
			Send(s, ans);
		}

		/// <summary>
		/// Tutorial rewards, once each (1 = already given): type 1 the main tutorial's, 2 the carrot farm's (10 organic
		/// seeds), 3 the collection's (50 tickets; its status bit 0x04). The client's popup shows the counts of types 2 and 3.
		/// </summary>
		void Cmd_HorseRace_Reward_Tutorial_Req(Session s, Cmd_HorseRace_Reward_Tutorial_Req req)
		{
			Member m = s.Member;
			int code = 0;
			if (req.nTutorialType < 1 || req.nTutorialType > 3) code = 2;
			else if (m.TutorialsRewarded.Contains(req.nTutorialType)) code = 1;
			else
			{
				m.TutorialsRewarded.Add(req.nTutorialType);
				if (req.nTutorialType == 1)
				{
					m.HorseTicket += TutorialRewardTickets;
					m.Money += TutorialRewardMoney;
				}
				else if (req.nTutorialType == 3)
				{
					m.TutorialStatusFlag |= 0x04;
					m.HorseTicket += 50;
				}
				else m.OrganicSeed += 10;
			}
			Send(s, new Cmd_HorseRace_Reward_Tutorial_Ans { nErrorCode = code, nTutorialType = req.nTutorialType });
			// the answer carries no amounts: the new ones follow as the client reads them
			if (code == 0) SendAssets(s);
		}

		void Cmd_HorseRace_Leave_Tutorial1_Req(Session s, Cmd_HorseRace_Leave_Tutorial1_Req req)
		{
			Send(s, new Cmd_HorseRace_Leave_Tutorial1_Ans { nErrorCode = 0, strErrorMessage = "" });
		}
	}
}
