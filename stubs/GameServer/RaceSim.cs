// Part of the game-server stand-in: one race, its simple seeded simulation, frames, odds and result.
using System;
using XDR;
using System.Collections.Generic;
using System.Text;

namespace GameServer
{
	/// <summary>A bet a member placed on a race.</summary>
	class Bet
	{
		public long MemberNo;
		public int Type, Horse1, Horse2;
		public long Count;
		public long Earn;
	}

	/// <summary>
	/// One race: the field drawn from the roster, a simulation run once from the race's seed, the
	/// frames the client plays (RaceFrameInfo_Sig layout of GlobalData.SetListRaceFrameData), the
	/// pari-mutuel pools and, once run, the result.
	///
	/// Course geometry (world x/z in metres): an oval with two 400 m straights along z at x = ±120
	/// and two half circles of radius 120 centred on (0, ±200), run counter-clockwise; the finish
	/// is at the north end of the east straight, (120, 200), and the start lies the race distance
	/// before it. Per horse and frame: x, z, the distance still to run (≤ 0 once finished), the
	/// fraction of the course run (0..1), and the packed strategy (STRATEGY_TRACK, high 16 bits) with
	/// the horse's lateral offset from the course line in metres × 1000 (low 16 bits).
	/// </summary>
	class Race
	{
		public const float FrameStep = 0.1f;
		public const int FramesPerChunk = 10;
		const float Straight = 400f, Radius = 120f;
		static readonly float Lap = 2 * Straight + 2 * (float)Math.PI * Radius;
		public const float TakeOut = 0.2f;

		public long RaceNo;
		public int Season, Order;
		public long DateTime;
		public int HorseCount, Distance, Place, Weather, Seed;
		public float Water;
		public Masters.Horse[] Horses;
		public int[] JockeyNos;

		// simulation
		public readonly List<float[]> Frames = new List<float[]>();
		public float[] FinishTime, DiffDist, S1F, S2F, S3F, G3F, G2F, G1F;
		public int[] RankOfLane;      // 1-based rank of each lane index
		public int[] LaneByRank;      // 1-based lane numbers in finishing order
		public float Duration;        // race time until every horse is home, plus a little
		public float Speed3xStart, Speed3xEnd;   // race time the client plays at 3x (from the leader's 300 m to 500 m before the finish)

		// pools (tickets); index = horse number - 1, quinella by the client's pair index (PairIndex)
		public readonly long[] PoolW = new long[9], PoolP = new long[9], PoolQ = new long[72], PoolOE = new long[2], PoolHL = new long[4];
		public readonly List<Bet> Bets = new List<Bet>();
		public bool Finished;
		public long JackpotAmateur, JackpotPro, JackpotMaster;

		// dividends fixed at the result
		public float OddsW, OddsP1, OddsP2, OddsP3, OddsQ, OddsOE, OddsHL;
		public int OEWinner, HLWinner;

		/// <summary>
		/// Index into the quinella slots (SyncInfo.array_9_8_Q_BetInfo) of the pair of 0-based horses i, j, the
		/// way the client reads them (Global.GetHorseIndex, QuickBetting): the higher horse * 8 + the lower one.
		/// </summary>
		public static int PairIndex(int i, int j)
		{
			return Math.Max(i, j) * 8 + Math.Min(i, j);
		}

		/// <summary>High/low group (1-based) of a horse number: groups of 3 with 9 horses, of 2 with 8 (BettingMain.GetHighLowMaxIndex).</summary>
		public int GroupOf(int horseNo)
		{
			int size = HorseCount == 9 ? 3 : 2;
			return (horseNo - 1) / size + 1;
		}

		public int GroupCount
		{
			get { return HorseCount == 9 ? 3 : 4; }
		}

		public static Race Create(long raceNo, int order, int season, long dateTime, int seed)
		{
			var rng = new Random(seed);
			var r = new Race { RaceNo = raceNo, Order = order, Season = season, DateTime = dateTime, Seed = seed };
			r.HorseCount = rng.Next(2) == 0 ? 8 : 9;
			int[] distances = { 1000, 1200, 1400, 1700, 1900, 2000 };
			r.Distance = distances[rng.Next(distances.Length)];
			r.Place = rng.Next(1, 4);
			r.Water = (float)Math.Round(4 + rng.NextDouble() * 20, 1);
			r.Weather = r.Water > 14 ? 3 : r.Water > 10 ? 2 : 1;
			var pool = new List<Masters.Horse>(Masters.Roster);
			r.Horses = new Masters.Horse[r.HorseCount];
			r.JockeyNos = new int[r.HorseCount];
			var jockeys = new List<int>();
			for (int i = 0; i < Jockeys.Length; i++) jockeys.Add(i);
			for (int i = 0; i < r.HorseCount; i++)
			{
				int k = rng.Next(pool.Count);
				r.Horses[i] = pool[k];
				pool.RemoveAt(k);
				k = rng.Next(jockeys.Count);
				r.JockeyNos[i] = jockeys[k];
				jockeys.RemoveAt(k);
			}
			r.Simulate(rng.Next());
			r.SeedPools(rng);
			return r;
		}

		//------------------------------------------------------------------
		// simulation

		/// <summary>Strength the public sees in a horse (its stats, not the outcome).</summary>
		float Strength(int lane)
		{
			Masters.Horse h = Horses[lane];
			float distFit = h.Stamina / 100f * (Distance - 1000) / 1000f;
			return h.MaxSpeed + 0.15f * distFit + 0.05f * h.Accel;
		}

		void Simulate(int simSeed)
		{
			var rng = new Random(simSeed);
			int n = HorseCount;
			float[] s = new float[n], v = new float[n], stamina = new float[n], offset = new float[n], targetOffset = new float[n], form = new float[n];
			int[] strategy = new int[n];
			FinishTime = new float[n];
			DiffDist = new float[n];
			S1F = new float[n]; S2F = new float[n]; S3F = new float[n];
			G3F = new float[n]; G2F = new float[n]; G1F = new float[n];
			float[] tMinus600 = new float[n], tMinus400 = new float[n], tMinus200 = new float[n];
			for (int i = 0; i < n; i++)
			{
				stamina[i] = Horses[i].Stamina;
				offset[i] = 1.2f + 1.0f * i;   // the client's start slots (SimSplineTrack.InitStartPos)
				targetOffset[i] = offset[i];
				form[i] = 0.994f + (float)rng.NextDouble() * 0.012f - (Water > 14 ? 0.002f : 0f);
				FinishTime[i] = -1;
			}
			float t = 0;
			int finished = 0;
			float winnerTime = -1;
			while (true)
			{
				var frame = new float[1 + n * 5];
				frame[0] = t;
				for (int i = 0; i < n; i++)
				{
					Masters.Horse h = Horses[i];
					float remain = Distance - s[i];
					int st;
					if (remain <= 0) st = 6;                      // CEREMONY
					else if (s[i] < 150) st = 1;                  // START_DASH
					else if (remain <= 300) st = 5;               // SPURT
					else if (remain <= 600) st = 4;               // READY_SPURT
					else st = (h.Style <= 1) ? 3 : 2;             // MIDDLE for pace setters and front runners, SAVE_STAMINA for the rest
					strategy[i] = st;
					float pace;
					switch (st)
					{
						case 1: pace = 0.93f + (h.Style <= 1 ? 0.03f : 0f); break;
						case 2: pace = 0.86f; break;
						case 3: pace = 0.90f; break;
						case 4: pace = 0.94f + (h.Style >= 2 ? 0.02f : 0f); break;
						case 5: pace = 1.0f + (h.Style == 3 ? 0.03f : 0f); break;
						default: pace = 0.5f; break;
					}
					if (stamina[i] <= 0 && st != 6) pace *= 0.985f;
					float target = h.MaxSpeed * pace * form[i] * (1 + ((float)rng.NextDouble() - 0.5f) * 0.02f);
					float maxStep = (h.Accel * 2.5f + 1f) * FrameStep;
					v[i] += Math.Max(-maxStep, Math.Min(maxStep, target - v[i]));
					if (st != 6) stamina[i] -= (v[i] / h.MaxSpeed) * (v[i] / h.MaxSpeed) * FrameStep * (1000f / Distance) * 0.9f * (st == 5 ? 1.6f : 1f);

					float before = s[i];
					s[i] += v[i] * FrameStep;
					// sectional times
					RecordCross(before, s[i], 200, t, v[i], ref S1F[i]);
					RecordCross(before, s[i], 400, t, v[i], ref S2F[i]);
					RecordCross(before, s[i], 600, t, v[i], ref S3F[i]);
					RecordCross(before, s[i], Distance - 600, t, v[i], ref tMinus600[i]);
					RecordCross(before, s[i], Distance - 400, t, v[i], ref tMinus400[i]);
					RecordCross(before, s[i], Distance - 200, t, v[i], ref tMinus200[i]);
					if (FinishTime[i] < 0 && s[i] >= Distance)
					{
						FinishTime[i] = t + (Distance - before) / Math.Max(v[i], 0.01f);
						finished++;
						if (winnerTime < 0) winnerTime = FinishTime[i];
					}

				}
				// lateral places: a horse moves toward the rail (the course line), one horse width out for
				// each horse running alongside (within 4 m) that is ahead of it or level and on an inner line
				for (int i = 0; i < n; i++)
				{
					int outside = 0;
					for (int j = 0; j < n; j++)
						if (j != i && Math.Abs(s[j] - s[i]) < 4f && (s[j] > s[i] || (s[j] == s[i] && offset[j] < offset[i]))) outside++;
					targetOffset[i] = s[i] < 100 ? targetOffset[i] : 1.2f + 1.3f * outside;
					offset[i] += Math.Max(-0.05f, Math.Min(0.05f, targetOffset[i] - offset[i]));
				}
				for (int i = 0; i < n; i++)
				{
					int st = strategy[i];
					float x, z;
					CoursePoint(s[i], offset[i], out x, out z);
					int off = (int)Math.Round(offset[i] * 1000);
					int packed = (st << 16) | (off & 0xFFFF);
					frame[1 + i * 5 + 0] = x;
					frame[1 + i * 5 + 1] = z;
					frame[1 + i * 5 + 2] = Distance - s[i];
					frame[1 + i * 5 + 3] = Math.Max(0f, Math.Min(1f, s[i] / Distance));
					frame[1 + i * 5 + 4] = packed;
				}
				Frames.Add(frame);
				float lead = 0;
				for (int i = 0; i < n; i++) lead = Math.Max(lead, s[i]);
				if (Speed3xStart == 0 && lead >= 300) Speed3xStart = t;
				if (Speed3xEnd == 0 && lead >= Distance - 500) Speed3xEnd = t;
				if (finished == n && t > winnerTime + 5) break;
				if (t > 600) break;
				t += FrameStep;
			}
			Duration = t;
			if (Speed3xEnd <= Speed3xStart) Speed3xStart = Speed3xEnd = 0;
			for (int i = 0; i < n; i++)
			{
				if (FinishTime[i] < 0) FinishTime[i] = t;
				G3F[i] = FinishTime[i] - tMinus600[i];
				G2F[i] = FinishTime[i] - tMinus400[i];
				G1F[i] = FinishTime[i] - tMinus200[i];
			}
			// rank by finishing time; the distance behind is measured at the winner's finish
			var lanes = new List<int>();
			for (int i = 0; i < n; i++) lanes.Add(i);
			lanes.Sort((a, b) => FinishTime[a] != FinishTime[b] ? FinishTime[a].CompareTo(FinishTime[b]) : a.CompareTo(b));
			RankOfLane = new int[n];
			LaneByRank = new int[n];
			for (int k = 0; k < n; k++)
			{
				RankOfLane[lanes[k]] = k + 1;
				LaneByRank[k] = lanes[k] + 1;
			}
			int winnerFrame = Math.Min(Frames.Count - 1, (int)Math.Round(winnerTime / FrameStep));
			for (int i = 0; i < n; i++)
				DiffDist[i] = Math.Max(0f, Frames[winnerFrame][1 + i * 5 + 2]);
			DiffDist[lanes[0]] = 0;
			OEWinner = LaneByRank[0] % 2 == 1 ? 1 : 2;
			HLWinner = GroupOf(LaneByRank[0]);
		}

		static void RecordCross(float before, float after, float mark, float t, float v, ref float time)
		{
			if (before < mark && after >= mark && time == 0)
				time = t + (mark - before) / Math.Max(v, 0.01f);
		}

		/// <summary>World position of a point a distance into the course with a lateral offset (outwards positive).</summary>
		void CoursePoint(float covered, float lateral, out float x, out float z)
		{
			// u: distance along the lap from the finish, in the running direction
			float u = (Lap - Distance + covered) % Lap;
			if (u < 0) u += Lap;
			float r = Radius + lateral;
			float turn = (float)Math.PI * Radius;
			if (u < turn)
			{
				double a = u / Radius;
				x = (float)(r * Math.Cos(a));
				z = Straight / 2 + (float)(r * Math.Sin(a));
			}
			else if (u < turn + Straight)
			{
				x = -r;
				z = Straight / 2 - (u - turn);
			}
			else if (u < 2 * turn + Straight)
			{
				double a = Math.PI + (u - turn - Straight) / Radius;
				x = (float)(r * Math.Cos(a));
				z = -Straight / 2 + (float)(r * Math.Sin(a));
			}
			else
			{
				x = r;
				z = -Straight / 2 + (u - 2 * turn - Straight);
			}
		}

		/// <summary>Number of frame chunks (RaceFrameInfo_Sig messages) the race has.</summary>
		public int ChunkCount
		{
			get { return (Frames.Count + FramesPerChunk - 1) / FramesPerChunk; }
		}

		/// <summary>Chunk k (0-based) as the client's signal; its nFrameOrder is k + 1.</summary>
		public Cmd_HorseRace_RaceFrameInfo_Sig Chunk(int k)
		{
			var sig = new Cmd_HorseRace_RaceFrameInfo_Sig { llRaceNo = RaceNo, nFrameOrder = k + 1 };
			int from = k * FramesPerChunk, to = Math.Min(Frames.Count, from + FramesPerChunk);
			for (int f = from; f < to; f++) sig.vecRaceFrameData.AddRange(Frames[f]);
			sig.nRaceFrameDataCount = to - from;
			return sig;
		}

		//------------------------------------------------------------------
		// pools and odds

		/// <summary>The public's tickets, spread by how strong each horse looks.</summary>
		void SeedPools(Random rng)
		{
			int n = HorseCount;
			double[] w = new double[n];
			double sum = 0;
			for (int i = 0; i < n; i++)
			{
				w[i] = Math.Exp(10 * (Strength(i) - 17.2f)) * (0.7 + rng.NextDouble() * 0.6);
				sum += w[i];
			}
			const long crowd = 50000;
			for (int i = 0; i < n; i++)
			{
				PoolW[i] = Math.Max(1, (long)(crowd * w[i] / sum));
				PoolP[i] = Math.Max(1, (long)(crowd * 0.8 * w[i] / sum));
				PoolOE[(i + 1) % 2 == 1 ? 0 : 1] += PoolW[i] / 2;
				PoolHL[GroupOf(i + 1) - 1] += PoolW[i] / 2;
				for (int j = i + 1; j < n; j++)
					PoolQ[PairIndex(i, j)] = Math.Max(1, (long)(crowd * 1.2 * w[i] * w[j] / (sum * sum)));
			}
		}

		long Total(long[] pool)
		{
			long t = 0;
			foreach (long p in pool) t += p;
			return t;
		}

		/// <summary>Odds of a selection (×1 float) from its pool; share = how many selections the pool pays.</summary>
		static float Odds(long total, long onSelection, int share)
		{
			if (onSelection <= 0) return 999.9f;
			double o = (1 - TakeOut) * total / share / onSelection;
			return (float)Math.Max(1.0, Math.Min(999.9, Math.Floor(o * 10) / 10));
		}

		public float OddsWin(int horseNo) { return Odds(Total(PoolW), PoolW[horseNo - 1], 1); }
		public float OddsPlace(int horseNo) { return Odds(Total(PoolP), PoolP[horseNo - 1], 3); }
		public float OddsQuinella(int h1, int h2) { return Odds(Total(PoolQ), PoolQ[PairIndex(h1 - 1, h2 - 1)], 1); }
		public float OddsOddEven(int pick) { return Odds(Total(PoolOE), PoolOE[pick - 1], 1); }
		public float OddsHighLow(int group) { return Odds(Total(PoolHL), PoolHL[group - 1], 1); }

		public void AddToPool(int type, int h1, int h2, long count)
		{
			switch (type)
			{
				case 1: PoolW[h1 - 1] += count; break;
				case 2: PoolP[h1 - 1] += count; break;
				case 3: PoolQ[PairIndex(h1 - 1, h2 - 1)] += count; break;
				case 4: PoolOE[h1 - 1] += count; break;
				case 5: PoolHL[h1 - 1] += count; break;
			}
		}

		/// <summary>The odds (×100, as the client shows them) into a sync record.</summary>
		public void FillOdds(HorseRace_SyncInfo sync)
		{
			for (int i = 0; i < 9; i++)
			{
				bool run = i < HorseCount;
				sync.array_W_BetInfo[i] = run ? (long)Math.Round(OddsWin(i + 1) * 100) : 0;
				sync.array_P_BetInfo[i] = run ? (long)Math.Round(OddsPlace(i + 1) * 100) : 0;
				for (int j = i + 1; j < 9; j++)
					sync.array_9_8_Q_BetInfo[PairIndex(i, j)] = j < HorseCount ? (long)Math.Round(OddsQuinella(i + 1, j + 1) * 100) : 0;
			}
			sync.array_OddEven[0] = (long)Math.Round(OddsOddEven(1) * 100);
			sync.array_OddEven[1] = (long)Math.Round(OddsOddEven(2) * 100);
			for (int g = 0; g < 4; g++)
				sync.array_HighLow[g] = g < GroupCount ? (long)Math.Round(OddsHighLow(g + 1) * 100) : 0;
		}

		/// <summary>Fixes the dividends from the pools at the end of betting.</summary>
		public void FixDividends()
		{
			OddsW = OddsWin(LaneByRank[0]);
			OddsP1 = OddsPlace(LaneByRank[0]);
			OddsP2 = OddsPlace(LaneByRank[1]);
			OddsP3 = OddsPlace(LaneByRank[2]);
			OddsQ = OddsQuinella(LaneByRank[0], LaneByRank[1]);
			OddsOE = OddsOddEven(OEWinner);
			OddsHL = OddsHighLow(HLWinner);
		}

		/// <summary>The odds a bet wins at, or 0 when it loses.</summary>
		public float Payout(int type, int h1, int h2)
		{
			switch (type)
			{
				case 1: return h1 == LaneByRank[0] ? OddsW : 0;
				case 2:
					if (h1 == LaneByRank[0]) return OddsP1;
					if (h1 == LaneByRank[1]) return OddsP2;
					if (h1 == LaneByRank[2]) return OddsP3;
					return 0;
				case 3:
					return (h1 == LaneByRank[0] && h2 == LaneByRank[1]) || (h1 == LaneByRank[1] && h2 == LaneByRank[0]) ? OddsQ : 0;
				case 4: return h1 == OEWinner ? OddsOE : 0;
				case 5: return h1 == HLWinner ? OddsHL : 0;
			}
			return 0;
		}

		//------------------------------------------------------------------
		// messages

		public static readonly string[] Jockeys =
		{
			"A. Baker", "B. Carter", "C. Dalton", "D. Evans", "E. Foster", "F. Grant",
			"G. Hughes", "H. Irving", "I. Jensen", "J. Keller", "K. Lawson", "L. Morgan",
		};

		static void PutName(sbyte[] dst, string name)
		{
			byte[] b = Encoding.UTF8.GetBytes(name);
			for (int i = 0; i < dst.Length; i++) dst[i] = i < b.Length && i < dst.Length - 1 ? (sbyte)b[i] : (sbyte)0;
		}

		/// <summary>
		/// The race as HorseRace_NewRaceInfo; finished races carry ranks, records and dividends. The race type is the
		/// cup (hundreds: 1 Derby, 2 Queens, 3 Kings, 4 Royal, each ten races in turn) and the round (the last two
		/// digits: 1 the final, the tenth race of its cup; 0 the others), as the client reads it (RACETYPE).
		/// </summary>
		public HorseRace_NewRaceInfo Info(Dictionary<int, HorseStats> stats, Dictionary<int, HorseStats> jockeyStats = null)
		{
			var info = new HorseRace_NewRaceInfo
			{
				llRaceDateTime = DateTime,
				nRaceSeason = Season,
				nRaceOrder = Order,
				nHorseCount = HorseCount,
				nRaceType = (1 + (Order - 1) / 10 % 4) * 100 + (Order % 10 == 0 ? 1 : 0),
			};
			HorseRace_SIM_RaceInfo ri = info.clRaceInfo;
			ri.i64RaceSeq = RaceNo;
			ri.nDistance = Distance;
			ri.nPlace = Place;
			ri.nWeather = Weather;
			ri.fWaterContentRatio = Water;
			ri.nRandomSeed = Seed;
			if (Finished)
			{
				ri.nOEWinHorseNo = OEWinner;
				ri.nHLWinHorseNo = HLWinner;
				for (int k = 0; k < HorseCount; k++) ri.nRanking[k] = LaneByRank[k];
			}
			HorseRace_SIM_BetInfo bi = info.clBetInfo;
			bi.i64WinBetMoney = Total(PoolW) * Masters.MoneyPerTicket;
			bi.i64PlaceBetMoney = Total(PoolP) * Masters.MoneyPerTicket;
			bi.i64QuinellaBetMoney = Total(PoolQ) * Masters.MoneyPerTicket;
			bi.i64OddEvenBetMoney = Total(PoolOE) * Masters.MoneyPerTicket;
			bi.i64HighLowBetMoney = Total(PoolHL) * Masters.MoneyPerTicket;
			bi.i64TotalBetMoney = bi.i64WinBetMoney + bi.i64PlaceBetMoney + bi.i64QuinellaBetMoney + bi.i64OddEvenBetMoney + bi.i64HighLowBetMoney;
			bi.i64PrizeMoney = Distance * 100L;
			if (Finished)
			{
				bi.fWinDividendRatio = OddsW;
				bi.fPlace1DividendRatio = OddsP1;
				bi.fPlace2DividendRatio = OddsP2;
				bi.fPlace3DividendRatio = OddsP3;
				bi.fQuinellaDividendRatio = OddsQ;
				bi.fOddEvenDividendRatio = OddsOE;
				bi.fHighLowDividendRatio = OddsHL;
			}
			for (int i = 0; i < HorseCount; i++)
			{
				FillHorse(info.clHorseInfo[i], i, stats);
				FillJockey(info.clJockeyInfo[i], JockeyNos[i], jockeyStats);
				HorseStats st;
				HorseRace_SIM_RaceBestRecord best = info.clBestRecord[i];
				if (stats != null && stats.TryGetValue(Horses[i].No, out st) && st.BestRecord.ContainsKey(Distance))
				{
					BestRecord b = st.BestRecord[Distance];
					best.llDate = b.Date;
					best.nWeather = b.Weather;
					best.fWaterContentRatio = b.Water;
					best.fRecord = b.Record;
					best.fS1F = b.S1F;
					best.fG3F = b.G3F;
					best.nRaceOrder = b.Order;
				}
			}
			return info;
		}

		/// <summary>The horse in lane index i as HorseRace_SIM_HorseInfo (as RaceStart_Sig and the race info carry it).</summary>
		public void FillHorse(HorseRace_SIM_HorseInfo hi, int i, Dictionary<int, HorseStats> stats)
		{
			Masters.Horse h = Horses[i];
			hi.nHorseSeq = h.No;
			PutName(hi.strName, h.Name);
			hi.cSex = h.Sex;
			hi.nAge = h.Age;
			hi.nSpecies = 1;
			hi.nStyle = h.Style;
			hi.fStamina = h.Stamina;
			hi.fMaxSpeed = h.MaxSpeed;
			hi.nColor = h.Color;
			hi.fMinSpeed = h.MaxSpeed * 0.75f;
			hi.fDefSpeed = h.MaxSpeed * 0.9f;
			hi.fAccel = h.Accel;
			hi.nJockeySeq = JockeyNos[i] + 1;
			hi.fWeight = 440 + (h.No * 37) % 80;
			hi.fWeightChange = (h.No * 13 + Order) % 9 - 4;
			hi.nTrainingPower = 50 + (h.No * 7 + Order) % 50;
			hi.nCondition = 1 + (h.No + Order) % 5;
			hi.fImpost = 53 + (h.No + JockeyNos[i]) % 6;
			hi.nLaneNumber = i + 1;
			// powers are fractions of 1 (the client shows them as percent and charts them against 0..1 bands)
			hi.fFrontRunnerPower = h.Style <= 1 ? 0.8f : h.Style == 2 ? 0.6f : 0.4f;
			hi.fCloserRunnerPower = h.Style == 3 ? 0.8f : h.Style == 2 ? 0.6f : 0.4f;
			HorseStats st;
			if (stats != null && stats.TryGetValue(h.No, out st))
			{
				hi.i64TotalPrizeMoney = st.Prize;
				hi.nRank1Count = st.Rank1;
				hi.nRank2Count = st.Rank2;
				hi.nRank3Count = st.Rank3;
				hi.nRaceApplyCount = st.Races;
				hi.i64LastRaceNo = st.LastRaceNo;
				hi.nLastRaceDistance = st.LastDistance;
				hi.fLast5GameAveRecord = st.AverageRecord();
				hi.fS1FLast5GameAveRecord = HorseStats.Last5Average(st.LastS1F);
				hi.fG1FLast5GameAveRecord = HorseStats.Last5Average(st.LastG1F);
				hi.fG3FLast5GameAveRecord = HorseStats.Last5Average(st.LastG3F);
				string last = st.Last5();
				for (int k = 0; k < hi.szLast5Record.Length - 1 && k < last.Length; k++) hi.szLast5Record[k] = (sbyte)last[k];
				BestRecord b;
				if (st.BestRecord.TryGetValue(Distance, out b))
				{
					hi.fBestRecord = b.Record;
					hi.fS1FBestRecord = b.S1F;
					hi.fG3FBestRecord = b.G3F;
					hi.i64SameDistanceBestRecordRaceNo = b.RaceNo;
				}
			}
			if (Finished)
			{
				hi.nRank = RankOfLane[i];
				hi.fRecord = FinishTime[i];
				hi.fDiffDist = DiffDist[i];
				hi.fS1F = S1F[i];
				hi.fS2F = S2F[i];
				hi.fS3F = S3F[i];
				hi.fG3F = G3F[i];
				hi.fG2F = G2F[i];
				hi.fG1F = G1F[i];
			}
		}

		/// <summary>Jockey j (0-based) as HorseRace_SIM_JockeyInfo, with the places of its past rides (kept as a horse's are).</summary>
		static void FillJockey(HorseRace_SIM_JockeyInfo ji, int j, Dictionary<int, HorseStats> jockeyStats)
		{
			ji.nJockeySeq = j + 1;
			PutName(ji.szName, Jockeys[j]);
			ji.cSex = (sbyte)(j % 4 == 3 ? 'F' : 'M');
			ji.nAge = 22 + (j * 5) % 20;
			ji.fWeight = 50 + j % 6;
			ji.nStyle = j % 5;
			ji.nAbility = 60 + (j * 11) % 40;
			ji.bUseRightHand = j % 3 != 0;
			ji.strDressCode = "";
			HorseStats st;
			if (jockeyStats != null && jockeyStats.TryGetValue(j, out st))
			{
				ji.nRank1Count = st.Rank1;
				ji.nRank2Count = st.Rank2;
				ji.nRank3Count = st.Rank3;
				ji.nRaceApplyCount = st.Races;
			}
		}
	}

	class BestRecord
	{
		public long RaceNo, Date;
		public int Order, Weather;
		public float Water, Record, S1F, G3F;
	}

	/// <summary>What the server remembers of a horse's (or a jockey's) past races (shown in the race info panels).</summary>
	class HorseStats
	{
		public int Races, Rank1, Rank2, Rank3, LastDistance;
		public long Prize, LastRaceNo;
		public readonly List<int> LastRanks = new List<int>();
		public readonly List<float> LastRecords = new List<float>();
		/// <summary>The first 200 m, the last 200 m and the last 600 m of each race run.</summary>
		public readonly List<float> LastS1F = new List<float>(), LastG1F = new List<float>(), LastG3F = new List<float>();
		public readonly Dictionary<int, BestRecord> BestRecord = new Dictionary<int, BestRecord>();

		public string Last5()
		{
			var sb = new StringBuilder();
			for (int i = Math.Max(0, LastRanks.Count - 5); i < LastRanks.Count; i++) sb.Append(Math.Min(9, LastRanks[i]));
			return sb.ToString();
		}

		public float AverageRecord()
		{
			return Last5Average(LastRecords);
		}

		/// <summary>The average of the last five values of a list (0 when empty).</summary>
		public static float Last5Average(List<float> values)
		{
			if (values.Count == 0) return 0;
			float sum = 0;
			int n = 0;
			for (int i = Math.Max(0, values.Count - 5); i < values.Count; i++) { sum += values[i]; n++; }
			return sum / n;
		}

		public void Add(Race r, int lane)
		{
			int rank = r.RankOfLane[lane];
			Races++;
			if (rank == 1) Rank1++;
			else if (rank == 2) Rank2++;
			else if (rank == 3) Rank3++;
			if (rank <= 3) Prize += r.Distance * 100L / rank;
			LastRaceNo = r.RaceNo;
			LastDistance = r.Distance;
			LastRanks.Add(rank);
			LastRecords.Add(r.FinishTime[lane]);
			LastS1F.Add(r.S1F[lane]);
			LastG1F.Add(r.G1F[lane]);
			LastG3F.Add(r.G3F[lane]);
			BestRecord b;
			if (!BestRecord.TryGetValue(r.Distance, out b) || r.FinishTime[lane] < b.Record)
			{
				BestRecord[r.Distance] = new BestRecord
				{
					RaceNo = r.RaceNo, Date = r.DateTime, Order = r.Order, Weather = r.Weather, Water = r.Water,
					Record = r.FinishTime[lane], S1F = r.S1F[lane], G3F = r.G3F[lane],
				};
			}
		}
	}
}
