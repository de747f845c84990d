// Part of the start that stands in for the Unity player: boots the game the way the player would and drives its frames.
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using GameServer;
using NE.Hsp;
using UnityEngine;

namespace Player
{
	/// <summary>What a start takes: the data folder, the server, and the member the sign-in stand-in answers with.</summary>
	public class HostOptions
	{
		/// <summary>Application.persistentDataPath (PlayerPrefs, master caches, photos).</summary>
		public string DataPath;
		/// <summary>"host:port" of a server started apart; null starts the server stand-in in this process.</summary>
		public string ServerAddress;
		/// <summary>Settings of the in-process server (null: its defaults, its state kept in the data folder).</summary>
		public ServerSettings ServerSettings;
		/// <summary>Member number and ticket the sign-in stand-in logs in with.</summary>
		public long MemberNo = 1001;
		public string Ticket = "local-ticket";
		/// <summary>Where Debug.Log goes (null: standard output).</summary>
		public TextWriter Log;
	}

	/// <summary>
	/// Boots the game as the Unity player would (settings, the first scene), owns the in-process server, and runs
	/// frames on the engine's virtual clock. The Player's Main and the tests both start through it.
	/// </summary>
	public sealed class Host : IDisposable
	{
		/// <summary>One frame of the player.</summary>
		public const float Step = 1f / 30f;

		public readonly HostOptions Options;
		public Server Server { get; private set; }

		public Host(HostOptions options) { Options = options; }

		public static string DefaultDataPath()
		{
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "HorseRacingClient");
		}

		/// <summary>Sets the paths and settings, starts the server unless one is named, registers the content and loads the first scene.</summary>
		public void Start()
		{
			ForgetEarlierRun();
			string data = Options.DataPath ?? DefaultDataPath();
			Directory.CreateDirectory(data);
			Engine.PersistentDataPath = data;
			Engine.LogWriter = Options.Log;

			string address = Options.ServerAddress;
			if (address == null)
			{
				ServerSettings settings = Options.ServerSettings ?? new ServerSettings();
				if (settings.StateFile == null) settings.StateFile = Path.Combine(data, "server-state.json");
				Stubs.NoticeService.Notices = settings.Notices;
				Server = new Server(settings);
				Server.Start();
				address = settings.Host + ":" + Server.CdsPort;
			}
			Stubs.SdkSettings.ServerAddress = address;
			Stubs.SdkSettings.MemberNo = Options.MemberNo;
			Stubs.SdkSettings.Ticket = Options.Ticket;
			// the Unity player settings hold the game's version
			HSPUnityPlugin.GameVersion = BundleVersion.version;

			Content.Register();
			Engine.LoadScene("LoginScene");
		}

		/// <summary>
		/// A start is a new process for the game: the plain singletons (GlobalData, Storage, ...), the relay's handlers and
		/// the popup lists of an earlier start in this process (a test's) are forgotten, as a new process would not have them.
		/// </summary>
		static void ForgetEarlierRun()
		{
			foreach (Type t in typeof(GlobalData).Assembly.GetTypes())
				if (t.BaseType != null && t.BaseType.IsGenericType && t.BaseType.GetGenericTypeDefinition() == typeof(Singleton<>))
					t.BaseType.GetField("s_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			// nor the packet relay's handlers, which components of that start (gone now) added
			((System.Collections.IDictionary)typeof(Global).GetField("s_dicDelegateEx", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
			// nor the popup manager's shown and waiting popups, which were that start's
			foreach (string list in new[] { "_listPopupShow", "_listPopupWait" })
				((System.Collections.IList)typeof(PopupManager).GetField(list, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
		}

		/// <summary>One frame.</summary>
		public void Tick() { Engine.Tick(Step); }

		/// <summary>Lets the given virtual time pass; with realTime, paced to the wall clock as the interactive player is.</summary>
		public void Wait(float seconds, bool realTime)
		{
			var clock = Stopwatch.StartNew();
			int frames = Math.Max(1, (int)Math.Round(seconds / Step));
			for (int i = 1; i <= frames; i++)
			{
				Tick();
				if (realTime)
				{
					int ahead = (int)(i * Step * 1000 - clock.ElapsedMilliseconds);
					if (ahead > 0) Thread.Sleep(ahead);
				}
			}
		}

		/// <summary>
		/// Runs frames until the condition holds or the virtual time budget is spent; each frame also gives the
		/// sockets a moment, so that answers of the server arrive as they would while a player waits.
		/// </summary>
		public bool TickUntil(Func<bool> condition, float maxSeconds)
		{
			for (float t = 0; t < maxSeconds; t += Step)
			{
				if (condition()) return true;
				Tick();
				Thread.Sleep(1);
			}
			return condition();
		}

		/// <summary>Ends the run: the engine is cleared and the in-process server stopped.</summary>
		public void Dispose()
		{
			Engine.Reset();
			if (Server != null) { Server.Dispose(); Server = null; }
		}
	}
}
