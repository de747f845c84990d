// Part of the start that stands in for the Unity player: Main boots the first scene and reads the text commands.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Player
{
	static class Program
	{
		/// <summary>dotnet run --project stubs/Player [-- --data DIR] [--server host:port] [--member N]</summary>
		static int Main(string[] args)
		{
			var options = new HostOptions();
			for (int i = 0; i < args.Length; i++)
			{
				string value = i + 1 < args.Length ? args[i + 1] : null;
				switch (args[i])
				{
					case "--data": options.DataPath = value; i++; break;
					case "--server": options.ServerAddress = value; i++; break;
					case "--member": options.MemberNo = long.Parse(value); i++; break;
					default:
						Console.Error.WriteLine("usage: Player [--data DIR] [--server host:port] [--member N]");
						return 2;
				}
			}

			// standard input stands in for touch and screen; a reader thread only fills a queue
			var lines = new BlockingCollection<string>();
			var reader = new Thread(() =>
			{
				string line;
				while ((line = Console.ReadLine()) != null) lines.Add(line);
				lines.CompleteAdding();
			}) { IsBackground = true };

			using (var host = new Host(options))
			{
				host.Start();
				if (host.Server != null) Console.WriteLine("server stand-in on 127.0.0.1:" + host.Server.CdsPort);
				reader.Start();
				var clock = Stopwatch.StartNew();
				long frames = 0;
				while (!UnityEngine.Engine.QuitRequested)
				{
					if (lines.TryTake(out string line))
					{
						if (!Commands.Execute(host, line, Console.Out, true)) break;
						clock.Restart(); frames = 0;
						continue;
					}
					if (lines.IsCompleted) break;
					host.Tick();
					frames++;
					int ahead = (int)(frames * Host.Step * 1000 - clock.ElapsedMilliseconds);
					if (ahead > 0) Thread.Sleep(ahead);
				}
			}
			return 0;
		}
	}
}
