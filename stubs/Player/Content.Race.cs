// Part of the start that stands in for the Unity player: the race course scene, the additive race scenes (course, track, cameras) and the race, paddock and betting prefabs.
using System;
using System.Reflection;
using UnityEngine;

namespace Player
{
	public static partial class Content
	{
		static partial void RegisterRace()
		{
			Engine.RegisterScene("RaceTrackScene", BuildRaceTrackScene);
			foreach (ADDITIVE_SCENE map in new[] { ADDITIVE_SCENE.GrasslandRacecourse, ADDITIVE_SCENE.WaterRacecourse, ADDITIVE_SCENE.DesertRacecourse })
			{
				ADDITIVE_SCENE scene = map;
				Engine.RegisterScene(scene.ToString(), () => BuildRacecourse(scene));
			}
			foreach (ADDITIVE_SCENE scenery in new[] { ADDITIVE_SCENE.GrasslandRacecourseNatureV01, ADDITIVE_SCENE.WaterRacecourseNatureV01,
				ADDITIVE_SCENE.GrasslandRacecourseVariationV01, ADDITIVE_SCENE.GrasslandRacecourseVariationV02, ADDITIVE_SCENE.GrasslandRacecourseVariationV03,
				ADDITIVE_SCENE.WaterRacecourseVariationV01, ADDITIVE_SCENE.WaterRacecourseVariationV02, ADDITIVE_SCENE.WaterRacecourseVariationV03 })
			{
				ADDITIVE_SCENE scene = scenery;
				Engine.RegisterScene(scene.ToString(), () => Additive(scene.ToString(), scene));
			}
			Engine.RegisterScene(ADDITIVE_SCENE.Track01.ToString(), () => BuildTracks(ADDITIVE_SCENE.Track01));
			Engine.RegisterScene(ADDITIVE_SCENE.TrackStraight.ToString(), () => BuildTracks(ADDITIVE_SCENE.TrackStraight));
			Engine.RegisterScene(ADDITIVE_SCENE.CameraData.ToString(), BuildCameraData);

			Engine.RegisterPrefab("SimulatorData", BuildSimulatorData);
			Engine.RegisterPrefab("Character/HorseModel", BuildHorseModel);
			Engine.RegisterPrefab("Character/RaceHorse", BuildRaceHorse);
			Engine.RegisterPrefab("Character/PaddockHorse", BuildPaddockHorse);
			Engine.RegisterPrefab("Race", () =>
			{
				RaceBorder race = Build.Object<RaceBorder>("Race");
				race.horse = Resources.Load<GameObject>("Character/RaceHorse");
				race.replayLength = 50f;
				return race.gameObject;
			});
			RegisterBetting();
			Engine.RegisterPrefab("Prefabs/RaceTrack/RookieIndicator", () => Build.Object("RookieIndicator"));
			// a row of my bets on the betting board (its type and horses, its tickets)
			Engine.RegisterPrefab("Prefabs/Race/ItemBettingResult", () => Build.Object<ItemBettingResult>("ItemBettingResult").gameObject);
			// a row of my bets' MY tab: the bet type, its odds, up to five lanes with their collection marks, my tickets
			Engine.RegisterPrefab("Prefabs/Race/ItemMyBetting", () =>
			{
				ItemMyBetting item = Build.Object<ItemMyBetting>("ItemMyBetting");
				Build.Set(item, "_labelOdds", Build.Array<UILabel>(item.gameObject, "Odds", 1));
				Build.Set(item, "_spriteHorseIdxNum", Build.Array<UISprite>(item.gameObject, "Lane", 5));
				Build.Set(item, "_spriteHorseCollection", Build.Array<UISprite>(item.gameObject, "Collection", 5));
				return item.gameObject;
			});
			Engine.RegisterPrefab("Paddock", () =>
			{
				Paddock paddock = Build.Object<Paddock>("Paddock");
				paddock.horse = Resources.Load<GameObject>("Character/PaddockHorse");
				return paddock.gameObject;
			});
		}

		/// <summary>The root of an additive scene, marked with the scene it belongs to.</summary>
		static GameObject Additive(string name, ADDITIVE_SCENE scene)
		{
			AdditiveObject root = Build.Object<AdditiveObject>(name);
			root.additiveScene = scene;
			return root.gameObject;
		}

		//------------------------------------------------------------------
		// the course: one oval for every racecourse, the same the server stand-in runs its races on
		// (stubs/GameServer/RaceSim.cs): straights of 400 m along z at x = ±120 joined by half
		// circles of radius 120 about (0, ±200), run anticlockwise seen from above; the finish is at
		// the north end of the east straight, (120, 200), reached running north; a race starts its
		// distance before it. Lateral offsets are outwards (to the right of the running direction).

		static class Course
		{
			public const float Straight = 400f, Radius = 120f;
			public static readonly float Lap = 2 * Straight + 2 * (float)Math.PI * Radius;

			/// <summary>The point covered metres into a race of distance metres, lateral metres out from the course line.</summary>
			public static Vector3 Point(float distance, float covered, float lateral)
			{
				float u = (Lap - distance + covered) % Lap;
				if (u < 0) u += Lap;
				float r = Radius + lateral;
				float turn = (float)Math.PI * Radius;
				if (u < turn)
				{
					double a = u / Radius;
					return new Vector3((float)(r * Math.Cos(a)), 0f, Straight / 2 + (float)(r * Math.Sin(a)));
				}
				if (u < turn + Straight) return new Vector3(-r, 0f, Straight / 2 - (u - turn));
				if (u < 2 * turn + Straight)
				{
					double a = Math.PI + (u - turn - Straight) / Radius;
					return new Vector3((float)(r * Math.Cos(a)), 0f, -Straight / 2 + (float)(r * Math.Sin(a)));
				}
				return new Vector3(r, 0f, -Straight / 2 + (u - 2 * turn - Straight));
			}
		}

		/// <summary>A spline through the course from covered = from to to (metres of a race of distance), a control point every 10 m.</summary>
		static CurvySpline CourseSpline(GameObject parent, string name, float distance, float from, float to, float lateral)
		{
			CurvySpline spline = Build.Object<CurvySpline>(name, parent);
			int points = Math.Max(2, (int)Math.Ceiling((to - from) / 10f) + 1);
			for (int i = 0; i < points; i++)
			{
				GameObject cp = Build.Object("CP" + i, spline.gameObject);
				cp.transform.position = Course.Point(distance, from + (to - from) * i / (points - 1), lateral);
				cp.AddComponent<CurvySplineSegment>();
			}
			return spline;
		}

		static CurvySplineGroup SplineGroup(GameObject parent, string name, params CurvySpline[] splines)
		{
			CurvySplineGroup group = Build.Object<CurvySplineGroup>(name, parent);
			foreach (CurvySpline spline in splines)
			{
				spline.transform.parent = group.transform;
				group.Splines.Add(spline);
			}
			return group;
		}

		/// <summary>The layer the race cameras draw (the course and the horses).</summary>
		const int RaceLayer = 9;

		static readonly int[] RaceDistances = { 1000, 1200, 1400, 1700, 1900, 2000 };

		/// <summary>
		/// Track01 / TrackStraight: the splines of the course (SimSplineData) — the way in, the way out past
		/// the finish (SPLINE_OUT, where finished horses run on) and the paddock ring (SPLINE_PADDOCK) — and
		/// beside them a race track per distance (SPLINE_1000 ... SPLINE_2000) with its camera triggers and
		/// course features (the paddock switches the SimSplineData object off once it has its ring).
		/// </summary>
		static void BuildTracks(ADDITIVE_SCENE scene)
		{
			GameObject root = Additive(scene.ToString(), scene);
			SimSplineData data = Build.Object<SimSplineData>("SimSplineData", root);
			data.splineGroup = new CurvySplineBase[(int)SPLINE_TYPE.MAX];
			data.splineTrack = new SimSplineTrack[(int)SPLINE_TYPE.MAX];
			GameObject tracks = Build.Object("Tracks", root);
			for (int i = 0; i < RaceDistances.Length; i++)
			{
				int distance = RaceDistances[i];
				int slot = (int)SPLINE_TYPE.SPLINE_1000 + i;
				CurvySplineGroup group = SplineGroup(tracks, "Track" + distance, CourseSpline(tracks, "Course", distance, 0f, distance, 0f));
				SimSplineTrack track = group.gameObject.AddComponent<SimSplineTrack>();
				track.length = distance;
				track.camDataList = CameraTriggers(group.gameObject, distance);
				// the points where the horses change their running (start dash, middle, last corner, straight)
				foreach (float at in new[] { 0.05f, 0.5f, 0.75f })
				{
					GameObject feature = Build.Object("Feature", group.Splines[0].gameObject);
					feature.transform.position = Course.Point(distance, distance * at, 0f);
					feature.AddComponent<PointFeature>();
				}
				data.splineGroup[slot] = group;
				data.splineTrack[slot] = track;
			}
			data.splineGroup[(int)SPLINE_TYPE.SPLINE_IN] = SplineGroup(data.gameObject, "WayIn", CourseSpline(data.gameObject, "In", Course.Lap, -150f, 0f, 12f));
			data.splineGroup[(int)SPLINE_TYPE.SPLINE_OUT] = SplineGroup(data.gameObject, "WayOut", CourseSpline(data.gameObject, "Out", 0f, 0f, 400f, 0f));
			// the paddock: a ring of 30 m radius inside the oval
			CurvySpline ring = Build.Object<CurvySpline>("Ring", data.gameObject);
			for (int i = 0; i <= 24; i++)
			{
				GameObject cp = Build.Object("CP" + i, ring.gameObject);
				double a = 2 * Math.PI * i / 24;
				cp.transform.position = new Vector3((float)(30 * Math.Cos(a)), 0f, (float)(30 * Math.Sin(a)));
				cp.AddComponent<CurvySplineSegment>();
			}
			data.splineGroup[(int)SPLINE_TYPE.SPLINE_PADDOCK] = SplineGroup(data.gameObject, "Paddock", ring);
		}

		/// <summary>The camera triggers of a race track: one at the start, one at the last corner, one in the home straight.</summary>
		static RaceCameraDataList CameraTriggers(GameObject track, int distance)
		{
			RaceCameraDataList list = Build.Object<RaceCameraDataList>("CameraTriggers", track);
			foreach (float at in new[] { 0f, distance - Course.Straight - 100f, distance - 250f })
			{
				RaceCameraTrigger trigger = Build.Object<RaceCameraTrigger>("Trigger" + (int)at, list.gameObject);
				trigger.InitialDistance = at;
				trigger.transform.position = Course.Point(distance, at, 0f);
				trigger.camList = new[] { CameraData(trigger.gameObject, "Cam", CAM_TYPE.Race, CAM_MOVE_TYPE.Fixed, Course.Point(distance, at, -30f) + new Vector3(0f, 12f, 0f)) };
			}
			return list;
		}

		static RaceCameraData CameraData(GameObject parent, string name, CAM_TYPE type, CAM_MOVE_TYPE move, Vector3 position)
		{
			RaceCameraData data = Build.Object<RaceCameraData>(name, parent);
			data.transform.position = position;
			data.camType = type;
			data.camMoveType = move;
			// testCam (an editor test camera) is empty in the scene data: the blank one is kept off
			data.testCam = Build.Object<Camera>("testCam", data.gameObject);
			data.testCam.enabled = false;
			data.gameObject.SetActive(false);
			return data;
		}

		/// <summary>CameraData: the race cameras (one per weather) and the end, replay and ceremony shots of each place.</summary>
		static void BuildCameraData()
		{
			GameObject root = Additive("CameraData", ADDITIVE_SCENE.CameraData);
			RaceCameraControl control = Build.Object<RaceCameraControl>("RaceCameraControl", root);
			control.raceCamNormal = RaceCamera(control.gameObject, "raceCamNormal");
			control.raceCamCloudy = RaceCamera(control.gameObject, "raceCamCloudy");
			control.raceCamRain = RaceCamera(control.gameObject, "raceCamRain");
			control.raceEvent = new RaceCameraControl.EventCamera[4];
			Vector3 finish = Course.Point(0f, 0f, 0f);
			for (int place = 1; place < 4; place++)
			{
				// the end shot travels along its own spline beside the last 100 m
				RaceCameraData end = CameraData(control.gameObject, "End" + place, CAM_TYPE.RaceEnd, CAM_MOVE_TYPE.Spline, finish + new Vector3(30f, 10f, -100f));
				end.camSpline = CourseSpline(end.gameObject, "CamSpline", 100f, 0f, 100f, 30f);
				end.runLength = 100f;
				control.raceEvent[place].raceEnd = end;
				control.raceEvent[place].raceReplay = CameraData(control.gameObject, "Replay" + place, CAM_TYPE.RaceReplay, CAM_MOVE_TYPE.Fixed, finish + new Vector3(30f, 5f, 0f));
				control.raceEvent[place].raceCeremony = new[] { CameraData(control.gameObject, "Ceremony" + place, CAM_TYPE.Ceremony, CAM_MOVE_TYPE.Fixed, finish + new Vector3(20f, 5f, 40f)) };
			}
		}

		static Camera RaceCamera(GameObject parent, string name)
		{
			Camera camera = Build.Object<Camera>(name, parent);
			camera.cullingMask = 1 << RaceLayer;
			camera.gameObject.AddComponent<CameraBody>();
			camera.gameObject.AddComponent<Colorful.GaussianBlur>();
			return camera;
		}

		/// <summary>A racecourse (map) scene: its scenery with the start gate, the finish boards and the intro and paddock cameras.</summary>
		static void BuildRacecourse(ADDITIVE_SCENE scene)
		{
			GameObject root = Additive(scene.ToString(), scene);
			GraphicObject graphic = Build.Object<GraphicObject>("GraphicObject", root);
			graphic.startLine = Build.Object("StartLine", graphic.gameObject);
			Build.Object<Animator>("Gate", graphic.startLine);
			graphic.finalObj = new GameObject[0];
			graphic.grandPrixFinalObj = new GameObject[0];
			graphic.animators = new Animator[0];
			Vector3 finish = Course.Point(0f, 0f, 0f);
			graphic.raceIntroCam = new[] { CameraData(graphic.gameObject, "RaceIntro", CAM_TYPE.Intro, CAM_MOVE_TYPE.Fixed, finish + new Vector3(60f, 40f, 0f)) };
			graphic.paddockIntroCam = new[] { CameraData(graphic.gameObject, "PaddockIntro", CAM_TYPE.Intro, CAM_MOVE_TYPE.Fixed, new Vector3(0f, 40f, -60f)) };
			graphic.paddockCam = CameraData(graphic.gameObject, "PaddockCam", CAM_TYPE.PaddockFix, CAM_MOVE_TYPE.Fixed, new Vector3(0f, 15f, -50f));
			graphic.paddockHorseGap = 6f;
		}

		//------------------------------------------------------------------
		// the race course scene

		static void BuildRaceTrackScene()
		{
			Build.Launcher();
			GameObject ui = Build.UIRoot();
			RaceTrackScene scene = Build.Controller<RaceTrackScene>(ui);
			// the UI camera draws the UI layer only (the race cameras draw the race layer)
			GameObject camera = Build.Object("Camera", ui);
			camera.AddComponent<Camera>().cullingMask = 1 << ui.layer;
			camera.AddComponent<UICamera>();
			Build.Set(scene, "_goBG", Build.Object("BG", camera));

			// the title bar: my currencies, the betting countdown, the race clock, the channel's jackpot
			Title title = Build.Object<Title>("Title", camera);
			RaceTimeWidget(title);

			// where the race or the paddock is put (GlobalRaceInfo.SimulatorUILoadComplete)
			Build.Object("Simulator");

			BuildSimUI(camera);
			Build.Set(scene, "_resultWnd", BuildResultWnd(camera));
			BuildRaceEndUI(camera);
			// the jackpot window: the win of my channel, shown after the result (Global.ShowJackpotInfo)
			Build.Object<RaceMyJackpotInfoItem>("JackpotWin", camera).gameObject.SetActive(false);
			// the share button of a won race (Global.ShowSNSEventResult): its text by the result's type (win, jackpot), the
			// reward it offers (gems or tickets), and the Facebook and Twitter buttons (SNSEvent.FaceBookEvent, TwitterEvent)
			SNSEvent share = Build.Object<SNSEvent>("SNSEvent", camera);
			Build.Set(share, "objResultType", Build.Objects(share.gameObject, "ResultType", 2));
			GameObject gems = Build.Object("RewardGem", share.gameObject), tickets = Build.Object("RewardTicket", share.gameObject);
			Build.Label(gems, "Gems", "x10");
			Build.Label(tickets, "Tickets", "x20");
			Build.Set(share, "objRewardGem", gems);
			Build.Set(share, "objRewardTicket", tickets);
			share.gameObject.SetActive(false);

			// the race buttons: betting, race info, my bets, booking (with its label)
			LobbyRaceInfo raceInfo = Build.Object<LobbyRaceInfo>("LobbyRaceInfo", camera);
			raceInfo._goButtonBooking = Build.Object("BtnBooking", raceInfo.gameObject);
			raceInfo._labelBooking = Build.Object<UILabel>("Label", raceInfo._goButtonBooking);
			raceInfo._goButtonBetting = Build.Object("BtnBetting", raceInfo.gameObject);

			// the rookie-mission marks on the race buttons, in the order of its names (betting, quick betting,
			// auto betting and booking on the betting board, time bonus, booking)
			RaceRookieMissionIndicator indicator = Build.Object<RaceRookieMissionIndicator>("RaceRookieMissionIndicator", camera);
			Build.Set(indicator, "objRookieIndicator", Resources.Load<GameObject>("Prefabs/RaceTrack/RookieIndicator"));
			Build.Set(indicator, "objRookieIndicatorParents", new[] { raceInfo._goButtonBetting, Build.Object("QuickBettingMark", camera), null, null,
				FreeTicketWidget(camera), raceInfo._goButtonBooking });
		}

		/// <summary>The title's race clock: its digits, its clock mark and the race state ("Result") beside them, all in one widget that the betting countdown hides.</summary>
		static void RaceTimeWidget(Title title)
		{
			UIWidget widget = Build.Object<UIWidget>("RaceTime", title.gameObject);
			Build.Set(title, "_widgetRaceTime", widget);
			foreach (string label in new[] { "_labelRaceTimeMin", "_labelRaceTimeColon", "_labelRaceTimeSec", "_labelRaceTimeMs", "_labelRaceState" })
				Build.Set(title, label, Build.Object<UILabel>(label, widget.gameObject));
			Build.Set(title, "_spriteTime", Build.Object<UISprite>("_spriteTime", widget.gameObject));
		}

		static void BuildSimUI(GameObject camera)
		{
			SimUI sim = Build.Object<SimUI>("SimUI", camera);
			sim.SimUICamera = camera.GetComponent<Camera>();

			SimCommonUI common = Build.Object<SimCommonUI>("CommonUI", sim.gameObject);
			common.fade = Fade(common.gameObject, "Fade");
			sim.commonUI = common;

			SimPaddockUI paddock = Build.Object<SimPaddockUI>("PaddockUI", sim.gameObject);
			paddock.frameFade = Fade(paddock.gameObject, "FrameFade");
			SimPaddockUISelect select = Build.Object<SimPaddockUISelect>("PaddockUISelect", paddock.gameObject);
			// the lane numbers, each a button picking its horse
			UISprite[] numbers = Build.Array<UISprite>(select.gameObject, "Num", 9);
			foreach (UISprite number in numbers) number.gameObject.AddComponent<UIButton>().onClick.Add(Call(select, "OnSelectNum", number.gameObject));
			Build.Set(select, "num", numbers);
			Build.Set(select, "numCollection", Build.Array<UISprite>(select.gameObject, "NumCollection", 9));
			paddock.paddockUISelect = select;
			HorseJockeyInfo horseJockeyInfo = BuildHorseJockeyInfo(paddock.gameObject);
			select.horseJockeyInfo = horseJockeyInfo;
			Build.Set(select, "_quickBetting", Build.Get<QuickBetting>(horseJockeyInfo, "_quickBetting"));
			Build.Set(paddock, "_horseJockeyInfo", horseJockeyInfo);
			ChannelAlarm alarm = Build.Object<ChannelAlarm>("ChannelAlarm", paddock.gameObject);
			Build.Set(alarm, "_goChannelAlarm", Build.Objects(alarm.gameObject, "Alarm", 3));
			Build.Set(alarm, "_labelChannelEnter", Build.Array<UILabel>(alarm.gameObject, "Enter", 3));
			Build.Set(paddock, "_channelAlaram", alarm);
			Build.Set(paddock, "_paddockTutorial", Build.Object<PaddockTutorial>("PaddockTutorial", paddock.gameObject));
			sim.paddockUI = paddock;

			SimRaceUI race = Build.Object<SimRaceUI>("RaceUI", sim.gameObject);
			SimRaceUIRank rank = Build.Object<SimRaceUIRank>("Rank", race.gameObject);
			rank.trLocation = Build.Array<Transform>(rank.gameObject, "Location", 9);
			rank.numCollection = Build.Objects(rank.gameObject, "NumCollection", 9);
			race.simUIRank = rank;
			CharacterBroadcast broadcast = Build.Object<CharacterBroadcast>("CharacterBroadcast", race.gameObject);
			broadcast.m_LabelContent = Build.Object<UILabel>("Content", broadcast.gameObject);
			broadcast.m_LabelContent.gameObject.AddComponent<UITextList>();
			broadcast.m_LabelContent.gameObject.AddComponent<TypewriterEffect>();
			race.simCharacterBroadcast = broadcast;
			race.simMyBettingInfoWnd = BuildMyBettingInfoWnd(race.gameObject);
			race.horseJcokeyInfo = horseJockeyInfo;
			sim.raceUI = race;
		}

		/// <summary>My bets during the race: the totals of my tickets standing to win by bet type, and the list of my bets.</summary>
		static MyBettingInfoWnd BuildMyBettingInfoWnd(GameObject parent)
		{
			MyBettingInfoWnd wnd = Build.Object<MyBettingInfoWnd>("MyBettingInfoWnd", parent);
			MyBettingInfoWndTotal total = Build.Object<MyBettingInfoWndTotal>("Total", wnd.gameObject);
			// lanes shown per group: odd or even up to 5, high/low up to 3, the quinella pair
			foreach (var lanes in new[] { Tuple.Create("ExoticOE", 5), Tuple.Create("ExoticHL", 3), Tuple.Create("Quinella", 2) })
			{
				Build.Set(total, "_sprite" + lanes.Item1 + "LaneNum", Build.Array<UISprite>(total.gameObject, lanes.Item1 + "Lane", lanes.Item2));
				Build.Set(total, "_sprite" + lanes.Item1 + "LaneNumCollection", Build.Array<UISprite>(total.gameObject, lanes.Item1 + "Collection", lanes.Item2));
			}
			foreach (string kind in new[] { "ExoticOE", "ExoticHL", "Win", "Show1", "Show2", "Show3", "Quinella" })
				Build.Set(total, "_label" + kind + "Odds", Build.Array<UILabel>(total.gameObject, kind + "Odds", 1));
			Build.Set(wnd, "_myBettingInfoWndTotal", total);

			// the MY tab: a row per bet of mine (ItemMyBetting) in a scroll view (its note when there is none and its outline are blank)
			MyBettingInfoWndMy my = Build.Object<MyBettingInfoWndMy>("My", wnd.gameObject);
			UIScrollView scroll = Build.Object<UIScrollView>("ScrollView", my.gameObject);
			scroll.gameObject.AddComponent<UIPanel>();
			Build.Set(my, "_scrollView", scroll);
			Build.Set(my, "_parent", Build.Object("Grid", scroll.gameObject).transform);
			Build.Set(my, "_nItemHeight", 60);
			Build.Set(my, "_prefab", Resources.Load<GameObject>("Prefabs/Race/ItemMyBetting"));
			Build.Set(wnd, "_myBettingInfoWndMy", my);
			return wnd;
		}

		/// <summary>My bets on the race on the betting board: a row a bet (its type, horses and tickets) side by side, and my tickets in all.</summary>
		static void BuildMyBettingInfo(GameObject parent)
		{
			MyBettingInfo info = Build.Object<MyBettingInfo>("MyBettingInfo", parent);
			GameObject list = Build.Object("BettingInfoListView", info.gameObject);
			UIScrollView scroll = Build.Object<UIScrollView>("ScrollView", list);
			scroll.gameObject.AddComponent<UIPanel>();
			Build.Set(info, "_bettingInfoListView", list);
			Build.Set(info, "_scrollView", scroll);
			Build.Set(info, "_parent", Build.Object("Grid", scroll.gameObject).transform);
			Build.Set(info, "_itemWidth", 200);
			Build.Set(info, "_prefab", Resources.Load<GameObject>("Prefabs/Race/ItemBettingResult"));
		}

		static SimCommonUIFade Fade(GameObject parent, string name)
		{
			SimCommonUIFade fade = Build.Object<SimCommonUIFade>(name, parent);
			fade.gameObject.AddComponent<UISprite>();
			fade.gameObject.AddComponent<TweenAlpha>();
			return fade;
		}

		static HorseJockeyInfo BuildHorseJockeyInfo(GameObject parent)
		{
			HorseJockeyInfo info = Build.Object<HorseJockeyInfo>("HorseJockeyInfo", parent);
			Build.Set(info, "_spriteLast5MatchRank", Build.Array<UISprite>(info.gameObject, "Last5", 5));
			Build.Set(info, "_goTabRaceInfo", Build.Objects(info.gameObject, "Tab", 2));
			Build.Set(info, "_spriteCollect", Build.Array<UISprite>(info.gameObject, "Collect", 9));
			Build.Set(info, "_quickBetting", BuildQuickBetting(info.gameObject));
			// the help panel slides up onto the card and back (hidden below y -200), its tween still until pressed
			GameObject help = Build.Object("RaceInfoHelp", info.gameObject);
			TweenPosition tween = help.AddComponent<TweenPosition>();
			tween.from = help.transform.localPosition = new Vector3(0f, -400f, 0f);
			tween.to = Vector3.zero;
			tween.duration = 0.3f;
			tween.enabled = false;
			tween.onFinished.Add(new EventDelegate(info, "OnFinishTween"));
			Build.Set(info, "_goRaceInfoHelp", help);
			Build.Set(info, "_tweenPos", tween);
			return info;
		}

		/// <summary>A label showing the localized text of key (UILocalize), as a prefab's fixed texts are.</summary>
		static UILabel LocalizedLabel(GameObject parent, string name, string key)
		{
			UILabel label = Build.Object<UILabel>(name, parent);
			label.gameObject.AddComponent<UILocalize>().key = key;
			return label;
		}

		/// <summary>
		/// The quick bets of a horse's card: one button a bet type (odd/even, high/low, win, show,
		/// quinella, in this order), each with its type's name, odds and my tickets.
		/// </summary>
		static QuickBetting BuildQuickBetting(GameObject parent)
		{
			QuickBetting quick = Build.Object<QuickBetting>("QuickBetting", parent);
			string[] kinds = { "OddEven", "HighLow", "Win", "Show", "Quinella" };
			string[] keys = { "MyBettingInfo_Exotic_OE_Short", "MyBettingInfo_Exotic_HL_Short", "Win", "Show", "Quinella" };
			GameObject[] buttons = new GameObject[kinds.Length];
			for (int i = 0; i < kinds.Length; i++)
			{
				buttons[i] = Build.Object("Btn" + kinds[i], quick.gameObject);
				UILabel type = LocalizedLabel(buttons[i], "Type", keys[i]);
				buttons[i].AddComponent<UIButton>().onClick.Add(Call(quick, "OnClickQuickBetting", type));
				Build.Set(quick, "label" + kinds[i] + "_Odds", new[] { Build.Object<UILabel>("Odds", buttons[i]) });
				Build.Set(quick, "label" + kinds[i] + "_Tickets", Build.Object<UILabel>("Tickets", buttons[i]));
				Build.Set(quick, "goBetting_" + kinds[i], Build.Object("Betting", buttons[i]));
			}
			// the quinella button bets on the pair it shows
			UILabel pair = Build.Object<UILabel>("HorseNum", buttons[4]);
			Build.Set(quick, "labelQuinellaHorseNum", pair);
			UIButton quinella = buttons[4].GetComponent<UIButton>();
			quinella.onClick.Clear();
			quinella.onClick.Add(Call(quick, "OnClickQuickBettingQuinella", pair));
			Build.Set(quick, "objBetButtons", buttons);
			Build.Set(quick, "aniEffect", BetAnimation(quick.gameObject));
			return quick;
		}

		static ResultWnd BuildResultWnd(GameObject parent)
		{
			ResultWnd wnd = Build.Object<ResultWnd>("ResultWnd", parent);
			wnd.gameObject.AddComponent<UIPanel>();
			// the best-winner window: a row per bet type (odd/even, high/low, win, place 1-3, quinella) with its odds, my
			// winnings and the top earner; the winning lanes of each type; the frame and mark of my channel
			ResultBestWinner best = Build.Object<ResultBestWinner>("ResultBestWinner", wnd.gameObject);
			GameObject go = best.gameObject;
			Build.Set(best, "_labelOdds", Build.Array<UILabel>(go, "Odds", 7));
			Build.Set(best, "_labelWinningG", Build.Array<UILabel>(go, "WinningG", 7));
			Build.Set(best, "_labelBestWinnerNick", Build.Array<UILabel>(go, "BestWinnerNick", 7));
			Build.Set(best, "_labelBestWinnerG", Build.Array<UILabel>(go, "BestWinnerG", 7));
			Build.Set(best, "_spriteMyWinner", Build.Array<UISprite>(go, "MyWinner", 7));
			Build.Set(best, "_spriteHorseIdxNumExoticOvsE", Build.Array<UISprite>(go, "LaneOvsE", 5));
			Build.Set(best, "_spriteHorseCollecExoticOvsE", Build.Array<UISprite>(go, "CollecOvsE", 5));
			Build.Set(best, "_spriteHorseIdxNumExoticHvsL", Build.Array<UISprite>(go, "LaneHvsL", 3));
			Build.Set(best, "_spriteHorseCollecExoticHvsL", Build.Array<UISprite>(go, "CollecHvsL", 3));
			Build.Set(best, "_horseIdxNumQuinella", Build.Array<UISprite>(go, "LaneQuinella", 2));
			Build.Set(best, "_horseCollecQuinella", Build.Array<UISprite>(go, "CollecQuinella", 2));
			Build.Set(best, "_spriteFrame", Build.Array<UISprite>(go, "Frame", 1));
			Build.Set(best, "_goIconChannelLevel", Build.Objects(go, "IconChannelLevel", 3));
			Build.Set(best, "_animCoin1", Build.Array<Animator>(go, "Coin1_", 3));
			Build.Set(best, "_animCoin2", Build.Array<Animator>(go, "Coin2_", 3));
			Build.Set(best, "_animCoin3", Build.Array<Animator>(go, "Coin3_", 3));
			Build.Set(wnd, "_ResultBestWinner", best);
			Build.Set(wnd, "_goBGGrassland", new GameObject[0]);
			Build.Set(wnd, "_goBGWater", new GameObject[0]);
			wnd.gameObject.SetActive(false);
			return wnd;
		}

		static void BuildRaceEndUI(GameObject parent)
		{
			RaceEndUI end = Build.Object<RaceEndUI>("RaceEndUI", parent);
			end._reply = Build.Object<Replay>("Replay", end.gameObject);
			end._ceremony = Build.Object<Ceremony>("Ceremony", end.gameObject);
		}

		//------------------------------------------------------------------
		// betting

		static void RegisterBetting()
		{
			// the sprite atlas of the race course's UI
			Engine.RegisterPrefab("Atlases/RaceTrackSceneAtlas", () => Build.Object<UIAtlas>("RaceTrackSceneAtlas").gameObject);
			Engine.RegisterPrefab("Prefabs/Betting/BetWinShowButton", () => BetButtonPrefab<BetWinShowButton>("BetWinShowButton", 1).gameObject);
			Engine.RegisterPrefab("Prefabs/Betting/BetQuinellaButton", () =>
			{
				BetQuinellaButton button = BetButtonPrefab<BetQuinellaButton>("BetQuinellaButton", 2);
				Build.Set(button, "labelHorseNumber", Build.Object<UILabel>("HorseNumber", button.gameObject));
				return button.gameObject;
			});
			Engine.RegisterPrefab("Prefabs/Betting/BetHighLowButton", () => BetButtonPrefab<BetHighLowButton>("BetHighLowButton", 3).gameObject);
			Engine.RegisterPrefab("Prefabs/Betting/BetOneHorseNumberToggle", () =>
			{
				BetOneHorseNumberToggle toggle = Build.Object<BetOneHorseNumberToggle>("BetOneHorseNumberToggle");
				toggle.gameObject.AddComponent<UIEventTrigger>();
				return toggle.gameObject;
			});
			Engine.RegisterPrefab("Prefabs/Betting/BetHorseNumbersToggle", () =>
			{
				BetHorseNumbersToggle toggle = Build.Object<BetHorseNumbersToggle>("BetHorseNumbersToggle");
				toggle.gameObject.AddComponent<UIEventTrigger>();
				toggle.gameObject.AddComponent<BoxCollider>();
				UISprite[] numbers = Build.Array<UISprite>(toggle.gameObject, "Number", 5);
				foreach (UISprite number in numbers) number.atlas = Resources.Load<UIAtlas>("Atlases/RaceTrackSceneAtlas");
				Build.Set(toggle, "spHorseNumber", numbers);
				Build.Set(toggle, "spCollection", Build.Array<UISprite>(toggle.gameObject, "Collection", 5));
				Build.Set(toggle, "spHorseNumberBack", Build.Array<UISprite>(toggle.gameObject, "NumberBack", 5));
				return toggle.gameObject;
			});

			// the betting board: odds buttons of every bet type (made from the button prefabs), my bets, ticket limits
			RacePopup<BettingMain>("Prefabs/BettingMainBB", main =>
			{
				Build.Set(main, "betWinShowButtonPrefab", Resources.Load<BetWinShowButton>("Prefabs/Betting/BetWinShowButton"));
				Build.Set(main, "betQuinellaButtonPrefab", Resources.Load<BetQuinellaButton>("Prefabs/Betting/BetQuinellaButton"));
				Build.Set(main, "betHighLowButtonPrefab", Resources.Load<BetHighLowButton>("Prefabs/Betting/BetHighLowButton"));
			}, main =>
			{
				GameObject board = main.gameObject;
				Build.Get<GameObject>(main, "objQuinellaButtonParent").AddComponent<UIWidget>();
				BetOddEvenButton odd = BetButtonPrefab<BetOddEvenButton>("BetOddButton", 5, board);
				BetOddEvenButton even = BetButtonPrefab<BetOddEvenButton>("BetEvenButton", 5, board);
				Build.Set(main, "betOddButton", odd);
				Build.Set(main, "betEvenButton", even);
				Build.Set(main, "toggleBetType", Build.Array<UIToggle>(board, "BetTypeTab", 3));
				Build.Set(main, "aniEffect", BetAnimation(board));
				BetQuinellaCollection collection = Build.Get<BetQuinellaCollection>(main, "_quinellaCollection");
				Build.Set(collection, "spHorseNumber", Build.Array<UISprite>(collection.gameObject, "Number", 9));
				BuildMyBettingInfo(board);
			});

			// the first-run help over the betting board (dismissed with OnTutorialClicked)
			Build.Popup<BettingTutorial>("Prefabs/BettingTutorial", tutorial => { });

			// booking bets for the coming races: stake, number of races, condition, bet type
			RacePopup<BookingBettingPopup>("Prefabs/Popups/BookingBettingPopup", popup => { }, popup =>
			{
				Build.Set(popup, "toggleBetCount", Choices(popup, "BetCount", "OnClickBetTicketCount", 41, new[] { "3", "10", "50", "100", "1000" }, false));
				Build.Set(popup, "toggleBookingCount", Choices(popup, "BookingCount", "OnClickBookingCount", 42, new[] { "5", "10", "20", "30" }, false));
				Build.Set(popup, "toggleCondition", Choices(popup, "Condition", "OnClickConditionCount", 43, new[] { "BookBetting_Condition_TopPerference",
					"BookBetting_Condition_TopLastRec", "BookBetting_Condition_TopAvgRec", "BookBetting_Condition_TopCollection" }, true));
				Build.Get<UIBettingPopupList>(popup, "PopupListBetType").onChange.Add(new EventDelegate(popup, "OnChangeBetType"));
				BetTypeList(Build.Get<UIBettingPopupList>(popup, "PopupListBetType"));
			});

			// the collection horses a booking can be on: a card per horse (the card atlases are the collection's)
			Engine.RegisterPrefab("Prefabs/Betting/BettingCollectionCard", () =>
			{
				BettingCollectionCardCtrl card = Build.Object<BettingCollectionCardCtrl>("BettingCollectionCard");
				card.atBasic = Resources.Load<UIAtlas>("Atlases/CollectionBasicAtlas");
				card.atUltimate = Resources.Load<UIAtlas>("Atlases/CollectionUltimateAtlas");
				return card.gameObject;
			});
			Engine.RegisterPrefab("Atlases/CollectionBasicAtlas", () => Build.Object<UIAtlas>("CollectionBasicAtlas").gameObject);
			Engine.RegisterPrefab("Atlases/CollectionUltimateAtlas", () => Build.Object<UIAtlas>("CollectionUltimateAtlas").gameObject);
			RacePopup<BettingCollectionListPopup>("Prefabs/Popups/BettingCollectionListPopup", popup =>
				Build.Set(popup, "collectionCardPrefab", Resources.Load<BettingCollectionCardCtrl>("Prefabs/Betting/BettingCollectionCard")), popup => { });

			// all horses side by side: a card each in a list, the picked one apart
			Engine.RegisterPrefab("Prefabs/Popups/PopupAllHorseInfo", () => HorseInfoCard("PopupAll_HorseInfo", null).gameObject);
			RacePopup<PopupAll>("Prefabs/Popups/PopupAll", popup =>
			{
				PopupAll_HorseInfoList list = Build.Object<PopupAll_HorseInfoList>("HorseInfoList", popup.gameObject);
				Build.Set(list, "_prefab", Resources.Load<GameObject>("Prefabs/Popups/PopupAllHorseInfo"));
				Build.Set(list, "_listHorseInfo", list);
				Build.Set(list, "_panelHorseInfoList", list.gameObject.AddComponent<UIPanel>());
				Transform grid = Build.Object("Grid", list.gameObject).transform;
				Build.Set(list, "_grid", grid);
				Build.Set(list, "_parent", grid);
				Build.Set(list, "_selHorseInfo", HorseInfoCard("SelHorseInfo", list.gameObject));
			}, popup => { });

			// the bet popup: bet type list, horse toggles, ticket buttons per channel, odds and expected G
			RacePopup<BettingPopup>("Prefabs/Popups/BettingPopup", popup =>
			{
				BetHorseNumberToggleManager toggles = Build.Object<BetHorseNumberToggleManager>("toggleManger", popup.gameObject);
				Build.Set(toggles, "toggleOneHorsePrefab", Resources.Load<BetOneHorseNumberToggle>("Prefabs/Betting/BetOneHorseNumberToggle"));
				Build.Set(toggles, "toggleHorseNumbersPrefab", Resources.Load<BetHorseNumbersToggle>("Prefabs/Betting/BetHorseNumbersToggle"));
				Build.Set(popup, "toggleManger", toggles);
				// the side menu with the shop button and the betting countdown
				BetSideMenu side = Build.Object<BetSideMenu>("betSideButtons", popup.gameObject);
				Build.Set(side, "objBetTimer", Build.Object<BetPopupTimer>("BetTimer", side.gameObject).gameObject);
				Build.Set(popup, "betSideButtons", side);
			}, popup =>
			{
				GameObject root = popup.gameObject;
				UIBettingPopupList types = Build.Get<UIBettingPopupList>(popup, "PopupListBetType");
				types.onChange.Add(new EventDelegate(popup, "OnChangeBetType"));
				BetTypeList(types);
				Build.Set(popup, "_aniTicket", Build.Array<Animation>(root, "AniTicket", 3));
				UIButton[] tickets = Build.Array<UIButton>(root, "BetTicketButton", 4);
				UILabel[] texts = new UILabel[tickets.Length];
				for (int i = 0; i < tickets.Length; i++)
				{
					texts[i] = Build.Object<UILabel>("Label", tickets[i].gameObject);
					tickets[i].onClick.Add(Call(popup, "OnClickBetTickets", texts[i]));
				}
				Build.Set(popup, "betTicketButton", tickets);
				Build.Set(popup, "betTicketButtonText", texts);
			});
		}

		/// <summary>A popup's list of bet types: its lines sit in its drop-down part, closed until the list is pressed.</summary>
		static void BetTypeList(UIBettingPopupList list)
		{
			GameObject dropDown = Build.Get<GameObject>(list, "_goDropDown");
			Build.Get<UILabel>(list, "_labelItems").transform.parent = dropDown.transform;
			dropDown.SetActive(false);
		}

		/// <summary>The ticket animation played on a bet button once the bet is placed.</summary>
		static BetAniEffect BetAnimation(GameObject parent)
		{
			BetAniEffect effect = Build.Object<BetAniEffect>("BetAniEffect", parent);
			effect.gameObject.AddComponent<Animation>();
			return effect;
		}

		/// <summary>
		/// A popup prefab (a root with a UIPanel and T): before sets the references to other prefabs, the engine then
		/// fills the other fields, and after sets up what it got.
		/// </summary>
		static void RacePopup<T>(string path, Action<T> before, Action<T> after) where T : Component
		{
			Engine.RegisterPrefab(path, () =>
			{
				GameObject root = Build.Object(path.Substring(path.LastIndexOf('/') + 1));
				root.AddComponent<UIPanel>();
				T popup = root.AddComponent<T>();
				before(popup);
				Engine.FillFields(root);
				after(popup);
				return root;
			});
		}

		/// <summary>A call of target's method with arg, as the inspector wires a button to it.</summary>
		static EventDelegate Call(MonoBehaviour target, string method, UnityEngine.Object arg)
		{
			EventDelegate call = new EventDelegate(target, method);
			call.parameters[0] = new EventDelegate.Parameter { obj = arg, expectedType = arg.GetType() };
			return call;
		}

		/// <summary>
		/// Choice toggles of a popup, one a text, each a button calling method with its label (fixed text, or the
		/// localized text of a key when localized), in a group of their own.
		/// </summary>
		static UIToggle[] Choices(MonoBehaviour popup, string name, string method, int group, string[] texts, bool localized)
		{
			UIToggle[] toggles = Build.Array<UIToggle>(popup.gameObject, name, texts.Length);
			for (int i = 0; i < texts.Length; i++)
			{
				toggles[i].group = group;
				UILabel label = localized ? LocalizedLabel(toggles[i].gameObject, "Label", texts[i]) : Build.Label(toggles[i].gameObject, "Label", texts[i]);
				toggles[i].gameObject.AddComponent<UIButton>().onClick.Add(Call(popup, method, label));
			}
			return toggles;
		}

		/// <summary>A horse's card of the all-horses popup, with its last five finishes.</summary>
		static PopupAll_HorseInfo HorseInfoCard(string name, GameObject parent)
		{
			PopupAll_HorseInfo card = Build.Object<PopupAll_HorseInfo>(name, parent);
			Build.Set(card, "_spriteLast5MatchRank", Build.Array<UISprite>(card.gameObject, "Last5", 5));
			return card;
		}

		/// <summary>An odds button of the betting board: odds, my tickets, the horse numbers (count of them) with their collection marks.</summary>
		static T BetButtonPrefab<T>(string name, int horses, GameObject parent = null) where T : BetButton
		{
			T button = Build.Object<T>(name, parent);
			Build.Set(button, "eventTrigger", button.gameObject.AddComponent<UIEventTrigger>());
			Build.Set(button, "spHorseNumber", Build.Array<UISprite>(button.gameObject, "Number", horses));
			Build.Set(button, "spCollection", Build.Array<UISprite>(button.gameObject, "Collection", horses));
			return button;
		}

		//------------------------------------------------------------------
		// the simulator's horses

		static readonly string[] HorseParts = { "Horse_Body", "Horse_Bandages", "Horse_Belt", "Horse_Fiber", "Horse_Halter", "Horse_Mask_01", "Horse_Mask_02",
			"Horse_Number", "Horse_Saddle", "Jockey_Face_M", "Jockey_Face_W", "Jockey_Helmet", "Jockey_Goggles", "Jockey_Whip", "Jockey_Top", "Jockey_Pants" };

		/// <summary>A horse with its jockey: an animated body and one renderer per part (the names of the HorseBone table).</summary>
		static GameObject BuildHorseModel()
		{
			GameObject model = Build.Object("HorseModel");
			model.AddComponent<HorseModel>();
			HorseAnimEventReceiver receiver = model.AddComponent<HorseAnimEventReceiver>();
			Build.Set(receiver, "charistmasObject", new[] { Build.Object("ChristmasHat", model) });
			Build.Set(receiver, "baseParticles", new HorseParticle[0]);
			Build.Set(receiver, "addParticles", new HorseParticle[0]);
			Build.Object<Animator>("Rig", model);
			Build.Object("Point_Saddle_Horse", model);
			foreach (string part in HorseParts)
				Build.Object<MeshRenderer>(part, model).sharedMaterial = Resources.Load<Material>("Character/Materials/" + part);
			return model;
		}

		/// <summary>The horse of a race: it runs on its lane's model, steered by its controls once past the finish.</summary>
		static GameObject BuildRaceHorse()
		{
			Horse horse = Build.Object<Horse>("RaceHorse");
			horse.gameObject.AddComponent<ControlForFence>();
			horse.gameObject.AddComponent<ControlForWide>();
			horse.gameObject.AddComponent<ControlForPassing>();
			horse.gameObject.AddComponent<ControlForEmpty>();
			horse.gameObject.AddComponent<ControlAvoidCollision>();
			horse.rendererName = "Horse_Body";
			horse.preTransRotation = new System.Collections.Generic.List<Quaternion>();
			horse.baseCenterPoint = Build.Object<SimClosestPoint>("BaseCenterPoint", horse.gameObject);
			horse.baseNextPoint = Build.Object<SimClosestPoint>("BaseNextPoint", horse.gameObject);
			horse.baseNextSidePoint = Build.Object<SimClosestPoint>("BaseNextSidePoint", horse.gameObject);
			horse.numInfo = Build.Object<HorseNumber>("Number", horse.gameObject);
			return horse.gameObject;
		}

		static GameObject BuildPaddockHorse()
		{
			PaddockHorse horse = Build.Object<PaddockHorse>("PaddockHorse");
			horse.gameObject.AddComponent<SimSplineWalker>();
			return horse.gameObject;
		}

		/// <summary>The simulator's shared objects: the horse models with their resources, and the race sounds.</summary>
		static GameObject BuildSimulatorData()
		{
			SimulatorData data = Build.Object<SimulatorData>("SimulatorData");
			data.model = Build.Object<SimulatorModel>("Model", data.gameObject);
			data.model.simPrefab = Build.Object<SimPrefab>("SimPrefab", data.model.gameObject);
			data.model.simPrefab.horse = Resources.Load<GameObject>("Character/HorseModel");
			data.model.simResource = Build.Object<SimResource>("SimResource", data.model.gameObject);
			data.model.simResource.number = new Texture[9];
			for (int i = 0; i < 9; i++) data.model.simResource.number[i] = Resources.Load<Texture>("Simulator/Number" + (i + 1));

			SimulatorSound sound = Build.Object<SimulatorSound>("Sound", data.gameObject);
			foreach (FieldInfo f in typeof(SimulatorSound).GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (f.FieldType == typeof(AudioSource))
					f.SetValue(sound, Build.Object<AudioSource>(f.Name, sound.gameObject));
				else if (f.FieldType == typeof(SoundControl))
				{
					GameObject go = Build.Object(f.Name, sound.gameObject);
					go.AddComponent<AudioSource>();
					f.SetValue(sound, go.AddComponent<SoundControl>());
				}
				else if (f.FieldType == typeof(AudioClip))
					f.SetValue(sound, Resources.Load<AudioClip>("Sound/Race/" + f.Name));
				else if (f.FieldType == typeof(AudioClip[]))
					f.SetValue(sound, new[] { Resources.Load<AudioClip>("Sound/Race/" + f.Name) });
			}
			data.sound = sound;
			return data.gameObject;
		}
	}
}
