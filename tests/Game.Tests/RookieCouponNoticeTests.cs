using System.Linq;
using GameServer;
using Player;
using Xunit;

/// <summary>
/// Rookie missions, coupons, the package offer and the notices, from the lobby as a user reaches them.
/// </summary>
[Collection("Game")]
public class RookieCouponNoticeTests
{
	/// <summary>A new member whose tutorials are done (the 10^17..10^14 digits of the option), in the lobby once its first answers are in.</summary>
	static GameSession Lobby()
	{
		ServerSettings settings = GameSession.FastServer();
		settings.StartOptionInfo = 9111100000000000000;
		GameSession s = GameSession.Start(settings);
		s.EnterLobby("Tester");
		Assert.True(s.TickUntil(() => GlobalData.Inst.IsReceiveMarketInfo() && RookieMissionManager.Inst._rmMission != null), s.Log.ToString());
		return s;
	}

	static Member Me(GameSession s) { return s.Server.Members[s.Host.Options.MemberNo]; }

	static bool Shows(string text) { return Commands.Screen().Contains(text); }

	static void See(GameSession s, string text)
	{
		Assert.True(s.TickUntil(() => Shows(text), 20), "not shown: " + text + "\n" + s.Screen() + s.Log);
	}

	static void NoException(GameSession s) { Assert.DoesNotContain("Exception: ", s.Log.ToString()); }

	/// <summary>The rookie mission under way at the server.</summary>
	static MissionRecord Current(GameSession s) { return Me(s).RookieMissions.First(r => r.State == 1); }

	[Fact]
	public void CouponOfTheServerGivesGemsAndTicketsOnceAndTheTitleBarShowsThem()
	{
		using (GameSession s = Lobby())
		{
			(int gems, long tickets) = (Me(s).Gem, Me(s).HorseTicket);
			s.Click("LobbyTitle.OnClickGemShop");
			s.Click("ShopManager.OnClickCoupon");
			s.Input("PopupCoupon._input", "WELCOME2026");
			s.Click("PopupCoupon.OnClickOK");
			See(s, "Coupon used. You got 10 gems, 50 tickets.");
			Assert.Equal((gems + 10, tickets + 50), (Me(s).Gem, Me(s).HorseTicket));
			See(s, "_labelGem: " + (gems + 10));
			See(s, "_labelTicket: " + (tickets + 50));

			s.Click("MsgBox.OnMsgBoxOKClicked");
			s.Click("ShopManager.OnClickCoupon");
			s.Input("PopupCoupon._input", "WELCOME2026");
			s.Click("PopupCoupon.OnClickOK");
			See(s, "This coupon was already used.");
			Assert.Equal((gems + 10, tickets + 50), (Me(s).Gem, Me(s).HorseTicket));
			NoException(s);
		}
	}

	[Fact]
	public void RookieGoToLeadsToTheEventsPageAndTheNoticesWhoseVisitsCompleteTheMissionsAndPayThem()
	{
		using (GameSession s = Lobby())
		{
			long money = Me(s).Money;
			Assert.Equal(100000011, RookieMissionManager.Inst._rmMission.nMissionNo);
			s.Click("LobbyScene.OnClickRookieMission");
			See(s, "lbRookieMissionContent: Visit the events page");
			s.Click("RookieZonePopup.OnClickGoTo");
			Assert.True(s.TickUntil(() => Global.Inst.SceneControl.m_CurScene == SCENE.EventScene));
			// the scene's visit is the action the client reports: the mission ends, its G is paid, the next one starts
			See(s, "Content1: Read the notices");
			Assert.Equal(money + 1000, Me(s).Money);
			Assert.Equal(100000012, Current(s).MissionNo);
			Assert.Equal(100000012, RookieMissionManager.Inst._rmMission.nMissionNo);

			// the notices' go-to opens the web view; its page closed, the notice check is reported
			s.Click("RookieCompletePopup.OnClickClose");
			s.Click("EventScene.OnReceiveEscape");
			Assert.True(s.TickUntil(GameSession.LobbyRuns));
			s.Click("LobbyScene.OnClickRookieMission");
			See(s, "lbRookieMissionContent: Read the notices");
			s.Click("RookieZonePopup.OnClickGoTo");
			Assert.True(s.TickUntil(() => Current(s).MissionNo == 100000013), s.Log.ToString());
			Assert.Equal(money + 1000 + 2000, Me(s).Money);
			Assert.Contains("HSP web view: " + Defines.EVENT_URL_SOCIAL, s.Log.ToString());
			NoException(s);
		}
	}

	[Fact]
	public void ActionMissionsEndByTheVisitAndTheNoticeCheckTheClientReports()
	{
		using (GameSession s = Lobby())
		{
			long money = Me(s).Money;
			// the events page reached from the lobby's carousel: the move-scene report
			s.EnterFromLobby("EventScene");
			Assert.True(s.TickUntil(() => GameSession.Find<RookieCompletePopup>() != null), s.Log.ToString());
			Assert.Equal(100000012, Current(s).MissionNo);
			s.Click("RookieCompletePopup.OnClickClose");
			s.Click("EventScene.OnReceiveEscape");
			Assert.True(s.TickUntil(GameSession.LobbyRuns));

			// the notices looked at: the notice check
			s.Click("UIButton@NoticeButton.OnClick");
			Assert.True(s.TickUntil(() => Current(s).MissionNo == 100000013), s.Log.ToString());
			Assert.Equal(money + 1000 + 2000, Me(s).Money);
			Assert.True(s.TickUntil(() => RookieMissionManager.Inst._rmMission.nMissionNo == 100000013));
			NoException(s);
		}
	}

	/// <summary>
	/// A new member's first login plays the tutorial, which the user skips: no offer then; the next start's lobby shows
	/// it.
	/// </summary>
	[Fact]
	public void PackageOfferShowsThreePackagesAtTheStartAfterTheTutorialAndItsButtonBuysUnpaid()
	{
		LobbyTests.WithData(data =>
		{
			using (GameSession s = GameSession.Restart(data))
			{
				s.EnterLobby("Tester");
				Assert.True(s.TickUntil(() => GameSession.Find<Tutorial>() != null), s.Log.ToString());
				s.Click("Tutorial.OnClickSkip");
				s.Click("PopupTutorialSkip.OnMsgBoxNoClicked");
				s.Wait(2);
				Assert.Null(GameSession.Find<PopupPackagePopup>());
			}
			using (GameSession s = GameSession.Restart(data))
			{
				Assert.True(s.TickUntil(() => GameSession.Find<PopupPackagePopup>() != null), s.Screen() + s.Log);
				Assert.Equal(2, Global.Inst._nPopupShopPackageIdx);
				See(s, "_labelPackage1_Item2Count: x20");
				s.Click("PopupPackagePopup.OnClose");

				// the lobby's package button buys the package on offer; the store answers unpaid, so the offer stays
				s.Click("LobbyScene.OnClickBuyShopPackage");
				See(s, "for $1.99?");
				s.Click("MsgBox.OnMsgBoxYesClicked");
				s.Wait(1);
				Assert.Empty(Me(s).BoughtPackages);
				Assert.Equal(2, Global.Inst._nPopupShopPackageIdx);
				NoException(s);
			}
		});
	}

	[Fact]
	public void ABoughtPackageIsDeliveredAndTheNextOneIsOffered()
	{
		using (GameSession s = Lobby())
		{
			Assert.True(s.TickUntil(() => GameSession.Find<PopupPackagePopup>() != null));
			(int gems, long tickets) = (Me(s).Gem, Me(s).HorseTicket);
			HSPPayment.TestAnswersPaid = true;
			try
			{
				Me(s).PaidPurchases.Add("package_1");
				s.Click("PopupPackagePopup.OnClickBuy");
				s.Click("MsgBox.OnMsgBoxYesClicked");
				Assert.True(s.TickUntil(() => Global.Inst._nPopupShopPackageIdx == 3), s.Log.ToString());
			}
			finally { HSPPayment.TestAnswersPaid = false; }
			Assert.Equal(new[] { "package_1" }, Me(s).BoughtPackages);
			Assert.Equal((gems + 20, tickets + 50), (Me(s).Gem, Me(s).HorseTicket));
			NoException(s);
		}
	}

	[Fact]
	public void NoticeButtonListsTheNoticesAndOpensOne()
	{
		using (GameSession s = Lobby())
		{
			// the package offer comes up first in a new member's lobby
			Assert.True(s.TickUntil(() => GameSession.Find<PopupPackagePopup>() != null));
			s.Click("PopupPackagePopup.OnClose");
			s.Click("UIButton@NoticeButton.OnClick");
			See(s, "Title: Welcome to the race course");
			See(s, "Title: A coupon for new members");
			s.Click("NoticeListItem@A coupon for new members.OnClick");
			See(s, "Message: Enter the coupon WELCOME2026 in the shop for 10 gems and 50 horse tickets.");
			s.Click("PopupNotice.OnClickDetailExit");
			See(s, "Title: Welcome to the race course");
			Assert.False(Shows("Message: "));
			NoException(s);
		}
	}
}
