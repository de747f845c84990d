using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using GameServer;
using XDR;
using Player;
using Xunit;

[Collection("Game")]
public class SocialTests
{
	static StringWriter s_serverLog;
	static GameSession Lobby()
	{
		ServerSettings settings = GameSession.FastServer();
		settings.StartOptionInfo = 9111100000000000000;
		settings.Log = Environment.GetEnvironmentVariable("SOCIAL_SLOG") != null;
		var w = new StringWriter();
		Console.SetOut(TextWriter.Synchronized(w));
		GameSession s = GameSession.Start(settings);
		s_serverLog = w;
		s.EnterLobby("Tester");
		return s;
	}

	static void Script(GameSession s, string name)
	{
		string[] lines = File.ReadAllLines("/tmp/social/" + name + ".txt");
		foreach (string line in lines)
		{
			s.Log.WriteLine("> " + line);
			if (line.StartsWith("server ")) { Server(s, line.Substring(7)); continue; }
			Commands.Execute(s.Host, line, s.Log, true);
		}
		File.WriteAllText("/tmp/social/" + name + ".out", s.Log.ToString());
		File.WriteAllText("/tmp/social/" + name + ".slog", s_serverLog.ToString());
	}

	static void Server(GameSession s, string what)
	{
		Member me = s.Server.Members[s.Host.Options.MemberNo];
		s.Log.WriteLine("me: gem " + me.Gem + " money " + me.Money + " tickets " + me.HorseTicket + " carrot " + me.Carrot + " friends " + me.Friends.Count + " memos " + me.RecvMemos.Count);
	}

	static void Do(GameSession s, params string[] lines)
	{
		foreach (string line in lines)
		{
			s.Log.WriteLine("> " + line);
			Commands.Execute(s.Host, line, s.Log, true);
		}
	}

	[Fact]
	public void ScratchFriends()
	{
		using (GameSession s = Lobby())
		using (var buddy = new OtherMember(s.Server, 2002, "Buddy"))
		{
			s.Wait(2);
			long me = GlobalData.Inst.GetMyUserNo();
			buddy.Send(new Cmd_HorseRace_Add_Friend_Req { llTargetUserNo = me, strTargetNickName = "Tester" });
			buddy.Receive<Cmd_HorseRace_Add_Friend_Ans>();
			s.Wait(1);
			Do(s, "click Global.ShowQuickMenuWnd FRIEND", "wait 1", "screen", "input FriendInfo._tabAccept true", "wait 1", "screen",
				"click ItemFriend.OnClickAcceptFriend", "wait 1", "screen", "click MsgBox.OnMsgBoxYesClicked", "input FriendInfo._tabMyFriend true", "wait 1", "screen");
			buddy.Send(new Cmd_HorseRace_Send_Carrot_Req { llTargetUserNo = me });
			buddy.Receive<Cmd_HorseRace_Send_Carrot_Ans>();
			Do(s, "input FriendInfo._tabRecommend true", "input FriendInfo._tabMyFriend true", "wait 1", "screen", "click ItemFriend.OnReceive", "wait 1", "screen",
				"click ItemFriend.OnSend", "wait 1", "screen", "click ItemFriend.OnClick", "wait 1", "screen",
				"click ItemFriend.OnClickDelete", "wait 1", "click MsgBox.OnMsgBoxYesClicked", "wait 1", "screen",
				"input FriendInfo._tabRecommend true", "wait 1", "screen", "input FriendInfo_Recommend._inputNick Buddy", "click FriendInfo_Recommend.OnClickSearch", "wait 1", "screen",
				"click ItemFriend.OnClickAdd", "wait 1", "screen");
			s.Log.WriteLine("buddy got " + buddy.Receive<Cmd_HorseRace_Add_Friend_Confirm_Sig>().strSourceNickName);
			File.WriteAllText("/tmp/social/friends.out", s.Log.ToString());
		}
	}

	[Fact]
	public void ScratchMail()
	{
		using (GameSession s = Lobby())
		using (var buddy = new OtherMember(s.Server, 2002, "Buddy"))
		{
			s.Wait(2);
			long me = GlobalData.Inst.GetMyUserNo();
			buddy.Send(new Cmd_HorseRace_PurchaseInGameItemForPresent_Req { strItemId = "gcoin_1", nPayType = 3, llReceiverUserNo = me });
			s.Log.WriteLine("present: " + buddy.Receive<Cmd_HorseRace_PurchaseInGameItemForPresent_Ans>().nResult);
			buddy.Send(new Cmd_HorseRace_Write_Memo_Req { strRecvUserNick = "Tester", strContent = "hi from buddy" });
			buddy.Receive<Cmd_HorseRace_Write_Memo_Ans>();
			s.Wait(1);
			Server(s, "");
			Do(s, "click Global.ShowQuickMenuWnd MAIL", "wait 1", "screen", "click ItemMail.OnClickAcceptGiftBox", "wait 1", "screen");
			Server(s, "");
			Do(s, "click ItemMail.OnClickOK", "wait 1", "screen", "click ItemMail.OnClickDelete", "wait 1", "screen");
			Server(s, "");
			Do(s, "click MailBox.OnClickNewMessage", "wait 1", "screen", "click PopupFriendList.OnClickTypeDirectly", "wait 1",
				"input PopupTypeDirectly._inputNick Buddy", "wait 0.1", "click PopupTypeDirectly.OnClickSearch", "wait 1", "screen",
				"click PopupTypeDirectly.OnClickOK", "wait 1", "input PopupNewMessage._inputMsg hello buddy", "click PopupNewMessage.OnClickSend", "wait 1", "screen");
			s.Log.WriteLine("buddy memo: " + s.Server.Members[2002].RecvMemos.Count);
			File.WriteAllText("/tmp/social/mail.out", s.Log.ToString());
		}
	}

	[Fact]
	public void Scratch()
	{
		using (GameSession session = Lobby())
		{
			Script(session, Environment.GetEnvironmentVariable("SOCIAL_SCRIPT") ?? "s1");
		}
	}
}

sealed class OtherMember : IDisposable
{
	readonly TcpClient _client;
	readonly NetworkStream _stream;
	public readonly long UserNo;

	public OtherMember(Server server, long memberNo, string nick)
	{
		_client = new TcpClient("127.0.0.1", server.LobbyPort);
		_stream = _client.GetStream();
		var enter = new Cmd_HorseRace_EnterRaceCourse_Req { llMemberNo = memberNo, strAuthTicket = "other-ticket" };
		Send(enter);
		Receive<Cmd_HorseRace_EnterRaceCourse_Ans>();
		Send(new Cmd_HorseRace_Update_NickAndWorld_Req { strNickName = nick, nWorld = 1 });
		Receive<Cmd_HorseRace_Update_NickAndWorld_Ans>();
		Send(enter);
		UserNo = Receive<Cmd_HorseRace_EnterRaceCourse_Ans>().UserDetailInfo.llUserNo;
	}

	public void Send(IMessage msg)
	{
		byte[] frame = Wire.Frame(msg);
		_stream.Write(frame, 0, frame.Length);
	}

	public T Receive<T>() where T : IMessage
	{
		while (true)
		{
			byte[] body = Wire.ReadExactly(_stream, Wire.ReadInt32BE(Wire.ReadExactly(_stream, 4), 0));
			if (Wire.Parse(Wire.ReadInt32BE(body, 0), body) is T msg) return msg;
		}
	}

	public void Dispose() { _client.Close(); }
}
