using System;
using System.IO;
using System.Linq;
using GameServer;
using Xunit;

/// <summary>
/// The events' friend invitation (the device's contacts listed, an invitation counted by the server) and the share
/// of a won race (the race course's share button, its post answered, the reward it offers granted).
/// </summary>
[Collection("Game")]
public class InviteShareTests
{
	static Member Me(GameSession game) { return game.Server.Members[game.Host.Options.MemberNo]; }

	[Fact]
	public void TheInvitePageListsTheDevicesContactsTenAtATimeAndAnInvitationIsCountedByTheServer()
	{
		using (GameSession game = GameSession.Start(RaceTests.Settings()))
		{
			// the device's address book: twelve contacts, Friend 01 to Friend 12
			File.WriteAllLines(Path.Combine(game.DataPath, "contacts.txt"), Enumerable.Range(1, 12).Select(i => "Friend," + i.ToString("00") + ",010-5550-01" + i.ToString("00")));
			game.EnterLobby();
			game.EnterFromLobby("EventScene");
			Assert.True(game.TickUntil(() => GameSession.Find<EventScene>() != null), game.Log.ToString());
			// the visit can end the first rookie mission (not when an earlier start in the process showed it); its popup
			// would hold the invitation's boxes behind it
			game.Wait(1);
			if (GameSession.Find<RookieCompletePopup>() != null) game.Click("RookieCompletePopup.OnClickClose");
			// the invitation banner (type 4) opens the invite page, which loads the first ten contacts and a row for more
			game.Click("EventSceneBannerListConstant.OnClickBanner", "4");
			Assert.True(game.TickUntil(() => GameSession.Find<InviteFriendItemBehavior>() != null), game.Screen() + game.Log.ToString());
			Assert.Equal(10, Rows().Length);
			Assert.Equal("Friend 01", Rows()[0]);
			Assert.Contains("_LabelInviteFriendCount: Invite 0 friends", game.Screen());
			game.Click("InviteFriendSectionBehavior.OnMoreContactBtnClicked");
			Assert.True(game.TickUntil(() => Rows().Length == 12, 5), game.Screen() + game.Log.ToString());
			Assert.Null(GameSession.Find<InviteFriendSectionBehavior>());

			game.Click("InviteFriendItemBehavior@Friend 12.OnInviteBtnClicked");
			game.Click("MsgBox.OnMsgBoxYesClicked");
			Assert.True(game.TickUntil(() => game.Screen().Contains("Message: Invitation sent.")), game.Screen() + game.Log.ToString());
			Assert.Equal(1, Me(game).FriendInvitationCount);
			Assert.Contains("_LabelInviteFriendCount: Invite 1 friends", game.Screen());
			RaceTests.NoExceptions(game);
		}
	}

	/// <summary>The contacts the invite list shows, in its order.</summary>
	static string[] Rows()
	{
		return UnityEngine.Object.FindObjectsOfType<InviteFriendItemBehavior>().OrderBy(row => -row.transform.localPosition.y).Select(row => row.m_data.m_strID).ToArray();
	}

	[Fact]
	public void AShareAfterAWinIsAnsweredAndGrantsTheRewardItsButtonOffersOnce()
	{
		using (GameSession game = BettingTests.Board())
		{
			// one ticket on odd and one on even: one of them wins whatever the result
			BettingTests.Tap<BetOddEvenButton>("BetOddButton");
			BettingTests.BetOneTicket(game);
			BettingTests.Tap<BetOddEvenButton>("BetEvenButton");
			BettingTests.BetOneTicket(game);

			// after the race the share button shows, offering the day's first reward: 10 gems
			Assert.True(game.TickUntil(() => GameSession.Find<SNSEvent>() != null, 900), game.Log.ToString());
			string screen = game.Screen();
			Assert.Contains("lbResultText: Big win!", screen);
			Assert.Contains("Gems: x10", screen);
			Assert.DoesNotContain("Tickets: x20", screen);

			int gems = Me(game).Gem;
			game.Click("SNSEvent.FaceBookEvent");
			Assert.True(game.TickUntil(() => GlobalData.Inst._myInfo.UserDetailInfo.nGem == gems + 10), game.Log.ToString());
			Assert.Equal(gems + 10, Me(game).Gem);
			screen = game.Screen();
			Assert.Contains("Message: Posted to Facebook.", screen);
			Assert.Contains("_labelGem: " + (gems + 10), screen);

			// the same button shared again (Twitter) names the gems already taken: nothing more
			long tickets = Me(game).HorseTicket;
			game.Click("MsgBox.OnMsgBoxYesClicked");
			game.Click("SNSEvent.TwitterEvent");
			Assert.True(game.TickUntil(() => game.Screen().Contains("Message: Posted to Twitter.")), game.Log.ToString());
			game.Wait(1);
			Assert.Equal((gems + 10, tickets), (Me(game).Gem, Me(game).HorseTicket));
			RaceTests.NoExceptions(game);
		}
	}

	[Fact]
	public void TheDaysFirstLoginOffersTheShareRewardsTakenTheDayBeforeAgain()
	{
		string data = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		try
		{
			using (GameSession game = GameSession.Restart(data, RaceTests.Settings()))
			{
				game.EnterLobby();
				// both share rewards taken, at yesterday's last login (bit 2 is not the shares')
				Me(game).ExtraInfo = 7;
				Me(game).LastLoginTime = DateTimeOffset.UtcNow.AddDays(-1).ToUnixTimeSeconds();
			}
			using (GameSession game = GameSession.Restart(data, RaceTests.Settings()))
			{
				Assert.True(game.TickUntil(GameSession.LobbyRuns), game.Log.ToString());
				Assert.Equal(4, GlobalData.Inst._myInfo.llExtraInfo);
				RaceTests.NoExceptions(game);
			}
		}
		finally { Directory.Delete(data, true); }
	}
}
