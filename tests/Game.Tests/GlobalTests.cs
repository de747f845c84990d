/*
 * Tests Global's update bus and the path from a received packet to its message box. The first test
 * fires the GEM update twice over handlers that remove themselves or a later handler mid-dispatch.
 * The second writes a framed error answer through a loopback socket and expects the error table's
 * text.
 */
using System.Net;
using System.Net.Sockets;
using GameServer;
using Xunit;

/// <summary>Global's update bus and the way a received packet reaches its handler and the error table.</summary>
[Collection("Game")]
public class GlobalTests
{
	[Fact]
	public void UpdateBusSkipsRemovedHandlersAndSurvivesSelfRemoval()
	{
		using (GameSession session = GameSession.Start())
		{
			Global global = Global.Inst;
			int before = 0, self = 0, after = 0, closed = 0, removed = 0;
			Global.CallFunc selfRemoving = null, closedFunc = () => closed++, removedFunc = () => removed++;
			selfRemoving = () => { self++; global.RemoveDelegate(UPDATE_TYPE.GEM, selfRemoving); };

			global.AddDelegate(UPDATE_TYPE.GEM, removedFunc);
			// Added ahead of closedFunc, so removing it here keeps closedFunc from running even in
			// the first dispatch.
			global.AddDelegate(UPDATE_TYPE.GEM, () => { before++; global.RemoveDelegate(UPDATE_TYPE.GEM, closedFunc); });
			global.AddDelegate(UPDATE_TYPE.GEM, selfRemoving);
			global.AddDelegate(UPDATE_TYPE.GEM, closedFunc);
			global.AddDelegate(UPDATE_TYPE.GEM, () => after++);
			global.RemoveDelegate(UPDATE_TYPE.GEM, removedFunc);

			global.UpdateDelegate(UPDATE_TYPE.GEM);
			global.UpdateDelegate(UPDATE_TYPE.GEM);

			// selfRemoving runs once, and the handler added after it still runs on both
			// dispatches.
			Assert.Equal(new[] { 2, 1, 2, 0, 0 }, new[] { before, self, after, closed, removed });
		}
	}

	[Fact]
	public void AnswerReceivedOnTheLobbySocketShowsItsErrorText()
	{
		using (GameSession session = GameSession.Start())
		{
			// Port 0 lets the system pick a free port, which is read back from LocalEndpoint for
			// the connect.
			TcpListener lobby = new TcpListener(IPAddress.Loopback, 0);
			lobby.Start();
			try
			{
				RCNet.Instance.ConnectToLobby("127.0.0.1", ((IPEndPoint)lobby.LocalEndpoint).Port);
				using (TcpClient server = lobby.AcceptTcpClient())
				{
					// Only log text written after this offset is checked for exceptions below.
					int logStart = session.Log.ToString().Length;
					byte[] frame = Wire.Frame(new Cmd_HorseRace_FreeCharge_Ans { nErrorCode = 2, strErrorMessage = "" });
					server.GetStream().Write(frame, 0, frame.Length);

					// ReceivePacketProcessing.Cmd_HorseRace_FreeCharge_Ans shows ErrorMsgBox(name, code): the error table's text
					string text = Global.Inst.GetLocalizationErrorValue("Cmd_HorseRace_FreeCharge_Ans_Err2");
					// Checks that the table holds a text other than the key itself, so the message
					// box check below proves an actual lookup.
					Assert.NotEqual("Cmd_HorseRace_FreeCharge_Ans_Err2", text);
					Assert.True(session.TickUntil(() => GameSession.Find<MsgBox>() != null, 5f), session.Log.ToString());
					Assert.Equal(text, GameSession.Find<MsgBox>().m_MsgLabel.text);
					Assert.Contains(text, session.Screen());
					Assert.DoesNotContain("Exception: ", session.Log.ToString().Substring(logStart));
				}
			}
			finally
			{
				lobby.Stop();
			}
		}
	}
}
