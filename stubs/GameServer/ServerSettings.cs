// Part of the game-server stand-in: its settings.
using System;
using System.Collections.Generic;

namespace GameServer
{
	/// <summary>What a Server listens on, how long each part of the race cycle lasts and what a new member starts with.</summary>
	public class ServerSettings
	{
		/// <summary>The only address the server listens on.</summary>
		public string Host = "127.0.0.1";
		/// <summary>Port of the channel directory (CDS); 0 takes a free port.</summary>
		public int CdsPort = 0;
		/// <summary>Port of the lobby (game) server; 0 takes a free port.</summary>
		public int LobbyPort = 0;

		/// <summary>Betting open (paddock): from the next race's info to the end of betting.</summary>
		public double BettingSeconds = 60;
		/// <summary>
		/// The race: from the start signal to the settled bets; 0 = as the client plays it: its intro
		/// (IntroSeconds), then its race clock until the last horse is home. A set value spreads the
		/// race clock (the syncs' elapsed race time) over it instead; the clients catch up by skipping.
		/// </summary>
		public double RaceSeconds = 0;
		/// <summary>What the client plays after the race start signal before the gates open: its intro camera (12 s) and the 3 s to the start.</summary>
		public double IntroSeconds = 15;
		/// <summary>The result: from the settled bets to the next race's info (the client's replay of the finish and its ceremony).</summary>
		public double ResultSeconds = 40;
		/// <summary>Time between two race sync signals while betting is open or the race runs.</summary>
		public double SyncIntervalSeconds = 5;
		/// <summary>Time before the end of betting at which the time alarm goes out.</summary>
		public double AlarmSecondsBeforeBettingEnd = 10;

		/// <summary>
		/// Days the server's calendar runs ahead of the machine's: its day (attendance, daily missions, refills) is that
		/// many days later. 1 makes the next start a later day, whose first login stamps the attendance again.
		/// </summary>
		public int DaysAhead = 0;

		/// <summary>Seed of the server's random numbers (races, draws, codes).</summary>
		public int Seed = 12345;

		/// <summary>Starting currencies and stock of a new member.</summary>
		public long StartMoney = 300000;
		public long StartHorseTickets = 200;
		public int StartGem = 20;
		public int StartCarrot = 30;
		public int StartNormalSeed = 3;
		public int StartFreeLuckyTicket = 1;
		public int StartAnnouncementTicket = 0;
		/// <summary>
		/// Option value of a new member (decimal digits of done tutorials, see LobbyScene.Start);
		/// 0 = no tutorial done yet.
		/// </summary>
		public long StartOptionInfo = 0;
		/// <summary>Tutorial status bits of a new member (llTutorialStatusFlag: 0x02, 0x04 the collection tutorial's rewards taken); 0 = none.</summary>
		public long StartTutorialStatusFlag = 0;

		/// <summary>Betting limits per race sent at login and checked on each bet.</summary>
		public int LimitBettingTicketPerRace = 100;
		public int LimitBettingCountPerRace = 20;

		/// <summary>
		/// The jackpot draw: after each race every channel draws a ticket number from 1 to this; the holder of that
		/// ticket of the race (its members' tickets numbered from 1 in bet order), if it was bet, takes the channel's
		/// pool. 1 = the first ticket of every race wins its channel's jackpot.
		/// </summary>
		public int JackpotNumbers = 10000;

		/// <summary>
		/// File where the per-member state is saved after each change and loaded at Start (JSON);
		/// null keeps it in memory only.
		/// </summary>
		public string StateFile = null;

		/// <summary>
		/// Channel name and version in the CDS row; null takes Defines.CHANNEL_FILTER and
		/// BundleVersion.code from the Game assembly.
		/// </summary>
		public string ChannelName = null;
		public string ChannelVersion = null;
		public int ChannelMaxUsers = 3000;

		/// <summary>Coupon numbers the server accepts, each with its rewards (reward type 1 ticket, 2 G, 3 gem, 4 carrot → count).</summary>
		public Dictionary<string, Dictionary<int, int>> Coupons = new Dictionary<string, Dictionary<int, int>>
		{
			{ "WELCOME2026", new Dictionary<int, int> { { 3, 10 }, { 1, 50 } } },
		};

		/// <summary>
		/// The notices the operator has posted to the web notice service (Stubs.NoticeService), which the Player answers
		/// on its machine with these when it starts this server in its process.
		/// </summary>
		public List<Stubs.Notice> Notices = new List<Stubs.Notice>
		{
			new Stubs.Notice { Lang = "en", Title = "Welcome to the race course", Content = "Bet on a race every few minutes: pick a horse on the betting board, or let quick and auto betting choose for you." },
			new Stubs.Notice { Lang = "en", Title = "A coupon for new members", Content = "Enter the coupon WELCOME2026 in the shop for 10 gems and 50 horse tickets." },
		};

		/// <summary>Writes one line per received message and per notable event to standard output.</summary>
		public bool Log = false;

		/// <summary>
		/// The race clock in seconds, on which the phases above are timed; null: the server's own, the wall clock from its
		/// start. A server in the client's process may run on the client's engine clock instead.
		/// </summary>
		public Func<double> Clock;
	}
}
