// Part of the game-server stand-in: the server's own tables (masters and settings it sends).
using System;
using XDR;
using System.Collections.Generic;

namespace GameServer
{
	/// <summary>
	/// The data a game server owns and sends: level, mission, collection, banner, level-reward and
	/// gacha masters, shop items, farm, lucky-draw and roulette settings, worlds and chat channels.
	/// Values the client also carries as defaults (FarmGlobalData) are kept the same.
	/// </summary>
	static class Masters
	{
		public const int Version = 1;

		// reward / asset types (ENUM_REWARD_TYPE in src/Define_RaceClient.cs)
		public const int RewardTicket = 1, RewardMoney = 2, RewardGem = 3, RewardCarrot = 4;
		public const int RewardNormalSeed = 5, RewardOrganicSeed = 6, RewardRareSeed = 7, RewardLegendSeed = 8;
		public const int RewardAnnouncement = 10, RewardLuckyTicket = 11;

		/// <summary>G paid for one winning horse ticket at odds 1.0 (BettingPopup shows tickets × odds × 1000).</summary>
		public const long MoneyPerTicket = 1000;

		//------------------------------------------------------------------
		// levels: entry L-1 holds the total exp at which level L ends

		public static readonly long[] LevelExp = BuildLevelExp(50);

		static long[] BuildLevelExp(int count)
		{
			long[] a = new long[count];
			long total = 0;
			for (int i = 0; i < count; i++)
			{
				total += 20 + 15L * i * (i + 1) / 2;
				a[i] = total;
			}
			return a;
		}

		/// <summary>The level a total exp falls in, and the exp clamped to the top level's value.</summary>
		public static int LevelOf(ref long exp)
		{
			if (exp >= LevelExp[LevelExp.Length - 1])
			{
				exp = LevelExp[LevelExp.Length - 1];
				return LevelExp.Length;
			}
			for (int i = 0; i < LevelExp.Length; i++)
				if (exp < LevelExp[i]) return i + 1;
			return LevelExp.Length;
		}

		public static Cmd_HorseRace_Master_Level_Sig LevelMaster()
		{
			var sig = new Cmd_HorseRace_Master_Level_Sig { nVersion = Version };
			for (int i = 0; i < LevelExp.Length; i++)
				sig.vecLevelInfo.Add(new HorseRace_Master_LevelInfo { nLevel = i + 1, llUserExp = LevelExp[i], bIsFinalLevel = i == LevelExp.Length - 1 });
			return sig;
		}

		//------------------------------------------------------------------
		// missions: clear types the server counts

		public const int ClearBets = 1, ClearTickets = 2, ClearWins = 3, ClearLevel = 4, ClearLogin = 5, ClearEarnMoney = 6;
		/// <summary>A client action (ENUM_SEND_ACTION_TYPE, reported with ClientActionNoti_Req) counts as clear type ClearAction + its number.</summary>
		public const int ClearAction = 100;

		public class Mission
		{
			public int No, Type, Group, Stage, ClearType, ClearPoint, RewardType, RewardCount;
		}

		/// <summary>Daily missions (type 1) start over each day; world missions (type 2) go through the stages of their group.</summary>
		public static readonly Mission[] Missions =
		{
			new Mission { No = 1001, Type = 1, Group = 100, Stage = 1, ClearType = ClearLogin,   ClearPoint = 1,    RewardType = RewardMoney,  RewardCount = 5000 },
			new Mission { No = 1002, Type = 1, Group = 100, Stage = 1, ClearType = ClearBets,    ClearPoint = 3,    RewardType = RewardTicket, RewardCount = 10 },
			new Mission { No = 1003, Type = 1, Group = 100, Stage = 1, ClearType = ClearWins,    ClearPoint = 1,    RewardType = RewardCarrot, RewardCount = 5 },
			new Mission { No = 10011, Type = 2, Group = 1001, Stage = 1, ClearType = ClearWins,  ClearPoint = 1,    RewardType = RewardGem,    RewardCount = 2 },
			new Mission { No = 10012, Type = 2, Group = 1001, Stage = 2, ClearType = ClearWins,  ClearPoint = 10,   RewardType = RewardGem,    RewardCount = 5 },
			new Mission { No = 10013, Type = 2, Group = 1001, Stage = 3, ClearType = ClearWins,  ClearPoint = 50,   RewardType = RewardGem,    RewardCount = 10 },
			new Mission { No = 10021, Type = 2, Group = 1002, Stage = 1, ClearType = ClearLevel, ClearPoint = 3,    RewardType = RewardMoney,  RewardCount = 10000 },
			new Mission { No = 10022, Type = 2, Group = 1002, Stage = 2, ClearType = ClearLevel, ClearPoint = 5,    RewardType = RewardMoney,  RewardCount = 30000 },
			new Mission { No = 10023, Type = 2, Group = 1002, Stage = 3, ClearType = ClearLevel, ClearPoint = 10,   RewardType = RewardMoney,  RewardCount = 100000 },
			new Mission { No = 10031, Type = 2, Group = 1003, Stage = 1, ClearType = ClearTickets, ClearPoint = 100,  RewardType = RewardTicket, RewardCount = 20 },
			new Mission { No = 10032, Type = 2, Group = 1003, Stage = 2, ClearType = ClearTickets, ClearPoint = 500,  RewardType = RewardTicket, RewardCount = 50 },
			new Mission { No = 10033, Type = 2, Group = 1003, Stage = 3, ClearType = ClearTickets, ClearPoint = 2000, RewardType = RewardTicket, RewardCount = 100 },
		};

		public static Mission FindMission(int no)
		{
			foreach (Mission m in Missions)
				if (m.No == no) return m;
			return null;
		}

		public static Cmd_HorseRace_Master_Mission_Sig MissionMaster()
		{
			var sig = new Cmd_HorseRace_Master_Mission_Sig { nVersion = Version };
			foreach (Mission m in Missions)
			{
				var info = new HorseRace_MissionMastInfo
				{
					nMissionNo = m.No,
					nMissionType = m.Type,
					nMissionGroupId = m.Group,
					nMissionRepeatCount = 1,
					bIsAccumMission = m.Type == 2,
					nMissionStage = m.Stage,
					nMissionClearType = m.ClearType,
					nMissionClearPoint = m.ClearPoint,
					nMissionRealClearPoint = m.ClearPoint,
				};
				info.clMissionBenefitInfo = new HorseRace_MissionRewardInfo { nRewardType = m.RewardType, nCount = m.RewardCount };
				if (m.Type == 1) sig.vecDailyMissionInfo.Add(info);
				else sig.vecWorldMissionInfo.Add(info);
			}
			return sig;
		}

		/// <summary>
		/// Rookie missions: 5 stages of 5, numbered 1000000SO (stage S, order O; the lobby indexes slots 0..24), with the
		/// meanings the client gives them (RookieZonePopup.OnClickGoTo, RookieMissionManager's indicators and action
		/// reports). One clears by a count of the server's (Clear*), by the client action it names (ClearAction + n) or
		/// by the member making the request it names.
		/// </summary>
		public class RookieMission
		{
			public int No, ClearType, ClearPoint;
			public string Request;
		}

		public static readonly RookieMission[] RookieMissions =
		{
			new RookieMission { No = 100000011, ClearType = ClearAction + 4, ClearPoint = 1 },   // the events page (move-scene report)
			new RookieMission { No = 100000012, ClearType = ClearAction + 1, ClearPoint = 1 },   // the notices (notice check)
			new RookieMission { No = 100000013, ClearType = ClearAction + 2, ClearPoint = 1, Request = "Cmd_HorseRace_UserRankingList_Req" },   // the ranking (checked, or its list asked for)
			new RookieMission { No = 100000014, ClearType = ClearAction + 3, ClearPoint = 1 },   // the shop
			new RookieMission { No = 100000015, ClearPoint = 1, Request = "Cmd_HorseRace_AutoRecharge_Req" },   // the time bonus
			new RookieMission { No = 100000021, ClearType = ClearBets, ClearPoint = 1 },
			new RookieMission { No = 100000022, ClearType = ClearBets, ClearPoint = 2 },
			new RookieMission { No = 100000023, ClearType = ClearAction + 8, ClearPoint = 1 },   // a quick bet
			new RookieMission { No = 100000024, ClearPoint = 1, Request = "Cmd_HorseRace_EditReserveBetting_Req" },   // a booked bet
			new RookieMission { No = 100000025, ClearType = ClearWins, ClearPoint = 1 },
			new RookieMission { No = 100000031, ClearPoint = 1, Request = "Cmd_HorseRace_LuckyDraw_Draw_Req" },
			new RookieMission { No = 100000032, ClearPoint = 1, Request = "Cmd_HorseRace_Plant_Seed_Req" },
			new RookieMission { No = 100000033, ClearPoint = 1, Request = "Cmd_HorseRace_ChooseHorseLane_Req" },   // a card challenge
			new RookieMission { No = 100000034, ClearPoint = 1, Request = "Cmd_HorseRace_EditReserveBetting_Req" },   // booked from the collection
			new RookieMission { No = 100000035, ClearPoint = 2, Request = "Cmd_HorseRace_LuckyDraw_Draw_Req" },
			new RookieMission { No = 100000041, ClearPoint = 1, Request = "Cmd_HorseRace_Add_Friend_Req" },
			new RookieMission { No = 100000042, ClearPoint = 1, Request = "Cmd_HorseRace_Write_Memo_Req" },
			new RookieMission { No = 100000043, ClearPoint = 1, Request = "Cmd_HorseRace_Set_Like_Req" },
			new RookieMission { No = 100000044, ClearPoint = 1, Request = "Cmd_HorseRace_Send_Carrot_Req" },
			new RookieMission { No = 100000045, ClearPoint = 1, Request = "Cmd_HorseRace_Recv_Carrot_Req" },
			new RookieMission { No = 100000051, ClearType = ClearBets, ClearPoint = 5 },
			new RookieMission { No = 100000052, ClearPoint = 3, Request = "Cmd_HorseRace_Plant_Seed_Req" },
			new RookieMission { No = 100000053, ClearType = ClearTickets, ClearPoint = 100 },
			new RookieMission { No = 100000054, ClearType = ClearWins, ClearPoint = 3 },
			new RookieMission { No = 100000055, ClearType = ClearEarnMoney, ClearPoint = 100000 },   // G won at the races in all
		};

		public static RookieMission FindRookie(int no)
		{
			foreach (RookieMission r in RookieMissions) if (r.No == no) return r;
			return null;
		}

		//------------------------------------------------------------------
		// horses: the roster races are drawn from, also the collection cards

		public class Horse
		{
			public int No;
			public string Name;
			public int Style;       // RUNNING_STYLE 0..4
			public float MaxSpeed;  // m/s
			public float Stamina;   // 0..100
			public float Accel;
			public int Color;
			public sbyte Sex;
			public int Age;
			public int Chapter, IndexInChapter;
			public bool Ultimate;
		}

		static readonly string[] s_names =
		{
			"Amber Wind", "Blue Comet", "Copper Star", "Dusty Road", "Early Bird", "Royal Crown",
			"Field Runner", "Gold Rush", "Hill Climber", "Iron Hoof", "Jade River", "King Arrow",
			"Lucky Clover", "Misty Dawn", "North Light", "Ocean Spray", "Pine Shadow", "Queen Bee",
			"Red Thunder", "Silver Moon", "Tiny Storm", "Urban Legend", "Velvet Sky", "White Flame",
			"Young Spirit", "Zephyr", "Bright Eye", "Calm Sea", "Dark Horse", "Eagle Wing",
		};

		public static readonly Horse[] Roster = BuildRoster();

		static Horse[] BuildRoster()
		{
			var rng = new Random(7);
			// 6 chapters of 5 cards (the 6th is the coming-soon chapter): basic cards index 0..3, the ultimate card 4
			var list = new Horse[30];
			for (int i = 0; i < list.Length; i++)
			{
				int chapter = i / 5 + 1;
				int index = i % 5;
				list[i] = new Horse
				{
					No = 101 + i,
					Name = s_names[i],
					Style = rng.Next(0, 5),
					MaxSpeed = 17.0f + (float)rng.NextDouble() * 0.3f + (index == 4 ? 0.05f : 0f),
					Stamina = 55 + (float)rng.NextDouble() * 40,
					Accel = 0.8f + (float)rng.NextDouble() * 0.6f,
					Color = rng.Next(1, 8),
					Sex = (sbyte)(rng.Next(2) == 0 ? 'M' : 'F'),
					Age = rng.Next(2, 7),
					Chapter = chapter,
					IndexInChapter = index,
					Ultimate = index == 4,
				};
			}
			return list;
		}

		public static Horse FindHorse(int no)
		{
			foreach (Horse h in Roster)
				if (h.No == no) return h;
			return null;
		}

		/// <summary>Carrot and gem prices to open, evolve and make ultimate a card.</summary>
		public static void CardPrices(Horse h, out int openCarrot, out int openGem, out int evoCarrot, out int evoGem, out int ultCarrot, out int ultGem)
		{
			openCarrot = 5 * h.Chapter;
			openGem = 2 * h.Chapter;
			evoCarrot = 10 * h.Chapter;
			evoGem = 4 * h.Chapter;
			ultCarrot = h.Ultimate ? 20 * h.Chapter : 0;
			ultGem = h.Ultimate ? 8 * h.Chapter : 0;
		}

		public static Cmd_HorseRace_Master_Collection_Sig CollectionMaster()
		{
			var sig = new Cmd_HorseRace_Master_Collection_Sig { nVersion = Version };
			foreach (Horse h in Roster)
			{
				int oc, og, ec, eg, uc, ug;
				CardPrices(h, out oc, out og, out ec, out eg, out uc, out ug);
				sig.vecCollectionItemList.Add(new HorseRace_CollectionItem
				{
					nHorseNo = h.No,
					strHorseName = h.Name,
					nChapterNo = h.Chapter,
					nIndexInChapter = h.IndexInChapter,
					bUltimate = h.Ultimate,
					nOpenCarrot = oc,
					nOpenGem = og,
					nEvolutionCarrot = ec,
					nEvolutionGem = eg,
					nUltimateCarrot = uc,
					nUltimateGem = ug,
				});
			}
			return sig;
		}

		/// <summary>Card states (Protocol.HorseCardState on the client).</summary>
		public const int CardNone = 0, CardOpened = 1, CardEvolution = 2, CardUltimate = 3;
		/// <summary>Gems a card's reward gives by its stars (1 opened, 2 evolved, 3 ultimate).</summary>
		public static readonly int[] CardRewardGem = { 0, 2, 5, 10 };

		//------------------------------------------------------------------
		// other masters

		/// <summary>The event scene's banners by type (ENUM_BANNER_TYPE, the event page they open: 2 attendance, 3 connection time, 4 invitation, 6 level-up) and image file.</summary>
		static readonly short[] BannerTypes = { 2, 3, 4, 6 };
		static readonly string[] BannerFiles = { "attendance.png", "timeonline.png", "invite.png", "levelup.png" };

		/// <summary>The file URL of the folder of the event images (banners, image popups): blank placeholders on this machine.</summary>
		public static readonly string ImageFolderUrl = new Uri(System.IO.Path.Combine(AppContext.BaseDirectory, "Banners")).AbsoluteUri + "/";

		/// <summary>
		/// The event scene's banners (placement 8) in each of the six languages the client knows (its language code, the
		/// text tables' columns). Their images are blank placeholders in the server's Banners folder on this machine,
		/// which the client reads by file URL.
		/// </summary>
		public static Cmd_HorseRace_Master_Banner_Sig BannerMaster()
		{
			var sig = new Cmd_HorseRace_Master_Banner_Sig { nVersion = Version, strDownloadURL = ImageFolderUrl };
			for (short lang = 0; lang < 6; lang++)
				for (int i = 0; i < BannerTypes.Length; i++)
					sig.mapBannerInfo.Add("event" + BannerTypes[i] + "_" + lang, new HorseRace_BannerInfo { strFileName = BannerFiles[i], strTargetURL = "", nVersion = 1, vecWhere = { 8 }, nType = BannerTypes[i], nLanguageCode = lang });
			return sig;
		}

		/// <summary>The level-up event's 8 rewards (the event page shows 8, in the order of its item pictures: carrot, ticket, gem, carrot, ticket, gem, gem, gem).</summary>
		public static readonly int[] LevelRewardLevels = { 3, 5, 10, 15, 20, 25, 30, 40 };
		public static readonly int[] LevelRewardTypes = { RewardCarrot, RewardTicket, RewardGem, RewardCarrot, RewardTicket, RewardGem, RewardGem, RewardGem };
		public static readonly int[] LevelRewardValues = { 10, 30, 5, 30, 50, 10, 20, 50 };

		public static Cmd_HorseRace_Master_LevelRewardEvent_Sig LevelRewardEventMaster()
		{
			var sig = new Cmd_HorseRace_Master_LevelRewardEvent_Sig { nVersion = Version };
			sig.vecRewardLevels.AddRange(LevelRewardLevels);
			sig.vecRewardTypes.AddRange(LevelRewardTypes);
			sig.vecRewardValues.AddRange(LevelRewardValues);
			return sig;
		}

		/// <summary>Gacha rewards in G per GachaMaster.REWARD (SEVEN 1 .. BOOM 8).</summary>
		public static readonly long[] GachaRewardMoney = { 0, 500000, 200000, 100000, 50000, 30000, 20000, 10000, 0 };

		public static Cmd_HorseRace_SettingInfo_Ans GachaMaster()
		{
			var ans = new Cmd_HorseRace_SettingInfo_Ans();
			ans.MasterVerifyInfo = new HorseRace_MasterVerifyInfo { strMastName = "market", nVersion = Version };
			var buttons = new HorseRace_SettingInfo { nValueType = 1 };
			// button index, spins, price in hundredths, bonus spins
			buttons.vecSettingValueInfo.Add(Value(1, 1, 99, 0));
			buttons.vecSettingValueInfo.Add(Value(2, 5, 499, 1));
			buttons.vecSettingValueInfo.Add(Value(3, 10, 999, 3));
			var rewards = new HorseRace_SettingInfo { nValueType = 2 };
			for (int i = 1; i <= 8; i++) rewards.vecSettingValueInfo.Add(Value(i, GachaRewardMoney[i]));
			var history = new HorseRace_SettingInfo { nValueType = 3 };
			history.vecSettingValueInfo.Add(Value(20));
			ans.vecSettingInfo.Add(buttons);
			ans.vecSettingInfo.Add(rewards);
			ans.vecSettingInfo.Add(history);
			return ans;
		}

		public static HorseRace_SettingValueInfo Value(long v1, long v2 = 0, long v3 = 0, long v4 = 0, long v5 = 0)
		{
			return new HorseRace_SettingValueInfo { llSettingValue1 = v1, llSettingValue2 = v2, llSettingValue3 = v3, llSettingValue4 = v4, llSettingValue5 = v5 };
		}

		/// <summary>The master each name of MasterVerifyList_Req stands for, as the message that carries it.</summary>
		public static XDR.IMessage MasterByName(string name)
		{
			switch (name)
			{
				case "market": return GachaMaster();
				case "collection": return CollectionMaster();
				case "banner": return BannerMaster();
				case "levelrewardevent": return LevelRewardEventMaster();
				case "mission": return MissionMaster();
				case "level": return LevelMaster();
			}
			return null;
		}

		//------------------------------------------------------------------
		// shop

		public class Item
		{
			public string Id, ProductCode;
			public int Category;        // ITEMCATEGORY: 1 GEM, 2 GCOIN, 3 TICKET, 4 CARROT, 5 CLUBK, 6 EVENT, 7 PACKAGE, 8 PUSH, 9 SPIN
			public int Order;
			public int PayType;         // PAYTYPE: 2 G, 3 gem, 4 carrot, 12 dollar
			public float Price;
			public int RewardType, RewardCount, Bonus;
			public int RewardType2, RewardCount2;
			public int RewardType3, RewardCount3;
		}

		/// <summary>Goods bought with gems or G (PurchaseInGameItem_Req) and, priced in dollars, through the store (billing). A carrot pack sold for gems has "GEM" in its id (GlobalData files it so).</summary>
		public static readonly Item[] Items =
		{
			new Item { Id = "gem_10",      ProductCode = "gem_10",      Category = 1, Order = 1, PayType = 12, Price = 0.99f, RewardType = RewardGem, RewardCount = 10 },
			new Item { Id = "gem_55",      ProductCode = "gem_55",      Category = 1, Order = 2, PayType = 12, Price = 4.99f, RewardType = RewardGem, RewardCount = 50, Bonus = 5 },
			new Item { Id = "gem_120",     ProductCode = "gem_120",     Category = 1, Order = 3, PayType = 12, Price = 9.99f, RewardType = RewardGem, RewardCount = 100, Bonus = 20 },
			new Item { Id = "gcoin_1",     ProductCode = "",            Category = 2, Order = 1, PayType = 3, Price = 5,  RewardType = RewardMoney, RewardCount = 50000 },
			new Item { Id = "gcoin_2",     ProductCode = "",            Category = 2, Order = 2, PayType = 3, Price = 20, RewardType = RewardMoney, RewardCount = 220000 },
			new Item { Id = "ticket_1",    ProductCode = "",            Category = 3, Order = 1, PayType = 3, Price = 3,  RewardType = RewardTicket, RewardCount = 30 },
			new Item { Id = "ticket_2",    ProductCode = "",            Category = 3, Order = 2, PayType = 2, Price = 100000, RewardType = RewardTicket, RewardCount = 100 },
			new Item { Id = "carrot_GEM_1", ProductCode = "",            Category = 4, Order = 1, PayType = 3, Price = 2,  RewardType = RewardCarrot, RewardCount = 10 },
			new Item { Id = "carrot_GEM_2", ProductCode = "",            Category = 4, Order = 2, PayType = 3, Price = 8,  RewardType = RewardCarrot, RewardCount = 45 },
			new Item { Id = "sale_1",      ProductCode = "sale_1",      Category = 8, Order = 1, PayType = 12, Price = 0.99f, RewardType = RewardTicket, RewardCount = 100 },
			new Item { Id = "sale_2",      ProductCode = "sale_2",      Category = 8, Order = 2, PayType = 12, Price = 1.99f, RewardType = RewardTicket, RewardCount = 220 },
			new Item { Id = "sale_3",      ProductCode = "sale_3",      Category = 8, Order = 3, PayType = 12, Price = 4.99f, RewardType = RewardTicket, RewardCount = 600 },
			new Item { Id = "sale_4",      ProductCode = "sale_4",      Category = 8, Order = 4, PayType = 12, Price = 9.99f, RewardType = RewardTicket, RewardCount = 1300 },
			new Item { Id = "package_1",   ProductCode = "package_1",   Category = 7, Order = 1, PayType = 12, Price = 1.99f, RewardType = RewardGem, RewardCount = 20, RewardType2 = RewardTicket, RewardCount2 = 50, RewardType3 = RewardCarrot, RewardCount3 = 10 },
			new Item { Id = "package_2",   ProductCode = "package_2",   Category = 7, Order = 2, PayType = 12, Price = 4.99f, RewardType = RewardGem, RewardCount = 60, RewardType2 = RewardTicket, RewardCount2 = 150, RewardType3 = RewardCarrot, RewardCount3 = 30 },
			new Item { Id = "package_3",   ProductCode = "package_3",   Category = 7, Order = 3, PayType = 12, Price = 9.99f, RewardType = RewardGem, RewardCount = 130, RewardType2 = RewardTicket, RewardCount2 = 300, RewardType3 = RewardCarrot, RewardCount3 = 70 },
			new Item { Id = "spin_1",      ProductCode = "spin_1",      Category = 9, Order = 1, PayType = 12, Price = 0.99f, RewardType = 0, RewardCount = 1 },
			new Item { Id = "spin_5",      ProductCode = "spin_5",      Category = 9, Order = 2, PayType = 12, Price = 4.99f, RewardType = 0, RewardCount = 5 },
			new Item { Id = "spin_10",     ProductCode = "spin_10",     Category = 9, Order = 3, PayType = 12, Price = 9.99f, RewardType = 0, RewardCount = 10 },
		};

		public static Item FindItem(string idOrProduct)
		{
			foreach (Item i in Items)
				if (i.Id == idOrProduct || (!string.IsNullOrEmpty(i.ProductCode) && i.ProductCode == idOrProduct)) return i;
			return null;
		}

		public static HorseRace_MarketItemInfo MarketItem(Item it, int marketType)
		{
			var info = new HorseRace_MarketItemInfo
			{
				strItemId = it.Id,
				strProductCode = it.ProductCode,
				nMarketType = marketType,
				nItemCategory = it.Category,
				nDisplayOrder = it.Order,
				bCanGivePresent = it.PayType == 12,
				nItemBonusRate = it.Bonus > 0 && it.RewardCount > 0 ? it.Bonus * 100 / it.RewardCount : 0,
			};
			info.vecPriceInfo.Add(new HorseRace_ItemPriceInfo { nPayType = it.PayType, fOriginalPrice = it.Price, fSalePrice = it.Price });
			if (it.RewardType != 0)
				info.vecRewardInfo.Add(new HorseRace_ItemPurchaseRewardInfo { nRewardType = it.RewardType, nRewardCount = it.RewardCount, nRewardBonusCount = it.Bonus });
			if (it.RewardType2 != 0)
				info.vecRewardInfo.Add(new HorseRace_ItemPurchaseRewardInfo { nRewardType = it.RewardType2, nRewardCount = it.RewardCount2 });
			if (it.RewardType3 != 0)
				info.vecRewardInfo.Add(new HorseRace_ItemPurchaseRewardInfo { nRewardType = it.RewardType3, nRewardCount = it.RewardCount3 });
			return info;
		}

		//------------------------------------------------------------------
		// farm (same numbers as the client's defaults in FarmGlobalData)

		/// <summary>Growing minutes per seed type 0..3 (normal, organic, rare, legend) and gem-mine (4).</summary>
		public static readonly int[] SeedMinutes = { 1, 120, 360, 720, 60 };
		/// <summary>Carrots per harvest by seed type, gems per gem-mine harvest by grade.</summary>
		public static readonly int[] SeedCarrots = { 2, 6, 15, 40 };
		public static readonly int[] MineGems = { 1, 2, 3, 5, 10 };
		/// <summary>Gems to open a pot by pot type (0 carrot field, 1 gem mine).</summary>
		public static readonly int[] OpenPotGem = { 100, 200 };
		/// <summary>Gems to upgrade a pot from grade 1..4, by pot type (setting type 6).</summary>
		public static readonly int[,] UpgradeGem = { { 10, 30, 75, 150 }, { 100, 100, 200, 500 } };
		/// <summary>Pots per type the farm scene shows (its arrays of fields and mines).</summary>
		public const int FieldCount = 4, MineCount = 2;
		/// <summary>
		/// Finishing a growing field now (setting type 4), by seed type and tier: the tier is the first whose
		/// minutes the time left exceeds (the last tier takes the rest); its price and the goods it is paid in.
		/// </summary>
		public static readonly int[,] FinishNowMinutes = { { 20, 10, 0 }, { 80, 40, 0 }, { 240, 120, 0 }, { 480, 240, 0 } };
		public static readonly int[,] FinishNowCost = { { 1000, 500, 250 }, { 2000, 1000, 500 }, { 4000, 2000, 1000 }, { 3, 2, 1 } };
		public static readonly int[] FinishNowGoods = { RewardMoney, RewardMoney, RewardMoney, RewardGem };
		/// <summary>Seconds between two free normal seeds, and their cap.</summary>
		public const int NormalSeedSeconds = 3600, NormalSeedMax = 3;
		/// <summary>Seed shop rows in the shop's slot order (seed type, count per buy, G price, bonus seeds): organic and rare, 1 and 10.</summary>
		public static readonly int[,] SeedShop = { { 1, 1, 5000, 0 }, { 1, 10, 45000, 1 }, { 2, 1, 15000, 0 }, { 2, 10, 135000, 1 } };
		/// <summary>Carrot exchange rows (carrots paid, G received), setting type 10.</summary>
		public static readonly int[,] CarrotExchange = { { 10, 10000 }, { 50, 60000 }, { 100, 130000 }, { 500, 700000 } };

		public static List<HorseRace_SettingInfo> FarmSettings()
		{
			var list = new List<HorseRace_SettingInfo>();
			var open = new HorseRace_SettingInfo { nValueType = 3 };
			open.vecSettingValueInfo.Add(Value(0, OpenPotGem[0]));
			open.vecSettingValueInfo.Add(Value(1, OpenPotGem[1]));
			list.Add(open);
			var shop = new HorseRace_SettingInfo { nValueType = 11 };
			for (int i = 0; i < 4; i++) shop.vecSettingValueInfo.Add(Value(SeedShop[i, 0], SeedShop[i, 1], SeedShop[i, 2], SeedShop[i, 3]));
			list.Add(shop);
			var exchange = new HorseRace_SettingInfo { nValueType = 10 };
			for (int i = 0; i < 4; i++) exchange.vecSettingValueInfo.Add(Value(CarrotExchange[i, 0], CarrotExchange[i, 1]));
			list.Add(exchange);
			// a tier's row carries the seconds its time left ends at (the client reads tiers 1 and 2 as the bounds of 0 and 1)
			var finish = new HorseRace_SettingInfo { nValueType = 4 };
			for (int seed = 0; seed < 4; seed++)
				for (int tier = 0; tier < 3; tier++)
					finish.vecSettingValueInfo.Add(Value(seed, tier, tier == 0 ? SeedMinutes[seed] * 60 : FinishNowMinutes[seed, tier - 1] * 60, FinishNowGoods[seed], FinishNowCost[seed, tier]));
			list.Add(finish);
			var upgrade = new HorseRace_SettingInfo { nValueType = 6 };
			for (int type = 0; type < 2; type++)
				for (int grade = 1; grade < 5; grade++) upgrade.vecSettingValueInfo.Add(Value(type, grade + 1, UpgradeGem[type, grade - 1]));
			list.Add(upgrade);
			return list;
		}

		/// <summary>The tier of finishing now for the seconds left, as the farm's gauge picks it.</summary>
		public static int FinishNowTier(int seed, int secondsLeft)
		{
			for (int tier = 0; tier < 3; tier++)
				if (secondsLeft > FinishNowMinutes[seed, tier] * 60) return tier;
			return 0;
		}

		//------------------------------------------------------------------
		// lucky draw and roulette

		/// <summary>
		/// Lucky-draw board: the items (LuckyDraw.Item 0..10 on the client: carrot small/big, gold
		/// small/big, normal/organic/rare/legend seed, gem small/big/legendary), what each gives, and
		/// its weight for the normal board (ticket types 0 and 2, the free ticket) and the gold board
		/// (ticket type 1). An item no tile of that board holds has weight 0 (the normal board has no
		/// big gem, the gold board no normal seed; neither has the legendary gem).
		/// </summary>
		public static readonly int[] LuckyRewardType = { RewardCarrot, RewardCarrot, RewardMoney, RewardMoney, RewardNormalSeed, RewardOrganicSeed, RewardRareSeed, RewardLegendSeed, RewardGem, RewardGem, RewardGem };
		public static readonly int[] LuckyValues = { 5, 30, 10000, 100000, 2, 1, 1, 1, 1, 5, 20 };
		public static readonly int[] LuckyWeightSmall = { 30, 4, 30, 3, 15, 6, 3, 1, 6, 0, 0 };
		public static readonly int[] LuckyWeightBig = { 15, 10, 15, 10, 0, 10, 8, 4, 10, 6, 0 };
		/// <summary>Carrots a draw costs for ticket types 0 and 1 (the client's CommonDefine LuckyDraw_Carrot1/2 must hold the same).</summary>
		public static readonly int[] LuckyDrawCarrot = { 10, 30 };

		/// <summary>
		/// Roulette settings as RouletteGameScene reads them: type 1 chip units per CHIP_TYPE (gold,
		/// silver, bronze), type 2 cost of one unit per goods type (2 = G, 4 = carrots), type 3 the
		/// bet limit in chips a spin may hold, type 4 big (1) and mega (2) win thresholds.
		/// </summary>
		public static readonly int[] RouletteChipUnits = { 0, 100, 10, 1 };
		public const int RouletteUnitMoney = 1000, RouletteUnitCarrot = 2, RouletteBetLimit = 100;

		public static List<HorseRace_SettingInfo> RouletteSettings()
		{
			var list = new List<HorseRace_SettingInfo>();
			var chips = new HorseRace_SettingInfo { nValueType = 1 };
			for (int i = 1; i < RouletteChipUnits.Length; i++) chips.vecSettingValueInfo.Add(Value(i, RouletteChipUnits[i]));
			var exchange = new HorseRace_SettingInfo { nValueType = 2 };
			exchange.vecSettingValueInfo.Add(Value(2, RouletteUnitMoney));
			exchange.vecSettingValueInfo.Add(Value(4, RouletteUnitCarrot));
			var limit = new HorseRace_SettingInfo { nValueType = 3 };
			limit.vecSettingValueInfo.Add(Value(RouletteBetLimit));
			var wins = new HorseRace_SettingInfo { nValueType = 4 };
			wins.vecSettingValueInfo.Add(Value(1, 100000));
			wins.vecSettingValueInfo.Add(Value(2, 1000000));
			list.Add(chips);
			list.Add(exchange);
			list.Add(limit);
			list.Add(wins);
			return list;
		}

		/// <summary>G paid per unit when a bet covering that many numbers wins (Roulette.GetPrizeMoneyWithNumberCount).</summary>
		public static long RoulettePrizePerUnit(int numbers)
		{
			switch (numbers)
			{
				case 1: return 35000;
				case 2: return 17000;
				case 3: return 11000;
				case 4: return 8000;
				case 5: return 6000;
				case 6: return 5000;
				case 12: return 2000;
				case 18: return 1000;
			}
			return 0;
		}

		//------------------------------------------------------------------
		// worlds, chat, club K, seasons

		/// <summary>World state sent in HorseRace_WorldInfo (Cmd_HorseRace_WorldInfo_Ans.OnlineState.Online on the client).</summary>
		public const int WorldOnline = 0;
		public const int WorldCount = 2;

		public static readonly int[] ChatCategories = { 1, 2 };
		public const int ChatChannelsPerCategory = 5, ChatChannelMax = 100;

		/// <summary>
		/// Club K grades 1..10 as the client's CLUBK_MASTER_DATA holds them: the exp needed (thousandths of a
		/// dollar paid) and the grade's reward.
		/// </summary>
		public static readonly long[] ClubKRequired = { 3300, 10000, 45000, 100000, 200000, 500000, 1000000, 3000000, 5000000, 10000000 };
		public static readonly int[] ClubKRewardTypes = { RewardTicket, RewardTicket, RewardTicket, RewardTicket, RewardTicket, RewardGem, RewardGem, RewardGem, RewardGem, RewardGem };
		public static readonly int[] ClubKRewardCounts = { 5, 10, 30, 50, 100, 10, 15, 250, 500, 1000 };
		public const int ClubKMax = 10;

		public static List<HorseRace_ClubK_LevelInfo> ClubKLevels()
		{
			var list = new List<HorseRace_ClubK_LevelInfo>();
			for (int i = 0; i < ClubKRequired.Length; i++) list.Add(new HorseRace_ClubK_LevelInfo { nLevel = i + 1, llRequiredMoney = ClubKRequired[i] });
			return list;
		}

		/// <summary>The Club K grade (0..10) an exp reaches.</summary>
		public static int ClubKLevelOf(long exp)
		{
			int level = 0;
			for (int i = 0; i < ClubKRequired.Length; i++) if (exp >= ClubKRequired[i]) level = i + 1;
			return level;
		}

		/// <summary>Season: one per calendar month.</summary>
		public static HorseRace_SeasonInfo Season(DateTime now)
		{
			var start = new DateTimeOffset(now.Year, now.Month, 1, 0, 0, 0, TimeSpan.Zero);
			return new HorseRace_SeasonInfo
			{
				nSeasonNo = (now.Year - 2015) * 12 + now.Month,
				llStartDate = start.ToUnixTimeSeconds(),
				llEndDate = start.AddMonths(1).ToUnixTimeSeconds() - 1,
			};
		}

		/// <summary>Daily attendance rewards by day of the week (1..7), repeated through the 4 weeks of the calendar.</summary>
		public static readonly int[] AttendanceTypes = { RewardMoney, RewardCarrot, RewardTicket, RewardMoney, RewardCarrot, RewardTicket, RewardGem };
		public static readonly int[] AttendanceCounts = { 10000, 5, 10, 30000, 10, 20, 5 };
		/// <summary>The attendance calendar's Club K bonuses: one for the 7th day of each of the 4 weeks, then the 28-day bonus.</summary>
		public const int AttendanceClubKType = RewardGem;
		public static readonly int[] AttendanceClubKCounts = { 5, 5, 10, 10, 30 };

		/// <summary>
		/// Connection-time event: its 4 stages of play today (the client's _nTimeEventRewardTime: 30 minutes, then 1, 2
		/// and 3 hours; the stage "hour" 30 stands for 30 minutes, as the event page shows it) and their rewards.
		/// </summary>
		public static readonly int[] ConnectionHours = { 30, 1, 2, 3 };
		public static readonly int[] ConnectionTypes = { RewardCarrot, RewardTicket, RewardMoney, RewardGem };
		public static readonly int[] ConnectionValues = { 5, 10, 10000, 2 };

		/// <summary>Seconds of play a connection-time stage needs.</summary>
		public static long ConnectionSeconds(int hour)
		{
			return hour == 30 ? 30 * 60L : hour * 3600L;
		}

		/// <summary>What a share on a social network earns, as SNSEvent offers it: the day's first share gems, the second tickets.</summary>
		public const int SnsRewardGems = 10, SnsRewardTickets = 20;

		/// <summary>Announcement ticket price in gems: the price the client shows; all-in and auto recharge amounts.</summary>
		public const int AnnouncementTicketGem = (int)eAnnounceTicketInfo.E_ANNOUNCE_BUY_TICKET_REQUIRE_GEM;
		public const int AllinRechargeTickets = 20, AllinRechargeMax = 3;
		public const int AutoRechargeSeconds = 1800, AutoRechargeTickets = 10, AutoRechargeMaxTickets = 50;
		public const int SendCarrotCost = 1, RecvCarrotGain = 1, CarrotMax = 999;
		public const long MoneyMax = 999999999999L;
	}
}
