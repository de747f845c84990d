using System;
using System.Linq;
using GameServer;
using Player;
using UnityEngine;
using XDR;
using Xunit;

/// <summary>Betting on the race course: the betting board and its popup, the bet the server takes, and the bet paid after the race.</summary>
[Collection("Game")]
public class BettingTests
{
	static Member Me(GameSession game) { return game.Server.Members[game.Host.Options.MemberNo]; }

	/// <summary>
	/// Into the paddock of a race and its betting board (the race buttons' betting button), on a new install or in that
	/// data folder; the race settings of RaceTests unless others are given.
	/// </summary>
	internal static GameSession Board(ServerSettings settings = null, string data = null)
	{
		settings = settings ?? RaceTests.Settings();
		GameSession game = data == null ? GameSession.Start(settings) : GameSession.Restart(data, settings);
		RaceTests.Enter(game);
		Assert.True(game.TickUntil(() => Global.Inst.RaceInfo.RaceState == RACE_STATE.PADDOCK, 30), game.Log.ToString());
		game.Click("LobbyRaceInfo.ShowBettingInfo");
		// the board has started: its buttons are set for the race's horses
		Assert.True(game.TickUntil(() => BettingMain.Inst != null && game.Screen().Contains("lbMaxTicket: / "), 5), game.Log.ToString());
		return game;
	}

	/// <summary>Taps a button of the board (or of a popup) by the name it has there.</summary>
	internal static void Tap<T>(string name) where T : Component
	{
		UnityEngine.Object.FindObjectsOfType<T>().First(c => c.name == name).SendMessage("OnClick");
	}

	/// <summary>In the open bet popup: one ticket (the first ticket button, "+1" on the amateur channel), then Bet; ticks until the server's answer.</summary>
	internal static HorseRace_BettingInfo BetOneTicket(GameSession game)
	{
		Cmd_HorseRace_Betting_Ans before = GlobalData.Inst._bettingInfo;
		Tap<UIButton>("BetTicketButton0");
		game.Click("BettingPopup.OnClickBetting");
		Assert.True(game.TickUntil(() => GlobalData.Inst._bettingInfo != before, 5), "no accepted Betting_Ans\n" + game.Log);
		return GlobalData.Inst._bettingInfo.clBetInfo;
	}

	[Fact]
	public void BetsPlacedOnTheBoardAreTakenByTheServerAndPaidAgainstTheResult()
	{
		using (GameSession game = Board())
		{
			long tickets = Me(game).HorseTicket, earned = Me(game).TotalEarnMoney;

			// one ticket on odd and one on even: one of them wins whatever the result
			Tap<BetOddEvenButton>("BetOddButton");
			Assert.Equal("x " + game.Server.CurrentOdds(4, 1).ToString("N1"), Build.Get<UILabel>(BettingPopup.Inst, "labelOdds").text);
			BetOneTicket(game);
			Tap<BetOddEvenButton>("BetEvenButton");
			BetOneTicket(game);
			Assert.Equal(tickets - 2, Me(game).HorseTicket);
			Assert.Contains("lbBetTicket: 2", game.Screen());

			// during the race my bets' window counts the tickets standing to win: one of the two on odd/even
			Assert.True(game.TickUntil(() => Global.Inst.RaceInfo.RaceState == RACE_STATE.RACE, 600), game.Log.ToString());
			Assert.Contains("_labelExoticOETicketCount: 1", game.Screen());

			// after the race the winning side is paid at its odds, and the client is told so
			Assert.True(game.TickUntil(() => GlobalData.Inst._bReceiveBettingResult && Global.Inst.RaceInfo.RaceState == RACE_STATE.CEREMONY, 900), game.Log.ToString());
			int winner = GlobalData.Inst._raceResult.WinnerHorseInfo[0].nLaneNumber;
			long earn = (long)Math.Round(1000 * game.Server.CurrentOdds(4, winner % 2 == 1 ? 1 : 2));
			Assert.Equal(earn, GlobalData.Inst._bettingResult.llTotalEarnMoney);
			Assert.Equal(earned + earn, Me(game).TotalEarnMoney);
			Assert.Equal(new[] { 0L, earn }, Me(game).BetHistory.Skip(Me(game).BetHistory.Count - 2).Select(b => b.WinMoney).OrderBy(w => w));
			// the balance shown is the server's once it has said so
			Assert.True(game.TickUntil(() => GlobalData.Inst.GetMyGCoinCount() == Me(game).Money, 10));
			RaceTests.NoExceptions(game);
		}
	}

	/// <summary>The next popup offers the last bet again, cut to what the race still takes: it shows the count it bets.</summary>
	[Fact]
	public void TheLastBetOfferedAgainIsCutToTheTicketsTheRaceStillTakes()
	{
		ServerSettings settings = RaceTests.Settings();
		settings.LimitBettingTicketPerRace = 3;
		using (GameSession game = Board(settings))
		{
			Tap<BetOddEvenButton>("BetOddButton");
			Tap<UIButton>("BetTicketButton0");
			Assert.Equal(2L, BetOneTicket(game).llBetCount);
			Tap<BetOddEvenButton>("BetEvenButton");
			Assert.Equal("1", Build.Get<UILabel>(BettingPopup.Inst, "labelBetTicketCount").text);
			Cmd_HorseRace_Betting_Ans before = GlobalData.Inst._bettingInfo;
			game.Click("BettingPopup.OnClickBetting");
			Assert.True(game.TickUntil(() => GlobalData.Inst._bettingInfo != before, 5), game.Log.ToString());
			Assert.Equal(1L, GlobalData.Inst._bettingInfo.clBetInfo.llBetCount);
		}
	}

	/// <summary>
	/// The popup opens on a bet of horse 1 (place, or win for the place case); the user picks another type in its list
	/// (each type takes its own branch there and in the horse toggles), then a horse or group, and bets: the Betting_Req
	/// carries that type and those horses (the server takes it only if its check value, which adds the type in,
	/// matches), the second horse only for a quinella.
	/// </summary>
	[Theory]
	[InlineData(ENUM_BETTING_TYPE.BT_ODDEVEN, "betExoticToggle(2)", 4, 2, 0)]
	[InlineData(ENUM_BETTING_TYPE.BT_HIGHLOW, "betExoticToggle(3)", 5, 3, 0)]
	[InlineData(ENUM_BETTING_TYPE.BT_WIN, "betOneHorseToggle(4)", 1, 4, 0)]
	[InlineData(ENUM_BETTING_TYPE.BT_SHOW, "betOneHorseToggle(5)", 2, 5, 0)]
	[InlineData(ENUM_BETTING_TYPE.BT_QUINELLA, "betOneHorseToggle(6)", 3, 1, 6)]
	public void TheBetTypeChosenInThePopupIsTheOneTheBettingRequestCarries(ENUM_BETTING_TYPE type, string toggle, int wireType, int horse1, int horse2)
	{
		using (GameSession game = Board())
		{
			Tap<BetWinShowButton>(type == ENUM_BETTING_TYPE.BT_SHOW ? "betWinButton(1)" : "betShowButton(1)");
			game.Wait(0.1f);
			string[] names = { "BT_ODDEVEN", "BT_HIGHLOW", "BT_WIN", "BT_SHOW", "BT_QUINELLA" };
			UIBettingPopupList list = Build.Get<UIBettingPopupList>(BettingPopup.Inst, "PopupListBetType");
			list.Show();
			list.value = list.items[Array.IndexOf(names, type.ToString())];
			Tap<UIEventTrigger>(toggle);

			HorseRace_BettingInfo bet = BetOneTicket(game);
			// the wire codes of the protocol: 1 win, 2 place, 3 quinella, 4 odd/even, 5 high/low
			Assert.Equal(wireType, bet.nBettingType);
			Assert.Equal((horse1, horse2, 1L), (bet.nHorse1, bet.nHorse2, bet.llBetCount));
			RaceTests.NoExceptions(game);
		}
	}

	[Fact]
	public void ThePaddockCardsShowTheRacesHorsesAndTheQuickBetIsForThePickedOne()
	{
		using (GameSession game = GameSession.Start(RaceTests.Settings()))
		{
			RaceTests.Enter(game);
			Assert.True(game.TickUntil(() => Global.Inst.RaceInfo.RaceState == RACE_STATE.PADDOCK, 30), game.Log.ToString());

			// the paddock's lane number 3: the card shows that horse, its quick bets that horse's odds
			Tap<UIButton>("Num2");
			HorseRace_SIM_HorseInfo horse = Global.Inst.RaceInfo.GetCurrentMainRaceInfo().clHorseInfo[2];
			string screen = game.Screen();
			Assert.Contains("_labelHorseName: " + Global.Inst.GetLocalizationDataName(horse.nHorseSeq.ToString()), screen);
			Assert.Contains("Odds: x " + game.Server.CurrentOdds(2, 3).ToString("N1"), screen);

			// all horses side by side, each with its name
			game.Click("HorseJockeyInfo.OnClickPopupAll");
			screen = game.Screen();
			foreach (HorseRace_SIM_HorseInfo each in Global.Inst.RaceInfo.GetCurrentMainRaceInfo().clHorseInfo.Take(Global.Inst.RaceInfo.GetCurrentMainRaceInfo().nHorseCount))
				Assert.Contains("_labelHorseName: " + Global.Inst.GetLocalizationDataName(each.nHorseSeq.ToString()), screen);
			game.Click("PopupAll.OnClose");

			// its place bet opens the popup on horse 3, and that is the bet the server takes
			Tap<UIButton>("BtnShow");
			HorseRace_BettingInfo bet = BetOneTicket(game);
			Assert.Equal(((int)ENUM_BETTING_TYPE.BT_SHOW, 3), (bet.nBettingType, bet.nHorse1));

			// its quinella pair (horse 3 and another, the lower first) is bet, and the card counts the ticket on it
			QuickBetting quick = GameSession.Find<QuickBetting>();
			string pair = Build.Get<UILabel>(quick, "labelQuinellaHorseNum").text;
			game.Click("QuickBetting.OnClickQuickBettingQuinella", "UILabel@HorseNum");
			bet = BetOneTicket(game);
			Assert.Equal(((int)ENUM_BETTING_TYPE.BT_QUINELLA, pair), (bet.nBettingType, bet.nHorse1 + "-" + bet.nHorse2));
			Assert.True(bet.nHorse1 < bet.nHorse2 && (bet.nHorse1 == 3 || bet.nHorse2 == 3), pair);
			Assert.True(game.TickUntil(() => Build.Get<UILabel>(quick, "labelQuinella_Tickets").text == "1", 5), game.Screen());
			RaceTests.NoExceptions(game);
		}
	}

	[Fact]
	public void TheBoardShowsTheServersOddsForEachQuinellaPairAutoBettingTakesTheLowestAndRaceInfoNamesTheRace()
	{
		using (GameSession game = Board())
		{
			int horses = Global.Inst.RaceInfo.GetCurrentMainRaceInfo().nHorseCount;
			foreach (BetQuinellaButton button in BettingMain.Inst.GetComponentsInChildren<BetQuinellaButton>())
			{
				int a = 0, b = 0;
				ENUM_BETTING_TYPE type = ENUM_BETTING_TYPE.BT_UNKNOWN;
				button.GetBettingInfo(ref a, ref b, ref type);
				Assert.Equal("x " + game.Server.CurrentOdds(3, a, b).ToString("N1"), Build.Get<UILabel>(button, "labelBetOdds").text);
			}

			// auto betting opens the popup on a bet of the lowest odds of every type
			float lowest = float.MaxValue;
			for (int i = 1; i <= horses; i++)
			{
				lowest = Math.Min(lowest, Math.Min(game.Server.CurrentOdds(1, i), game.Server.CurrentOdds(2, i)));
				for (int j = i + 1; j <= horses; j++) lowest = Math.Min(lowest, game.Server.CurrentOdds(3, i, j));
			}
			for (int g = 1; g <= (horses == 9 ? 3 : 4); g++) lowest = Math.Min(lowest, game.Server.CurrentOdds(5, g));
			lowest = Math.Min(lowest, Math.Min(game.Server.CurrentOdds(4, 1), game.Server.CurrentOdds(4, 2)));
			game.Click("BettingMain.OnClickAutoBetting");
			Assert.Equal("x " + lowest.ToString("N1"), Build.Get<UILabel>(BettingPopup.Inst, "labelOdds").text);
			Assert.Equal(Global.Inst.GetLocalizationValue("AutomaticBetting"), Build.Get<UILabel>(BettingPopup.Inst, "labelTitle").text);

			// the board's race info names the race by season and order
			game.Click("BettingPopup.OnClickCancel");
			game.Click("BettingMain.OnClickRaceInfo");
			HorseRace_NewRaceInfo race = Global.Inst.RaceInfo.GetCurrentMainRaceInfo();
			Assert.Contains("_labelRaceIdx: DK" + race.nRaceSeason + " - " + race.nRaceOrder, game.Screen());
			RaceTests.NoExceptions(game);
		}
	}
}
