using System.Collections.Generic;
using System.Linq;
using GameServer;
using Player;
using UnityEngine;
using XDR;
using Xunit;

/// <summary>
/// The race course's jackpot (drawn after a race, paid to the ticket's holder, shown at the ceremony, kept for the
/// jackpot info), a bet paid partly in G, and the quick-menu rankings and win list.
/// </summary>
[Collection("Game")]
public class JackpotRankingTests
{
	static Member Me(GameSession game) { return game.Server.Members[game.Host.Options.MemberNo]; }

	/// <summary>An odd/even bet of that many tickets through the board's popup (its + button); ticks until the server's answer.</summary>
	static Cmd_HorseRace_Betting_Ans BetOdd(GameSession game, int tickets)
	{
		Cmd_HorseRace_Betting_Ans before = GlobalData.Inst._bettingInfo;
		game.Click("UIEventTrigger@BetOddButton.OnClick");
		for (int i = 0; i < tickets; i++) game.Click("BettingPopup.OnClickPlus");
		game.Click("BettingPopup.OnClickBetting");
		Assert.True(game.TickUntil(() => GlobalData.Inst._bettingInfo != before, 5), "no accepted Betting_Ans\n" + game.Log);
		return GlobalData.Inst._bettingInfo;
	}

	[Fact]
	public void AJackpotDrawnAfterTheRaceIsPaidToTheTicketsHolderShownAtTheCeremonyAndKeptForTheJackpotInfo()
	{
		// the draw's numbers run to 1: the first ticket of the race wins
		ServerSettings settings = RaceTests.Settings();
		settings.JackpotNumbers = 1;
		settings.ResultSeconds = 40;
		using (GameSession game = BettingTests.Board(settings))
		{
			BetOdd(game, 3);
			long money = Me(game).Money;

			Assert.True(game.TickUntil(() => GameSession.Find<RaceMyJackpotInfoItem>() != null, 900), game.Log.ToString());
			Cmd_HorseRace_User_JackpotPrizeInfo_Sig sig = GlobalData.Inst._jackpotPrizeInfo;
			HorseRace_User_JackpotPrizeInfo prize = sig.clAmateurJackpotUserInfo;
			// my tickets are numbers 1 to 3; the pool of the amateur channel is 1% of what the race's tickets cost
			Assert.Equal((1, 3, 1), (sig.nUserTicketStartNo, sig.nUserTicketEndNo, prize.nPrizeTicketNo));
			Assert.Equal((GlobalData.Inst.GetMyUserNo(), "Tester", 30L, 3000L), (prize.llPrizeUserNo, prize.strPrizeUserNickName, prize.llPrizeMoney, prize.llTotalMoney));
			Assert.Equal(money + GlobalData.Inst._bettingResult.llTotalEarnMoney + 30, Me(game).Money);
			string screen = game.Screen();
			Assert.Contains("_labelJackpotWinNum: 1", screen);
			Assert.Contains("_labelJackpotWinMoney: 30G", screen);
			Assert.Contains("_labelJackpotRaceDateOrder: ", screen);

			// the jackpot info lists the win, and mine with the range of my tickets
			GlobalData.Inst._bReceiveJackpotInfo = false;
			SendPacketProcessing.Inst.Cmd_HorseRace_JackpotInfo_Req();
			Assert.True(game.TickUntil(() => GlobalData.Inst._bReceiveJackpotInfo, 5));
			HorseRace_JackpotInfo win = GlobalData.Inst._listJackpotInfo.Single();
			Assert.Equal((1, "Tester", 30L), (win.nWinningNumber, win.strWinningUserNick, win.llWinningMoney));
			HorseRace_JackpotUserInfo mine = GlobalData.Inst._listJackpotUserInfo.Single();
			Assert.Equal((1, 3, 30L), (mine.nLuckeyMinNumber, mine.nLuckeyMaxNumber, mine.llWinningMoney));

			// the next race's paddock takes it away; the pool starts again
			int order = sig.nRaceOrder;
			Assert.True(game.TickUntil(() => Global.Inst.RaceInfo.RaceState == RACE_STATE.PADDOCK && Global.Inst.RaceInfo.GetCurrentMainRaceInfo().nRaceOrder == order + 1, 600), game.Log.ToString());
			Assert.Null(GameSession.Find<RaceMyJackpotInfoItem>());
			Assert.Equal(0, GlobalData.Inst._llJackpotMoney);
			RaceTests.NoExceptions(game);
		}
	}

	/// <summary>Another member's odd bet of that many tickets on the running race, sent as the client sends it (with its check value).</summary>
	static void BetOdd(GameSession game, OtherMember other, long crcCode, int tickets)
	{
		var req = new Cmd_HorseRace_Betting_Req { llRaceNo = game.Server.CurrentRaceNo, nRaceOrder = game.Server.CurrentRaceOrder };
		req.clBettingInfo = new HorseRace_BettingInfo { nBettingType = 4, llBetCount = tickets, nHorse1 = 1 };
		req.llCRCValue = crcCode ^ (req.llRaceNo + req.nRaceOrder + 4 + tickets + 1);
		other.Send(req);
		Assert.Equal(0, other.Receive<Cmd_HorseRace_Betting_Ans>().clHeader.nErrorCode);
	}

	[Fact]
	public void TheJackpotTicketsAreNumberedInBetOrderEachMembersOneRangeAndAnotherHoldersWinIsShown()
	{
		ServerSettings settings = RaceTests.Settings();
		settings.JackpotNumbers = 1;
		settings.ResultSeconds = 40;
		using (GameSession game = BettingTests.Board(settings))
		using (var buddy = new OtherMember(game.Server, 2002, "Buddy"))
		{
			buddy.Send(new Cmd_HorseRace_EnterRaceCourse_Req { llMemberNo = 2002, strAuthTicket = "other-ticket" });
			long crc = buddy.Receive<Cmd_HorseRace_EnterRaceCourse_Ans>().llCRCCode;
			// Buddy bets 2, I bet 1, Buddy 1 more: Buddy holds tickets 1 to 3, I hold 4
			BetOdd(game, buddy, crc, 2);
			BetOdd(game, 1);
			BetOdd(game, buddy, crc, 1);
			long mine = Me(game).Money, buddys = game.Server.Members[2002].Money;

			Assert.True(game.TickUntil(() => GameSession.Find<RaceMyJackpotInfoItem>() != null, 900), game.Log.ToString());
			Cmd_HorseRace_User_JackpotPrizeInfo_Sig sig = GlobalData.Inst._jackpotPrizeInfo;
			HorseRace_User_JackpotPrizeInfo prize = sig.clAmateurJackpotUserInfo;
			Assert.Equal((4, 4), (sig.nUserTicketStartNo, sig.nUserTicketEndNo));
			Assert.Equal((1, game.Server.Members[2002].UserNo, "Buddy", 40L), (prize.nPrizeTicketNo, prize.llPrizeUserNo, prize.strPrizeUserNickName, prize.llPrizeMoney));
			Assert.Equal(buddys + 40 + Earned(game.Server.Members[2002]), game.Server.Members[2002].Money);
			Assert.Equal(mine + GlobalData.Inst._bettingResult.llTotalEarnMoney, Me(game).Money);
			RaceTests.NoExceptions(game);
		}
	}

	/// <summary>What a member's bets of the last race won.</summary>
	static long Earned(Member m) { return m.BetHistory.Where(b => b.RaceNo == m.BetHistory.Last().RaceNo).Sum(b => b.WinMoney); }

	[Fact]
	public void ABetBeyondTheTicketsHeldIsPaidWith1000GAMissingTicket()
	{
		ServerSettings settings = RaceTests.Settings();
		settings.StartHorseTickets = 2;
		using (GameSession game = BettingTests.Board(settings))
		{
			// a member past the rookie missions (the first one's reward, for a bet, would add to the G)
			Me(game).RookieMissions.Clear();
			long money = Me(game).Money, tickets = Me(game).HorseTicket;
			Assert.True(tickets < 5);
			Cmd_HorseRace_Betting_Ans ans = BetOdd(game, 5);
			Assert.Equal(0, ans.clHeader.nErrorCode);
			long paid = money - (5 - tickets) * 1000;
			Assert.Equal((0L, paid), (Me(game).HorseTicket, Me(game).Money));
			// the client shows what the answer carries
			Assert.Equal((0L, paid), (GlobalData.Inst.GetMyTicketCount(), GlobalData.Inst.GetMyGCoinCount()));
			RaceTests.NoExceptions(game);
		}
	}

	/// <summary>A new member whose tutorials are done, in the lobby.</summary>
	static GameSession Lobby()
	{
		ServerSettings settings = GameSession.FastServer();
		settings.StartOptionInfo = 9111100000000000000;
		GameSession game = GameSession.Start(settings);
		game.EnterLobby("Tester");
		return game;
	}

	/// <summary>The visible rows of a list, top to bottom.</summary>
	static T[] Rows<T>() where T : Component
	{
		return Object.FindObjectsOfType<T>().Where(r => r.gameObject.activeInHierarchy).OrderByDescending(r => r.transform.localPosition.y).ToArray();
	}

	/// <summary>The texts of a row's labels (its fields of those names).</summary>
	static string Texts(Component row, params string[] labels)
	{
		return string.Join(" | ", labels.Select(l => Build.Get<UILabel>(row, l).text));
	}

	static readonly string[] Ranked = { "IdWorldText", "Ranking", "RankPoint" };

	[Fact]
	public void TheRankingWindowListsTheRankingOfTheTabChosen()
	{
		using (GameSession game = Lobby())
		using (var buddy = new OtherMember(game.Server, 2002, "Buddy"))
		{
			Member other = game.Server.Members[2002];
			other.Money = 5000000;
			other.Carrot = 1;
			Me(game).TotalEarnMoney = 12000;

			game.Click("Global.ShowQuickMenuWnd", "RANKING");
			Assert.True(game.TickUntil(() => Rows<RankingItemBehavior>().Length == 2, 5), game.Screen() + game.Log);
			Assert.Equal("[Lv.1]Tester(World 1) | Rank 1 | 12,000", Texts(Rows<RankingItemBehavior>()[0], Ranked));
			Assert.Equal("icon_point_race", Build.Get<UISprite>(Rows<RankingItemBehavior>()[0], "spPointIcon").spriteName);

			game.Click("UIToggle@TabERT_RESOURCE.OnClick");
			Assert.True(game.TickUntil(() => Rows<RankingItemBehavior>().Length == 2, 5), game.Screen() + game.Log);
			RankingItemBehavior[] rows = Rows<RankingItemBehavior>();
			Assert.Equal("[Lv.1]Buddy(World 1) | Rank 1 | 5,000,000", Texts(rows[0], Ranked));
			Assert.Equal("[Lv.1]Tester(World 1) | Rank 2 | " + Me(game).Money.ToString("N0"), Texts(rows[1], Ranked));
			Assert.Equal("icon_gold", Build.Get<UISprite>(rows[0], "spPointIcon").spriteName);

			game.Click("UIToggle@TabERT_CARROTBOX.OnClick");
			Assert.True(game.TickUntil(() => Rows<RankingItemBehavior>().Length == 2, 5), game.Screen() + game.Log);
			Assert.Equal("[Lv.1]Tester(World 1) | Rank 1 | " + Me(game).Carrot, Texts(Rows<RankingItemBehavior>()[0], Ranked));
			Assert.Equal("icon_point_carrot", Build.Get<UISprite>(Rows<RankingItemBehavior>()[0], "spPointIcon").spriteName);
			RaceTests.NoExceptions(game);
		}
	}

	/// <summary>Five races won, one of each bet type (1 win ... 5 high/low), the newest last and the smallest win, as the server keeps them.</summary>
	static void WonOneOfEachType(GameSession game)
	{
		for (int type = 1; type <= 5; type++)
			Me(game).BetHistory.Add(new BetRecord { RaceSeason = 1, RaceOrder = 10 + type, BetType = type, Horse1 = 1, BetCount = 1, WinMoney = 1000 * (6 - type) });
	}

	static void OpenWinList(GameSession game)
	{
		game.Click("Global.ShowQuickMenuWnd", "MYINFO");
		game.Wait(0.1f);
		game.Input("MyInfo._tabResult", "true");
		Assert.True(game.TickUntil(() => Rows<ItemBettingResultList>().Length == 5, 5), game.Screen() + game.Log);
	}

	[Fact]
	public void TheWinListNamesTheBetTypeEachRaceWasWonWith()
	{
		using (GameSession game = Lobby())
		{
			WonOneOfEachType(game);
			OpenWinList(game);
			// the newest first: high/low (5), odd/even, quinella, place, win (1)
			ENUM_BETTING_TYPE[] types = { ENUM_BETTING_TYPE.BT_HIGHLOW, ENUM_BETTING_TYPE.BT_ODDEVEN, ENUM_BETTING_TYPE.BT_QUINELLA, ENUM_BETTING_TYPE.BT_SHOW, ENUM_BETTING_TYPE.BT_WIN };
			Assert.Equal(types.Select((t, i) => "DK1 - " + (15 - i) + " | " + GlobalData.Inst.GetBettingTypeStr(t)),
				Rows<ItemBettingResultList>().Select(r => Texts(r, "_labelRaceNo", "_labelWinBetting")));
			RaceTests.NoExceptions(game);
		}
	}

	[Fact]
	public void TheWinListShowsTheNewestFirstAndTheOldestFirstWhenAskedTo()
	{
		using (GameSession game = Lobby())
		{
			WonOneOfEachType(game);
			OpenWinList(game);
			Assert.Equal("DK1 - 15", Texts(Rows<ItemBettingResultList>()[0], "_labelRaceNo"));

			game.Click("MyInfo_Result.OnClickSortTypeOldest");
			Assert.True(game.TickUntil(() => Texts(Rows<ItemBettingResultList>()[0], "_labelRaceNo") == "DK1 - 11", 5), game.Screen());
			Assert.Equal(new[] { 11, 12, 13, 14, 15 }.Select(o => "DK1 - " + o), Rows<ItemBettingResultList>().Select(r => Texts(r, "_labelRaceNo")));
			RaceTests.NoExceptions(game);
		}
	}

	/// <summary>
	/// 25 races won: the first page of the win list, and of the bet history, holds 20 and a row to continue, which asks
	/// for page 2; the list then holds each race once.
	/// </summary>
	[Fact]
	public void TheWinListsAndTheBetHistorysContinueRowsBringTheNextPage()
	{
		using (GameSession game = Lobby())
		{
			for (int order = 1; order <= 25; order++)
				Me(game).BetHistory.Add(new BetRecord { RaceSeason = 1, RaceOrder = order, BetType = 1, Horse1 = 1, BetCount = 1, WinMoney = 1000 });
			game.Click("Global.ShowQuickMenuWnd", "MYINFO");
			game.Wait(0.1f);
			game.Input("MyInfo._tabResult", "true");
			Assert.True(game.TickUntil(() => GlobalData.Inst._listWinBetHistory.Count == 20 && GlobalData.Inst._bContinueWinBetHistory, 5), game.Log.ToString());

			Object.FindObjectsOfType<ItemBettingResultList>().Single(r => Build.Get<int>(r, "_nContinuePageNum") != 0).OnClick();
			Assert.True(game.TickUntil(() => !GlobalData.Inst._bContinueWinBetHistory, 5), game.Log.ToString());
			Assert.Equal(Enumerable.Range(1, 25).Reverse(), GlobalData.Inst._listWinBetHistory.Select(w => w.nRaceOrder));

			game.Input("MyInfo._tabHouseKeepingBook", "true");
			Assert.True(game.TickUntil(() => GlobalData.Inst._listBetHistory.Count == 20 && GlobalData.Inst._bContinueBetHistory, 5), game.Log.ToString());
			Object.FindObjectsOfType<ItemHorseKeepingBookList>().Single(r => Build.Get<int>(r, "_nContinuePageNum") != 0).OnClick();
			Assert.True(game.TickUntil(() => !GlobalData.Inst._bContinueBetHistory, 5), game.Log.ToString());
			Assert.Equal(Enumerable.Range(1, 25), GlobalData.Inst._listBetHistory.Select(b => b.nRaceOrder).OrderBy(o => o));
			RaceTests.NoExceptions(game);
		}
	}
}
