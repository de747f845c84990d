// Part of the game-server stand-in: carrot box, carrot farm and gem mine.
using System;
using XDR;

namespace GameServer
{
	public partial class Server
	{
		/// <summary>Pot states (ENUM_FARM_STATE on the client): locked (none) 0, empty 1, growing 2, ready 3.</summary>
		const int PotDisabled = 0, PotEmpty = 1, PotGrowing = 2, PotDone = 3;
		const int SeedGemMine = 4;

		static int PotState(PotRecord p, long now)
		{
			if (p.SeedType < 0) return PotEmpty;
			return now >= p.PlantTime + p.ReqSeconds ? PotDone : PotGrowing;
		}

		static HorseRace_FlowerPot PotInfo(PotRecord p, long now)
		{
			int state = PotState(p, now);
			int remain = state == PotGrowing ? (int)(p.PlantTime + p.ReqSeconds - now) : 0;
			return new HorseRace_FlowerPot
			{
				llFlowerPotNo = p.PotNo, nFlowerPotType = p.Type, nFlowerPotGrade = p.Grade, nFlowerPotState = state,
				nFlowerPotPos = p.Pos, nSeedType = Math.Max(0, p.SeedType), nRewardCount = p.RewardCount,
				nRemainTime = remain, nTotalReqTime = p.SeedType < 0 ? 0 : p.ReqSeconds,
			};
		}

		bool AnyPotReady(Member m)
		{
			long now = Now();
			return m.Pots.Exists(p => PotState(p, now) == PotDone);
		}

		/// <summary>Free normal seeds: one an hour up to the cap; returns the seconds to the next one.</summary>
		long AccrueNormalSeeds(Member m)
		{
			long now = Now();
			if (m.NormalSeedTime == 0) m.NormalSeedTime = now;
			if (m.NormalSeed >= Masters.NormalSeedMax)
			{
				m.NormalSeedTime = now;
				return Masters.NormalSeedSeconds;
			}
			long n = (now - m.NormalSeedTime) / Masters.NormalSeedSeconds;
			if (n > 0)
			{
				int add = (int)Math.Min(n, Masters.NormalSeedMax - m.NormalSeed);
				m.NormalSeed += add;
				m.NormalSeedTime += n * Masters.NormalSeedSeconds;
			}
			return Masters.NormalSeedSeconds - (now - m.NormalSeedTime);
		}

		void Cmd_HorseRace_Check_WaitHarvest_FlowerPot_Req(Session s, Cmd_HorseRace_Check_WaitHarvest_FlowerPot_Req req)
		{
			Send(s, new Cmd_HorseRace_Check_WaitHarvest_FlowerPot_Ans { bExistWaitHarvestFlowerPot = AnyPotReady(s.Member) });
		}

		// the carrot box classes are built into the Game assembly only once the engine stand-in is there
		void Cmd_HorseRace_Enter_CarrotBox_Req(Session s, IMessage req)
		{
			SendMade(s, "Cmd_HorseRace_Enter_CarrotBox_Ans", "nErrorCode", 0, "strErrorMessage", "", "bIsCarrotFarmNewNoti", AnyPotReady(s.Member));
		}

		void Cmd_HorseRace_Leave_CarrotBox_Req(Session s, IMessage req)
		{
			SendMade(s, "Cmd_HorseRace_Leave_CarrotBox_Ans", "nErrorCode", 0, "strErrorMessage", "");
		}

		void Cmd_HorseRace_Start_CarrotFarm_Req(Session s, IMessage req)
		{
			Member m = s.Member;
			long next = AccrueNormalSeeds(m);
			var ans = new Cmd_HorseRace_Start_CarrotFarm_Ans
			{
				nErrorCode = 0, strErrorMessage = "", nCarrot = m.Carrot, llNormalSeedRemainTime = next,
				nNormalSeedCount = m.NormalSeed, nOrganicSeedCount = m.OrganicSeed, nRareSeedCount = m.RareSeed, nLegendSeedCount = m.LegendSeed,
				vecSettingInfo = Masters.FarmSettings(),
			};
			long now = Now();
			foreach (PotRecord p in m.Pots) ans.vecFlowerPot.Add(PotInfo(p, now));
			Send(s, ans);
		}

		void Cmd_HorseRace_End_CarrotFarm_Req(Session s, Cmd_HorseRace_End_CarrotFarm_Req req)
		{
			Send(s, new Cmd_HorseRace_End_CarrotFarm_Ans { nErrorCode = 0, strErrorMessage = "" });
		}

		/// <summary>
		/// Opens a locked pot for gems (open type 1, the farm tutorial, opens the first two carrot fields
		/// free once). 1 = bad position or already open, 3 = not enough gems.
		/// </summary>
		void Cmd_HorseRace_Open_FlowerPot_Req(Session s, Cmd_HorseRace_Open_FlowerPot_Req req)
		{
			Member m = s.Member;
			int count = req.nFlowerPotType == 0 ? Masters.FieldCount : req.nFlowerPotType == 1 ? Masters.MineCount : 0;
			var ans = new Cmd_HorseRace_Open_FlowerPot_Ans();
			PotRecord pot = m.Pots.Find(p => p.Type == req.nFlowerPotType && p.Pos == req.nFlowerPotPos);
			bool free = req.nOpenType == 1 && req.nFlowerPotType == 0 && req.nFlowerPotPos < 2;
			int cost = free || req.nFlowerPotType < 0 || req.nFlowerPotType > 1 ? 0 : Masters.OpenPotGem[req.nFlowerPotType];
			if (req.nFlowerPotPos < 0 || req.nFlowerPotPos >= count || pot != null) ans.nErrorCode = 1;
			else if (m.Gem < cost) ans.nErrorCode = 3;
			else
			{
				m.Gem -= cost;
				pot = new PotRecord { PotNo = _state.NextPotNo++, Type = req.nFlowerPotType, Pos = req.nFlowerPotPos };
				m.Pots.Add(pot);
			}
			ans.nGem = m.Gem;
			ans.FlowerPotInfo = pot != null ? PotInfo(pot, Now()) : new HorseRace_FlowerPot { nFlowerPotType = req.nFlowerPotType, nFlowerPotPos = req.nFlowerPotPos, nFlowerPotState = PotDisabled };
			Send(s, ans);
		}

		/// <summary>Seed types 0..3 on a carrot field, 4 starts a gem mine. 1 = no such pot or it is not empty, 2 = no such seed.</summary>
		void Cmd_HorseRace_Plant_Seed_Req(Session s, Cmd_HorseRace_Plant_Seed_Req req)
		{
			Member m = s.Member;
			long next = AccrueNormalSeeds(m);
			long now = Now();
			PotRecord pot = m.Pots.Find(p => p.PotNo == req.llFlowerPotNo);
			var ans = new Cmd_HorseRace_Plant_Seed_Ans { strErrorMessage = "" };
			bool mine = pot != null && pot.Type == 1;
			if (pot == null || PotState(pot, now) != PotEmpty) ans.nErrorCode = 1;
			else if (mine ? req.nSeedType != SeedGemMine : (req.nSeedType < 0 || req.nSeedType > 3 || SeedCount(m, req.nSeedType) <= 0)) ans.nErrorCode = 2;
			else
			{
				if (!mine)
				{
					if (req.nSeedType == 0 && m.NormalSeed == Masters.NormalSeedMax) m.NormalSeedTime = now;
					AddSeed(m, req.nSeedType, -1);
				}
				pot.SeedType = req.nSeedType;
				pot.PlantTime = now;
				pot.ReqSeconds = Masters.SeedMinutes[req.nSeedType] * 60;
				pot.RewardCount = mine ? Masters.MineGems[pot.Grade - 1] : Masters.SeedCarrots[req.nSeedType] + (pot.Grade - 1);
			}
			ans.llNormalSeedRemainTime = next;
			ans.nNormalSeedCount = m.NormalSeed;
			ans.nOrganicSeedCount = m.OrganicSeed;
			ans.nRareSeedCount = m.RareSeed;
			ans.nLegendSeedCount = m.LegendSeed;
			ans.FlowerPotInfo = pot != null ? PotInfo(pot, now) : new HorseRace_FlowerPot { llFlowerPotNo = req.llFlowerPotNo };
			Send(s, ans);
		}

		static int SeedCount(Member m, int type)
		{
			switch (type)
			{
				case 0: return m.NormalSeed;
				case 1: return m.OrganicSeed;
				case 2: return m.RareSeed;
				case 3: return m.LegendSeed;
			}
			return 0;
		}

		static void AddSeed(Member m, int type, int n)
		{
			switch (type)
			{
				case 0: m.NormalSeed += n; break;
				case 1: m.OrganicSeed += n; break;
				case 2: m.RareSeed += n; break;
				case 3: m.LegendSeed += n; break;
			}
		}

		/// <summary>Harvests a ready pot; 2 = harvested but carrots reached their cap; 1 = nothing ready.</summary>
		void Cmd_HorseRace_Harvest_Seed_Req(Session s, Cmd_HorseRace_Harvest_Seed_Req req)
		{
			Member m = s.Member;
			long now = Now();
			PotRecord pot = m.Pots.Find(p => p.PotNo == req.llFlowerPotNo);
			var ans = new Cmd_HorseRace_Harvest_Seed_Ans { strErrorMessage = "" };
			if (pot == null || PotState(pot, now) != PotDone) ans.nErrorCode = 1;
			else
			{
				if (pot.Type == 1)
				{
					m.Gem += pot.RewardCount;
					ans.nIncreasedGem = pot.RewardCount;
				}
				else
				{
					int room = Masters.CarrotMax - m.Carrot;
					int add = Math.Min(room, pot.RewardCount);
					if (add < pot.RewardCount) ans.nErrorCode = 2;
					m.Carrot += Math.Max(0, add);
					ans.nIncreasedCarrot = Math.Max(0, add);
				}
				pot.SeedType = -1;
				pot.PlantTime = 0;
				pot.ReqSeconds = 0;
				pot.RewardCount = 0;
			}
			ans.nCarrot = m.Carrot;
			ans.nGem = m.Gem;
			ans.FlowerPotInfo = pot != null ? PotInfo(pot, now) : new HorseRace_FlowerPot { llFlowerPotNo = req.llFlowerPotNo };
			Send(s, ans);
		}

		/// <summary>
		/// Finishes a growing carrot field now at the price of its tier for the time left (FarmSettings type 4: G or
		/// gems by seed; request type 1, the farm tutorial, is free); 1 = not a growing field, 2 = not enough to pay.
		/// </summary>
		void Cmd_HorseRace_FlowerPot_InstantComplete_Req(Session s, Cmd_HorseRace_FlowerPot_InstantComplete_Req req)
		{
			Member m = s.Member;
			long now = Now();
			PotRecord pot = m.Pots.Find(p => p.PotNo == req.llFlowerPotNo);
			var ans = new Cmd_HorseRace_FlowerPot_InstantComplete_Ans();
			if (pot == null || pot.Type != 0 || PotState(pot, now) != PotGrowing) ans.nErrorCode = 1;
			else
			{
				int tier = Masters.FinishNowTier(pot.SeedType, (int)(pot.PlantTime + pot.ReqSeconds - now));
				int cost = req.nReqType == 1 ? 0 : Masters.FinishNowCost[pot.SeedType, tier];
				bool gem = Masters.FinishNowGoods[pot.SeedType] == Masters.RewardGem;
				if ((gem ? m.Gem : m.Money) < cost) ans.nErrorCode = 2;
				else
				{
					if (gem) m.Gem -= cost; else m.Money -= cost;
					pot.PlantTime = now - pot.ReqSeconds;
				}
			}
			ans.llMoney = m.Money;
			ans.nGem = m.Gem;
			ans.FlowerPotInfo = pot != null ? PotInfo(pot, now) : new HorseRace_FlowerPot { llFlowerPotNo = req.llFlowerPotNo };
			Send(s, ans);
		}

		/// <summary>Raises a pot's grade (1..5) for gems; 1 = no such pot or top grade, 2 = not enough gems.</summary>
		void Cmd_HorseRace_Upgrade_FlowerPot_Req(Session s, Cmd_HorseRace_Upgrade_FlowerPot_Req req)
		{
			Member m = s.Member;
			PotRecord pot = m.Pots.Find(p => p.PotNo == req.llFlowerPotNo);
			var ans = new Cmd_HorseRace_Upgrade_FlowerPot_Ans();
			if (pot == null || pot.Grade >= 5) ans.nErrorCode = 1;
			else if (m.Gem < Masters.UpgradeGem[pot.Type, pot.Grade - 1]) ans.nErrorCode = 2;
			else
			{
				m.Gem -= Masters.UpgradeGem[pot.Type, pot.Grade - 1];
				pot.Grade++;
				if (pot.Type == 1) m.Gem += ans.nIncreasedGemCount = Masters.MineGems[pot.Grade - 1] - Masters.MineGems[pot.Grade - 2];
			}
			ans.nGem = m.Gem;
			ans.FlowerPotInfo = pot != null ? PotInfo(pot, Now()) : new HorseRace_FlowerPot { llFlowerPotNo = req.llFlowerPotNo };
			Send(s, ans);
		}

		/// <summary>0 = a seed came in; 1 = none due yet (or the cap is reached).</summary>
		void Cmd_HorseRace_Get_NormalSeed_Req(Session s, Cmd_HorseRace_Get_NormalSeed_Req req)
		{
			Member m = s.Member;
			int before = m.NormalSeed;
			long next = AccrueNormalSeeds(m);
			Send(s, new Cmd_HorseRace_Get_NormalSeed_Ans { nErrorCode = m.NormalSeed > before ? 0 : 1, llNormalSeedRemainTime = next, nNormalSeedCount = m.NormalSeed });
		}

		/// <summary>A row of the seed shop: buy type 0 is a 1-seed pack, 1 a 10-seed pack. 1 = no such row, 2 = not enough G.</summary>
		void Cmd_HorseRace_Buy_Seed_Req(Session s, Cmd_HorseRace_Buy_Seed_Req req)
		{
			Member m = s.Member;
			int row = -1;
			int wantCount = req.nBuyType == 1 ? 10 : 1;
			for (int i = 0; i < Masters.SeedShop.GetLength(0); i++)
				if (Masters.SeedShop[i, 0] == req.nSeedType && Masters.SeedShop[i, 1] == wantCount) row = i;
			var ans = new Cmd_HorseRace_Buy_Seed_Ans();
			if (row < 0) ans.nErrorCode = 1;
			else if (m.Money < Masters.SeedShop[row, 2]) ans.nErrorCode = 2;
			else
			{
				m.Money -= Masters.SeedShop[row, 2];
				AddSeed(m, req.nSeedType, Masters.SeedShop[row, 1] + Masters.SeedShop[row, 3]);
			}
			ans.llMoney = m.Money;
			ans.nNormalSeedCount = m.NormalSeed;
			ans.nOrganicSeedCount = m.OrganicSeed;
			ans.nRareSeedCount = m.RareSeed;
			ans.nLegendSeedCount = m.LegendSeed;
			Send(s, ans);
		}

		/// <summary>Carrots for G by a row of the exchange table; 1 = no such row, 2 = not enough carrots.</summary>
		void Cmd_HorseRace_Exchange_Carrot_Req(Session s, Cmd_HorseRace_Exchange_Carrot_Req req)
		{
			Member m = s.Member;
			var ans = new Cmd_HorseRace_Exchange_Carrot_Ans { strErrorMessage = "" };
			if (req.nExchangeType < 0 || req.nExchangeType >= Masters.CarrotExchange.GetLength(0)) ans.nErrorCode = 1;
			else if (m.Carrot < Masters.CarrotExchange[req.nExchangeType, 0]) ans.nErrorCode = 2;
			else
			{
				m.Carrot -= Masters.CarrotExchange[req.nExchangeType, 0];
				m.Money = Math.Min(Masters.MoneyMax, m.Money + Masters.CarrotExchange[req.nExchangeType, 1]);
			}
			ans.llMoney = m.Money;
			ans.nCarrot = m.Carrot;
			Send(s, ans);
		}
	}
}
