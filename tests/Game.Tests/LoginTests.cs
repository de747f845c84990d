/*
 * Drives the client from its first start to the lobby against an in-process server and checks the
 * screen dump and the server's member records. One test logs in as a guest, sets a nickname, then
 * restarts on the same data folder to see the stored login skip every login popup. Another types
 * nicknames the server refuses, including one claimed over a raw TCP connection just before OK.
 * The last stops the server in the lobby and follows the error box back to the login scene's retry
 * offer.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using GameServer;
using Xunit;

/// <summary>From the first start to the lobby: guest login, nickname and world, and the starts after it.</summary>
[Collection("Game")]
public class LoginTests
{
	/// <summary>
	/// Trimming each line of the screen dump lets Assert.Contains match a whole label line whatever
	/// its indentation, so "_labelID: Tester" cannot match a longer label by substring.
	/// </summary>
	static string[] Lines(string screen) { return screen.Split('\n').Select(l => l.Trim()).ToArray(); }

	[Fact]
	public void GuestReachesTheLobbyWithNicknameAndCurrenciesAndTheNextStartGoesStraightThere()
	{
		// a data folder kept for the second start
		string data = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		// The finally deletes the temporary folder even when an assertion inside fails.
		try
		{
			using (GameSession session = GameSession.Restart(data))
			{
				session.EnterLobby("Tester");

				Member member = session.Server.Members[session.Host.Options.MemberNo];
				Assert.Equal(("Tester", 1), (member.NickName, member.World));
				string[] shown = Lines(session.Screen());
				foreach (string line in new[] { "_labelID: Tester", "_labelGem: " + member.Gem.ToString("#,##0"),
					"_labelCarrot: " + member.Carrot.ToString("#,##0"), "_labelTicket: " + member.HorseTicket.ToString("#,##0"),
					"_labelGCoin: " + member.Money.ToString("#,##0") })
					Assert.Contains(line, shown);
				Assert.DoesNotContain("Exception: ", session.Log.ToString());
			}

			// The same data folder makes this a second start of the same install, which must reuse
			// the stored login.
			using (GameSession session = GameSession.Restart(data))
			{
				// The flag is ORed on every tick because a popup could open and close between two
				// checks; seeing one on any tick fails the test.
				bool asked = false;
				Assert.True(session.TickUntil(() =>
				{
					asked |= GameSession.Find<LoginPopup>() != null || GameSession.Find<PopupNickWorld>() != null;
					return GameSession.LobbyRuns();
				}), session.Log.ToString());
				Assert.False(asked);
				Assert.Contains("_labelID: Tester", Lines(session.Screen()));
				Assert.DoesNotContain("Exception: ", session.Log.ToString());
			}
		}
		finally
		{
			Directory.Delete(data, true);
		}
	}

	[Fact]
	public void NicknamePopupShowsTheServersRefusals()
	{
		using (GameSession session = GameSession.Start())
		{
			Assert.True(session.TickUntil(() => GameSession.Find<LoginPopup>() != null));
			session.Click("LoginPopup.OnGuestBtnClicked");
			session.Click("MsgBox.OnMsgBoxYesClicked");
			Assert.True(session.TickUntil(() => GameSession.NickMark("_goNickPossible")), session.Log.ToString());

			// a name with a space: the server's check says no, the popup marks it and hides OK
			session.Input("PopupNickWorld._inputNick", "Bad Nick");
			Assert.True(session.TickUntil(() => GameSession.NickMark("_goNickImpossible")));
			PopupNickWorld popup = GameSession.Find<PopupNickWorld>();
			Assert.False(popup.transform.Find("_btnOK").gameObject.activeSelf);

			// a free name, taken by another player before OK: the server refuses it, an error box says so and
			// closing it opens the popup again
			session.Input("PopupNickWorld._inputNick", "Tester");
			Assert.True(session.TickUntil(() => GameSession.NickMark("_goNickPossible")));
			// A second member (2002) connects straight to the lobby port and takes the name the
			// popup already accepted.
			using (TcpClient other = new TcpClient("127.0.0.1", session.Server.LobbyPort))
			{
				var enter = new Cmd_HorseRace_EnterRaceCourse_Req { llMemberNo = 2002, strAuthTicket = "other" };
				Wire.Complete(enter);
				// The enter request goes first so that the nickname request that follows is for
				// member 2002.
				foreach (XDR.IMessage msg in new XDR.IMessage[] { enter, new Cmd_HorseRace_Update_NickAndWorld_Req { strNickName = "Tester", nWorld = 2 } })
				{
					byte[] frame = Wire.Frame(msg);
					other.GetStream().Write(frame, 0, frame.Length);
				}
				// Waiting until the server stores the name for 2002 ensures that the OK below is
				// refused.
				Assert.True(session.TickUntil(() => session.Server.Members.TryGetValue(2002, out Member m) && m.NickName == "Tester"));
			}
			session.Click("PopupNickWorld.OnClickOK");
			Assert.True(session.TickUntil(() => GameSession.Find<MsgBox>() != null));
			Assert.Contains("Message: " + Global.Inst.GetLocalizationErrorValue("Cmd_HorseRace_Update_NickAndWorld_Ans_Err1"), Lines(session.Screen()));
			session.Click("MsgBox.OnMsgBoxOKClicked");
			Assert.True(session.TickUntil(() => GameSession.Find<PopupNickWorld>() != null && GameSession.Find<MsgBox>() == null));
			// After the refusal the tester's own nickname on the server is still empty.
			Assert.Equal("", session.Server.Members[session.Host.Options.MemberNo].NickName);
			Assert.DoesNotContain("Exception: ", session.Log.ToString());
		}
	}

	[Fact]
	public void LostServerShowsTheErrorBoxThenTheLoginOffersRetry()
	{
		using (GameSession session = GameSession.Start())
		{
			session.EnterLobby();
			// Stopping the server while the lobby runs is what brings up the lost-connection
			// message.
			session.Server.Stop();
			string lost = "Message: " + Global.Inst.GetLocalizationErrorValue("Network_Err1");
			Assert.True(session.TickUntil(() => Lines(session.Screen()).Contains(lost)), session.Screen());

			// OK goes back to the login scene, which signs in again and cannot reach the server
			session.Click("ErrorMsgBox.OnMsgBoxOKClicked");
			Assert.True(session.TickUntil(() => GameSession.Find<LoginScene>() != null && GameSession.Find<ErrorMsgBox>() != null), session.Screen());
			string[] shown = Lines(session.Screen());
			// The message is matched by prefix because the shown text carries more after the
			// localized value.
			Assert.Contains(shown, l => l.StartsWith("Message: " + Global.Inst.GetLocalizationErrorValue("Network_Err2") + "(3."));
			Assert.Contains("ButtonYes: " + Global.Inst.GetLocalizationValue("Retry"), shown);
			Assert.DoesNotContain("Exception: ", session.Log.ToString());
		}
	}
}
