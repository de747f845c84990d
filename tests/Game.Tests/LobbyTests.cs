using System;
using System.IO;
using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

/// <summary>The lobby's own jobs: the language, the settings window (its options, the world), the first-run tutorial, the free tickets.</summary>
[Collection("Game")]
public class LobbyTests
{
	static Member Me(GameSession game) { return game.Server.Members[game.Host.Options.MemberNo]; }

	/// <summary>The language digit (10^5) of the option the client sends.</summary>
	static long LanguageDigit(Member m) { return m.OptionInfo % 1000000 / 100000; }

	/// <summary>A data folder kept across the starts of a test.</summary>
	internal static void WithData(Action<string> run)
	{
		string data = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		try { run(data); }
		finally { Directory.Delete(data, true); }
	}

	/// <summary>
	/// The popups a lobby opens by itself (the package offer of a member past the main tutorial, the rookie missions, the
	/// attendance, the events of a login on a new day) closed as the user does.
	/// </summary>
	static void CloseLobbyPopups(GameSession game)
	{
		// a member past the main tutorial is offered a package in answer to the lobby's request, ahead of the events of a
		// login: the offer's popup shows on a device that has not had it (an earlier lobby's offer stamps the device)
		if (Me(game).MainTutorialDone())
		{
			Assert.True(game.TickUntil(() => Global.Inst._nPopupShopPackageIdx != 0), game.Screen() + game.Log);
			if (GameSession.Find<PopupPackagePopup>() != null) game.Click("PopupPackagePopup.OnClose");
		}
		game.Wait(2);
		if (GameSession.Find<Tutorial>() != null)
		{
			game.Click("Tutorial.OnClickSkip");
			game.Click("PopupTutorialSkip.OnMsgBoxNoClicked");
			game.Wait(2);
		}
		if (GameSession.Find<RookieZonePopup>() != null) { game.Click("RookieZonePopup.OnClickClose"); game.Wait(1); }
		if (GameSession.Find<PopupAttendEventCtrl>() != null) { game.Click("PopupAttendEventCtrl.OnClickClose"); game.Wait(1); }
		while (GameSession.Find<PopupEvent>() != null) { game.Click("PopupEvent.OnClickClose"); game.Wait(1); }
		if (GameSession.Find<ImageURLEventPopup>() != null) { game.Click("ImageURLEventPopup.OnClickClose"); game.Wait(1); }
	}

	/// <summary>The settings window opened from the lobby (its tabs start the frame after).</summary>
	static void OpenSettings(GameSession game)
	{
		game.Click("PopupSetting.Show");
		game.Wait(0.5f);
		Assert.Contains("[PopupSetting]", game.Screen());
	}

	/// <summary>The race-course tile's name (its key in the Lobby table) in the current language.</summary>
	static string RaceCourseText()
	{
		BetterList<XmlLobby.Data> rows = Singleton<Storage>.Inst.Lobby.listData;
		for (int i = 0; i < rows.size; i++)
			if (rows[i].strLinkedScene == "RaceTrackScene") return Localization.Get(rows[i].strItemLabelKeyName);
		return null;
	}

	/// <summary>The text the carousel's race-course tile shows.</summary>
	static string RaceCourseTile()
	{
		LobbyItem tile = UnityEngine.Object.FindObjectsOfType<LobbyItem>().First(i => Singleton<Storage>.Inst.Lobby.listData[i._index].strLinkedScene == "RaceTrackScene");
		return tile._labelItemName.text;
	}

	[Fact]
	public void LanguageChosenAtLoginShowsInTheLobbyGoesToTheServerAndStaysForTheNextStart()
	{
		WithData(data =>
		{
			string english;
			using (GameSession game = GameSession.Restart(data))
			{
				Assert.True(game.TickUntil(() => GameSession.Find<LoginPopup>() != null), game.Log.ToString());
				english = RaceCourseText();
				game.Click("LoginPopup.OnClickSelectLanguage");
				game.Wait(0.1f);
				game.Input("SelectLanguage._toggle[4]", "true");
				game.Click("SelectLanguage.OnClickExit");
				game.EnterLobby();

				Assert.Equal("Korean", Localization.language);
				Assert.Equal(RaceCourseText(), RaceCourseTile());
				Assert.NotEqual(english, RaceCourseTile());
				// the code's number of the language (its column in the tables) at login and in the option
				Assert.True(game.TickUntil(() => LanguageDigit(Me(game)) == 4, 5), Me(game).OptionInfo.ToString());
				Assert.Equal(4, Me(game).LanguageCode);
			}

			using (GameSession game = GameSession.Restart(data))
			{
				Assert.True(game.TickUntil(GameSession.LobbyRuns), game.Log.ToString());
				Assert.Equal("Korean", Localization.language);
				Assert.NotEqual(english, RaceCourseTile());
				Assert.Equal(4, Me(game).LanguageCode);
				RaceTests.NoExceptions(game);
			}
		});
	}

	[Fact]
	public void SettingsAreSavedSentAndReadBackOnTheNextStartAndTheLanguageChangeRedrawsTheLobby()
	{
		WithData(data =>
		{
			using (GameSession game = GameSession.Restart(data))
			{
				game.EnterLobby();
				CloseLobbyPopups(game);
				OpenSettings(game);
				// the event notice off, and Japanese from the language page
				game.Input("PopupSetting._eventNotification[1]", "true");
				game.Click("PopupSetting.OnChangeLanguage");
				game.Wait(0.1f);
				game.Input("PopupSetting._languageSelect[1]", "true");
				game.Click("PopupSetting.OnOK");

				// the lobby is shown anew in that language, without the window
				Assert.True(game.TickUntil(() => GameSession.LobbyRuns() && Localization.language == "Japanese" && !game.Screen().Contains("[PopupSetting]"), 20), game.Log.ToString());
				Assert.Equal(RaceCourseText(), RaceCourseTile());
				// the server holds the option: event notice (10^6) off, the others on, language 1
				Assert.True(game.TickUntil(() => LanguageDigit(Me(game)) == 1, 5), Me(game).OptionInfo.ToString());
				Assert.Equal(0, Me(game).OptionInfo % 10000000 / 1000000);
				Assert.Equal(11, Me(game).OptionInfo % 1000000000 / 10000000);
			}

			using (GameSession game = GameSession.Restart(data))
			{
				Assert.True(game.TickUntil(GameSession.LobbyRuns), game.Log.ToString());
				Assert.False(Global.Inst.Option._bEventNotification);
				Assert.True(Global.Inst.Option._bFinishingNoticeForBooking);
				CloseLobbyPopups(game);
				OpenSettings(game);
				PopupSetting settings = (PopupSetting)Player.Commands.Find("PopupSetting");
				Assert.False(settings._eventNotification[0].value);
				Assert.True(settings._eventNotification[1].value);
				Assert.True(settings._soundBGM[0].value);
				Assert.Equal("Japanese", Localization.language);
				RaceTests.NoExceptions(game);
			}
		});
	}

	[Fact]
	public void WorldIsChangedFromTheSettingsForItsGems()
	{
		ServerSettings settings = GameSession.FastServer();
		settings.StartGem = 50;
		using (GameSession game = GameSession.Start(settings))
		{
			game.EnterLobby();
			CloseLobbyPopups(game);
			OpenSettings(game);
			game.Click("PopupSetting.OnClickWorldSetting");
			game.Click("MsgBox.OnMsgBoxYesClicked");
			Assert.True(game.TickUntil(() => GameSession.Find<PopupSelectWorld>() != null, 5), game.Log.ToString());
			game.Click("PopupSelectWorld.OnClickWorld2");
			game.Click("MsgBox.OnMsgBoxYesClicked");

			Assert.True(game.TickUntil(() => Me(game).World == 2 && GlobalData.Inst.GetMyWorldIndex() == 2, 5), game.Log.ToString());
			Assert.Equal(50 - GlobalData.Inst.GetWorldChangeGemCount(), Me(game).Gem);
			Assert.True(game.TickUntil(() => game.Screen().Contains("_labelGem: " + Me(game).Gem), 5), game.Screen());
			Assert.Contains("_labelNickWorld: Tester(" + Localization.Get("World2") + ")", game.Screen());
			RaceTests.NoExceptions(game);
		}
	}

	/// <summary>Ticks until the tutorial shows that text of its table (up to its first format argument), then a second.</summary>
	static void Shows(GameSession game, string key, float seconds = 10)
	{
		string text = Global.Inst.GetLocalizationTutorial(key).Split('{')[0];
		Assert.True(game.TickUntil(() => Tutorial.Inst != null && Tutorial.Inst.GetComponentsInChildren<UILabel>().Any(l => l.text.StartsWith(text)), seconds),
			key + " not shown\n" + game.Screen() + game.Log);
		// the user reads it before touching
		game.Wait(1);
	}

	[Fact]
	public void TutorialIsPlayedThroughWithItsTouchesAndStaysDoneForTheNextStart()
	{
		WithData(data =>
		{
			using (GameSession game = GameSession.Restart(data))
			{
				game.EnterLobby();
				Assert.True(game.TickUntil(() => GameSession.Find<Tutorial>() != null, 5), game.Log.ToString());
				// the greeting's Next takes the new member to the tutorial race's paddock
				game.Click("Tutorial.OnClickNext");
				Assert.True(game.TickUntil(() => Global.Inst.SceneControl.m_CurScene == SCENE.RaceTrackScene && Tutorial.Inst != null
					&& Global.Inst.RaceInfo.RaceState == RACE_STATE.PADDOCK && !Global.Inst.RaceInfo.IsLoading, 30), game.Log.ToString());
				game.Click("Tutorial.OnClickNext");
				Shows(game, "Tutorial_Text201");
				// each highlighted region is touched, or the button under it
				game.Click("TutorialTouchRegion.OnClickNextStep");
				Shows(game, "Tutorial_Text202");
				game.Click("TutorialTouchRegion.OnClickNextStep");
				Shows(game, "Tutorial_Text203");
				game.Click("RaceInfo.ShowBetting");
				game.Click("TutorialTouchRegion.OnClickNextStep");
				Shows(game, "Tutorial_Text204");
				game.Click("BettingMain.OnClickBetOdds", "BetOddEvenButton@betOddButton");
				Shows(game, "Tutorial_Text205");
				game.Click("Tutorial.OnClickNext");
				Shows(game, "Tutorial_Text206");
				// the bet is placed and the recorded race starts
				game.Click("Tutorial.OnClickNext");
				Assert.True(game.TickUntil(() => Global.Inst.RaceInfo.RaceState == RACE_STATE.RACE_INTRO, 10), game.Log.ToString());
				game.Click("Tutorial.OnClickNext");
				Shows(game, "Tutorial_Text207");
				game.Click("Tutorial.OnClickNext");
				Shows(game, "Tutorial_Text208", 300);
				game.Click("Tutorial.OnClickNext");
				Shows(game, "Tutorial_Text209");
				game.Click("Tutorial.OnClickNext");
				Assert.True(game.TickUntil(() => GameSession.Find<PopupTutorialCompleteReward>() != null, 5), game.Log.ToString());
				// the reward taken, the tutorial is done on the server (the option's 10^17 digit) and the lobby comes back
				Assert.True(game.TickUntil(() => Me(game).OptionInfo % 1000000000000000000 / 100000000000000000 == 1, 5), Me(game).OptionInfo.ToString());
				game.Click("PopupTutorialCompleteReward.OnClick");
				Assert.True(game.TickUntil(() => GameSession.LobbyRuns() && !Global.Inst.IsTutorial(), 20), game.Log.ToString());
				// the title bar shows the rewarded G the server holds
				Assert.True(game.TickUntil(() => game.Screen().Contains("_labelGCoin: " + Me(game).Money.ToString("N0")), 5), game.Screen());
				RaceTests.NoExceptions(game);
			}

			using (GameSession game = GameSession.Restart(data))
			{
				Assert.True(game.TickUntil(GameSession.LobbyRuns), game.Log.ToString());
				game.Wait(3);
				Assert.Null(GameSession.Find<Tutorial>());
			}
		});
	}

	[Fact]
	public void CarrotTileAndMyInfoLevelBarShowTheMembersOwn()
	{
		ServerSettings settings = GameSession.FastServer();
		settings.StartCarrot = 77;
		using (GameSession game = GameSession.Start(settings))
		{
			game.EnterLobby();
			Assert.Contains("_labelCarrotBoxCount: 77", game.Screen());
			CloseLobbyPopups(game);
			game.Click("Global.ShowQuickMenuWnd", "MYINFO");
			Assert.True(game.TickUntil(() => GameSession.Find<MyInfo_LevelInfo>() != null, 5), game.Log.ToString());
			game.Wait(1);
			XDR.HorseRace_UserDetailInfo me = GlobalData.Inst._myInfo.UserDetailInfo;
			Assert.Equal(GlobalData.Inst.GetLevelExpPercentage(me.nLevel, me.llExp) / 100f, GameSession.Find<MyInfo_LevelInfo>()._progressbar._fValue);
			RaceTests.NoExceptions(game);
		}
	}

	[Fact]
	public void PaddockHelpShowsOnTheFirstVisitWhileTheRaceInfoIsClosed()
	{
		using (GameSession game = GameSession.Start(RaceTests.Settings()))
		{
			RaceTests.Enter(game);
			Assert.True(game.TickUntil(() => Global.Inst.RaceInfo.RaceState == RACE_STATE.PADDOCK, 60), game.Log.ToString());
			Assert.True(game.TickUntil(() => GameSession.Find<PaddockTutorial>() != null, 5), game.Log.ToString());
			Assert.False(Global.Inst.IsShowRaceInfo());
			RaceTests.NoExceptions(game);
		}
	}

	[Fact]
	public void TutorialLeftByQuittingRunsAgainOnTheNextStart()
	{
		WithData(data =>
		{
			using (GameSession game = GameSession.Restart(data))
			{
				game.EnterLobby();
				Assert.True(game.TickUntil(() => GameSession.Find<Tutorial>() != null, 5), game.Log.ToString());
				game.Wait(2);
				// the options the lobby sent keep the main tutorial (10^17) to do
				Assert.NotEqual(1, Me(game).OptionInfo % 1000000000000000000 / 100000000000000000);
			}

			using (GameSession game = GameSession.Restart(data))
			{
				Assert.True(game.TickUntil(GameSession.LobbyRuns), game.Log.ToString());
				Assert.True(game.TickUntil(() => GameSession.Find<Tutorial>() != null, 5), game.Log.ToString());
				RaceTests.NoExceptions(game);
			}
		});
	}

	[Fact]
	public void FreeTicketsRechargeAllInAtNoTicketsAndCollectTheTimeBonus()
	{
		ServerSettings settings = RaceTests.Settings();
		settings.StartHorseTickets = 1;
		using (GameSession game = GameSession.Start(settings))
		{
			RaceTests.Enter(game);
			Assert.True(game.TickUntil(() => Global.Inst.RaceInfo.RaceState == RACE_STATE.PADDOCK, 30), game.Log.ToString());
			FreeTicket free = GameSession.Find<FreeTicket>();
			Assert.False(free.m_objAIC.activeSelf);

			// the last ticket bet: the server offers the all-in recharge, which the title's free tickets show
			game.Click("LobbyRaceInfo.ShowBettingInfo");
			Assert.True(game.TickUntil(() => BettingMain.Inst != null && game.Screen().Contains("lbMaxTicket: / "), 5), game.Log.ToString());
			game.Click("BettingMain.OnClickAutoBetting");
			game.Click("BettingPopup.OnClickPlus");
			game.Click("BettingPopup.OnClickBetting");
			Assert.True(game.TickUntil(() => free.m_objAIC.activeInHierarchy, 10), game.Log.ToString());
			Assert.False(free.m_objTB.activeSelf);
			Assert.Equal(0, Me(game).HorseTicket);
			int allin = GlobalData.Inst.m_Cmd_HorseRace_Allin_Sig.nRechargeTicketCount;

			// half an hour (the server's time-bonus period) has passed on the server's clock since the time bonus started
			Me(game).AutoRechargeTime -= 1800;
			game.Click("FreeTicket.OnButtonAllInCharge");
			Assert.True(game.TickUntil(() => Me(game).HorseTicket == allin && !free.m_objAIC.activeSelf, 5), game.Log.ToString());
			// then the time bonus shows what built up, and a tap takes it
			Assert.True(game.TickUntil(() => free.m_objTB.activeInHierarchy && free.m_objTBIng.activeSelf, 5), game.Log.ToString());
			int due = int.Parse(free.m_labelTBTicketNow.text);
			Assert.True(due > 0);
			game.Click("FreeTicket.OnButtonTimeBonus");
			Assert.True(game.TickUntil(() => Me(game).HorseTicket == allin + due && free.m_objTBGetTicket.activeInHierarchy, 5), game.Log.ToString());
			Assert.Equal("+" + due, free.m_labelTBTicketGet.text);
			// its animation played, the gauge and its timer are back
			Assert.True(game.TickUntil(() => !free.m_objTBGetTicket.activeSelf && free.m_objTBGaugeBg.activeSelf && free.m_labelTBTime.text != "", 5), game.Log.ToString());
			RaceTests.NoExceptions(game);
		}
	}
}
