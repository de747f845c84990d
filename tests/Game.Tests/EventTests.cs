using System;
using System.IO;
using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

/// <summary>The events: the event scene's banners and pages, the attendance calendar and the event popups of a login.</summary>
[Collection("Game")]
public class EventTests
{
	/// <summary>Settings of a member past the main tutorial (each login after its first brings the events of a login).</summary>
	static ServerSettings PastTutorial(int daysAhead = 0)
	{
		ServerSettings settings = GameSession.FastServer();
		settings.StartOptionInfo = 9111100000000000000;
		settings.DaysAhead = daysAhead;
		return settings;
	}

	static Member Me(GameSession s) { return s.Server.Members[s.Host.Options.MemberNo]; }

	static void Loaded(GameSession s, SCENE scene)
	{
		Assert.True(s.TickUntil(() => Global.Inst.SceneControl.m_CurScene == scene && Global.Inst.SceneControl.SceneChange == SCENE.NONE), s.Log.ToString());
	}

	/// <summary>A run on a data folder of its own, deleted at the end (for tests that start the game again).</summary>
	static void WithData(Action<string> run)
	{
		string data = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		try { run(data); }
		finally { Directory.Delete(data, true); }
	}

	/// <summary>
	/// A member past the main tutorial that has logged in before (a member's first login is its tutorial's, without the
	/// events of a login): a first start on a new data folder, then the game started again on it, up to its lobby.
	/// </summary>
	static void Returning(Action<GameSession> run)
	{
		WithData(data =>
		{
			using (GameSession first = GameSession.Restart(data, PastTutorial())) first.EnterLobby();
			using (GameSession s = GameSession.Restart(data, PastTutorial()))
			{
				Assert.True(s.TickUntil(GameSession.LobbyRuns), s.Log.ToString());
				run(s);
			}
		});
	}

	/// <summary>Ticks until a T shows; the package offer, which a lobby shows ahead of the popups of a login, is closed as the user does.</summary>
	static T Shown<T>(GameSession s) where T : Component
	{
		T shown = null;
		Assert.True(s.TickUntil(() => (shown = GameSession.Find<T>()) != null || GameSession.Find<PopupPackagePopup>() != null), s.Screen() + s.Log);
		if (shown != null) return shown;
		s.Click("PopupPackagePopup.OnClose");
		Assert.True(s.TickUntil(() => (shown = GameSession.Find<T>()) != null), s.Screen() + s.Log);
		return shown;
	}

	static string LobbyLabel(string name)
	{
		return UnityEngine.Object.FindObjectsOfType<UILabel>().First(l => l.name == name && l.gameObject.activeInHierarchy).text;
	}

	[Fact]
	public void EventSceneShowsTheBannersOfTheServerAndABannerOpensItsPage()
	{
		using (GameSession s = GameSession.Start(PastTutorial()))
		{
			s.EnterLobby();
			s.EnterFromLobby("EventScene");
			Loaded(s, SCENE.EventScene);
			// four banners (attendance, connection time, invitation, level-up), each with its image
			BannerItemConstant[] banners = null;
			Assert.True(s.TickUntil(() => (banners = UnityEngine.Object.FindObjectsOfType<BannerItemConstant>()).Length == 4), s.Log.ToString());
			Assert.All(banners, b => Assert.NotNull(b.GetComponentInChildren<UITexture>().mainTexture));

			// the newest, the level-up banner, opens the pages with the level-up page in view
			s.Click("BannerItemConstant.OnClickBanner");
			EventListView pages = GameSession.Find<EventListView>();
			Assert.NotNull(pages);
			Assert.Equal(0f, pages.transform.Find("_goEvents").localPosition.x + GameSession.Find<LevelUpEventPopup>().transform.localPosition.x);
			// an info answer relayed before the page's Start has run: at level 1 no reward (the first is level 3's) is
			// claimable, and Start then keeps the eight items
			ProtocolConvertor.Inst.OnRelayPacket(new Cmd_HorseRace_LevelRewardEventInfo_Ans());
			Assert.DoesNotContain(UnityEngine.Object.FindObjectsOfType<LevelUpEventItem>(), i => i.GetState() == ENUM_LEVELUPITEM_STATE.REWARD);
			s.Wait(2);
			Assert.Equal(8, UnityEngine.Object.FindObjectsOfType<LevelUpEventItem>().Length);

			// the saved banner master again, the level-up banner with a new version: its cached image is dropped
			string cached = Path.Combine(Application.persistentDataPath, "BannerResource", "levelup.png");
			Assert.True(File.Exists(cached));
			Cmd_HorseRace_Master_Banner_Sig master = Dalberen.LoadMessageFromFile<Cmd_HorseRace_Master_Banner_Sig>(Defines.MasterPath_Banner);
			master.mapBannerInfo["event6_0"].nVersion++;
			ProtocolConvertor.Inst.OnRelayPacket(master);
			Assert.False(File.Exists(cached));
		}
	}

	[Fact]
	public void AttendanceStampsTheFirstLoginOfEachDay()
	{
		WithData(data =>
		{
			using (GameSession s = GameSession.Restart(data, PastTutorial())) s.EnterLobby();
			// the next login stamps the day
			using (GameSession s = GameSession.Restart(data, PastTutorial()))
			{
				Shown<PopupAttendEventCtrl>(s);
				Assert.Equal(1, Me(s).AttendanceCount);
			}
			// the same day again: no stamp, no calendar
			using (GameSession s = GameSession.Restart(data, PastTutorial()))
			{
				Assert.True(s.TickUntil(GameSession.LobbyRuns), s.Log.ToString());
				s.Wait(3);
				Assert.Null(GameSession.Find<PopupAttendEventCtrl>());
				Assert.Equal(1, Me(s).AttendanceCount);
			}
			// a later day: its first login stamps day 2 on the calendar
			using (GameSession s = GameSession.Restart(data, PastTutorial(daysAhead: 1)))
			{
				PopupAttendEventCtrl calendar = Shown<PopupAttendEventCtrl>(s);
				Assert.Equal(2, Me(s).AttendanceCount);
				Assert.Contains(Me(s).RecvMemos, m => m.Title == "Attendance_2");
				AttendEventDayItem[] days = null;
				Assert.True(s.TickUntil(() => (days = calendar.GetComponentsInChildren<AttendEventDayItem>(true)).Length == 28));
				Assert.Equal(new[] { "ObjEventItem_(0)", "ObjEventItem_(1)" }, days.Where(d => d.transform.Find("spDayBack").GetComponent<UISprite>().spriteName == "icon_box_numbg_dis").Select(d => d.name).OrderBy(n => n));
			}
		});
	}

	[Fact]
	public void ALevelUpRewardIsCountedOnceInTheLobby()
	{
		WithData(data =>
		{
			using (GameSession s = GameSession.Restart(data, PastTutorial()))
			{
				s.EnterLobby();
				Me(s).Level = 3;
			}
			using (GameSession s = GameSession.Restart(data, PastTutorial()))
			{
				Assert.True(s.TickUntil(GameSession.LobbyRuns), s.Log.ToString());
				s.EnterFromLobby("EventScene");
				Loaded(s, SCENE.EventScene);
				Assert.True(s.TickUntil(() => UnityEngine.Object.FindObjectsOfType<BannerItemConstant>().Length == 4));
				s.Click("BannerItemConstant.OnClickBanner");
				// level 3's reward: 10 carrots
				int carrots = Me(s).Carrot;
				Assert.True(s.TickUntil(() => UnityEngine.Object.FindObjectsOfType<LevelUpEventItem>().Any(i => i.GetState() == ENUM_LEVELUPITEM_STATE.REWARD)));
				s.Click("LevelUpEventPopup.OnClickReward");
				Assert.True(s.TickUntil(() => GameSession.Find<LevelUpEventRewardPopup>() != null), s.Log.ToString());
				Assert.Equal(carrots + 10, Me(s).Carrot);
				s.Click("EventScene.OnReceiveEscape");
				Loaded(s, SCENE.LobbyScene);
				Assert.Equal((carrots + 10).ToString(), LobbyLabel("_labelCarrot"));
			}
		});
	}

	[Fact]
	public void AnOnlineTimeRewardShowsInTheLobbyCount()
	{
		Returning(s =>
		{
			// half an hour played today: its reward is 5 carrots; the login's popup leads to the page
			Me(s).ConnectionDay = DateTime.Now.ToString("yyyy-MM-dd");
			Me(s).ConnectionSecondsToday = 1800;
			Shown<PopupAttendEventCtrl>(s);
			s.Click("PopupAttendEventCtrl.OnClickClose");
			Assert.True(s.TickUntil(() => GameSession.Find<PopupEvent>() != null), s.Log.ToString());
			s.Click("PopupEvent@Play longer.OnShowEventDetail");
			Loaded(s, SCENE.EventScene);
			TimeonlineEventItem half = null;
			Assert.True(s.TickUntil(() => (half = UnityEngine.Object.FindObjectsOfType<TimeonlineEventItem>().FirstOrDefault(i => i.GetHour() == 30)) != null && half.IsRewardEnable()), s.Log.ToString());
			int carrots = Me(s).Carrot;
			s.Click("TimeonlineEventPopup.OnClickGetReward", "TimeonlineEventItem@" + half.name);
			Assert.True(s.TickUntil(() => !half.IsRewardEnable()), s.Log.ToString());
			s.Click("EventScene.OnReceiveEscape");
			Loaded(s, SCENE.LobbyScene);
			Assert.Equal((carrots + 5).ToString(), LobbyLabel("_labelCarrot"));
		});
	}

	[Fact]
	public void ALoginShowsTheEventPopupsOnce()
	{
		Returning(s =>
		{
			// after the day's calendar: the connection-time and invitation events, then the image popup of the win-sharing event
			Shown<PopupAttendEventCtrl>(s);
			s.Click("PopupAttendEventCtrl.OnClickClose");
			PopupEvent popup = null;
			Assert.True(s.TickUntil(() => (popup = GameSession.Find<PopupEvent>()) != null), s.Log.ToString());
			Assert.Equal((int)EVENT_TYPE.TIMEONLINE, popup.EventType);
			s.Click("PopupEvent.OnClickClose");
			Assert.True(s.TickUntil(() => (popup = GameSession.Find<PopupEvent>()) != null && popup.EventType == (int)EVENT_TYPE.INVITEFRIEND), s.Log.ToString());
			s.Click("PopupEvent.OnClickClose");
			Assert.True(s.TickUntil(() => GameSession.Find<ImageURLEventPopup>() != null && s.Screen().Contains("Share your big wins")), s.Screen() + s.Log);
			s.Click("ImageURLEventPopup.OnClickClose");

			// the lobby entered again in the same login opens none of them
			s.EnterFromLobby("EventScene");
			Loaded(s, SCENE.EventScene);
			s.Click("EventScene.OnReceiveEscape");
			Loaded(s, SCENE.LobbyScene);
			s.Wait(3);
			Assert.Null(GameSession.Find<PopupEvent>());
			Assert.Null(GameSession.Find<ImageURLEventPopup>());
		});
	}
}
