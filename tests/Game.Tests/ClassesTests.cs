/*
 * Checks a ranking helper and several project classes, some called directly and some inside a
 * GameSession. Each UI test registers a prefab built in code under a "Tests/" path, then creates
 * it through Resources.Load. The record-tab test stores a race in the GlobalData singleton and
 * reads the rows' labels back. The crash-report test points the collector URL at a local
 * HttpListener and restores the saved URL in a finally block.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using Player;
using UnityEngine;
using Xunit;

/// <summary>Rules of the project's own classes: the race-info ranking and row order, the list that keeps the newest on top, the countdown, the bet-type list, the language table, the crash report.</summary>
[Collection("Game")]
public class ClassesTests
{
	[Fact]
	public void RanksShareTiesSkipTheNextAndLeaveLeadingZerosUnranked()
	{
		// Ids are 1-based input positions sorted by value, highest first: 10 is id 2, the two 8s
		// are ids 1 and 4, and 5 is id 3. The tied pair shares rank 2, and the next value gets
		// rank 4, skipping 3.
		GlobalData.Rank[] ranks = RaceInfoTemplate<RaceRecord>.MakeRank(new float[] { 8f, 10f, 5f, 8f }, false);
		Assert.Equal(new[] { 2, 1, 4, 3 }, ranks.Select(r => r.id));
		Assert.Equal(new[] { 1, 2, 2, 4 }, ranks.Select(r => r.nRank));

		// Horses that never ran have a ratio of 0: with nobody above 0 nobody gets a medal.
		Assert.All(RaceInfoTemplate<RaceRecord>.MakeRank(new float[] { 0f, 0f, 0f }, false), r => Assert.Equal(0, r.nRank));
	}

	[Fact]
	public void RecordTabListsAPastRaceInFinishingOrderAndTheLiveRaceInLaneOrder()
	{
		using (GameSession session = GameSession.Start())
		{
			// lanes 1-4 averaged 72.0 s, 70.5 s, no record, 70.5 s; the race finished 2, 3, 1, 4
			HorseRace_NewRaceInfo race = new HorseRace_NewRaceInfo { nRaceOrder = 5, nHorseCount = 4 };
			// Lane 3's 0 stands for no record, so it shows "-" with the neon4 sprite instead of a
			// rank number.
			float[] average = { 72f, 70.5f, 0f, 70.5f };
			for (int i = 0; i < 4; ++i) { race.clHorseInfo[i].nLaneNumber = i + 1; race.clHorseInfo[i].fLast5GameAveRecord = average[i]; }
			race.clRaceInfo.nRanking = new[] { 2, 3, 1, 4, 0, 0, 0, 0, 0, 0, 0, 0 };
			Singleton<GlobalData>.Inst.SetRaceInfo(6, race);

			Engine.RegisterPrefab("Tests/RaceLastRecord", () =>
			{
				GameObject go = Build.Object("RaceLastRecord");
				RaceLastRecord tab = go.AddComponent<RaceLastRecord>();
				// Five rows are built for four horses; shown() skips inactive children, so the
				// expected four entries mean the spare row is hidden.
				RaceLastRecordItem[] rows = Build.Array<RaceLastRecordItem>(go, "Row", 5);
				// serialized arrays the prefab leaves empty (titles, sort columns, backgrounds) are empty, not null, in Unity
				foreach (Component c in rows.Append<Component>(tab))
					foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance))
						if (f.FieldType.IsArray && f.GetValue(c) == null) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
				// The row list is a non-public field declared on the generic base, so it is set by
				// reflection on RaceInfoTemplate<RaceLastRecord>.
				typeof(RaceInfoTemplate<RaceLastRecord>).GetField("_itemInfoList", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(tab, rows.Select(r => r.gameObject).ToArray());
				return go;
			});
			GameObject view = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Tests/RaceLastRecord"));
			Func<string[]> shown = () => view.GetComponentsInChildren<RaceLastRecordItem>()
				.Select(r => r._labelAverageRecRecord.text + " " + r._spriteAvgRecRank.spriteName).ToArray();

			// the fastest average ranks first, equal averages share a rank, a missing record ranks last
			Assert.Equal(new[] { "01:10.5 gameroom_rank_num1", "- gameroom_result_neon4", "01:12.0 gameroom_rank_num3", "01:10.5 gameroom_rank_num1" }, shown());

			// Matching the race's nRaceOrder of 5 makes the tab treat the race as live. Toggling
			// the view off and on runs its refresh again, and the rows switch from finishing order
			// 2, 3, 1, 4 to lanes 1 to 4.
			Global.Inst.RaceInfo._nCurMainRaceOrder = 5;
			view.SetActive(false);
			view.SetActive(true);
			Assert.Equal(new[] { "01:12.0 gameroom_rank_num3", "01:10.5 gameroom_rank_num1", "- gameroom_result_neon4", "01:10.5 gameroom_rank_num1" }, shown());
		}
	}

	[Fact]
	public void WinningsListPutsTheNewestOnTopAndKeepsFifty()
	{
		using (GameSession session = GameSession.Start())
		{
			Engine.RegisterPrefab("Tests/DrawnRow", () => Build.Object<DrawnItemBehavior>("Row").gameObject);
			Engine.RegisterPrefab("Tests/DrawnList", () =>
			{
				GameObject go = Build.Object("DrawnList");
				go.AddComponent<DrawnItemListView>();
				Engine.FillFields(go);
				go.GetComponentInChildren<DerbyInfiniteListPopulator>().itemPrefab = Resources.Load<GameObject>("Tests/DrawnRow");
				return go;
			});
			DrawnItemListView list = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Tests/DrawnList")).GetComponent<DrawnItemListView>();
			ArrayList won = new ArrayList();
			// The counts 1 to 50 fill the list to its fifty-row limit, so one insertion at the top
			// must push out the 50.
			for (int i = 1; i <= 50; ++i) won.Add(new DrawnItemBehavior.Data { m_Item = LuckyDraw.Item.Gem_Small, m_nCount = i });
			list.SetData(won);

			list.InsertDataIntoTop(new DrawnItemBehavior.Data { m_Item = LuckyDraw.Item.Gold_Small, m_nCount = 7 });
			session.Wait(0.1f); // the rows replaced go at the end of the frame

			string[] rows = list.GetComponentsInChildren<DrawnItemBehavior>()
				.Select(r => string.Concat(r.GetComponentsInChildren<UILabel>().Where(l => l.enabled).Select(l => l.text))).ToArray();
			Assert.Equal(50, rows.Length);
			Assert.Equal(new[] { "7 G", "1", "2" }, rows.Take(3));
			Assert.Equal("49", rows[49]);
		}
	}

	[Fact]
	public void LanguageTableAnswersTheLanguageSet()
	{
		// Before SetLanguage is called, the table answers in Korean.
		XmlLanguage table = new XmlLanguage(null);
		Assert.Equal("베팅 기록이 없습니다.", table.GetValue(LANG_KEY.BettingRecord_Empty));
		table.SetLanguage(LANG_TYPE.ENGLISH);
		Assert.Equal("No betting records.", table.GetValue(LANG_KEY.BettingRecord_Empty));
		Assert.Equal("No race is running,\nso there are no results.", table.GetValue(LANG_KEY.TitleProgress_ErrorMsg4));
	}

	[Fact]
	public void CrashReportOfALogWithoutAColonOrANewLineIsSent()
	{
		// Binding port 0 lets the system choose a free port; the probe is then stopped so the
		// HttpListener can take that port.
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/", saved = Defines.NELO_COLLETOR_URL;
		probe.Stop();
		using (HttpListener collector = new HttpListener())
		{
			collector.Prefixes.Add(url);
			collector.Start();
			// The task completes with the body of the first request and closes the response, so
			// the reporter's post does not wait on an open reply.
			var body = collector.GetContextAsync().ContinueWith(t => { string text = new StreamReader(t.Result.Request.InputStream).ReadToEnd(); t.Result.Response.Close(); return text; });
			// The URL is swapped before the reporter is created, and the finally block restores it
			// whatever the asserts do.
			Defines.NELO_COLLETOR_URL = url;
			try
			{
				CrashReporter reporter = new GameObject("CrashReporter").AddComponent<CrashReporter>();
				int sent = 0;
				reporter.m_callback = () => sent++;
				// The message has no colon and no newline and the stack trace is empty, so the
				// whole message is expected to become the ExceptionType field.
				reporter.SendLogIOSFastButNoExceptions("Out of memory", "", LogType.Exception);
				Assert.Equal(1, sent);
				Assert.Contains("\"ExceptionType\":\"Out of memory\"", body.Result);
			}
			finally { Defines.NELO_COLLETOR_URL = saved; }
		}
	}
}
