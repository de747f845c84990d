using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GameServer;
using UnityEngine;
using XDR;
using Xunit;

/// <summary>The race course: joining it from the lobby, the paddock, the race played from the server's frames, the result, the race info.</summary>
[Collection("Game")]
public class RaceTests
{
	/// <summary>
	/// A member whose tutorials are done (the 10^17..10^14 digits of the option) on the tests' race cycle
	/// (GameSession.FastServer).
	/// </summary>
	public static ServerSettings Settings()
	{
		ServerSettings settings = GameSession.FastServer();
		settings.StartOptionInfo = 111100000000000000;
		return settings;
	}

	/// <summary>Into the lobby, and through its race-course tile until the race course has loaded the paddock or the running race.</summary>
	public static void Enter(GameSession game)
	{
		game.EnterLobby();
		EnterFromLobby(game);
	}

	static void EnterFromLobby(GameSession game)
	{
		game.EnterFromLobby("RaceTrackScene");
		Assert.True(game.TickUntil(() => Global.Inst.SceneControl.m_CurScene == SCENE.RaceTrackScene
			&& (Global.Inst.RaceInfo.Paddock != null || Global.Inst.RaceInfo.RaceBorder != null) && !Global.Inst.RaceInfo.IsLoading), game.Log.ToString());
	}

	/// <summary>No game callback threw (the engine logs each as a line starting "Exception: ").</summary>
	public static void NoExceptions(GameSession game)
	{
		string[] thrown = game.Log.ToString().Split('\n').Where(line => line.StartsWith("Exception: ")).ToArray();
		Assert.True(thrown.Length == 0, string.Join("\n", thrown));
	}

	static RACE_STATE State { get { return Global.Inst.RaceInfo.RaceState; } }

	static HorseRace_NewRaceInfo Race { get { return Global.Inst.RaceInfo.GetCurrentMainRaceInfo(); } }

	/// <summary>The lanes in the order the race border grades them (1st, 2nd ...).</summary>
	static int[] Grades()
	{
		RaceBorder race = Global.Inst.RaceInfo.RaceBorder;
		return Enumerable.Range(1, race.horses.Length).Select(race.GetHorseIDByGrade).ToArray();
	}

	/// <summary>Where the server's frames put horse i at race time t (between two frames in proportion to the time), and when it finished.</summary>
	static Vector3 FramePosition(int i, float t)
	{
		List<RACE_FRAME_DATA> frames = GlobalData.Inst.GetListRaceFrameData().OrderBy(f => f.fRaceTime).ToList();
		int k = 0;
		while (k + 1 < frames.Count && frames[k + 1].fRaceTime <= t) k++;
		RACE_FRAME_DATA a = frames[k], b = frames[Math.Min(k + 1, frames.Count - 1)];
		float rate = b.fRaceTime > a.fRaceTime ? Mathf.Clamp01((t - a.fRaceTime) / (b.fRaceTime - a.fRaceTime)) : 0f;
		return new Vector3(Mathf.Lerp(a.listHorsePos[i].fX, b.listHorsePos[i].fX, rate), 0f, Mathf.Lerp(a.listHorsePos[i].fZ, b.listHorsePos[i].fZ, rate));
	}

	/// <summary>The lanes in the order the frames bring them home (the first frame where the distance left is 0 or less).</summary>
	static int[] FrameFinishOrder()
	{
		List<RACE_FRAME_DATA> frames = GlobalData.Inst.GetListRaceFrameData().OrderBy(f => f.fRaceTime).ToList();
		int n = Race.nHorseCount;
		return Enumerable.Range(0, n).OrderBy(i =>
		{
			int k = frames.FindIndex(f => f.listHorsePos[i].remainLength <= 0f);
			RACE_FRAME_DATA a = frames[k - 1], b = frames[k];
			// when the distance left crosses 0 between the two frames
			return a.fRaceTime + (b.fRaceTime - a.fRaceTime) * a.listHorsePos[i].remainLength / (a.listHorsePos[i].remainLength - b.listHorsePos[i].remainLength);
		}).Select(i => i + 1).ToArray();
	}

	[Fact]
	public void JoiningTheRaceCourseFollowsOneRaceCycleToTheResultAndTheNextRace()
	{
		using (GameSession game = GameSession.Start(Settings()))
		{
			Enter(game);

			// the paddock of the race the server runs, its horses parading
			Assert.True(game.TickUntil(() => State == RACE_STATE.PADDOCK, 30), game.Log.ToString());
			Assert.Equal(game.Server.CurrentRaceNo, Race.clRaceInfo.i64RaceSeq);
			Assert.Equal(Race.nHorseCount, Global.Inst.RaceInfo.Paddock.GetPaddockHorses().Length);
			int order = Race.nRaceOrder;

			// betting ends, the race is run (intro, race), then the replay with the best-winner window and the ceremony
			Assert.True(game.TickUntil(() => State == RACE_STATE.RACE, 600), game.Log.ToString());
			Assert.True(game.TickUntil(() => State == RACE_STATE.REPLAY, 600), game.Log.ToString());
			ResultWnd result = Global.Inst.RaceInfo.RaceTrackScene._resultWnd;
			Assert.True(result.gameObject.activeInHierarchy);
			// the replay's recording marks the horses that have finished
			RaceSlowView.Data[] replay = null;
			Assert.True(game.TickUntil(() => (replay = Global.Inst.RaceInfo.RaceBorder.raceSlowView.GetListData()) == null || replay.Any(d => d.bGameEnd), 600));
			Assert.NotNull(replay);
			Assert.True(game.TickUntil(() => State == RACE_STATE.CEREMONY, 600), game.Log.ToString());

			// the winner the ceremony shows and the win odds the window shows are the server's
			Cmd_HorseRace_RaceResult_Sig sig = GlobalData.Inst._raceResult;
			int winner = sig.WinnerHorseInfo[0].nLaneNumber;
			Assert.Equal(sig.WinnerHorseInfo.Take(Race.nHorseCount).Select(w => w.nLaneNumber), Grades());
			Assert.Equal("RaceResult_Icon_" + winner, GameSession.Find<RaceEndUI>()._spriteWinner.spriteName);
			Assert.Contains("Odds2: x " + game.Server.CurrentOdds(1, winner).ToString("0.0"), game.Screen());

			// the next race opens its paddock
			Assert.True(game.TickUntil(() => State == RACE_STATE.PADDOCK && Race.nRaceOrder == order + 1, 600), game.Log.ToString());
			NoExceptions(game);
		}
	}

	[Fact]
	public void JoiningARunningRacePlaysTheServersFramesFromItsRaceClockToTheFinishingOrderTheyImply()
	{
		// the server's race clock spread over 30 s, so that the race still runs when the client has joined it
		ServerSettings settings = Settings();
		settings.RaceSeconds = 30;
		using (GameSession game = GameSession.Start(settings))
		{
			game.EnterLobby();
			Assert.True(game.TickUntil(() => game.Server.CurrentPhase == "Racing", 600));
			EnterFromLobby(game);

			// no intro: the race runs at once, caught up with the server's race clock
			RaceBorder race = Global.Inst.RaceInfo.RaceBorder;
			Assert.NotNull(race);
			Assert.True(game.TickUntil(() => State == RACE_STATE.RACE && Global.Inst.RaceInfo.SkipTime == 0f && race.horses.All(h => h.GameStart), 30), game.Log.ToString());
			Assert.True(GlobalData.Inst._raceSyncInfo.llElapsedTm / 1000f <= Global.Inst.Timer.playTime);

			// every horse stands where the frames put it at the race clock, and moves on with it
			game.Wait(1f);
			float now = Global.Inst.Timer.playTime;
			Vector3 before = race.horses[0].Transform.position;
			for (int i = 0; i < race.horses.Length; i++)
			{
				Vector3 at = FramePosition(i, now), shown = race.horses[i].Transform.position;
				Assert.True(Vector2.Distance(new Vector2(at.x, at.z), new Vector2(shown.x, shown.z)) < 0.01f, "horse " + (i + 1) + " at " + shown + ", frames " + at);
			}
			game.Wait(1f);
			Assert.NotEqual(before, race.horses[0].Transform.position);

			// they cross the line in the frames' order, which is the server's result
			Assert.True(game.TickUntil(() => race.horses.All(h => h.GameEnd), 600), game.Log.ToString());
			Assert.Equal(FrameFinishOrder(), Grades());
			Assert.Equal(GlobalData.Inst._raceResult.WinnerHorseInfo.Take(Race.nHorseCount).Select(w => w.nLaneNumber), Grades());
			NoExceptions(game);
		}
	}

	[Fact]
	public void AFinishedHorseBlockedOnItsInsideStepsOutIntoTheRoomOnItsOutside()
	{
		using (GameSession game = GameSession.Start(Settings()))
		{
			Enter(game);
			RaceBorder race = null;
			Assert.True(game.TickUntil(() => (race = Global.Inst.RaceInfo.RaceBorder) != null && race.horses.Length > 2 && race.horses.All(h => h.GameEnd), 900), game.Log.ToString());

			// past the line: 2 m ahead, one horse a metre inside it and one 1.4 m outside it (room for 0.45 m); the rest far off
			Horse me = race.horses[0], inside = race.horses[1], outside = race.horses[2];
			foreach (Horse h in race.horses.Skip(1)) h.TrackOffset = me.TrackOffset + 50f;
			inside.TrackOffset = me.TrackOffset - 1f;
			outside.TrackOffset = me.TrackOffset + 1.4f;
			inside.baseCenterPoint.MoveLength = outside.baseCenterPoint.MoveLength = me.baseCenterPoint.MoveLength + 2f;
			float before = me.TrackOffset;
			Vector3 direction = me.Transform.forward;
			me.GetComponent<ControlForEmpty>().CalculateDirection(ref direction, 0.02f);
			Assert.True(me.TrackOffset > before, me.TrackOffset + " from " + before);
			NoExceptions(game);
		}
	}

	/// <summary>A name as the server writes it into a packet (UTF-8, ended by 0).</summary>
	static string Text(sbyte[] name) { return Encoding.UTF8.GetString(name.TakeWhile(b => b != 0).Select(b => (byte)b).ToArray()); }

	/// <summary>The rows of the race info tab shown now, each as text.</summary>
	static string[] Rows<T>(Func<T, string> text) where T : Component
	{
		return GameSession.Find<RaceInfo>().GetComponentsInChildren<T>().Select(text).ToArray();
	}

	[Fact]
	public void RaceInfoFromTheBettingBoardListsTheLiveRacesHorsesAndAPastRacesFinishersAsTheServerSentThem()
	{
		using (GameSession game = GameSession.Start(Settings()))
		{
			Enter(game);
			Assert.True(game.TickUntil(() => State == RACE_STATE.PADDOCK, 30), game.Log.ToString());
			game.Click("LobbyRaceInfo.ShowBettingInfo");
			Assert.True(game.TickUntil(() => BettingMain.Inst != null && game.Screen().Contains("lbMaxTicket: / "), 5), game.Log.ToString());

			// the board's race info button: the window opens on the live race with its help shown the first time
			game.Click("BettingMain.OnClickRaceInfo");
			game.Wait(1);
			Assert.NotNull(GameSession.Find<RaceInfoTutorial>());
			game.Click("RaceInfoTutorial.OnTutorialClicked");

			// the jockeys' tab: each horse with its jockey, in lane order
			UnityEngine.Object.FindObjectsOfType<UIToggle>().First(t => t.name == "CurrentComingTab4").SendMessage("OnClick");
			HorseRace_NewRaceInfo live = Race;
			Assert.Equal(Enumerable.Range(0, live.nHorseCount).Select(i => Text(live.clHorseInfo[i].strName) + " / " + Text(live.clJockeyInfo[i].szName)),
				Rows<RaceJockeyInfoItem>(r => r._labelHorseName.text + " / " + r._labelJockeyName.text));

			// a race back (asked of the server): its result tab, the finishers in order with their times
			game.Click("RaceInfo.OnClickRaceInfo_ArrowLeft");
			Assert.True(game.TickUntil(() => GameSession.Find<RaceRecord>() != null, 5), game.Log.ToString());
			HorseRace_NewRaceInfo past = Global.Inst.RaceInfo.GetCurrentViewRaceInfo();
			Assert.Equal(live.nRaceOrder - 1, past.nRaceOrder);
			Assert.Equal(past.clRaceInfo.nRanking.Take(past.nHorseCount).Select(lane =>
			{
				HorseRace_SIM_HorseInfo horse = past.clHorseInfo[lane - 1];
				long ms = (long)(horse.fRecord * 1000);
				return Text(horse.strName) + " " + string.Format("{0:00}:{1:00}.{2}", ms / 60000, ms / 1000 % 60, ms / 100 % 10);
			}), Rows<RaceRecordItem>(r => r._labelHorseName.text + " " + r._labelResultRecord.text));
			NoExceptions(game);
		}
	}
}
