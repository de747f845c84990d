// Part of the game-server stand-in: the race cycle (betting open, betting end, race, result, next race) and betting.
using System;
using XDR;
using System.Collections.Generic;

namespace GameServer
{
	public partial class Server
	{
		/// <summary>Sync states the client knows: 2 = paddock and betting, 3 = racing (the result phase stays 3).</summary>
		const int StateBetting = 2, StateRacing = 3;

		enum Phase { Betting, Racing, Result }

		Race _race;
		readonly List<Race> _pastRaces = new List<Race>();
		readonly List<Race> _nextRaces = new List<Race>();
		readonly Dictionary<int, HorseStats> _horseStats = new Dictionary<int, HorseStats>();
		readonly Dictionary<int, HorseStats> _jockeyStats = new Dictionary<int, HorseStats>();
		Phase _phase;
		double _phaseStart, _lastSync;
		bool _alarmSent;

		/// <summary>The running race's number (i64RaceSeq), order and phase ("Betting", "Racing", "Result"), for tests.</summary>
		public long CurrentRaceNo { get { lock (_sync) return _race != null ? _race.RaceNo : 0; } }
		public int CurrentRaceOrder { get { lock (_sync) return _race != null ? _race.Order : 0; } }
		public string CurrentPhase { get { lock (_sync) return _race != null ? _phase.ToString() : ""; } }

		/// <summary>The running race's odds of a bet (type 1-5, horse numbers or the group), as the syncs carry them (for tests).</summary>
		public float CurrentOdds(int type, int horse1, int horse2 = 0)
		{
			lock (_sync)
			{
				switch (type)
				{
					case 1: return _race.OddsWin(horse1);
					case 2: return _race.OddsPlace(horse1);
					case 3: return _race.OddsQuinella(horse1, horse2);
					case 4: return _race.OddsOddEven(horse1);
					case 5: return _race.OddsHighLow(horse1);
				}
				return 0;
			}
		}

		double CycleSeconds
		{
			get { return Settings.BettingSeconds + (Settings.RaceSeconds > 0 ? Settings.RaceSeconds : 120) + Settings.ResultSeconds; }
		}

		/// <summary>
		/// The client's race clock (GlobalTimer.playTime, RaceBorder): after RaceStart_Sig it plays the intro
		/// (IntroSeconds), then race time runs 1.35 race seconds a second, 3 in the race's fast-forward window.
		/// </summary>
		const double RaceTimePerSecond = 1.35, FastRaceTimePerSecond = 3;

		/// <summary>Seconds from the gates opening until the client's race clock shows race time r.</summary>
		double RealSecondsOf(double r)
		{
			double s3 = _race.Speed3xStart, e3 = _race.Speed3xEnd;
			if (r <= s3) return r / RaceTimePerSecond;
			if (r <= e3) return s3 / RaceTimePerSecond + (r - s3) / FastRaceTimePerSecond;
			return s3 / RaceTimePerSecond + (e3 - s3) / FastRaceTimePerSecond + (r - e3) / RaceTimePerSecond;
		}

		/// <summary>Length of the race phase: the intro and the race on the client's clock; a set RaceSeconds instead.</summary>
		double RacePhaseSeconds
		{
			get { return Settings.RaceSeconds > 0 ? Settings.RaceSeconds : Settings.IntroSeconds + RealSecondsOf(_race.Duration); }
		}

		/// <summary>
		/// Race time t seconds into the race phase, as the client's race clock shows it (the sync's elapsed
		/// time: a client behind it skips ahead). A set RaceSeconds spreads the race over it instead.
		/// </summary>
		double RaceClock(double t)
		{
			if (Settings.RaceSeconds > 0) return Math.Min(1.0, t / Settings.RaceSeconds) * _race.Duration;
			double run = t - Settings.IntroSeconds;
			if (run <= 0) return 0;
			double lo = 0, hi = _race.Duration;
			if (RealSecondsOf(hi) <= run) return hi;
			for (int i = 0; i < 40; i++)
			{
				double mid = (lo + hi) / 2;
				if (RealSecondsOf(mid) < run) lo = mid; else hi = mid;
			}
			return lo;
		}

		Race NewRace(double startsInSeconds)
		{
			long seq = _state.NextRaceSeq++;
			int order = ++_state.RaceOrder;
			int season = Masters.Season(DateTime.Now).nSeasonNo;
			return Race.Create(seq, order, season, Now() + (long)startsInSeconds, _rng.Next());
		}

		/// <summary>Runs the day's last ten races (so race info can be asked for them) and opens betting on the next.</summary>
		void StartRaceCycle()
		{
			_pastRaces.Clear();
			_nextRaces.Clear();
			_horseStats.Clear();
			_jockeyStats.Clear();
			for (int i = 0; i < 10; i++)
			{
				Race r = NewRace(-(10 - i) * CycleSeconds);
				r.FixDividends();
				FinishRaceRecords(r);
				_pastRaces.Add(r);
			}
			OpenBetting(NewRace(0));
		}

		void FinishRaceRecords(Race r)
		{
			r.Finished = true;
			for (int i = 0; i < r.HorseCount; i++)
			{
				HorseStats st;
				if (!_horseStats.TryGetValue(r.Horses[i].No, out st)) _horseStats[r.Horses[i].No] = st = new HorseStats();
				st.Add(r, i);
				if (!_jockeyStats.TryGetValue(r.JockeyNos[i], out st)) _jockeyStats[r.JockeyNos[i]] = st = new HorseStats();
				st.Add(r, i);
			}
		}

		IEnumerable<Session> RaceSessions()
		{
			foreach (Session s in LobbySessions())
				if (s.InRace) yield return s;
		}

		void TickRaceCycle()
		{
			if (_race == null) return;
			double t = Clock - _phaseStart;
			switch (_phase)
			{
				case Phase.Betting:
					if (!_alarmSent && Settings.BettingSeconds - t <= Settings.AlarmSecondsBeforeBettingEnd)
					{
						_alarmSent = true;
						foreach (Session s in RaceSessions()) Send(s, new Cmd_HorseRace_Race_TimeAlarm_Sig { nAlarmType = 1 });
					}
					if (t >= Settings.BettingSeconds)
					{
						StartRace();
						return;
					}
					if (Clock - _lastSync >= Settings.SyncIntervalSeconds) BroadcastSync();
					break;
				case Phase.Racing:
					if (t >= RacePhaseSeconds)
					{
						FinishRace();
						return;
					}
					if (Clock - _lastSync >= Settings.SyncIntervalSeconds) BroadcastSync();
					break;
				case Phase.Result:
					if (t >= Settings.ResultSeconds)
					{
						Race next;
						if (_nextRaces.Count > 0)
						{
							next = _nextRaces[0];
							_nextRaces.RemoveAt(0);
						}
						else next = NewRace(0);
						next.DateTime = Now();
						OpenBetting(next);
					}
					break;
			}
		}

		HorseRace_SyncInfo SyncNow()
		{
			var sync = new HorseRace_SyncInfo { llRaceNo = _race.RaceNo, nRaceOrder = _race.Order };
			double t = Clock - _phaseStart;
			if (_phase == Phase.Betting)
			{
				sync.nState = StateBetting;
				sync.llTotalTm = (long)(Settings.BettingSeconds * 1000);
				sync.llElapsedTm = (long)(Math.Min(t, Settings.BettingSeconds) * 1000);
			}
			else
			{
				sync.nState = StateRacing;
				double raceTime = _phase == Phase.Result ? _race.Duration : RaceClock(t);
				sync.llTotalTm = (long)(_race.Duration * 1000);
				sync.llElapsedTm = (long)(raceTime * 1000);
			}
			sync.llJackpotMoneyAmateur = _race.JackpotAmateur;
			sync.llJackpotMoneyPro = _race.JackpotPro;
			sync.llJackpotMoneyMaster = _race.JackpotMaster;
			_race.FillOdds(sync);
			return sync;
		}

		void BroadcastSync()
		{
			_lastSync = Clock;
			HorseRace_SyncInfo sync = SyncNow();
			foreach (Session s in RaceSessions()) Send(s, new Cmd_HorseRace_RaceSyncInfo_Sig { RaceSyncInfo = sync });
		}

		void OpenBetting(Race r)
		{
			if (_race != null)
			{
				r.JackpotAmateur = _race.JackpotAmateur;
				r.JackpotPro = _race.JackpotPro;
				r.JackpotMaster = _race.JackpotMaster;
			}
			_race = r;
			_phase = Phase.Betting;
			_phaseStart = Clock;
			_alarmSent = false;
			Log("race " + r.RaceNo + " (order " + r.Order + "): betting open");
			HorseRace_NewRaceInfo info = r.Info(_horseStats, _jockeyStats);
			foreach (Session s in RaceSessions())
			{
				var sig = new Cmd_HorseRace_NextRaceInfo_Sig
				{
					llMoney = s.Member.Money,
					nNextMainRaceOrder = r.Order,
					RaceInfo = info,
				};
				FillTimes(out sig.llIntroTime, out sig.llAttentionTime, out sig.llOutroTime);
				Send(s, sig);
				Send(s, new Cmd_HorseRace_BettingStart_Sig { llTotalTm = (long)(Settings.BettingSeconds * 1000), llElapsedTm = 0 });
			}
			BroadcastSync();
		}

		/// <summary>Intro = betting time, attention = the alarm time before betting ends, outro = result time (ms); the client keeps them unread.</summary>
		void FillTimes(out long intro, out long attention, out long outro)
		{
			intro = (long)(Settings.BettingSeconds * 1000);
			attention = (long)(Settings.AlarmSecondsBeforeBettingEnd * 1000);
			outro = (long)(Settings.ResultSeconds * 1000);
		}

		/// <summary>
		/// Betting closes and the race starts: the race is run (simulated) already, so its frames and its
		/// result go out with the start, ahead of the client's race clock (Horse takes each finisher's record
		/// from the result, and the replay shows the winners from it); the bets are paid when the race clock
		/// has the last horse home (FinishRace).
		/// </summary>
		void StartRace()
		{
			PlaceBookedBets();
			_race.FixDividends();
			foreach (Bet b in _race.Bets)
				b.Earn = (long)Math.Round(b.Count * Masters.MoneyPerTicket * _race.Payout(b.Type, b.Horse1, b.Horse2));
			_phase = Phase.Racing;
			_phaseStart = Clock;
			Log("race " + _race.RaceNo + ": betting closed, race starts");
			Cmd_HorseRace_RaceStart_Sig start = RaceStartSig();
			Dictionary<long, List<Bet>> all = BetsByMember(_race);
			foreach (Session s in RaceSessions())
			{
				Send(s, new Cmd_HorseRace_BettingEnd_Sig());
				Send(s, start);
				SendRaceRun(s, all);
			}
			BroadcastSync();
		}

		/// <summary>
		/// The bets members booked for the coming races (EditReserveBetting_Req) go in as betting closes, one a race
		/// while the member has the tickets, on the horse the condition picks: 1 the most popular (lowest win odds),
		/// 2 the best last record, 3 the best average of the last five, 4 the collection horse (when it runs). Odd/even
		/// and high/low take that horse's side or group; a quinella adds the next most popular.
		/// </summary>
		void PlaceBookedBets()
		{
			foreach (Member m in _members.Values)
			{
				ReserveRecord r = m.Reserve;
				if (!r.Exist || r.UsedBetCount >= r.ReservedCount || m.HorseTicket < r.BetCount) continue;
				var lanes = new List<int>();
				for (int lane = 1; lane <= _race.HorseCount; lane++) lanes.Add(lane);
				lanes.Sort((a, b) => _race.OddsWin(a).CompareTo(_race.OddsWin(b)));
				int horse = lanes[0];
				HorseStats st;
				if (r.BettingCondition == 2 || r.BettingCondition == 3)
				{
					float best = float.MaxValue;
					foreach (int lane in lanes)
						if (_horseStats.TryGetValue(_race.Horses[lane - 1].No, out st) && st.LastRecords.Count > 0)
						{
							float record = r.BettingCondition == 2 ? st.LastRecords[st.LastRecords.Count - 1] : st.AverageRecord();
							if (record < best) { best = record; horse = lane; }
						}
				}
				else if (r.BettingCondition == 4)
				{
					horse = lanes.Find(lane => _race.Horses[lane - 1].No == r.DogamNo);
					if (horse == 0) continue;
				}
				int h1 = horse, h2 = 0;
				if (r.BettingType == 3) h2 = lanes[0] != horse ? lanes[0] : lanes[1];
				else if (r.BettingType == 4) h1 = horse % 2 == 1 ? 1 : 2;
				else if (r.BettingType == 5) h1 = _race.GroupOf(horse);
				m.HorseTicket -= r.BetCount;
				_race.Bets.Add(new Bet { MemberNo = m.MemberNo, Type = r.BettingType, Horse1 = h1, Horse2 = h2, Count = r.BetCount });
				_race.AddToPool(r.BettingType, h1, h2, r.BetCount);
				if (++r.UsedBetCount >= r.ReservedCount) r.Exist = false;
			}
		}

		Dictionary<long, List<Bet>> BetsByMember(Race r)
		{
			var perMember = new Dictionary<long, List<Bet>>();
			foreach (Bet b in r.Bets)
			{
				List<Bet> list;
				if (!perMember.TryGetValue(b.MemberNo, out list)) perMember[b.MemberNo] = list = new List<Bet>();
				list.Add(b);
			}
			return perMember;
		}

		/// <summary>The running race's frames (every chunk) and its result.</summary>
		void SendRaceRun(Session s, Dictionary<long, List<Bet>> all)
		{
			for (int k = 0; k < _race.ChunkCount; k++) Send(s, _race.Chunk(k));
			List<Bet> mine;
			all.TryGetValue(s.Member.MemberNo, out mine);
			Send(s, RaceResultSig(_race, mine, all));
		}

		Cmd_HorseRace_RaceStart_Sig RaceStartSig()
		{
			var start = new Cmd_HorseRace_RaceStart_Sig
			{
				llRaceNo = _race.RaceNo,
				nRaceOrder = _race.Order,
				nState = StateRacing,
				llTotalTm = (long)(_race.Duration * 1000),
				nRandomSeed = _race.Seed,
				fSpeed3xStartTm = _race.Speed3xStart,
				fSpeed3xEndTm = _race.Speed3xEnd,
			};
			for (int i = 0; i < _race.HorseCount; i++) _race.FillHorse(start.clHorseInfo[i], i, _horseStats);
			return start;
		}

		/// <summary>The race clock has the last horse home: every bet is paid against the result.</summary>
		void FinishRace()
		{
			Race r = _race;
			FinishRaceRecords(r);
			_phase = Phase.Result;
			_phaseStart = Clock;
			Log("race " + r.RaceNo + ": result " + string.Join(",", r.LaneByRank));

			Dictionary<long, List<Bet>> perMember = BetsByMember(r);
			long totalBet = 0;
			foreach (Bet b in r.Bets) totalBet += b.Count;
			// a part of every bet feeds the jackpots
			r.JackpotAmateur += totalBet * Masters.MoneyPerTicket / 100;
			r.JackpotPro += totalBet * Masters.MoneyPerTicket / 200;
			r.JackpotMaster += totalBet * Masters.MoneyPerTicket / 400;
			var ticketRanges = new Dictionary<long, int[]>();
			HorseRace_User_JackpotPrizeInfo[] jackpots = DrawJackpots(r, ticketRanges);

			var changedMissions = new HashSet<Member>();
			foreach (KeyValuePair<long, List<Bet>> kv in perMember)
			{
				Member m;
				if (!_members.TryGetValue(kv.Key, out m)) continue;
				long earn = 0, tickets = 0;
				int wins = 0;
				bool oe = false, oeWon = false, hl = false, hlWon = false;
				foreach (Bet b in kv.Value)
				{
					earn += b.Earn;
					tickets += b.Count;
					if (b.Earn > 0) wins++;
					if (b.Type == 4) { oe = true; oeWon |= b.Earn > 0; }
					if (b.Type == 5) { hl = true; hlWon |= b.Earn > 0; }
					m.BetHistory.Add(new BetRecord
					{
						RaceNo = r.RaceNo, RaceSeason = r.Season, RaceOrder = r.Order,
						BetType = b.Type, Horse1 = b.Horse1, Horse2 = b.Horse2, BetCount = b.Count, WinMoney = b.Earn, Date = Now(),
					});
				}
				if (m.BetHistory.Count > 200) m.BetHistory.RemoveRange(0, m.BetHistory.Count - 200);
				m.Money = Math.Min(Masters.MoneyMax, m.Money + earn);
				m.TotalEarnMoney += earn;
				m.TotalWinCount += wins;
				if (oe) m.OEWinStreak = oeWon ? m.OEWinStreak + 1 : 0;
				if (hl) m.HLWinStreak = hlWon ? m.HLWinStreak + 1 : 0;
				AddExp(m, tickets);
				if (wins > 0 && Progress(m, Masters.ClearWins, wins)) changedMissions.Add(m);
				if (Progress(m, Masters.ClearLevel, 0)) changedMissions.Add(m);
			}

			foreach (Session s in RaceSessions())
			{
				List<Bet> mine;
				perMember.TryGetValue(s.Member.MemberNo, out mine);
				int[] range;
				ticketRanges.TryGetValue(s.Member.MemberNo, out range);
				Send(s, new Cmd_HorseRace_User_JackpotPrizeInfo_Sig
				{
					llRaceNo = r.RaceNo, nRaceOrder = r.Order, nUserTicketStartNo = range != null ? range[0] : 0, nUserTicketEndNo = range != null ? range[1] : 0,
					clAmateurJackpotUserInfo = jackpots[0], clProJackpotUserInfo = jackpots[1], clMasterJackpotUserInfo = jackpots[2],
				});
				Send(s, BettingResultSig(r, s.Member, mine));
				Send(s, ChangedUserInfoSig(s.Member));
				if (s.Member.HorseTicket <= 0)
					Send(s, new Cmd_HorseRace_Allin_Sig { nRechargeTicketCount = Masters.AllinRechargeTickets });
			}
			foreach (Member m in changedMissions)
			{
				Session s = SessionOfMember(m);
				if (s != null) SendMissionUpdate(s);
			}

			_pastRaces.Add(r);
			if (_pastRaces.Count > 10) _pastRaces.RemoveAt(0);
			Save();
		}

		/// <summary>
		/// The jackpot of each channel (1 amateur, 2 pro, 3 master, by the members' money): the race's tickets of the
		/// channel's members are numbered from 1 in bet order, each member's one range (members in the order of their
		/// first bets); a number from 1 to Settings.JackpotNumbers is drawn, and the holder of that ticket (when it was
		/// bet) takes the channel's pool. The members' ranges go into ranges; the win is kept for the jackpot info.
		/// </summary>
		HorseRace_User_JackpotPrizeInfo[] DrawJackpots(Race r, Dictionary<long, int[]> ranges)
		{
			var prizes = new HorseRace_User_JackpotPrizeInfo[3];
			for (int channel = 1; channel <= 3; channel++)
			{
				var holders = new List<Member>();
				var tickets = new Dictionary<Member, int>();
				foreach (Bet b in r.Bets)
				{
					Member m;
					if (!_members.TryGetValue(b.MemberNo, out m) || ChannelLevel(m) != channel) continue;
					if (!tickets.ContainsKey(m)) { holders.Add(m); tickets[m] = 0; }
					tickets[m] += (int)b.Count;
				}
				int sold = 0;
				foreach (Member m in holders)
				{
					ranges[m.MemberNo] = new[] { sold + 1, sold + tickets[m] };
					sold += tickets[m];
				}
				var prize = new HorseRace_User_JackpotPrizeInfo { strPrizeUserNickName = "" };
				prize.nPrizeTicketNo = _rng.Next(1, Settings.JackpotNumbers + 1);
				Member winner = holders.Find(m => ranges[m.MemberNo][0] <= prize.nPrizeTicketNo && prize.nPrizeTicketNo <= ranges[m.MemberNo][1]);
				if (winner != null)
				{
					prize.llPrizeUserNo = winner.UserNo;
					prize.strPrizeUserNickName = winner.NickName;
					prize.llPrizeMoney = channel == 1 ? r.JackpotAmateur : channel == 2 ? r.JackpotPro : r.JackpotMaster;
					prize.llTotalMoney = sold * Masters.MoneyPerTicket;
					if (channel == 1) r.JackpotAmateur = 0; else if (channel == 2) r.JackpotPro = 0; else r.JackpotMaster = 0;
					winner.Money = Math.Min(Masters.MoneyMax, winner.Money + prize.llPrizeMoney);
					Log("race " + r.RaceNo + ": jackpot of channel " + channel + " (" + prize.llPrizeMoney + " G) won by ticket " + prize.nPrizeTicketNo);
					_state.JackpotWins.Add(new JackpotWin
					{
						MemberNo = winner.MemberNo, NickName = winner.NickName, RaceSeason = r.Season, RaceOrder = r.Order, Date = r.DateTime,
						TicketNo = prize.nPrizeTicketNo, TicketStartNo = ranges[winner.MemberNo][0], TicketEndNo = ranges[winner.MemberNo][1],
						Money = prize.llPrizeMoney, TotalBetMoney = prize.llTotalMoney,
					});
					if (_state.JackpotWins.Count > 20) _state.JackpotWins.RemoveAt(0);
				}
				prizes[channel - 1] = prize;
			}
			return prizes;
		}

		Session SessionOfMember(Member m)
		{
			foreach (Session s in LobbySessions())
				if (s.Member == m) return s;
			return null;
		}

		Cmd_HorseRace_RaceResult_Sig RaceResultSig(Race r, List<Bet> mine, Dictionary<long, List<Bet>> all)
		{
			var sig = new Cmd_HorseRace_RaceResult_Sig
			{
				llRaceNo = r.RaceNo,
				nRaceOrder = r.Order,
				nState = StateRacing,
				llTotalTm = (long)(r.FinishTime[r.LaneByRank[0] - 1] * 1000),
			};
			for (int k = 0; k < r.HorseCount; k++)
			{
				int lane = r.LaneByRank[k];
				HorseRace_WinnerHorseInfo w = sig.WinnerHorseInfo[k];
				w.nLaneNumber = lane;
				w.nRank = k + 1;
				w.fRecord = r.FinishTime[lane - 1];
				w.fDiffDist = r.DiffDist[lane - 1];
			}
			long total = 0;
			foreach (Bet b in r.Bets) total += b.Count * Masters.MoneyPerTicket;
			sig.llTotalMoney = total;
			HorseRace_AdditionalSyncInfo add = sig.clAddRatioInfo;
			if (mine != null)
			{
				foreach (Bet b in mine)
				{
					if (b.Earn <= 0) continue;
					if (b.Type == 1) add.bExistWinW = true;
					if (b.Type == 2 && b.Horse1 == r.LaneByRank[0]) add.bExistWinP1 = true;
					if (b.Type == 2 && b.Horse1 == r.LaneByRank[1]) add.bExistWinP2 = true;
					if (b.Type == 2 && b.Horse1 == r.LaneByRank[2]) add.bExistWinP3 = true;
					if (b.Type == 3) add.bExistWinQ = true;
					if (b.Type == 4) add.bExistWinOE = true;
					if (b.Type == 5) add.bExistWinHL = true;
				}
			}
			add.llAddRatioP1 = (long)Math.Round(r.OddsP1 * 100);
			add.llAddRatioP2 = (long)Math.Round(r.OddsP2 * 100);
			add.llAddRatioP3 = (long)Math.Round(r.OddsP3 * 100);
			sig.vecTopWinInfoW = TopWinners(all, b => b.Type == 1);
			sig.vecTopWinInfoP1 = TopWinners(all, b => b.Type == 2 && b.Horse1 == r.LaneByRank[0]);
			sig.vecTopWinInfoP2 = TopWinners(all, b => b.Type == 2 && b.Horse1 == r.LaneByRank[1]);
			sig.vecTopWinInfoP3 = TopWinners(all, b => b.Type == 2 && b.Horse1 == r.LaneByRank[2]);
			sig.vecTopWinInfoQ = TopWinners(all, b => b.Type == 3);
			sig.vecTopWinInfoOE = TopWinners(all, b => b.Type == 4);
			sig.vecTopWinInfoHL = TopWinners(all, b => b.Type == 5);
			return sig;
		}

		List<HorseRace_TopWinInfoNickName> TopWinners(Dictionary<long, List<Bet>> all, Func<Bet, bool> kind)
		{
			var list = new List<HorseRace_TopWinInfoNickName>();
			foreach (KeyValuePair<long, List<Bet>> kv in all)
			{
				long earn = 0;
				foreach (Bet b in kv.Value) if (kind(b)) earn += b.Earn;
				Member m;
				if (earn > 0 && _members.TryGetValue(kv.Key, out m))
					list.Add(new HorseRace_TopWinInfoNickName { strNick = m.NickName, llEarnMoney = earn });
			}
			list.Sort((a, b) => b.llEarnMoney.CompareTo(a.llEarnMoney));
			if (list.Count > 3) list.RemoveRange(3, list.Count - 3);
			return list;
		}

		Cmd_HorseRace_BettingResult_Sig BettingResultSig(Race r, Member m, List<Bet> mine)
		{
			var sig = new Cmd_HorseRace_BettingResult_Sig { llRaceNo = r.RaceNo, nRaceOrder = r.Order };
			sig.ResultInfoW = Prize(mine, r.OddsW, b => b.Type == 1, r.LaneByRank[0]);
			sig.ResultInfoP1 = Prize(mine, r.OddsP1, b => b.Type == 2 && b.Horse1 == r.LaneByRank[0], r.LaneByRank[0]);
			sig.ResultInfoP2 = Prize(mine, r.OddsP2, b => b.Type == 2 && b.Horse1 == r.LaneByRank[1], r.LaneByRank[1]);
			sig.ResultInfoP3 = Prize(mine, r.OddsP3, b => b.Type == 2 && b.Horse1 == r.LaneByRank[2], r.LaneByRank[2]);
			sig.ResultInfoQ = Prize(mine, r.OddsQ, b => b.Type == 3, r.LaneByRank[0], r.LaneByRank[1]);
			sig.ResultInfoOE = Prize(mine, r.OddsOE, b => b.Type == 4, r.OEWinner);
			sig.ResultInfoHL = Prize(mine, r.OddsHL, b => b.Type == 5, r.HLWinner);
			if (mine != null) foreach (Bet b in mine) sig.llTotalEarnMoney += b.Earn;
			sig.llTotalMoney = m.Money;
			return sig;
		}

		/// <summary>The member's winning tickets of one kind, the dividend and what they earned.</summary>
		static HorseRace_PrizeInfo Prize(List<Bet> mine, float odds, Func<Bet, bool> kind, int h1, int h2 = 0, int h3 = 0)
		{
			var p = new HorseRace_PrizeInfo { fDistributionRatio = odds, nHorseNo1 = h1, nHorseNo2 = h2, nHorseNo3 = h3 };
			if (mine != null)
				foreach (Bet b in mine)
					if (kind(b) && b.Earn > 0)
					{
						p.llBetCount += b.Count;
						p.llEarnMoney += b.Earn;
					}
			return p;
		}

		int ChannelLevel(Member m)
		{
			return m.Money < 1000000 ? 1 : m.Money < 10000000 ? 2 : 3;
		}

		Cmd_HorseRace_ChangedUserInfoInRace_Sig ChangedUserInfoSig(Member m)
		{
			return new Cmd_HorseRace_ChangedUserInfoInRace_Sig
			{
				llMoney = m.Money,
				llHorseTicket = m.HorseTicket,
				nGem = m.Gem,
				nCarrot = m.Carrot,
				nChannelLevel = ChannelLevel(m),
				nLimitBettingTicketPerRace = Settings.LimitBettingTicketPerRace,
				nLevel = m.Level,
				llExp = m.Exp,
				nOEConsecutiveWinCnt = m.OEWinStreak,
				nHLConsecutiveWinCnt = m.HLWinStreak,
				bExistReserveBetting = m.Reserve.Exist,
			};
		}

		void AddExp(Member m, long exp)
		{
			long e = m.Exp + exp;
			m.Level = Masters.LevelOf(ref e);
			m.Exp = e;
		}

		//------------------------------------------------------------------
		// race requests

		Cmd_HorseRace_Enter_Race_Ans EnterRaceAns(Session s)
		{
			Member m = s.Member;
			var ans = new Cmd_HorseRace_Enter_Race_Ans
			{
				nErrorCode = 0,
				strErrorMessage = "",
				nCurRaceOrder = _race.Order,
				RaceInfo = _race.Info(_horseStats, _jockeyStats),
				RaceSyncInfo = SyncNow(),
				nChannelLevel = ChannelLevel(m),
				nOEConsecutiveWinCnt = m.OEWinStreak,
				nHLConsecutiveWinCnt = m.HLWinStreak,
				bExistReserveBetting = m.Reserve.Exist,
				fSpeed3xStartTm = _race.Speed3xStart,
				fSpeed3xEndTm = _race.Speed3xEnd,
			};
			long used = 0;
			foreach (Bet b in _race.Bets)
			{
				if (b.MemberNo != m.MemberNo) continue;
				ans.vecUserBettingInfo.Add(new HorseRace_BettingInfo { nBettingType = b.Type, llBetCount = b.Count, nHorse1 = b.Horse1, nHorse2 = b.Horse2 });
				used += b.Count;
			}
			ans.nBettingCount = ans.vecUserBettingInfo.Count;
			ans.nRemainBetCountCurRace = (int)Math.Max(0, Settings.LimitBettingTicketPerRace - used);
			FillTimes(out ans.llIntroTime, out ans.llAttentionTime, out ans.llOutroTime);
			return ans;
		}

		void Cmd_HorseRace_Enter_Race_Req(Session s, Cmd_HorseRace_Enter_Race_Req req)
		{
			s.InRace = true;
			Send(s, EnterRaceAns(s));
			if (_phase != Phase.Betting)
			{
				// a late comer starts the race at the sync's elapsed time (Enter_Race_Ans), so it gets
				// the frames from the first one and the result, and what it was paid once that is done
				Dictionary<long, List<Bet>> all = BetsByMember(_race);
				SendRaceRun(s, all);
				if (_phase == Phase.Result)
				{
					List<Bet> mine;
					all.TryGetValue(s.Member.MemberNo, out mine);
					Send(s, BettingResultSig(_race, s.Member, mine));
				}
			}
		}

		void Cmd_HorseRace_Leave_Race_Req(Session s, Cmd_HorseRace_Leave_Race_Req req)
		{
			int code = s.InRace ? 0 : 1;
			s.InRace = false;
			Send(s, new Cmd_HorseRace_Leave_Race_Ans { nErrorCode = code, strErrorMessage = "" });
		}

		/// <summary>nRaceIndex = 10 + (viewed order − current order), 0..20: past races are the ones run, later ones are drawn now.</summary>
		void Cmd_HorseRace_RaceInfo_Req(Session s, Cmd_HorseRace_RaceInfo_Req req)
		{
			int delta = req.nRaceIndex - 10;
			Race r = null;
			if (delta == 0) r = _race;
			else if (delta < 0)
			{
				int k = _pastRaces.Count + delta;
				if (_phase == Phase.Result) k--;   // the race just run is the current one until the next opens
				if (k >= 0 && k < _pastRaces.Count) r = _pastRaces[k];
			}
			else if (delta <= 10)
			{
				while (_nextRaces.Count < delta) _nextRaces.Add(NewRace(CycleSeconds * (_nextRaces.Count + 1)));
				r = _nextRaces[delta - 1];
			}
			if (r == null)
			{
				Log("race index " + req.nRaceIndex + " has no race");
				return;
			}
			Send(s, new Cmd_HorseRace_RaceInfo_Ans { nCurMainRaceOrder = _race.Order, RaceInfo = r.Info(_horseStats, _jockeyStats) });
		}

		/// <summary>The jackpots won (newest first), and those the member won with the range of their tickets.</summary>
		void Cmd_HorseRace_JackpotInfo_Req(Session s, Cmd_HorseRace_JackpotInfo_Req req)
		{
			var ans = new Cmd_HorseRace_JackpotInfo_Ans();
			for (int i = _state.JackpotWins.Count - 1; i >= 0; i--)
			{
				JackpotWin w = _state.JackpotWins[i];
				ans.vecJackpotInfo.Add(new HorseRace_JackpotInfo
				{
					nRaceSeason = w.RaceSeason, nRaceOrder = w.RaceOrder, llRaceDate = w.Date, nWinningNumber = w.TicketNo,
					strWinningUserNick = w.NickName, llTotalJackpotMoney = w.Money, llWinningMoney = w.Money,
				});
				if (w.MemberNo == s.Member.MemberNo)
					ans.vecJackpotUserInfo.Add(new HorseRace_JackpotUserInfo
					{
						nRaceOrder = w.RaceOrder, llRaceDate = w.Date, nLuckeyMinNumber = w.TicketStartNo, nLuckeyMaxNumber = w.TicketEndNo, llWinningMoney = w.Money,
					});
			}
			Send(s, ans);
		}

		void Cmd_HorseRace_ChannelJackpotInfo_Req(Session s, Cmd_HorseRace_ChannelJackpotInfo_Req req)
		{
			Send(s, new Cmd_HorseRace_ChannelJackpotInfo_Ans
			{
				nChannelLevel = ChannelLevel(s.Member),
				llAmateurJackpotMoney = _race.JackpotAmateur,
				llProJackpotMoney = _race.JackpotPro,
				llMasterJackpotMoney = _race.JackpotMaster,
			});
		}

		/// <summary>Error codes of Betting_Ans (shown as Cmd_HorseRace_Betting_Ans_Err&lt;n&gt;).</summary>
		const int BetClosed = 1, BetWrongRace = 2, BetBadCheck = 3, BetBadPick = 4, BetNoTickets = 5, BetOverLimit = 6;

		void Cmd_HorseRace_Betting_Req(Session s, Cmd_HorseRace_Betting_Req req)
		{
			Member m = s.Member;
			HorseRace_BettingInfo bi = req.clBettingInfo;
			int code = 0;
			long used = 0;
			int count = 0;
			foreach (Bet b in _race.Bets)
				if (b.MemberNo == m.MemberNo) { used += b.Count; count++; }
			long key = req.llRaceNo + req.nRaceOrder + bi.nBettingType + bi.llBetCount + bi.nHorse1 + bi.nHorse2;
			if (_phase != Phase.Betting) code = BetClosed;
			else if (req.llRaceNo != _race.RaceNo || req.nRaceOrder != _race.Order) code = BetWrongRace;
			else if (req.llCRCValue != (s.CRCCode ^ key)) code = BetBadCheck;
			else if (!ValidPick(bi)) code = BetBadPick;
			else if (bi.llBetCount <= 0 || bi.llBetCount > m.HorseTicket + m.Money / Masters.MoneyPerTicket) code = BetNoTickets;
			else if (used + bi.llBetCount > Settings.LimitBettingTicketPerRace || count >= Settings.LimitBettingCountPerRace) code = BetOverLimit;

			var ans = new Cmd_HorseRace_Betting_Ans { llRaceNo = req.llRaceNo, nRaceOrder = req.nRaceOrder };
			ans.clHeader.nErrorCode = code;
			ans.clBetInfo = new HorseRace_BettingInfo { nBettingType = bi.nBettingType, llBetCount = bi.llBetCount, nHorse1 = bi.nHorse1, nHorse2 = bi.nHorse2 };
			if (code == 0)
			{
				// tickets first, then 1,000 G a missing ticket (the client counts them so)
				long fromTickets = Math.Min(bi.llBetCount, m.HorseTicket);
				m.HorseTicket -= fromTickets;
				m.Money -= (bi.llBetCount - fromTickets) * Masters.MoneyPerTicket;
				m.TotalBetCount++;
				m.TotalBetTickets += bi.llBetCount;
				_race.Bets.Add(new Bet { MemberNo = m.MemberNo, Type = bi.nBettingType, Horse1 = bi.nHorse1, Horse2 = bi.nHorse2, Count = bi.llBetCount });
				_race.AddToPool(bi.nBettingType, bi.nHorse1, bi.nHorse2, bi.llBetCount);
				used += bi.llBetCount;
				bool changed = Progress(m, Masters.ClearBets, 1);
				changed |= Progress(m, Masters.ClearTickets, (int)bi.llBetCount);
				if (changed) SendMissionUpdate(s);
			}
			ans.llRemainPariMutuelCount = m.HorseTicket;
			ans.llMoney = m.Money;
			ans.nRemainBetCountCurRace = (int)Math.Max(0, Settings.LimitBettingTicketPerRace - used);
			Send(s, ans);
			if (code == 0 && m.HorseTicket <= 0)
				Send(s, new Cmd_HorseRace_Allin_Sig { nRechargeTicketCount = Masters.AllinRechargeTickets });
		}

		bool ValidPick(HorseRace_BettingInfo bi)
		{
			int n = _race.HorseCount;
			switch (bi.nBettingType)
			{
				case 1:
				case 2: return bi.nHorse1 >= 1 && bi.nHorse1 <= n && bi.nHorse2 == 0;
				case 3: return bi.nHorse1 >= 1 && bi.nHorse1 <= n && bi.nHorse2 >= 1 && bi.nHorse2 <= n && bi.nHorse1 != bi.nHorse2;
				case 4: return (bi.nHorse1 == 1 || bi.nHorse1 == 2) && bi.nHorse2 == 0;
				case 5: return bi.nHorse1 >= 1 && bi.nHorse1 <= _race.GroupCount && bi.nHorse2 == 0;
			}
			return false;
		}

		void Cmd_HorseRace_Exchange_HorseTicket_Req(Session s, Cmd_HorseRace_Exchange_HorseTicket_Req req)
		{
			Member m = s.Member;
			long spend = req.llHorseTicket * Masters.MoneyPerTicket;
			var ans = new Cmd_HorseRace_Exchange_HorseTicket_Ans { strErrorMessage = "" };
			if (req.llHorseTicket <= 0) ans.nErrorCode = 1;
			else if (spend > m.Money) ans.nErrorCode = 2;
			else
			{
				m.Money -= spend;
				m.HorseTicket += req.llHorseTicket;
				ans.llSpendMoney = spend;
			}
			ans.llTotalMoney = m.Money;
			ans.llHorseTicket = m.HorseTicket;
			Send(s, ans);
		}

		void Cmd_HorseRace_UserBettingHistory_Req(Session s, Cmd_HorseRace_UserBettingHistory_Req req)
		{
			const int perPage = 20;
			Member m = MemberByUserNo(req.llUserNo) ?? s.Member;
			var ans = new Cmd_HorseRace_UserBetingHistory_Ans { nItemCountPerPage = perPage };
			// the client asks by page number (1, 2 ...)
			int start = Math.Max(0, req.nPageStartNo - 1) * perPage;
			for (int i = m.BetHistory.Count - 1 - start, n = 0; i >= 0 && n < perPage; i--, n++)
			{
				BetRecord b = m.BetHistory[i];
				ans.vecBetHistory.Add(new HorseRace_BettingHistory
				{
					nSeqNo = i + 1, nRaceSeason = b.RaceSeason, nRaceOrder = b.RaceOrder, nRaceType = 1,
					nBetType = b.BetType, nBetHorseNo1 = b.Horse1, nBetHorseNo2 = b.Horse2, nBetCount = (int)b.BetCount,
					llBetMoney = b.BetCount * Masters.MoneyPerTicket, llWinMoney = b.WinMoney,
				});
			}
			Send(s, ans);
		}

		/// <summary>Winning bets; sort type 1 = newest first, 2 = oldest first (MyInfo_Result).</summary>
		void Cmd_HorseRace_UserWinBettingHistory_Req(Session s, Cmd_HorseRace_UserWinBettingHistory_Req req)
		{
			const int perPage = 20;
			Member m = MemberByUserNo(req.llUserNo) ?? s.Member;
			var wins = new List<KeyValuePair<int, BetRecord>>();
			for (int i = 0; i < m.BetHistory.Count; i++)
				if (m.BetHistory[i].WinMoney > 0) wins.Add(new KeyValuePair<int, BetRecord>(i + 1, m.BetHistory[i]));
			if (req.nSortType == 1) wins.Reverse();
			var ans = new Cmd_HorseRace_UserWinBetingHistory_Ans { nSortType = req.nSortType, nItemCountPerPage = perPage };
			for (int i = Math.Max(0, req.nPageStartNo - 1) * perPage, n = 0; i < wins.Count && n < perPage; i++, n++)
			{
				BetRecord b = wins[i].Value;
				// the won type as the client reads it, a bit flag: 1 win, 2 place, 4 quinella, 8 odd/even, 0x10 high/low
				ans.vecBetHistory.Add(new HorseRace_WinBettingHistory
				{
					nSeqNo = wins[i].Key, nRaceSeason = b.RaceSeason, nRaceOrder = b.RaceOrder, nRaceType = 1,
					nBetCount = (int)b.BetCount, nWinBetType = 1 << (b.BetType - 1), llWinMoney = b.WinMoney,
				});
			}
			Send(s, ans);
		}

		void Cmd_HorseRace_ReserveBettingInfo_req(Session s, Cmd_HorseRace_ReserveBettingInfo_req req)
		{
			Member m = MemberByUserNo(req.llUserNo) ?? s.Member;
			ReserveRecord r = m.Reserve;
			Send(s, new Cmd_HorseRace_ReserveBettingInfo_Ans
			{
				bExistInfo = r.Exist, llUserNo = m.UserNo, nBettingType = r.BettingType, llBetCount = r.BetCount,
				nReservedCount = r.ReservedCount, nBettingCondition = r.BettingCondition, nDogamNo = r.DogamNo, nUsedBetCount = r.UsedBetCount,
			});
		}

		void Cmd_HorseRace_EditReserveBetting_Req(Session s, Cmd_HorseRace_EditReserveBetting_Req req)
		{
			Member m = s.Member;
			var ans = new Cmd_HorseRace_EditReserveBetting_Ans();
			if (req.llUserNo != 0 && req.llUserNo != m.UserNo) ans.clHeader.nErrorCode = 1;
			else if (req.nReservedCount < 0 || req.llBetCount < 0 || req.nBettingType < 0 || req.nBettingType > 5) ans.clHeader.nErrorCode = 2;
			else
			{
				// a count of 0 (or no type) clears the reservation
				bool exist = req.nReservedCount > 0 && req.nBettingType > 0 && req.llBetCount > 0;
				m.Reserve = new ReserveRecord
				{
					Exist = exist, BettingType = req.nBettingType, BetCount = req.llBetCount, ReservedCount = req.nReservedCount,
					BettingCondition = req.nBettingCondition, DogamNo = req.nDogamNo,
				};
			}
			Send(s, ans);
		}
	}
}
