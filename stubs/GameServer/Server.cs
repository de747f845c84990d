// Part of the game-server stand-in: listeners, connections, dispatch and the shared state.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using XDR;

namespace GameServer
{
	/// <summary>
	/// The game-server stand-in: a channel directory (CDS) port that names the lobby port, and the
	/// lobby port that answers the client's requests from what they carry and the per-member state,
	/// and runs the race cycle. Everything listens on Settings.Host only.
	/// </summary>
	public partial class Server : IDisposable
	{
		public ServerSettings Settings { get; private set; }
		/// <summary>Port the channel directory listens on (known after Start).</summary>
		public int CdsPort { get; private set; }
		/// <summary>Port the lobby listens on (known after Start).</summary>
		public int LobbyPort { get; private set; }
		public bool IsRunning { get; private set; }

		readonly object _sync = new object();
		StateData _state = new StateData();
		readonly Dictionary<long, Member> _members = new Dictionary<long, Member>();
		readonly List<Session> _sessions = new List<Session>();
		Random _rng;
		TcpListener _cdsListener, _lobbyListener;
		Thread _cdsThread, _lobbyThread, _clockThread;
		volatile bool _stopping;
		readonly Stopwatch _clock = new Stopwatch();
		static Dictionary<string, MethodInfo> s_handlers;

		public Server() : this(new ServerSettings()) { }

		public Server(ServerSettings settings)
		{
			Settings = settings ?? new ServerSettings();
		}

		/// <summary>The members the server knows, by member number (a copy of the map; the Member objects are the live ones).</summary>
		public IReadOnlyDictionary<long, Member> Members
		{
			get { lock (_sync) return new Dictionary<long, Member>(_members); }
		}

		public void Start()
		{
			if (IsRunning) return;
			_stopping = false;
			_rng = new Random(Settings.Seed);
			_state = StateData.Load(Settings.StateFile);
			_members.Clear();
			foreach (Member m in _state.Members) _members[m.MemberNo] = m;
			BuildHandlers();

			IPAddress host = IPAddress.Parse(Settings.Host);
			_cdsListener = new TcpListener(host, Settings.CdsPort);
			_cdsListener.Start();
			CdsPort = ((IPEndPoint)_cdsListener.LocalEndpoint).Port;
			_lobbyListener = new TcpListener(host, Settings.LobbyPort);
			_lobbyListener.Start();
			LobbyPort = ((IPEndPoint)_lobbyListener.LocalEndpoint).Port;

			_clock.Restart();
			lock (_sync) StartRaceCycle();

			_cdsThread = StartThread("CDS accept", () => AcceptLoop(_cdsListener, true));
			_lobbyThread = StartThread("Lobby accept", () => AcceptLoop(_lobbyListener, false));
			_clockThread = StartThread("Race clock", ClockLoop);
			IsRunning = true;
			Log("listening: CDS " + Settings.Host + ":" + CdsPort + ", lobby " + Settings.Host + ":" + LobbyPort);
		}

		public void Stop()
		{
			if (!IsRunning) return;
			_stopping = true;
			try { _cdsListener.Stop(); } catch (Exception) { }
			try { _lobbyListener.Stop(); } catch (Exception) { }
			List<Session> sessions;
			lock (_sync)
			{
				sessions = new List<Session>(_sessions);
				_sessions.Clear();
			}
			foreach (Session s in sessions) s.Close();
			_clockThread?.Join(2000);
			_cdsThread?.Join(2000);
			_lobbyThread?.Join(2000);
			lock (_sync) Save();
			IsRunning = false;
		}

		public void Dispose()
		{
			Stop();
		}

		static Thread StartThread(string name, ThreadStart body)
		{
			var t = new Thread(body) { IsBackground = true, Name = name };
			t.Start();
			return t;
		}

		void Log(string text)
		{
			if (Settings.Log) Console.WriteLine("[GameServer] " + text);
		}

		/// <summary>The race clock: Settings.Clock, else seconds since the server started.</summary>
		double Clock
		{
			get { return Settings.Clock != null ? Settings.Clock() : _clock.Elapsed.TotalSeconds; }
		}

		static long Now()
		{
			return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		}

		/// <summary>The server's day (the daily stamps, missions and refills), Settings.DaysAhead after the machine's.</summary>
		string Today()
		{
			return DateTime.Now.AddDays(Settings.DaysAhead).ToString("yyyy-MM-dd");
		}

		void Save()
		{
			if (string.IsNullOrEmpty(Settings.StateFile)) return;
			_state.Members = new List<Member>(_members.Values);
			_state.Save(Settings.StateFile);
		}

		//------------------------------------------------------------------
		// connections

		/// <summary>One client connection; the CDS and the lobby each get their own.</summary>
		internal sealed class Session
		{
			public readonly TcpClient Client;
			public readonly bool IsCds;
			public Member Member;
			public bool LoggedIn;
			public bool InRace;
			public long CRCCode;
			public int ChatCategory;
			public int ChatChannel;
			public long LoginTime;
			/// <summary>The events of a login (attendance, event popups) are pushed once the lobby has loaded (Server.PushLoginEvents).</summary>
			public bool LoginEventsPushed;
			readonly BlockingCollection<byte[]> _out = new BlockingCollection<byte[]>();
			volatile bool _closed;

			public Session(TcpClient client, bool isCds)
			{
				Client = client;
				IsCds = isCds;
				StartThread("Session writer", WriteLoop);
			}

			public bool Closed
			{
				get { return _closed; }
			}

			public void Send(IMessage msg)
			{
				if (_closed) return;
				try
				{
					_out.Add(Wire.Frame(msg));
				}
				catch (InvalidOperationException)
				{
					// closed meanwhile
				}
			}

			void WriteLoop()
			{
				try
				{
					NetworkStream ns = Client.GetStream();
					foreach (byte[] frame in _out.GetConsumingEnumerable())
					{
						ns.Write(frame, 0, frame.Length);
						ns.Flush();
					}
				}
				catch (Exception)
				{
					_closed = true;
				}
			}

			public void Close()
			{
				_closed = true;
				_out.CompleteAdding();
				try { Client.Close(); } catch (Exception) { }
			}
		}

		void AcceptLoop(TcpListener listener, bool isCds)
		{
			while (!_stopping)
			{
				TcpClient client;
				try { client = listener.AcceptTcpClient(); }
				catch (Exception) { return; }
				client.NoDelay = true;
				var s = new Session(client, isCds);
				lock (_sync) _sessions.Add(s);
				Log((isCds ? "CDS" : "lobby") + " connection from " + client.Client.RemoteEndPoint);
				StartThread("Session reader", () => ReadLoop(s));
			}
		}

		void ReadLoop(Session s)
		{
			try
			{
				NetworkStream ns = s.Client.GetStream();
				while (!_stopping)
				{
					byte[] head = Wire.ReadExactly(ns, 4);
					if (head == null) break;
					int length = Wire.ReadInt32BE(head, 0);
					if (length < 4) break;
					byte[] idAndBody = Wire.ReadExactly(ns, length);
					if (idAndBody == null) break;
					int id = Wire.ReadInt32BE(idAndBody, 0);
					IMessage msg;
					try
					{
						msg = Wire.Parse(id, idAndBody);
					}
					catch (Exception e)
					{
						Log("bad frame id " + id + ": " + e.Message);
						continue;
					}
					if (msg == null)
					{
						Log("unknown message id " + id + " (" + length + " bytes), skipped");
						continue;
					}
					lock (_sync)
					{
						Dispatch(s, msg);
					}
				}
			}
			catch (Exception e)
			{
				if (!_stopping) Log("connection ended: " + e.Message);
			}
			lock (_sync)
			{
				_sessions.Remove(s);
				if (s.Member != null)
				{
					s.Member.LastLogoutTime = Now();
					LeaveChat(s);
					Save();
				}
			}
			s.Close();
		}

		static void BuildHandlers()
		{
			if (s_handlers != null) return;
			var map = new Dictionary<string, MethodInfo>();
			foreach (MethodInfo mi in typeof(Server).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
			{
				ParameterInfo[] ps = mi.GetParameters();
				if (ps.Length != 2 || ps[0].ParameterType != typeof(Session)) continue;
				if (!typeof(IMessage).IsAssignableFrom(ps[1].ParameterType)) continue;
				if (!mi.Name.StartsWith("Cmd_", StringComparison.Ordinal) && !mi.Name.StartsWith("CDS_", StringComparison.Ordinal)) continue;
				map[mi.Name] = mi;
			}
			s_handlers = map;
		}

		/// <summary>The request names the server answers (the names of its handler methods).</summary>
		public static ICollection<string> HandledMessages
		{
			get { BuildHandlers(); return s_handlers.Keys; }
		}

		/// <summary>Runs the handler named like the message's class, as the client dispatches by name.</summary>
		void Dispatch(Session s, IMessage msg)
		{
			string name = msg.GetName();
			Log("<- " + name);
			MethodInfo mi;
			if (!s_handlers.TryGetValue(name, out mi) || !mi.GetParameters()[1].ParameterType.IsInstanceOfType(msg))
			{
				Log("no handler for " + name);
				return;
			}
			if (s.IsCds != name.StartsWith("CDS_", StringComparison.Ordinal))
			{
				Log(name + " on the wrong port, ignored");
				return;
			}
			if (!MaySend(s, name))
			{
				Log(name + " before entering the race course, ignored");
				return;
			}
			try
			{
				mi.Invoke(this, new object[] { s, msg });
				if (s.Member != null) ProgressRookieRequest(s.Member, name);
			}
			catch (TargetInvocationException e)
			{
				Log("handler " + name + " failed: " + e.InnerException);
			}
			Save();
		}

		void Send(Session s, IMessage msg)
		{
			Log("-> " + msg.GetName());
			s.Send(msg);
		}

		/// <summary>Creates a message of a class the Game assembly may not build yet; null when it does not.</summary>
		IMessage Make(string name, params object[] fieldsAndValues)
		{
			IMessage m = Wire.Create(name);
			if (m == null)
			{
				Log("message class " + name + " is not in the Game assembly");
				return null;
			}
			for (int i = 0; i + 1 < fieldsAndValues.Length; i += 2)
				Wire.Set(m, (string)fieldsAndValues[i], fieldsAndValues[i + 1]);
			return m;
		}

		void SendMade(Session s, string name, params object[] fieldsAndValues)
		{
			IMessage m = Make(name, fieldsAndValues);
			if (m != null) Send(s, m);
		}

		IEnumerable<Session> LobbySessions()
		{
			foreach (Session s in _sessions)
				if (!s.IsCds && s.Member != null && !s.Closed) yield return s;
		}

		Session SessionOf(long userNo)
		{
			foreach (Session s in LobbySessions())
				if (s.Member.UserNo == userNo) return s;
			return null;
		}

		void ClockLoop()
		{
			while (!_stopping)
			{
				Thread.Sleep(20);
				lock (_sync)
				{
					if (_stopping) return;
					try
					{
						TickRaceCycle();
					}
					catch (Exception e)
					{
						Log("race clock failed: " + e);
					}
				}
			}
		}

		//------------------------------------------------------------------
		// members

		Member GetOrCreateMember(long memberNo)
		{
			Member m;
			if (_members.TryGetValue(memberNo, out m)) return m;
			m = new Member
			{
				MemberNo = memberNo,
				UserNo = _state.NextUserNo++,
				Money = Settings.StartMoney,
				HorseTicket = Settings.StartHorseTickets,
				Gem = Settings.StartGem,
				Carrot = Settings.StartCarrot,
				NormalSeed = Settings.StartNormalSeed,
				FreeLuckyTicket = Settings.StartFreeLuckyTicket,
				AnnouncementTicket = Settings.StartAnnouncementTicket,
				OptionInfo = Settings.StartOptionInfo,
				TutorialStatusFlag = Settings.StartTutorialStatusFlag,
				NormalSeedTime = Now(),
			};
			_members[memberNo] = m;
			return m;
		}

		Member MemberByUserNo(long userNo)
		{
			foreach (Member m in _members.Values)
				if (m.UserNo == userNo) return m;
			return null;
		}

		Member MemberByNick(string nick)
		{
			if (string.IsNullOrEmpty(nick)) return null;
			foreach (Member m in _members.Values)
				if (string.Equals(m.NickName, nick, StringComparison.OrdinalIgnoreCase)) return m;
			return null;
		}

		bool IsOnline(Member m)
		{
			foreach (Session s in LobbySessions())
				if (s.Member == m) return true;
			return false;
		}
	}
}
