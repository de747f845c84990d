using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

/// <summary>The carrot box and its mini-games (carrot farm, lucky draw, roulette), the horse collection and the event scene.</summary>
[Collection("Game")]
public class MiniGameTests
{
	/// <summary>A member past the tutorials (main, friends, carrot box, carrot farm and the collection's), with gems and carrots to spend.</summary>
	static GameSession Lobby(int gems = 500, int carrots = 300)
	{
		ServerSettings settings = GameSession.FastServer();
		settings.StartOptionInfo = 9111100000000000000;
		settings.StartTutorialStatusFlag = 0x06;
		settings.StartGem = gems;
		settings.StartCarrot = carrots;
		GameSession s = GameSession.Start(settings);
		s.EnterLobby();
		return s;
	}

	static Member Me(GameSession s) { return s.Server.Members[s.Host.Options.MemberNo]; }

	static T[] All<T>() where T : Component { return Object.FindObjectsOfType<T>(); }

	static void Loaded(GameSession s, SCENE scene)
	{
		Assert.True(s.TickUntil(() => Global.Inst.SceneControl.m_CurScene == scene && Global.Inst.SceneControl.SceneChange == SCENE.NONE), s.Log.ToString());
	}

	/// <summary>From the lobby's carousel to a scene of the lobby table: turned until its entry is in the middle, then entered.</summary>
	static void Open(GameSession s, SCENE scene)
	{
		s.EnterFromLobby(scene.ToString());
		Loaded(s, scene);
	}

	/// <summary>From the lobby through the carrot box to the game of that entry (its key in the CarrotBoxData table).</summary>
	static void OpenMiniGame(GameSession s, string key, SCENE scene)
	{
		Open(s, SCENE.CarrotBoxScene);
		All<CarrotBoxItem>().First(i => i.GetCarrotBoxItemKey() == key).OnClickEnter();
		Loaded(s, scene);
	}

	static void NoException(GameSession s) { Assert.DoesNotContain("Exception: ", s.Log.ToString()); }

	/// <summary>A tap on an object of the screen (NGUI sends OnClick to what was touched).</summary>
	static void Tap(string name) { All<Transform>().First(t => t.name == name && t.gameObject.activeInHierarchy).SendMessage("OnClick"); }

	[Fact]
	public void CarrotFarmOpensAFieldGrowsAndHarvestsCarrots()
	{
		using (GameSession s = Lobby())
		{
			OpenMiniGame(s, "CarrotBox_CarrotFarm", SCENE.CarrotFarmScene);
			CarrotFarm field = All<CarrotFarm>().First(f => f.GetFarmIndex() == 0);
			Assert.True(s.TickUntil(() => field.GetFarmState() == ENUM_FARM_STATE.FARM_STATE_NONE && GameSession.Find<MySeedCtrl>() != null));

			// open the field for gems
			field.OnClickBuyFarm();
			s.Click("MsgBox.OnMsgBoxYesClicked");
			Assert.True(s.TickUntil(() => field.GetFarmState() == ENUM_FARM_STATE.FARM_STATE_EMPTY));
			Assert.Equal(400, Me(s).Gem);

			// plant a normal seed: the seed panel offers the seeds held
			field.OnClickFarm();
			UILabel normal = null;
			Assert.True(s.TickUntil(() => (normal = All<UILabel>().FirstOrDefault(l => l.name == "labelSeedType" && l.text == Global.Inst.GetLocalizationValue("Seed_Normal"))) != null));
			GameSession.Find<PlantSeedPanel>().OnClickSeed(normal);
			Assert.True(s.TickUntil(() => field.GetFarmState() == ENUM_FARM_STATE.FARM_STATE_ING));
			Assert.Equal(2, Me(s).NormalSeed);
			Assert.Equal("2", All<UILabel>().First(l => l.name == "labelSeedCount0").text);

			// a gauge whose time is up and whose handler starts the next 10 minutes counts those down
			GageCtrl gage = field.GetGageCtr();
			GageCtrl.TimeupDelegate farmDone = gage.TimeupFunc;
			UILabel remain = gage.GetComponentsInChildren<UILabel>(true).Single(l => l.name == "labelRemainTime");
			gage.TimeupFunc = () => { gage.TimeupFunc = farmDone; gage.SetGage(1200, 600); };
			gage.SetGage(1200, 0);
			Assert.True(s.TickUntil(() => remain.text.StartsWith("00:10:") || remain.text.StartsWith("00:09:"), 5), remain.text);

			// finish it now (the last minutes of a normal seed cost 250 G), then harvest
			long money = Me(s).Money;
			field.OnClickFinishNow();
			s.Click("MsgBox.OnMsgBoxYesClicked");
			Assert.True(s.TickUntil(() => field.GetFarmState() == ENUM_FARM_STATE.FARM_STATE_DONE));
			Assert.Equal(money - 250, Me(s).Money);
			All<DoneMark>().First(d => d.gameObject.activeInHierarchy).OnClickDoneMark();
			Assert.True(s.TickUntil(() => field.GetFarmState() == ENUM_FARM_STATE.FARM_STATE_EMPTY));
			Assert.Equal(302, Me(s).Carrot);
			Assert.Equal(302, GlobalData.Inst.GetMyCarrotCount());
			NoException(s);
		}
	}

	[Fact]
	public void LuckyDrawSpendsCarrotsAndListsThePrizeTheServerDrew()
	{
		using (GameSession s = Lobby())
		{
			OpenMiniGame(s, "CarrotBox_LuckyBox", SCENE.LuckyDrawScene);
			s.Click("LuckyDrawStartButton.OnStartBtnClicked");
			Assert.True(s.TickUntil(() => Me(s).LuckyWonTypes.Count == 1 && !Me(s).LuckyPending, 90));
			Member me = Me(s);
			int prize = me.LuckyWonTypes[0], count = me.LuckyWonValues[0];
			Assert.Equal(300 - 10 + (prize <= (int)LuckyDraw.Item.Carrot_Big ? count : 0), me.Carrot);

			// the wheel stops on the prize and the list shows it on top
			DrawnItemBehavior top = null;
			Assert.True(s.TickUntil(() => (top = All<DrawnItemBehavior>().FirstOrDefault(r => r.itemDataIndex == 0)) != null));
			UILabel shown = top.GetComponentsInChildren<UILabel>(true).Single(l => l.enabled);
			Assert.Contains(count.ToString("#,##0"), shown.text);
			Assert.Equal(me.Carrot, GlobalData.Inst.GetMyCarrotCount());
			Assert.DoesNotContain("dicItemPosition", s.Log.ToString());
			NoException(s);
		}
	}

	[Fact]
	public void RouletteSpinSettlesTheChipsPlaced()
	{
		using (GameSession s = Lobby())
		{
			OpenMiniGame(s, "CarrotBox_RouletteGame", SCENE.RouletteGameScene);
			long money = Me(s).Money;
			RouletteBoardZone red = null;
			Assert.True(s.TickUntil(() => (red = All<RouletteBoardZone>().FirstOrDefault(z => z.betType == RouletteGame.BET_TYPE.LIST_RED)) != null));
			red.OnRelease();
			red.OnRelease();
			s.Click("RouletteGameScene.OnButtonBetOKClick");
			Assert.True(s.TickUntil(() => Me(s).RouletteRecords.Count == 1 && Me(s).RoulettePendingMoney == 0 && GameSession.Find<RouletteWheel>() == null, 60));

			// two bronze chips of carrots on red: 2 carrots each, 1000 G each if red wins
			int win = Me(s).RouletteRecords[0];
			bool redWon = win >= 1 && win <= 36 && RouletteGame.Roulette.Inst.ConvertNumberTypeToColor((RouletteGame.BET_TYPE)win) == RouletteGame.BET_COLOR.RED;
			Assert.Equal(296, Me(s).Carrot);
			Assert.Equal(money + (redWon ? 2000 : 0), Me(s).Money);
			Assert.True(s.TickUntil(() => GameSession.Find<RouletteNotice>().betResult.text == string.Format(Global.Inst.GetLocalizationRouletteGame("BetNotice_Result"), redWon ? 2000 : 0)));
			Assert.Equal(296, GlobalData.Inst.GetMyCarrotCount());
			NoException(s);
		}
	}

	[Fact]
	public void CollectionCardOpenedWithCarrotsAndItsRewardTaken()
	{
		using (GameSession s = Lobby())
		{
			Assert.True(s.TickUntil(() => GlobalData.Inst.m_UserCollectionInfo != null));
			Open(s, SCENE.HorseCollectionScene);
			const int horse = 101;
			Collection.BasicCardControl card = null;
			Assert.True(s.TickUntil(() => (card = All<Collection.BasicCardControl>().FirstOrDefault(c => c.m_nChapter == 1 && c.m_nIndexInChapter == 0)) != null));

			// the gates hide the card and two money prizes: try (5 carrots each) until the card is behind the gate picked
			for (int attempt = 0; Me(s).Cards.Count == 0; attempt++)
			{
				Assert.True(attempt < 20);
				int carrots = Me(s).Carrot;
				long money = Me(s).Money;
				card.GetComponentInChildren<Collection.Challenge>().OnCarrotBtnClicked();
				s.Click("ChallengePopup.OnCarrotBtnClicked");
				Collection.Gate gate = null;
				Assert.True(s.TickUntil(() => (gate = GameSession.Find<Collection.Gate>()) != null));
				s.Wait(0.5f);
				gate.OnClicked();
				Assert.True(s.TickUntil(() => Me(s).Carrot == carrots - 5));
				Assert.True(Me(s).Cards.Count == 1 || Me(s).Money > money);
				s.Wait(4);
				s.Click("GateGacha.OnCloseBtnClicked");
				Assert.True(s.TickUntil(() => GameSession.Find<Collection.GateGacha>() == null));
				card = All<Collection.BasicCardControl>().First(c => c.m_nChapter == 1 && c.m_nIndexInChapter == 0);
			}
			Assert.Equal((horse, 1, horse), (Me(s).Cards[0].HorseNo, Me(s).Cards[0].StarCount, Me(s).Cards[0].RewardFlag));
			Assert.True(MonoSingleton<CollectionScene>.Inst.IsCollectionItemOpenReward(horse));
			// the reward state shows no challenge panel
			Assert.Null(card.GetComponentInChildren<Collection.Challenge>());

			// the card's reward: 2 gems, then the card shows as opened
			int gems = Me(s).Gem;
			card.OnRewardClicked();
			Assert.True(s.TickUntil(() => GameSession.Find<Collection.TamingSuccessPopup>() != null));
			Assert.Equal((gems + 2, 0), (Me(s).Gem, Me(s).Cards[0].RewardFlag));
			Assert.True(MonoSingleton<CollectionScene>.Inst.IsCollectionItemOpen(horse));
			// the lobby shows the gems the server holds
			s.Click("CollectionScene.OnReceiveEscape");
			Loaded(s, SCENE.LobbyScene);
			Assert.True(s.TickUntil(() => s.Screen().Contains("_labelGem: " + (gems + 2)), 5), s.Screen());
			NoException(s);
		}
	}

	[Fact]
	public void EventSceneShowsTheConnectionTimeAndLevelUpEventsOfTheServer()
	{
		using (GameSession s = Lobby())
		{
			// the rookie zone's connection-time event opens the event scene on that page
			Assert.True(s.TickUntil(() => Singleton<RookieMissionManager>.Inst._rmMission != null));
			s.Click("LobbyScene.OnClickRookieMission");
			s.Click("RookieZonePopup.OnClickTimeOnlineEvent");
			Loaded(s, SCENE.EventScene);
			TimeonlineEventItem[] stages = null;
			Assert.True(s.TickUntil(() => (stages = All<TimeonlineEventItem>().OrderBy(i => i.name).ToArray()).Length == 4 && stages[3].GetHour() == 3));
			Assert.Equal(new[] { 30, 1, 2, 3 }, stages.Select(i => i.GetHour()));
			Assert.Equal(new[] { "x 5", "x 10", "x 10,000", "x 2" }, stages.Select(i => i.GetComponentsInChildren<UILabel>(true).First(l => l.name == "labelItemCount").text));
			// no stage is reached yet, so none can be claimed
			Assert.False(stages.Any(i => i.IsRewardEnable()));

			// the level-up page: the 8 rewards of the server's master
			string[] levels = All<LevelUpEventItem>().Select(i => i.GetComponentsInChildren<UILabel>(true).First(l => l.name == "lbLevel").text).OrderBy(t => int.Parse(t)).ToArray();
			Assert.Equal(new[] { "3", "5", "10", "15", "20", "25", "30", "40" }, levels);
			NoException(s);
		}
	}

	[Fact]
	public void AttendanceStampsTheDayWhenTheFirstTutorialEnds()
	{
		using (GameSession s = GameSession.Start())
		{
			// a new member skips the tutorial of the first lobby entry; its end stamps the attendance calendar
			s.EnterLobby();
			Assert.True(s.TickUntil(() => GameSession.Find<Tutorial>() != null));
			s.Click("Tutorial.OnClickSkip");
			s.Click("PopupTutorialSkip.OnMsgBoxNoClicked");
			// the calendar waits behind the rookie zone when that opens first
			PopupAttendEventCtrl calendar = null;
			Assert.True(s.TickUntil(() => (calendar = GameSession.Find<PopupAttendEventCtrl>()) != null || GameSession.Find<RookieZonePopup>() != null), s.Log.ToString());
			if (calendar == null) s.Click("RookieZonePopup.OnClickClose");
			Assert.True(s.TickUntil(() => (calendar = GameSession.Find<PopupAttendEventCtrl>()) != null), s.Log.ToString());
			Assert.Equal(1, Me(s).AttendanceCount);
			Assert.Contains(Me(s).RecvMemos, m => m.Title == "Attendance_1");

			// day 1 of the 28 is stamped, the rest are not
			AttendEventDayItem[] days = null;
			Assert.True(s.TickUntil(() => (days = calendar.GetComponentsInChildren<AttendEventDayItem>(true)).Length == 28));
			Assert.Equal(new[] { "ObjEventItem_(0)" }, days.Where(d => d.transform.Find("spDayBack").GetComponent<UISprite>().spriteName == "icon_box_numbg_dis").Select(d => d.name));
			s.Click("PopupAttendEventCtrl.OnClickClose");
			Assert.True(s.TickUntil(() => GameSession.Find<PopupAttendEventCtrl>() == null));
			NoException(s);
		}
	}

	[Fact]
	public void CarrotFarmRefusesAFieldWithoutGemsAndSellsSeedPacksForG()
	{
		using (GameSession s = Lobby(gems: 20))
		{
			OpenMiniGame(s, "CarrotBox_CarrotFarm", SCENE.CarrotFarmScene);
			Assert.True(s.TickUntil(() => GameSession.Find<CarrotFarmShopSlot>() != null));

			// a field costs 100 gems: the box says what is missing and offers the shop, nothing is asked of the server
			All<CarrotFarm>().First(f => f.GetFarmIndex() == 0).OnClickBuyFarm();
			Assert.True(s.TickUntil(() => GameSession.Find<MsgBox>() != null));
			Assert.Contains(Global.Inst.GetLocalizationValue("CarrotFarm_GotoShop"), s.Screen());
			s.Wait(1);
			Assert.Equal((20, 0), (Me(s).Gem, Me(s).Pots.Count));

			// one organic seed for 5,000 G
			long money = Me(s).Money;
			All<CarrotFarmShopSlot>().Single(slot => slot.name == "0").OnClickBuy();
			Assert.True(s.TickUntil(() => Me(s).OrganicSeed == 1));
			Assert.Equal(money - 5000, Me(s).Money);
			Assert.True(s.TickUntil(() => All<UILabel>().First(l => l.name == "labelSeedCount1").text == "1"));
			NoException(s);
		}
	}

	[Fact]
	public void LuckyDrawGoldBoardWithTooFewCarrotsOffersTheShopInstead()
	{
		using (GameSession s = Lobby(carrots: 20))
		{
			OpenMiniGame(s, "CarrotBox_LuckyBox", SCENE.LuckyDrawScene);
			// the gold board costs 30 carrots
			All<LuckyDrawCheckBox>().Single(b => b.m_nIndex == 2).OnCheckBoxClicked(true);
			s.Wait(3);
			s.Click("LuckyDrawStartButton.OnStartBtnClicked");
			Assert.True(s.TickUntil(() => GameSession.Find<NotEnoughGoodsPopup>() != null));
			s.Wait(2);
			Assert.Equal((20, false), (Me(s).Carrot, Me(s).LuckyPending));
			Assert.Equal(20, GlobalData.Inst.GetMyCarrotCount());
			NoException(s);
		}
	}

	[Fact]
	public void TheLastRouletteGoldChipOfGCancelledIsGivenBackToTheGLeft()
	{
		using (GameSession s = Lobby())
		{
			OpenMiniGame(s, "CarrotBox_RouletteGame", SCENE.RouletteGameScene);
			RouletteGameScene scene = GameSession.Find<RouletteGameScene>();
			Assert.True(s.TickUntil(() => scene.board.ChipType == RouletteGame.CHIP_TYPE.BRONZE));
			Tap("bettingChipGold");
			Tap("bettingSelectG");
			Assert.Equal((RouletteGame.CHIP_TYPE.GOLD, RouletteGame.GOODS_TYPE.G), (scene.board.ChipType, scene.board.GoodsType));

			// a gold chip is 100 units of 1,000 G; the last one cancelled is given back
			long money = Me(s).Money;
			RouletteBoardZone black = All<RouletteBoardZone>().Single(z => z.betType == RouletteGame.BET_TYPE.LIST_BLACK);
			black.OnRelease();
			black.OnRelease();
			Assert.Equal(money - 200000, scene.remainG);
			s.Click("RouletteGameScene.OnButtonBetCancelLastClick");
			Assert.Equal(money - 100000, scene.remainG);
			NoException(s);
		}
	}

	[Fact]
	public void CollectionChallengeWithTooFewCarrotsOnlySaysSo()
	{
		using (GameSession s = Lobby(carrots: 3))
		{
			Assert.True(s.TickUntil(() => GlobalData.Inst.m_UserCollectionInfo != null));
			Open(s, SCENE.HorseCollectionScene);
			Collection.BasicCardControl card = null;
			Assert.True(s.TickUntil(() => (card = All<Collection.BasicCardControl>().FirstOrDefault(c => c.m_nChapter == 1 && c.m_nIndexInChapter == 0)) != null));
			card.GetComponentInChildren<Collection.Challenge>().OnCarrotBtnClicked();
			Collection.ChallengePopup popup = null;
			Assert.True(s.TickUntil(() => (popup = GameSession.Find<Collection.ChallengePopup>()) != null));
			// too few carrots: the popup says so with OK alone (no draw, no shop)
			Assert.Equal(new[] { "_goNotEnoughCarrotContent", "_goOkBtn" }, popup.transform.Cast<Transform>().Where(t => t.name.StartsWith("_go") && t.gameObject.activeSelf).Select(t => t.name).OrderBy(n => n));
			Assert.Contains("Label: Not enough carrots to open the card.", s.Screen());
			s.Click("ChallengePopup.OnOkBtnClicked");
			s.Wait(1);
			Assert.Equal((3, 0), (Me(s).Carrot, Me(s).Cards.Count));
			NoException(s);
		}
	}
}
