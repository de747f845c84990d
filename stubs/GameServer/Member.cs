// Part of the game-server stand-in: the per-member state it keeps and saves.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace GameServer
{
	/// <summary>One member (account) as the server keeps it. Tests read it through Server.Members.</summary>
	public class Member
	{
		public long MemberNo;
		public long UserNo;
		public string Ticket = "";
		public string NickName = "";
		/// <summary>1-based world number; 0 = none chosen yet.</summary>
		public int World;
		public int Level = 1;
		public long Exp;
		public int UserClass;
		public string ProfilePhoto = "";
		public string ProfileThumbnail = "";

		public long Money;
		public long HorseTicket;
		public int Gem;
		public int Carrot;
		public int AnnouncementTicket;
		public int NormalSeed, OrganicSeed, RareSeed, LegendSeed;
		public int DozerCoin;
		public int FreeLuckyTicket;
		public int ClubK;
		public long ClubKExp;
		public int RewardedClubK;

		public long OptionInfo;
		public long ExtraInfo;
		public int IDPType;
		public int LanguageCode;
		public long LastLoginTime;
		public long LastLogoutTime;

		public int OEWinStreak, HLWinStreak;
		public long TotalEarnMoney;
		public int TotalBetCount, TotalWinCount;
		public long TotalBetTickets;

		/// <summary>Whether the main tutorial is done: the 10^17 digit of the option the client sends is 1.</summary>
		public bool MainTutorialDone() { return OptionInfo % 1000000000000000000 / 100000000000000000 == 1; }

		public List<FriendLink> Friends = new List<FriendLink>();
		public List<LikeRecord> Likes = new List<LikeRecord>();
		public List<long> LikedUsers = new List<long>();
		public string LikedDay = "";

		public List<MemoRecord> RecvMemos = new List<MemoRecord>();
		public List<MemoRecord> SendMemos = new List<MemoRecord>();
		public List<long> BlockedMemoUsers = new List<long>();

		public List<PotRecord> Pots = new List<PotRecord>();
		public long NormalSeedTime;

		public List<CardRecord> Cards = new List<CardRecord>();
		public int ChallengeChapter = 1;
		public int CombiBonusSet;

		public List<MissionRecord> DailyMissions = new List<MissionRecord>();
		public List<MissionRecord> WorldMissions = new List<MissionRecord>();
		public string MissionDay = "";
		public List<MissionRecord> RookieMissions = new List<MissionRecord>();
		public List<int> RookieStagesRewarded = new List<int>();

		public List<int> LevelRewardLevels = new List<int>();
		public int AttendanceCount;
		public string AttendanceDay = "";
		public string ConnectionDay = "";
		public long ConnectionSecondsToday;
		public List<int> ConnectionRewardHours = new List<int>();
		public List<string> UsedCoupons = new List<string>();
		public List<int> TutorialsRewarded = new List<int>();
		/// <summary>Tutorial status bits (llTutorialStatusFlag): 0x02 the collection tutorial's carrots and gems given, 0x04 its gold.</summary>
		public long TutorialStatusFlag;
		public int FriendInvitationCount;
		public string AllinDay = "";
		public int AllinCountToday;
		public long AutoRechargeTime;

		public List<BetRecord> BetHistory = new List<BetRecord>();
		public ReserveRecord Reserve = new ReserveRecord();

		public int LuckyItemType, LuckyItemValue;
		public bool LuckyPending;
		/// <summary>The lucky-draw prizes taken, newest first (the draw's list of winnings), at most 50.</summary>
		public List<int> LuckyWonTypes = new List<int>(), LuckyWonValues = new List<int>();
		public List<int> RouletteRecords = new List<int>();
		public int RouletteLastChip;
		public long RoulettePendingMoney;
		public int RoulettePendingCarrot;
		public long GachaPendingMoney;
		public bool GachaPending;
		/// <summary>Product codes paid through the billing stand-in by a test's own call; delivered by the next PurchaseItem_Req.</summary>
		public List<string> PaidPurchases = new List<string>();
		/// <summary>Packages (category 7) the member has bought; the package offer moves on past them.</summary>
		public List<string> BoughtPackages = new List<string>();
		public string FreeChargeDay = "";
		public int FreeChargeCountToday;
	}

	public class FriendLink
	{
		public long UserNo;
		/// <summary>1 = asked me, waiting for my answer; 2 = friends.</summary>
		public int State;
		public long Date;
		public long RecvCarrotDate, SendCarrotDate, TakeCarrotDate;
	}

	public class LikeRecord
	{
		public long UserNo;
		public long Date;
	}

	public class MemoRecord
	{
		public long MemoNo;
		public int MemoType;
		public long OtherUserNo;
		public string OtherNick = "";
		public string Title = "";
		public long Date;
		public bool Read;
		public int AssetType;
		public long AssetValue;
		public long GetItemDate;
		public string Reason = "";
	}

	public class PotRecord
	{
		public long PotNo;
		/// <summary>0 = carrot field, 1 = gem mine.</summary>
		public int Type;
		public int Pos;
		public int Grade = 1;
		public int SeedType = -1;
		public long PlantTime;
		public int ReqSeconds;
		public int RewardCount;
	}

	public class CardRecord
	{
		public int HorseNo;
		public int StarCount;
		public int State;
		public int RewardFlag;
		public int Exp;
	}

	public class MissionRecord
	{
		public int MissionNo;
		public int Point;
		/// <summary>1 = under way, 2 = cleared and waiting for the reward, 99 = reward received.</summary>
		public int State = 1;
	}

	public class BetRecord
	{
		public long RaceNo;
		public int RaceSeason, RaceOrder;
		public int BetType, Horse1, Horse2;
		public long BetCount;
		public long WinMoney;
		public long Date;
	}

	/// <summary>A jackpot won: the race, the winning ticket, the holder and the range of their tickets, the pool paid.</summary>
	public class JackpotWin
	{
		public long MemberNo;
		public string NickName;
		public int RaceSeason, RaceOrder;
		public long Date;
		public int TicketNo, TicketStartNo, TicketEndNo;
		public long Money, TotalBetMoney;
	}

	public class ReserveRecord
	{
		public bool Exist;
		public int BettingType;
		public long BetCount;
		public int ReservedCount;
		public int BettingCondition;
		public int DogamNo;
		public int UsedBetCount;
	}

	/// <summary>Everything the server saves: the members and its own counters.</summary>
	public class StateData
	{
		public long NextUserNo = 10001;
		public long NextMemoNo = 1;
		public long NextPotNo = 1;
		public long NextRaceSeq = 100001;
		public int RaceOrder;
		public List<Member> Members = new List<Member>();
		/// <summary>The jackpots won, oldest first (the last 20), for the jackpot-info answer.</summary>
		public List<JackpotWin> JackpotWins = new List<JackpotWin>();

		static readonly JsonSerializerOptions s_options = new JsonSerializerOptions { IncludeFields = true, WriteIndented = true };

		public static StateData Load(string path)
		{
			if (string.IsNullOrEmpty(path) || !File.Exists(path)) return new StateData();
			return JsonSerializer.Deserialize<StateData>(File.ReadAllText(path), s_options) ?? new StateData();
		}

		public void Save(string path)
		{
			if (string.IsNullOrEmpty(path)) return;
			string dir = Path.GetDirectoryName(Path.GetFullPath(path));
			if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
			string tmp = path + ".tmp";
			File.WriteAllText(tmp, JsonSerializer.Serialize(this, s_options));
			File.Move(tmp, path, true);
		}
	}
}
