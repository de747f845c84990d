// Part of the game-server stand-in: shop, purchases, recharges, lucky draw, roulette, gacha and the remaining requests.
using System;
using System.Collections.Generic;
using XDR;

namespace GameServer
{
	public partial class Server
	{
		//------------------------------------------------------------------
		// shop

		void Cmd_HorseRace_MarketInfo_Req(Session s, Cmd_HorseRace_MarketInfo_Req req)
		{
			var ans = new Cmd_HorseRace_MarketInfo_Ans();
			foreach (Masters.Item it in Masters.Items)
			{
				if (it.PayType >= 12)
				{
					ans.vecAppleMarketInfo.Add(Masters.MarketItem(it, 1));
					ans.vecGoogleMarketInfo.Add(Masters.MarketItem(it, 2));
				}
				else ans.vecCommonMarketInfo.Add(Masters.MarketItem(it, 0));
			}
			Send(s, ans);
		}

		/// <summary>Spends the item's price in the currency it is sold for (PAYTYPE 1..4); false when short.</summary>
		static bool Pay(Member m, int payType, long price)
		{
			switch (payType)
			{
				case 1: if (m.HorseTicket < price) return false; m.HorseTicket -= price; return true;
				case 2: if (m.Money < price) return false; m.Money -= price; return true;
				case 3: if (m.Gem < price) return false; m.Gem -= (int)price; return true;
				case 4: if (m.Carrot < price) return false; m.Carrot -= (int)price; return true;
			}
			return false;
		}

		List<HorseRace_ItemPurchaseRewardInfo> ItemRewards(Masters.Item it)
		{
			var list = new List<HorseRace_ItemPurchaseRewardInfo>();
			if (it.RewardType != 0) list.Add(new HorseRace_ItemPurchaseRewardInfo { nRewardType = it.RewardType, nRewardCount = it.RewardCount, nRewardBonusCount = it.Bonus });
			if (it.RewardType2 != 0) list.Add(new HorseRace_ItemPurchaseRewardInfo { nRewardType = it.RewardType2, nRewardCount = it.RewardCount2 });
			if (it.RewardType3 != 0) list.Add(new HorseRace_ItemPurchaseRewardInfo { nRewardType = it.RewardType3, nRewardCount = it.RewardCount3 });
			return list;
		}

		void GrantItem(Member m, Masters.Item it)
		{
			if (it.RewardType != 0) Grant(m, it.RewardType, it.RewardCount + it.Bonus);
			if (it.RewardType2 != 0) Grant(m, it.RewardType2, it.RewardCount2);
			if (it.RewardType3 != 0) Grant(m, it.RewardType3, it.RewardCount3);
		}

		/// <summary>
		/// Goods bought with tickets, G, gems or carrots. 0 = bought; 1 = G over its cap, 2 = tickets
		/// over their cap (OverMoney_Err1/2); 3 = not enough to pay; 4 = no such item for that currency.
		/// </summary>
		void Cmd_HorseRace_PurchaseInGameItem_Req(Session s, Cmd_HorseRace_PurchaseInGameItem_Req req)
		{
			Member m = s.Member;
			Masters.Item it = Masters.FindItem(req.strItemId);
			var ans = new Cmd_HorseRace_PurchaseInGameItem_Ans();
			if (it == null || it.PayType != req.nPayType || it.PayType >= 12) ans.nResult = 4;
			else if (it.RewardType == Masters.RewardMoney && m.Money + it.RewardCount > Masters.MoneyMax) ans.nResult = 1;
			else if (!Pay(m, it.PayType, (long)it.Price)) ans.nResult = 3;
			else
			{
				GrantItem(m, it);
				ans.vecRewardInfo = ItemRewards(it);
			}
			ans.llMoney = m.Money;
			ans.llTicket = m.HorseTicket;
			ans.nGem = m.Gem;
			ans.nCarrot = m.Carrot;
			Send(s, ans);
		}

		/// <summary>The same purchase sent to another member as a mailed gift.</summary>
		void Cmd_HorseRace_PurchaseInGameItemForPresent_Req(Session s, Cmd_HorseRace_PurchaseInGameItemForPresent_Req req)
		{
			Member m = s.Member;
			Masters.Item it = Masters.FindItem(req.strItemId);
			Member to = MemberByUserNo(req.llReceiverUserNo);
			var ans = new Cmd_HorseRace_PurchaseInGameItemForPresent_Ans();
			if (it == null || it.PayType != req.nPayType || it.PayType >= 12 || to == null || to == m) ans.nResult = 4;
			else if (!Pay(m, it.PayType, (long)it.Price)) ans.nResult = 3;
			else
			{
				if (it.RewardType != 0) DeliverMemo(to, 1, m.UserNo, m.NickName, "Present_" + it.Id, it.RewardType, it.RewardCount + it.Bonus, "");
				if (it.RewardType2 != 0) DeliverMemo(to, 1, m.UserNo, m.NickName, "Present_" + it.Id, it.RewardType2, it.RewardCount2, "");
			}
			ans.llMoney = m.Money;
			ans.llTicket = m.HorseTicket;
			ans.nGem = m.Gem;
			ans.nCarrot = m.Carrot;
			Send(s, ans);
		}

		/// <summary>
		/// A store purchase. The request carries nothing: the server delivers only a purchase that
		/// a test recorded as paid in the member's PaidPurchases. None recorded → nResult 1 and
		/// nothing is granted. A paid spin pack answers with the spins (Gacha_Result_Sig) whose
		/// G is taken with Reward_Gacha_Req.
		/// </summary>
		void Cmd_HorseRace_PurchaseItem_Req(Session s, Cmd_HorseRace_PurchaseItem_Req req)
		{
			Member m = s.Member;
			var ans = new Cmd_HorseRace_PurchaseItem_Ans { strPurchaseItemId = "" };
			Masters.Item it = null;
			if (m.PaidPurchases.Count > 0)
			{
				it = Masters.FindItem(m.PaidPurchases[0]);
				m.PaidPurchases.RemoveAt(0);
			}
			if (it == null || it.PayType < 12) ans.nResult = 1;
			else
			{
				ans.strPurchaseItemId = it.Id;
				AddClubKExp(m, it);
				if (it.Category == 7) m.BoughtPackages.Add(it.Id);
				if (it.Category != 9)
				{
					GrantItem(m, it);
					ans.vecRewardInfo = ItemRewards(it);
				}
			}
			FillTotals(ans, m);
			Send(s, ans);
			if (it != null && ans.nResult == 0 && it.Category == 9) SendGachaSpins(s, it.RewardCount);
		}

		void FillTotals(Cmd_HorseRace_PurchaseItem_Ans ans, Member m)
		{
			ans.llMoney = m.Money;
			ans.llTicket = m.HorseTicket;
			ans.nGem = m.Gem;
			ans.nCarrot = m.Carrot;
			ans.nClubK = m.ClubK;
			ans.nClubKExp = m.ClubKExp;
		}

		void AddClubKExp(Member m, Masters.Item it)
		{
			m.ClubKExp += (long)Math.Round(it.Price * 1000);
			m.ClubK = Math.Max(m.ClubK, Masters.ClubKLevelOf(m.ClubKExp));
		}

		/// <summary>A paid store item for another member: delivered to the receiver (PurchaseItem_Ans with bIsGift); nothing without a paid record.</summary>
		void Cmd_HorseRace_PurchaseItemForPresent_Req(Session s, Cmd_HorseRace_PurchaseItemForPresent_Req req)
		{
			Member m = s.Member;
			Member to;
			_members.TryGetValue(req.llRecvMemberNo, out to);
			Masters.Item it = m.PaidPurchases.Count > 0 ? Masters.FindItem(m.PaidPurchases[0]) : null;
			if (to == null || it == null || it.PayType < 12 || it.Category == 9)
			{
				Log("present purchase refused: " + (to == null ? "no receiver" : "no paid purchase"));
				return;
			}
			m.PaidPurchases.RemoveAt(0);
			AddClubKExp(m, it);
			GrantItem(to, it);
			Session target = SessionOfMember(to);
			if (target != null)
			{
				var gift = new Cmd_HorseRace_PurchaseItem_Ans { nResult = 0, strPurchaseItemId = it.Id, bIsGift = true, vecRewardInfo = ItemRewards(it) };
				FillTotals(gift, to);
				Send(target, gift);
			}
		}

		void Cmd_HorseRace_DeliveryItem_Req(Session s, Cmd_HorseRace_DeliveryItem_Req req)
		{
			// no delivery is pending on this server for any sequence number
			Send(s, new Cmd_HorseRace_DeliveryItem_Ans { nErrorCode = 1, strErrorMessage = "" });
		}

		/// <summary>
		/// The package offer: popup id 2, 3 or 4 names the package of display order 1, 2 or 3 that the member has not
		/// bought yet (the first such); 0 once all are bought (the client hides the package button), and 0 while the member's
		/// main tutorial is not done, as the lobby shows no offer then.
		/// </summary>
		void Cmd_HorseRace_PackagePopup_Req(Session s, Cmd_HorseRace_PackagePopup_Req req)
		{
			var ans = new Cmd_HorseRace_PackagePopup_Ans();
			Masters.Item offer = null;
			foreach (Masters.Item it in Masters.Items)
				if (it.Category == 7 && !s.Member.BoughtPackages.Contains(it.Id) && (offer == null || it.Order < offer.Order)) offer = it;
			ans.vecPopupInfo.Add(new HorseRace_PackagePopupInfo { nPopupId = offer == null || !s.Member.MainTutorialDone() ? 0 : offer.Order + 1 });
			Send(s, ans);
			PushLoginEvents(s);
		}

		//------------------------------------------------------------------
		// recharges

		/// <summary>Out of tickets: a free refill a few times a day. 1 = still has tickets, 2 = today's refills used.</summary>
		void Cmd_HorseRace_AllinRecharge_Req(Session s, Cmd_HorseRace_AllinRecharge_Req req)
		{
			Member m = s.Member;
			if (m.AllinDay != Today())
			{
				m.AllinDay = Today();
				m.AllinCountToday = 0;
			}
			var ans = new Cmd_HorseRace_AllinRecharge_Ans { nTodayMaxRechargeCount = Masters.AllinRechargeMax };
			if (m.HorseTicket > 0) ans.nErrorCode = 1;
			else if (m.AllinCountToday >= Masters.AllinRechargeMax) ans.nErrorCode = 2;
			else
			{
				m.AllinCountToday++;
				m.HorseTicket += Masters.AllinRechargeTickets;
				ans.nRechargeTicketCount = Masters.AllinRechargeTickets;
			}
			ans.llHorseTicket = m.HorseTicket;
			ans.nTodayRechargeCount = m.AllinCountToday;
			Send(s, ans);
		}

		/// <summary>Tickets build up while the member has fewer than the cap: 10 every 30 minutes.</summary>
		int AutoRechargeDue(Member m, out int remain)
		{
			long now = Now();
			if (m.AutoRechargeTime == 0 || m.HorseTicket >= Masters.AutoRechargeMaxTickets) m.AutoRechargeTime = now;
			long periods = (now - m.AutoRechargeTime) / Masters.AutoRechargeSeconds;
			remain = (int)(Masters.AutoRechargeSeconds - (now - m.AutoRechargeTime) % Masters.AutoRechargeSeconds);
			long room = Math.Max(0, Masters.AutoRechargeMaxTickets - m.HorseTicket);
			return (int)Math.Min(room, periods * Masters.AutoRechargeTickets);
		}

		void Cmd_HorseRace_AutoRechargeInfo_Req(Session s, Cmd_HorseRace_AutoRechargeInfo_Req req)
		{
			int remain;
			int due = AutoRechargeDue(s.Member, out remain);
			Send(s, new Cmd_HorseRace_AutoRechargeInfo_Ans
			{
				nErrorCode = 0, nAutoRechargeRemainTime = remain, nAutoRechargeMaxTime = Masters.AutoRechargeSeconds,
				nAutoRechargeTicketCount = due, nMaxAutoRechargeTicketCount = Masters.AutoRechargeMaxTickets,
			});
		}

		/// <summary>Takes the tickets built up; 1 = none yet, 2 = at the cap already.</summary>
		void Cmd_HorseRace_AutoRecharge_Req(Session s, Cmd_HorseRace_AutoRecharge_Req req)
		{
			Member m = s.Member;
			int remain;
			int due = AutoRechargeDue(m, out remain);
			var ans = new Cmd_HorseRace_AutoRecharge_Ans { nAutoRechargeMaxTime = Masters.AutoRechargeSeconds, nMaxAutoRechargeTicketCount = Masters.AutoRechargeMaxTickets };
			if (m.HorseTicket >= Masters.AutoRechargeMaxTickets) ans.nErrorCode = 2;
			else if (due <= 0) ans.nErrorCode = 1;
			else
			{
				m.HorseTicket += due;
				m.AutoRechargeTime = Now() - (Masters.AutoRechargeSeconds - remain);
				ans.nGainedHorseTicket = due;
			}
			ans.llHorseTicket = m.HorseTicket;
			ans.nAutoRechargeRemainTime = remain;
			Send(s, ans);
		}

		/// <summary>Free G when nearly broke (under 10,000 G), three times a day; 1 = not broke, 2 = used up.</summary>
		void Cmd_HorseRace_FreeCharge_Req(Session s, Cmd_HorseRace_FreeCharge_Req req)
		{
			Member m = s.Member;
			const int perDay = 3;
			const long amount = 50000;
			if (m.FreeChargeDay != Today())
			{
				m.FreeChargeDay = Today();
				m.FreeChargeCountToday = 0;
			}
			var ans = new Cmd_HorseRace_FreeCharge_Ans { strErrorMessage = "" };
			if (m.Money >= 10000) ans.nErrorCode = 1;
			else if (m.FreeChargeCountToday >= perDay) ans.nErrorCode = 2;
			else
			{
				m.FreeChargeCountToday++;
				m.Money += amount;
				ans.llAddMoney = amount;
			}
			ans.llTotalMoney = m.Money;
			ans.nRemainFreeChargeCount = perDay - m.FreeChargeCountToday;
			Send(s, ans);
		}

		// the over-money classes are built into the Game assembly only once the engine stand-in is there
		void Cmd_HorseRace_OverMoney_Info_Req(Session s, IMessage req)
		{
			// G never goes over its cap here (winnings are capped), so nothing is held back
			SendMade(s, "Cmd_HorseRace_OverMoney_Info_Ans", "bHaveOverMoney", false, "nRecvCount", 0, "nMaxRecvCount", 0, "llOverMoney", 0L, "llRemainMoney", 0L, "llOverMoneyTime", 0L);
		}

		void Cmd_HorseRace_Recv_OverMoney_Req(Session s, IMessage req)
		{
			SendMade(s, "Cmd_HorseRace_Recv_OverMoney_Ans", "nErrorCode", 1, "strErrorMessage", "", "nRecvCount", 0, "nMaxRecvCount", 0,
				"llOverMoney", 0L, "llRecvMoney", 0L, "llRemainMoney", 0L, "llOverMoneyTime", 0L);
		}

		//------------------------------------------------------------------
		// lucky draw

		void Cmd_HorseRace_Start_LuckyDraw_Req(Session s, Cmd_HorseRace_Start_LuckyDraw_Req req)
		{
			Member m = s.Member;
			var ans = new Cmd_HorseRace_Start_LuckyDraw_Ans { nErrorCode = 0, nCarrot = m.Carrot, nFreeLuckyTicket = m.FreeLuckyTicket };
			ans.vecItemTypeList.AddRange(m.LuckyWonTypes);
			ans.vecItemValueList.AddRange(m.LuckyWonValues);
			Send(s, ans);
		}

		/// <summary>Ticket type 0/1 pays carrots, 2 a free ticket. 1 = not enough, 2 = the last draw is not taken yet, 3 = no such type.</summary>
		void Cmd_HorseRace_LuckyDraw_Draw_Req(Session s, Cmd_HorseRace_LuckyDraw_Draw_Req req)
		{
			Member m = s.Member;
			var ans = new Cmd_HorseRace_LuckyDraw_Draw_Ans();
			if (req.nTicketType < 0 || req.nTicketType > 2) ans.nErrorCode = 3;
			else if (m.LuckyPending) ans.nErrorCode = 2;
			else if (req.nTicketType == 2 ? m.FreeLuckyTicket <= 0 : m.Carrot < Masters.LuckyDrawCarrot[req.nTicketType]) ans.nErrorCode = 1;
			else
			{
				if (req.nTicketType == 2) m.FreeLuckyTicket--;
				else m.Carrot -= Masters.LuckyDrawCarrot[req.nTicketType];
				int[] weights = req.nTicketType == 1 ? Masters.LuckyWeightBig : Masters.LuckyWeightSmall;
				int total = 0;
				foreach (int w in weights) total += w;
				int pick = _rng.Next(total), item = 0;
				while (pick >= weights[item]) pick -= weights[item++];
				m.LuckyItemType = item;
				m.LuckyItemValue = Masters.LuckyValues[item];
				m.LuckyPending = true;
				ans.nItemType = item;
				ans.nItemValue = m.LuckyItemValue;
			}
			Send(s, ans);
		}

		/// <summary>Gives the drawn item; 1 = nothing drawn.</summary>
		void Cmd_HorseRace_LuckyDraw_Reward_Req(Session s, Cmd_HorseRace_LuckyDraw_Reward_Req req)
		{
			Member m = s.Member;
			var ans = new Cmd_HorseRace_LuckyDraw_Reward_Ans();
			if (!m.LuckyPending) ans.nErrorCode = 1;
			else
			{
				m.LuckyPending = false;
				Grant(m, Masters.LuckyRewardType[m.LuckyItemType], m.LuckyItemValue);
				m.LuckyWonTypes.Insert(0, m.LuckyItemType);
				m.LuckyWonValues.Insert(0, m.LuckyItemValue);
				if (m.LuckyWonTypes.Count > 50)
				{
					m.LuckyWonTypes.RemoveAt(50);
					m.LuckyWonValues.RemoveAt(50);
				}
				ans.nItemType = m.LuckyItemType;
				ans.nItemValue = m.LuckyItemValue;
			}
			ans.nCarrot = m.Carrot;
			ans.nFreeTicket = m.FreeLuckyTicket;
			ans.llMoney = m.Money;
			ans.nGem = m.Gem;
			Send(s, ans);
		}

		void Cmd_HorseRace_End_LuckyDraw_Req(Session s, Cmd_HorseRace_End_LuckyDraw_Req req)
		{
			Send(s, new Cmd_HorseRace_End_LuckyDraw_Ans { nErrorCode = 0 });
		}

		//------------------------------------------------------------------
		// roulette (numbers 0..36 and 37 for 00, as RouletteGame.BET_TYPE counts them; a bet's chips are worth units × 1000 G or × 2 carrots)

		void Cmd_HorseRace_Start_Roulette_Req(Session s, Cmd_HorseRace_Start_Roulette_Req req)
		{
			Member m = s.Member;
			var ans = new Cmd_HorseRace_Start_Roulette_Ans { nErrorCode = 0, nLastChipType = m.RouletteLastChip, nCarrot = m.Carrot, llMoney = m.Money, vecSettingInfo = Masters.RouletteSettings() };
			ans.vecLast10Record.AddRange(m.RouletteRecords);
			Send(s, ans);
		}

		/// <summary>The numbers (0..37) a bet's cell list covers; an outside bet's list also names its own box (201 and up), which is no number.</summary>
		static List<int> BetNumbers(HorseRace_RouletteBetInfo b)
		{
			return b.vecNumList.FindAll(n => n >= 0 && n <= 37);
		}

		/// <summary>One entry per chip. 1 = a bet is malformed, 2 = more chips than the bet limit, 3 = not enough G or carrots, 4 = the last spin's win is not taken yet.</summary>
		void Cmd_HorseRace_Spin_Roulette_Req(Session s, Cmd_HorseRace_Spin_Roulette_Req req)
		{
			Member m = s.Member;
			var ans = new Cmd_HorseRace_Spin_Roulette_Ans();
			long units = 0, costMoney = 0, costCarrot = 0;
			bool bad = req.vecBetInfo.Count == 0;
			foreach (HorseRace_RouletteBetInfo b in req.vecBetInfo)
			{
				if (b.nBetChipType < 1 || b.nBetChipType >= Masters.RouletteChipUnits.Length || Masters.RoulettePrizePerUnit(BetNumbers(b).Count) == 0) { bad = true; break; }
				int u = Masters.RouletteChipUnits[b.nBetChipType];
				units += u;
				if (b.nBetAssetType == 2) costMoney += u * Masters.RouletteUnitMoney;
				else if (b.nBetAssetType == 4) costCarrot += u * Masters.RouletteUnitCarrot;
				else bad = true;
			}
			if (bad) ans.nErrorCode = 1;
			else if (req.vecBetInfo.Count > Masters.RouletteBetLimit) ans.nErrorCode = 2;
			else if (m.Money < costMoney || m.Carrot < costCarrot) ans.nErrorCode = 3;
			else if (m.RoulettePendingMoney > 0) ans.nErrorCode = 4;
			else
			{
				m.Money -= costMoney;
				m.Carrot -= (int)costCarrot;
				m.RouletteLastChip = req.nLastChipType;
				int win = _rng.Next(38);
				long money = 0;
				foreach (HorseRace_RouletteBetInfo b in req.vecBetInfo)
				{
					List<int> numbers = BetNumbers(b);
					if (numbers.Contains(win)) money += Masters.RouletteChipUnits[b.nBetChipType] * Masters.RoulettePrizePerUnit(numbers.Count);
				}
				m.RoulettePendingMoney = money;
				m.RouletteRecords.Add(win);
				if (m.RouletteRecords.Count > 10) m.RouletteRecords.RemoveAt(0);
				ans.nWinNumber = win;
				ans.llWinMoney = money;
			}
			Send(s, ans);
		}

		/// <summary>Pays the last spin's win; 2 = paid up to the G cap.</summary>
		void Cmd_HorseRace_Reward_Roulette_Req(Session s, Cmd_HorseRace_Reward_Roulette_Req req)
		{
			Member m = s.Member;
			var ans = new Cmd_HorseRace_Reward_Roulette_Ans();
			if (m.Money + m.RoulettePendingMoney > Masters.MoneyMax)
			{
				m.Money = Masters.MoneyMax;
				ans.nErrorCode = 2;
			}
			else m.Money += m.RoulettePendingMoney;
			m.RoulettePendingMoney = 0;
			ans.vecLast10Record.AddRange(m.RouletteRecords);
			ans.nCarrot = m.Carrot;
			ans.llMoney = m.Money;
			Send(s, ans);
		}

		void Cmd_HorseRace_End_Roulette_Req(Session s, Cmd_HorseRace_End_Roulette_Req req)
		{
			Send(s, new Cmd_HorseRace_End_Roulette_Ans { nErrorCode = 0 });
		}

		//------------------------------------------------------------------
		// gacha (slot spins come only with a paid spin pack)

		void SendGachaSpins(Session s, int spins)
		{
			var sig = new Cmd_HorseRace_Gacha_Result_Sig { nErrorCode = 0 };
			long total = 0;
			for (int i = 0; i < spins; i++)
			{
				var si = new HorseRace_Gacha_SymbolInfo();
				if (_rng.Next(4) == 0)
				{
					int sym = _rng.Next(1, 7);
					si.n1stPos = si.n2ndPos = si.n3rdPos = sym;
				}
				else
				{
					si.n1stPos = _rng.Next(1, 7);
					si.n2ndPos = _rng.Next(1, 7);
					si.n3rdPos = _rng.Next(1, 7);
				}
				total += Masters.GachaRewardMoney[GachaReward(si)];
				sig.vecSpinResult.Add(si);
			}
			s.Member.GachaPendingMoney += total;
			s.Member.GachaPending = true;
			Send(s, sig);
		}

		/// <summary>GachaMaster.REWARD of a spin: three of a kind 1..6 by symbol (flag 5, carrot 6, hoof 7), two sevens 4, else 8.</summary>
		static int GachaReward(HorseRace_Gacha_SymbolInfo si)
		{
			if (si.n1stPos == si.n2ndPos && si.n2ndPos == si.n3rdPos)
			{
				switch (si.n1stPos)
				{
					case 1: return 1;
					case 2: return 2;
					case 3: return 3;
					case 4: return 5;
					case 5: return 6;
					case 6: return 7;
				}
			}
			int sevens = (si.n1stPos == 1 ? 1 : 0) + (si.n2ndPos == 1 ? 1 : 0) + (si.n3rdPos == 1 ? 1 : 0);
			return sevens == 2 ? 4 : 8;
		}

		/// <summary>Pays the spins' G; 3 = nothing to take; 2 = paid up to the G cap.</summary>
		void Cmd_HorseRace_Reward_Gacha_Req(Session s, Cmd_HorseRace_Reward_Gacha_Req req)
		{
			Member m = s.Member;
			var ans = new Cmd_HorseRace_Reward_Gacha_Ans();
			if (!m.GachaPending) ans.nErrorCode = 3;
			else
			{
				if (m.Money + m.GachaPendingMoney > Masters.MoneyMax)
				{
					m.Money = Masters.MoneyMax;
					ans.nErrorCode = 2;
				}
				else m.Money += m.GachaPendingMoney;
				m.GachaPendingMoney = 0;
				m.GachaPending = false;
			}
			ans.llMoney = m.Money;
			Send(s, ans);
		}

		/// <summary>A test spin is a paid good: refused.</summary>
		void Cmd_HorseRace_Gacha_Result_Test_Req(Session s, Cmd_HorseRace_Gacha_Result_Test_Req req)
		{
			Send(s, new Cmd_HorseRace_Gacha_Result_Sig { nErrorCode = 1 });
		}

		//------------------------------------------------------------------
		// the rest

		void Cmd_HorseRace_Start_DerbyDozer_Req(Session s, Cmd_HorseRace_Start_DerbyDozer_Req req)
		{
			// the derby dozer has no state on this server: it can always start and end
			Send(s, new Cmd_HorseRace_Start_DerbyDozer_Ans { nErrorCode = 0, strErrorMessage = "" });
		}

		void Cmd_HorseRace_End_DerbyDozer_Req(Session s, Cmd_HorseRace_End_DerbyDozer_Req req)
		{
			Send(s, new Cmd_HorseRace_End_DerbyDozer_Ans { nErrorCode = 0, strErrorMessage = "" });
		}

		void Cmd_HorseRace_SettingInfo_Req(Session s, Cmd_HorseRace_SettingInfo_Req req)
		{
			Send(s, Masters.GachaMaster());
		}

		void Cmd_HorseRace_RaceSyncInfo_Req(Session s, Cmd_HorseRace_RaceSyncInfo_Req req)
		{
			Send(s, new Cmd_HorseRace_RaceSyncInfo_Ans { nErrorCode = 0, RaceSyncInfo = SyncNow() });
		}

		void Cmd_HorseRace_Update_UserProfilePhotoUrl_Req(Session s, Cmd_HorseRace_Update_UserProfilePhotoUrl_Req req)
		{
			s.Member.ProfilePhoto = req.strProfilePhotoUrl ?? "";
			s.Member.ProfileThumbnail = req.strProfileThumbnailUrl ?? "";
			Send(s, new Cmd_HorseRace_Update_UserProfilePhotoUrl_Ans { nErrorCode = 0, strErrorMessage = "" });
		}

		void Cmd_HorseRace_Block_Memo_Req(Session s, Cmd_HorseRace_Block_Memo_Req req)
		{
			if (!s.Member.BlockedMemoUsers.Contains(req.llBlockUserNo)) s.Member.BlockedMemoUsers.Add(req.llBlockUserNo);
		}

		void Cmd_HorseRace_UnBlock_Memo_Req(Session s, Cmd_HorseRace_UnBlock_Memo_Req req)
		{
			s.Member.BlockedMemoUsers.Remove(req.llUnBlockUserNo);
		}

		void Cmd_HorseRace_Complaint_Req(Session s, Cmd_HorseRace_Complaint_Req req)
		{
			Log("complaint about " + req.strOpNickName + ": " + req.strDescription);
			Send(s, new Cmd_HorseRace_Complaint_Ans { nReportPos = req.nReportPos, bResult = true, llSeqId = Now(), llOpMemberNo = req.llOpMemberNo, strOpNickName = req.strOpNickName });
		}

		/// <summary>Asks another member for a private chat; 1 = not online.</summary>
		void Cmd_HorseRace_PrivateChat_Req(Session s, Cmd_HorseRace_PrivateChat_Req req)
		{
			Member to = MemberByUserNo(req.llTargetUserNo);
			Session target = to != null ? SessionOfMember(to) : null;
			Send(s, new Cmd_HorseRace_PrivateChat_Ans { llTargetUserNo = req.llTargetUserNo, nErrorCode = target == null ? 1 : 0, strErrorMessage = "" });
			if (target != null) Send(target, new Cmd_HorseRace_PrivateChat_Confirm_Sig { llReqUserNo = s.Member.UserNo, strReqUserNick = s.Member.NickName });
		}

		void Cmd_HorseRace_PrivateChat_Confirm_Result_Req(Session s, Cmd_HorseRace_PrivateChat_Confirm_Result_Req req)
		{
			Member from = MemberByUserNo(req.llReqUserNo);
			Session requester = from != null ? SessionOfMember(from) : null;
			int code = requester == null ? 1 : 0;
			Send(s, new Cmd_HorseRace_PrivateChat_Confirm_Result_Ans { llReqUserNo = req.llReqUserNo, strReqUserNick = req.strReqUserNick, nResult = req.nResult, nErrorCode = code, strErrorMessage = "" });
			if (requester != null)
				Send(requester, new Cmd_HorseRace_PrivateChat_Confirm_Result_Sig { llAnsUserNo = s.Member.UserNo, strAnsUserNick = s.Member.NickName, nResult = req.nResult, nErrorCode = 0, strErrorMessage = "" });
		}

		void Cmd_HorseRace_PrivateChat_Leave_Req(Session s, Cmd_HorseRace_PrivateChat_Leave_Req req)
		{
			Send(s, new Cmd_HorseRace_PrivateChat_Leave_Ans { nErrorCode = 0, strErrorMessage = "" });
			Member to = MemberByUserNo(req.llRecvUserNo);
			Session target = to != null ? SessionOfMember(to) : null;
			if (target != null) Send(target, new Cmd_HorseRace_PrivateChat_Leave_Sig { llLeaveUserNo = s.Member.UserNo, strLeaveUserNick = s.Member.NickName });
		}

		/// <summary>Operator requests: members here are not operators (user class 0), so they are refused with 1.</summary>
		void Cmd_HorseRace_Admin_ChatPunish_UserInfo_Req(Session s, Cmd_HorseRace_Admin_ChatPunish_UserInfo_Req req)
		{
			Member o = MemberByNick(req.strNickName);
			Send(s, new Cmd_HorseRace_Admin_ChatPunish_UserInfo_Ans
			{
				nErrorCode = s.Member.UserClass == 0 ? 1 : 0, strErrorMessage = "", strNickName = req.strNickName,
				llPunishUserNo = o != null ? o.UserNo : 0, nUserPunishState = 0,
			});
		}

		void Cmd_HorseRace_Admin_Punish_Req(Session s, Cmd_HorseRace_Admin_Punish_Req req)
		{
			SendMade(s, "Cmd_HorseRace_Admin_Punish_Ans", "nErrorCode", s.Member.UserClass == 0 ? 1 : 0, "strErrorMessage", "");
		}
	}
}
