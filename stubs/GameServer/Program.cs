// Part of the game-server stand-in: the console program.
using System;
using System.Globalization;
using System.Threading;

namespace GameServer
{
	/// <summary>
	/// dotnet run --project stubs/GameServer -- [--port N] [--lobby-port N] [--host 127.0.0.1]
	/// [--state FILE] [--seed N] [--betting S] [--race S] [--result S] [--jackpot N] [--days N] [--log]
	/// --port is the CDS port the client is pointed at (its lobby port follows from the channel list).
	/// </summary>
	static class Program
	{
		public static int Main(string[] args)
		{
			var settings = new ServerSettings();
			for (int i = 0; i < args.Length; i++)
			{
				string a = args[i];
				string v = i + 1 < args.Length ? args[i + 1] : null;
				switch (a)
				{
					case "--port": settings.CdsPort = int.Parse(v); i++; break;
					case "--lobby-port": settings.LobbyPort = int.Parse(v); i++; break;
					case "--host": settings.Host = v; i++; break;
					case "--state": settings.StateFile = v; i++; break;
					case "--seed": settings.Seed = int.Parse(v); i++; break;
					case "--betting": settings.BettingSeconds = double.Parse(v, CultureInfo.InvariantCulture); i++; break;
					case "--race": settings.RaceSeconds = double.Parse(v, CultureInfo.InvariantCulture); i++; break;
					case "--result": settings.ResultSeconds = double.Parse(v, CultureInfo.InvariantCulture); i++; break;
					case "--jackpot": settings.JackpotNumbers = int.Parse(v); i++; break;
					case "--days": settings.DaysAhead = int.Parse(v); i++; break;
					case "--log": settings.Log = true; break;
					default:
						Console.Error.WriteLine("unknown argument: " + a);
						return 2;
				}
			}

			using (var server = new Server(settings))
			{
				server.Start();
				Console.WriteLine("CDS port " + server.CdsPort + " on " + settings.Host);
				Console.WriteLine("lobby port " + server.LobbyPort + " on " + settings.Host);
				var done = new ManualResetEvent(false);
				Console.CancelKeyPress += (sender, e) => { e.Cancel = true; done.Set(); };
				AppDomain.CurrentDomain.ProcessExit += (sender, e) => done.Set();
				done.WaitOne();
			}
			return 0;
		}
	}
}
