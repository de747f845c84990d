using System;
using System.Collections.Generic;
using System.Linq;
using GameServer;
using Player;
using UnityEngine;
using XDR;
using Xunit;

/// <summary>The race info's lists (column sort, jockey records) and my bets (the bet type list, the MY tab, booking over the coming races).</summary>
[Collection("Game")]
public class RaceInfoBettingTests
{
	static Member Me(GameSession game) { return game.Server.Members[game.Host.Options.MemberNo]; }

	static HorseRace_NewRaceInfo Live { get { return Global.Inst.RaceInfo.GetCurrentMainRaceInfo(); } }

	/// <summary>From the board, the race info window on the live race (its first-time help dismissed).</summary>
	static GameSession RaceInfoWindow(string data = null)
	{
		GameSession game = BettingTests.Board(data: data);
		game.Click("BettingMain.OnClickRaceInfo");
		game.Wait(1);
		game.Click("RaceInfoTutorial.OnTutorialClicked");
		return game;
	}

	/// <summary>The rows of the race info tab shown now, each as the text of its label.</summary>
	static string[] Rows<T>(string label) where T : Component
	{
		return GameSession.Find<RaceInfo>().GetComponentsInChildren<T>().Select(row => Build.Get<UILabel>(row, label).text).ToArray();
	}

	[Fact]
	public void PressingAColumnTitleSortsTheHorsesByItAndPressingItAgainTheOtherWay()
	{
		using (GameSession game = RaceInfoWindow())
		{
			// the records tab, in lane order until a title is pressed
			game.Input("RaceInfo._currentComingDefaultToggle[2]", "true");
			HorseRace_NewRaceInfo live = Live;
			string[] names = Enumerable.Range(0, live.nHorseCount).Select(i => Global.Inst.GetLocalizationDataName(live.clHorseInfo[i].nHorseSeq.ToString())).ToArray();
			Assert.Equal(names, Rows<RaceTotalRecordItem>("_labelHorseName"));

			// the horse names' title: first in that column's basic order (names from the last), marked so
			game.Click("RaceInfoTitle@HORSE_NAME.OnClickSort");
			Assert.Equal(names.OrderByDescending(n => n), Rows<RaceTotalRecordItem>("_labelHorseName"));
			RaceInfoTitle title = GameSession.Find<RaceTotalRecord>().GetComponentsInChildren<RaceInfoTitle>().First(t => t.name == "HORSE_NAME");
			Assert.True(Build.Get<GameObject>(title, "_goSortDescending").activeSelf);
			Assert.False(Build.Get<GameObject>(title, "_goSortAscending").activeSelf);

			// the same title again: the other way
			game.Click("RaceInfoTitle@HORSE_NAME.OnClickSort");
			Assert.Equal(names.OrderBy(n => n), Rows<RaceTotalRecordItem>("_labelHorseName"));
			Assert.True(Build.Get<GameObject>(title, "_goSortAscending").activeSelf);
			RaceTests.NoExceptions(game);
		}
	}

	/// <summary>
	/// The jockeys' tab: each jockey's win and place rates are his firsts (and seconds) over his rides in the day's
	/// past races, as the race info lists them a race back at a time.
	/// </summary>
	[Fact]
	public void TheJockeysTabShowsEachJockeysRatesFromHisRidesInThePastRaces()
	{
		using (GameSession game = RaceInfoWindow())
		{
			HorseRace_NewRaceInfo live = Live;
			var rides = new Dictionary<int, int>();
			var firsts = new Dictionary<int, int>();
			var seconds = new Dictionary<int, int>();
			for (int back = 1; back <= 10; back++)
			{
				game.Click("RaceInfo.OnClickRaceInfo_ArrowLeft");
				Assert.True(game.TickUntil(() => Global.Inst.RaceInfo.GetCurrentViewRaceInfo() != null, 5), game.Log.ToString());
				HorseRace_NewRaceInfo past = Global.Inst.RaceInfo.GetCurrentViewRaceInfo();
				Assert.Equal(live.nRaceOrder - back, past.nRaceOrder);
				for (int i = 0; i < past.nHorseCount; i++)
				{
					int jockey = past.clJockeyInfo[i].nJockeySeq, rank = past.clHorseInfo[i].nRank;
					rides[jockey] = rides.GetValueOrDefault(jockey) + 1;
					if (rank == 1) firsts[jockey] = firsts.GetValueOrDefault(jockey) + 1;
					if (rank == 2) seconds[jockey] = seconds.GetValueOrDefault(jockey) + 1;
				}
			}
			game.Click("RaceInfo.OnClickCurrentRace");
			game.Input("RaceInfo._currentComingDefaultToggle[4]", "true");

			Func<float, string> rate = r => r == 100f ? "100" : r.ToString("0.0");
			int[] jockeys = Enumerable.Range(0, live.nHorseCount).Select(i => live.clJockeyInfo[i].nJockeySeq).ToArray();
			Assert.Equal(jockeys.Select(j => rate(firsts.GetValueOrDefault(j) * 100f / rides[j])), Rows<RaceJockeyInfoItem>("_labelWWinRatio"));
			Assert.Equal(jockeys.Select(j => rate((firsts.GetValueOrDefault(j) + seconds.GetValueOrDefault(j)) * 100f / rides[j])), Rows<RaceJockeyInfoItem>("_labelQWinRatio"));
			Assert.Contains(jockeys, j => firsts.ContainsKey(j));
			RaceTests.NoExceptions(game);
		}
	}

	/// <summary>
	/// My bets: on the board a row each (type and horse) with my tickets in all; in the race the MY tab of my bets'
	/// window a row each with its type, odds and tickets.
	/// </summary>
	[Fact]
	public void MyBetsAreListedOnTheBoardAndInTheMyTabDuringTheRace()
	{
		using (GameSession game = BettingTests.Board())
		{
			BettingTests.Tap<BetWinShowButton>("betWinButton(1)");
			BettingTests.BetOneTicket(game);
			BettingTests.Tap<BetWinShowButton>("betShowButton(2)");
			BettingTests.BetOneTicket(game);
			string win = Global.Inst.GetLocalizationValue("RaceInfo_Win"), show = Global.Inst.GetLocalizationValue("RaceInfo_SHW");
			Assert.Equal(new[] { win + " 1", show + " 2" }, BettingMain.Inst.GetComponentsInChildren<ItemBettingResult>().Select(row => row._labelBettingType.text));
			Assert.Equal("2", Build.Get<UILabel>(GameSession.Find<MyBettingInfo>(), "_labelTicketCount").text);

			Assert.True(game.TickUntil(() => Global.Inst.RaceInfo.RaceState == RACE_STATE.RACE, 600), game.Log.ToString());
			game.Click("MyBettingInfoWnd.OnClickBettingInfoMY");
			string[] rows = GameSession.Find<MyBettingInfoWndMy>().GetComponentsInChildren<ItemMyBetting>().Select(row =>
				Build.Get<UILabel>(row, "_labelType").text + " " + Build.Get<UILabel[]>(row, "_labelOdds")[0].text + " " + Build.Get<UILabel>(row, "_labelTicketCount").text).ToArray();
			Assert.Equal(new[]
			{
				GlobalData.Inst.GetBettingTypeStr(ENUM_BETTING_TYPE.BT_WIN, false) + " x " + game.Server.CurrentOdds(1, 1).ToString("N1") + " 1",
				GlobalData.Inst.GetBettingTypeStr(ENUM_BETTING_TYPE.BT_SHOW, false) + " x " + game.Server.CurrentOdds(2, 2).ToString("N1") + " 1",
			}, rows);
			RaceTests.NoExceptions(game);
		}
	}

	/// <summary>The bet popup's type list: a line a type when pressed; the line pressed is the type, and the bet goes as that type.</summary>
	[Fact]
	public void TheBetTypeLinePressedInThePopupsListIsTheTypeBet()
	{
		using (GameSession game = BettingTests.Board())
		{
			BettingTests.Tap<BetWinShowButton>("betWinButton(1)");
			game.Wait(0.1f);
			game.Click("UIBettingPopupList.Show");
			string[] names = GlobalData.Inst._strBetTypeNames.Select(key => Global.Inst.GetLocalizationValue(key)).ToArray();
			UIBettingPopupList list = Build.Get<UIBettingPopupList>(BettingPopup.Inst, "PopupListBetType");
			Assert.Equal(names, list.GetComponentsInChildren<UILabel>().Where(l => l.transform.parent.name == "_goDropDown").Select(l => l.text));

			game.Click("UIBettingPopupList.OnClickItem", "UILabel@" + names[3]);
			Assert.False(list.isOpen);
			BettingTests.Tap<UIEventTrigger>("betOneHorseToggle(4)");
			BettingTests.BetOneTicket(game);
			Assert.Equal(((int)ENUM_BETTING_TYPE.BT_SHOW, 4), (GlobalData.Inst._bettingInfo.clBetInfo.nBettingType, GlobalData.Inst._bettingInfo.clBetInfo.nHorse1));
			RaceTests.NoExceptions(game);
		}
	}

	/// <summary>
	/// A booking of the type pressed in the booking popup's list, 3 tickets a race for 5 races on the most popular: the
	/// board shows it booked, one bet of that type goes in each coming race, none once the 5 are done, and the board
	/// offers a new booking again.
	/// </summary>
	[Fact]
	public void ABookedBetOfThePickedTypeGoesInEachComingRaceUntilItsCountEnds()
	{
		using (GameSession game = BettingTests.Board())
		{
			game.Click("BettingMain.OnClickBooking");
			Assert.True(game.TickUntil(() => GameSession.Find<MsgBox>() != null, 5), game.Log.ToString());
			game.Click("MsgBox.OnMsgBoxYesClicked");
			Assert.True(game.TickUntil(() => BookingBettingPopup.Inst != null, 5), game.Log.ToString());
			game.Wait(0.1f);
			game.Click("BookingBettingPopup.ShowBetTypeDropDownMenu");
			game.Click("UIBettingPopupList.OnClickItem", "UILabel@" + Global.Inst.GetLocalizationValue("BookBetting_BetType_Win"));
			BettingTests.Tap<UIButton>("BetCount0");
			BettingTests.Tap<UIButton>("BookingCount0");
			BettingTests.Tap<UIButton>("Condition0");
			game.Click("BookingBettingPopup.OnClickBookingBetting");
			Assert.True(game.TickUntil(() => Me(game).Reserve.Exist, 5), game.Log.ToString());
			Assert.Equal(((int)ENUM_BETTING_TYPE.BT_WIN, 3L, 5, 1), (Me(game).Reserve.BettingType, Me(game).Reserve.BetCount, Me(game).Reserve.ReservedCount, Me(game).Reserve.BettingCondition));
			Assert.True(game.TickUntil(() => game.Screen().Contains("lbReserveButton: " + Global.Inst.GetLocalizationValue("BookBetting_Booked")), 5));

			for (int race = 1; race <= 6; race++)
			{
				long tickets = Me(game).HorseTicket;
				long raceNo = game.Server.CurrentRaceNo;
				Assert.True(game.TickUntil(() => game.Server.CurrentRaceNo == raceNo && game.Server.CurrentPhase == "Racing", 600), game.Log.ToString());
				Assert.Equal(race <= 5 ? tickets - 3 : tickets, Me(game).HorseTicket);
				Assert.Equal(Math.Min(race, 5), Me(game).Reserve.UsedBetCount);
				Assert.True(game.TickUntil(() => game.Server.CurrentRaceNo != raceNo && Global.Inst.RaceInfo.RaceState == RACE_STATE.PADDOCK, 600), game.Log.ToString());
			}
			Assert.False(Me(game).Reserve.Exist);
			game.Click("LobbyRaceInfo.ShowBettingInfo");
			Assert.True(game.TickUntil(() => BettingMain.Inst != null && game.Screen().Contains("lbMaxTicket: / "), 5), game.Log.ToString());
			Assert.Contains("lbReserveButton: " + Global.Inst.GetLocalizationValue("BookBetting_Booking"), game.Screen());
			RaceTests.NoExceptions(game);
		}
	}

	/// <summary>The record columns chosen in the race info are the ones the next start of the game shows.</summary>
	[Fact]
	public void TheChosenRecordColumnsAreReadBackAtTheNextStart()
	{
		string data = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		bool[] chosen;
		using (GameSession game = RaceInfoWindow(data))
		{
			game.Click("RaceInfo.OnClickCustomSelect");
			// the fourth column's button (impost, column 4) switched over, and the choice closed
			BettingTests.Tap<CustomSelectBtn>("CustomSelectBtn3");
			game.Click("RaceInfo.OnClickHideCustomSelect");
			chosen = (bool[])GlobalData.Inst._bCustomSelect.Clone();
			Assert.NotEqual(new GlobalData()._bCustomSelect[4], chosen[4]);
			RaceTests.NoExceptions(game);
		}
		try
		{
			using (GameSession game = GameSession.Restart(data, RaceTests.Settings()))
			{
				Assert.True(game.TickUntil(GameSession.LobbyRuns), game.Log.ToString());
				Assert.Equal(chosen, GlobalData.Inst._bCustomSelect);
			}
		}
		finally { System.IO.Directory.Delete(data, true); }
	}

	/// <summary>The Basic toggle of the column choice puts back the basic columns after other columns were chosen.</summary>
	[Fact]
	public void TheBasicToggleBringsBackTheBasicColumns()
	{
		using (GameSession game = RaceInfoWindow())
		{
			game.Click("RaceInfo.OnClickCustomSelect");
			BettingTests.Tap<CustomSelectBtn>("CustomSelectBtn3");
			game.Click("RaceInfo.OnClickHideCustomSelect");
			game.Click("RaceInfo.OnClickCustomSelect");
			game.Input("RaceRecordCustomPopup._toggleBasicSelect", "true");
			game.Click("RaceInfo.OnClickHideCustomSelect");
			Assert.Equal(GlobalData.Inst._bBasicSelect, GlobalData.Inst._bCustomSelect);
			RaceTests.NoExceptions(game);
		}
	}

	/// <summary>The paddock's horse card names the race's cup, and its help panel slides up when pressed and back down when pressed again.</summary>
	[Fact]
	public void TheHorseCardNamesTheCupAndItsHelpSlidesInAndOut()
	{
		using (GameSession game = GameSession.Start(RaceTests.Settings()))
		{
			RaceTests.Enter(game);
			Assert.True(game.TickUntil(() => Global.Inst.RaceInfo.RaceState == RACE_STATE.PADDOCK, 30), game.Log.ToString());
			BettingTests.Tap<UIButton>("Num0");
			string[] cups = { "DerbyCup", "QueensCup", "KingsCup", "RoyalCup" };
			string cup = Global.Inst.GetLocalizationValue(cups[Live.nRaceType / 100 - 1]);
			Assert.Contains("_labelCupName: " + cup + (Live.nRaceType % 100 == 1 ? " [FF5150]" + Global.Inst.GetLocalizationValue("Final") + "[-]" : ""), game.Screen());

			Transform help = Build.Get<GameObject>(GameSession.Find<HorseJockeyInfo>(), "_goRaceInfoHelp").transform;
			Assert.True(help.localPosition.y < -200);
			game.Click("HorseJockeyInfo.OnHorseJockeyInfoHelp");
			game.Wait(1);
			Assert.True(help.localPosition.y >= -200);
			game.Click("HorseJockeyInfo.OnHorseJockeyInfoHelp");
			game.Wait(1);
			Assert.True(help.localPosition.y < -200);
			RaceTests.NoExceptions(game);
		}
	}

	/// <summary>The title shows "Result" beside the race clock after a race, and no more once the next race's betting countdown runs.</summary>
	[Fact]
	public void TheResultLabelLeavesTheTitleWithTheNextRacesCountdown()
	{
		using (GameSession game = GameSession.Start(RaceTests.Settings()))
		{
			RaceTests.Enter(game);
			string result = "_labelRaceState: " + Global.Inst.GetLocalizationValue("RaceState_RaceResult");
			Assert.True(game.TickUntil(() => game.Screen().Contains(result), 600), game.Log.ToString());
			Assert.True(game.TickUntil(() => Global.Inst.RaceInfo.RaceState == RACE_STATE.PADDOCK && game.Screen().Contains("_labelBettingTime: "), 600), game.Log.ToString());
			Assert.DoesNotContain(result, game.Screen());
			RaceTests.NoExceptions(game);
		}
	}
}
