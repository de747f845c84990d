/*
 * Tests the message layer and the network connections. Messages are saved to bytes and loaded back
 * in memory, checking each field and the reported length. The cast and lobby connections are
 * pointed at loopback listeners on free ports and run by ticking the engine, after which the tests
 * check the receive queue, the cast queue and the log. Every listener is stopped in a finally
 * block so a failed assert frees its port.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using XDR;
using Xunit;

[Collection("Game")]
public class MessageLayerTests
{
    /// <summary>
    /// Disposing the writer flushes the message into the MemoryStream. ToArray still returns the
    /// bytes after the stream has been closed.
    /// </summary>
    static byte[] Save(IMessage msg)
    {
        var ms = new MemoryStream();
        using (var w = new BinaryWriter(ms)) msg.Save(w);
        return ms.ToArray();
    }

    /// <summary>
    /// The new() constraint lets the message be created empty before Load fills it from a reader
    /// over the given bytes.
    /// </summary>
    static T Load<T>(byte[] bytes) where T : IMessage, new()
    {
        var msg = new T();
        using (var r = new BinaryReader(new MemoryStream(bytes))) msg.Load(r);
        return msg;
    }

    [Fact]
    public void BettingRequestWithNestedBettingInfoRoundTrips()
    {
        var req = new Cmd_HorseRace_Betting_Req { llRaceNo = 9001, nRaceOrder = 3, bIsAutoBetting = true, llCRCValue = 77 };
        req.clBettingInfo.nBettingType = 3;
        req.clBettingInfo.llBetCount = 500;
        req.clBettingInfo.nHorse1 = 2;
        req.clBettingInfo.nHorse2 = 7;

        byte[] bytes = Save(req);
        // The size the message reports must equal the bytes Save produced, so a field whose write
        // does not match its counted size fails here.
        Assert.Equal(req.GetLength(), bytes.Length);

        var back = Load<Cmd_HorseRace_Betting_Req>(bytes);
        Assert.Equal(9001, back.llRaceNo);
        Assert.Equal(3, back.nRaceOrder);
        Assert.True(back.bIsAutoBetting);
        Assert.Equal(77, back.llCRCValue);
        Assert.Equal(3, back.clBettingInfo.nBettingType);
        Assert.Equal(500, back.clBettingInfo.llBetCount);
        Assert.Equal(2, back.clBettingInfo.nHorse1);
        Assert.Equal(7, back.clBettingInfo.nHorse2);
    }

    [Fact]
    public void LoadRejectsAnotherMessagesIdentifier()
    {
        byte[] bytes = Save(new Cmd_HorseRace_RaceStart_Sig());
        // The bytes come from a race-start signal, so loading them as a betting request must throw
        // XDRException rather than return a half-filled message.
        Assert.Throws<XDRException>(() => Load<Cmd_HorseRace_Betting_Req>(bytes));
    }

    /// <summary>A cast chunk: a 13-byte type, the payload's size (host order), the payload.</summary>
    static byte[] CastChunk(char type, int size)
    {
        // Seventeen header bytes come before the payload: byte 0 is the type letter, bytes 1 to 12
        // stay zero, and bytes 13 to 16 hold the size. For example, size 100 gives a 117-byte
        // chunk whose payload is all zeros.
        byte[] chunk = new byte[17 + size];
        chunk[0] = (byte)type;
        BitConverter.GetBytes(size).CopyTo(chunk, 13);
        return chunk;
    }

    static void Write(TcpClient client, params byte[][] parts)
    {
        // The parts go out in the order given on the client's stream, so a header and a chunk can
        // arrive in a single read.
        foreach (byte[] part in parts) client.GetStream().Write(part, 0, part.Length);
    }

    [Fact]
    public void CastConnectResultIsDispatchedWithNoHandlerSet()
    {
        using (GameSession session = GameSession.Start())
        {
            TcpListener cast = new TcpListener(IPAddress.Loopback, 0);
            cast.Start();
            try
            {
                // Only the log written after this point is checked, so exceptions from starting
                // the session are not counted.
                int logStart = session.Log.ToString().Length;
                RCNet.Instance.ConnectToCast("127.0.0.1", ((IPEndPoint)cast.LocalEndpoint).Port);
                using (TcpClient server = cast.AcceptTcpClient())
                {
                    Assert.True(session.TickUntil(() => RCNet.Instance.castConn.socket.Connected, 5f));
                    // The result is ignored on purpose. Timing out after 3 seconds with no
                    // exception is the passing case, and the asserts below decide the outcome.
                    session.TickUntil(() => session.Log.ToString().IndexOf("Exception", logStart) >= 0, 3f);
                    Assert.Empty(RCNet.Instance.rcvCmdQ);
                    Assert.DoesNotContain("Exception", session.Log.ToString().Substring(logStart));
                }
            }
            finally
            {
                cast.Stop();
            }
        }
    }

    [Fact]
    public void CastStreamIsQueuedOnceAndAgainAfterAReconnect()
    {
        using (GameSession session = GameSession.Start())
        {
            TcpListener cast = new TcpListener(IPAddress.Loopback, 0);
            cast.Start();
            try
            {
                RCNet net = RCNet.Instance;
                byte[] header = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\n\r\n");
                // The cast queue is not emptied between the two connections. Its size targets are
                // 100 then 200 on the first connection and 300 then 400 on the second. The empty
                // 'K' chunk adds nothing.
                for (int connection = 1; connection <= 2; connection++)
                {
                    net.ConnectToCast("127.0.0.1", ((IPEndPoint)cast.LocalEndpoint).Port);
                    using (TcpClient server = cast.AcceptTcpClient())
                    {
                        // the response header and a chunk, then a chunk and an empty one
                        Write(server, header, CastChunk('A', 100));
                        Assert.True(session.TickUntil(() => net.castQ.Size >= (connection * 2 - 1) * 100, 5f), "connection " + connection);
                        Write(server, CastChunk('A', 100), CastChunk('K', 0));
                        Assert.True(session.TickUntil(() => net.castQ.Size >= connection * 200, 5f), "connection " + connection);
                        // the close waits for a read under way
                        RCNet.CloseConnector(net.castConn);
                        // Exact equality (200, then 400) shows that each 100-byte payload was
                        // queued once, with nothing counted twice across the close.
                        Assert.Equal((uint)(connection * 200), net.castQ.Size);
                    }
                }
            }
            finally
            {
                cast.Stop();
            }
        }
    }

    [Fact]
    public void NextRaceSignalWhilePausedDropsTheStaleHeldCommandsAndRunsTheRestOnce()
    {
        using (GameSession session = GameSession.Start())
        {
            Assert.True(session.TickUntil(() => GameSession.Find<LoginPopup>() != null));
            RCNet net = RCNet.Instance;
            IMessage undrained = new Cmd_HorseRace_NewMemo_Sig(), chat = new Cmd_HorseRace_Chat_Sig(), next = new Cmd_HorseRace_NextRaceInfo_Sig();
            // The expected queue is what is already waiting plus the memo, the chat and the
            // next-race signal. The race-start and race-result commands inserted during the pause
            // must be missing after the resume.
            var expected = net.rcvCmdQ.Select(c => c.msg).ToList();
            expected.AddRange(new[] { undrained, chat, next });

            net.InsertRcvCmdQ(null, undrained.GetName(), undrained);
            // Commands inserted between pause and resume are held, and they are only sorted out
            // when the pause ends.
            UnityEngine.Engine.RaiseApplicationPause(true);
            foreach (IMessage msg in new IMessage[] { new Cmd_HorseRace_RaceStart_Sig(), chat, new Cmd_HorseRace_RaceResult_Sig(), next })
                net.InsertRcvCmdQ(null, msg.GetName(), msg);
            UnityEngine.Engine.RaiseApplicationPause(false);

            Assert.Equal(expected, net.rcvCmdQ.Select(c => c.msg));
        }
    }

    [Fact]
    public void InstanceUsedBeforeTheGameStartsPumpsItsConnection()
    {
        TcpListener lobby = new TcpListener(IPAddress.Loopback, 0);
        lobby.Start();
        try
        {
            // No GameSession runs here, so the test ticks the engine itself. It stops once the
            // callback sets a code other than RCNET_NONE or after 100 frames of 0.05 seconds, and
            // it resets the engine in the finally block.
            RCNet.ErrorCode result = RCNet.ErrorCode.RCNET_NONE;
            RCNet.Instance.SetOnLobbyConnect((conn, ec) => result = ec);
            RCNet.Instance.ConnectToLobby("127.0.0.1", ((IPEndPoint)lobby.LocalEndpoint).Port);
            using (TcpClient server = lobby.AcceptTcpClient())
                for (int frame = 0; frame < 100 && result == RCNet.ErrorCode.RCNET_NONE; frame++)
                {
                    UnityEngine.Engine.Tick(0.05f);
                    Thread.Sleep(1);
                }
            Assert.Equal(RCNet.ErrorCode.RCNET_LOBBY_CONNECT_SUCCESS, result);
        }
        finally
        {
            lobby.Stop();
            UnityEngine.Engine.Reset();
        }
    }

    [Fact]
    public void ConnectCutShortByClosingAllConnectorsEndsQuietly()
    {
        using (GameSession session = GameSession.Start())
        {
            // a lobby whose backlog is full answers no new connection
            TcpListener lobby = new TcpListener(IPAddress.Loopback, 0);
            lobby.Start(1);
            int port = ((IPEndPoint)lobby.LocalEndpoint).Port;
            List<TcpClient> waiting = new List<TcpClient>();
            try
            {
                // Two clients fill the backlog of one, so the connection the lobby starts stays
                // pending.
                for (int i = 0; i < 2; i++) waiting.Add(new TcpClient("127.0.0.1", port));
                int logStart = session.Log.ToString().Length;
                // ConnectToLobby reports success while its connection is still pending, before the
                // close cuts it short.
                Assert.Equal(RCNet.ErrorCode.RCNET_LOBBY_CONNECT_SUCCESS, RCNet.Instance.ConnectToLobby("127.0.0.1", port));
                Thread.Sleep(100);
                // what the login's retry does (LoginScene.NetErrorHandling)
                RCNet.Instance.CloseAllConnector();
                Thread.Sleep(100);
                // After the close, nothing may reach the receive queue and no exception may be
                // logged.
                session.Wait(2);
                Assert.Empty(RCNet.Instance.rcvCmdQ);
                Assert.DoesNotContain("Exception", session.Log.ToString().Substring(logStart));
            }
            finally
            {
                foreach (TcpClient client in waiting) client.Dispose();
                lobby.Stop();
            }
        }
    }
}
