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
			Engine.RegisterPrefab("Paddock", () =>
			{
				Paddock paddock = Build.Object<Paddock>("Paddock");
				paddock.horse = Resources.Load<GameObject>("Character/PaddockHorse");
				return paddock.gameObject;
			});
		}

		/// <summary>Sets a private inspector field, as the scene or prefab file would hold it.</summary>
		static void RaceSet(object owner, string name, object value)
		{
			for (Type t = owner.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
				if (f != null) { f.SetValue(owner, value); return; }
			}
			throw new ArgumentException("no field " + name + " on " + owner.GetType().Name);
		}

		static T PrefabFieldOf<T>(object owner, string name)
		{
			for (Type t = owner.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
				if (f != null) return (T)f.GetValue(owner);
			}
			throw new ArgumentException("no field " + name + " on " + owner.GetType().Name);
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

		static readonly int[] RaceDistances = { 1000, 1200, 1400, 1700, 1900, 2000 };

		/// <summary>
		/// Track01 / TrackStraight: the splines of the course (SimSplineData) — a race track per distance
		/// (SPLINE_1000 ... SPLINE_2000, each with its camera triggers), the way out past the finish
		/// (SPLINE_OUT, where finished horses run on) and the paddock ring (SPLINE_PADDOCK).
		/// </summary>
		static void BuildTracks(ADDITIVE_SCENE scene)
		{
			GameObject root = Additive(scene.ToString(), scene);
			SimSplineData data = Build.Object<SimSplineData>("SimSplineData", root);
			data.splineGroup = new CurvySplineBase[(int)SPLINE_TYPE.MAX];
			data.splineTrack = new SimSplineTrack[(int)SPLINE_TYPE.MAX];
			for (int i = 0; i < RaceDistances.Length; i++)
			{
				int distance = RaceDistances[i];
				int slot = (int)SPLINE_TYPE.SPLINE_1000 + i;
				CurvySplineGroup group = SplineGroup(data.gameObject, "Track" + distance, CourseSpline(data.gameObject, "Course", distance, 0f, distance, 0f));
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
				control.raceEvent[place].raceEnd = CameraData(control.gameObject, "End" + place, CAM_TYPE.RaceEnd, CAM_MOVE_TYPE.Fixed, finish + new Vector3(30f, 10f, -20f));
				control.raceEvent[place].raceReplay = CameraData(control.gameObject, "Replay" + place, CAM_TYPE.RaceReplay, CAM_MOVE_TYPE.Fixed, finish + new Vector3(30f, 5f, 0f));
				control.raceEvent[place].raceCeremony = new[] { CameraData(control.gameObject, "Ceremony" + place, CAM_TYPE.Ceremony, CAM_MOVE_TYPE.Fixed, finish + new Vector3(20f, 5f, 40f)) };
			}
		}

		static Camera RaceCamera(GameObject parent, string name)
		{
			Camera camera = Build.Object<Camera>(name, parent);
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
			GameObject camera = Build.Object("Camera", ui);
			camera.AddComponent<Camera>();
			camera.AddComponent<UICamera>();
			RaceSet(scene, "_goBG", Build.Object("BG", camera));

			// where the race or the paddock is put (GlobalRaceInfo.SimulatorUILoadComplete)
			Build.Object("Simulator");

			BuildSimUI(camera);
			RaceSet(scene, "_resultWnd", BuildResultWnd(camera));
			BuildRaceEndUI(camera);

			LobbyRaceInfo raceInfo = Build.Object<LobbyRaceInfo>("LobbyRaceInfo", camera);
			raceInfo._labelBooking = Build.Object<UILabel>("Label", Build.Object("_goButtonBooking", raceInfo.gameObject));
			raceInfo._goButtonBooking = raceInfo._labelBooking.transform.parent.gameObject;
			RaceSet(Build.Object<RaceRookieMissionIndicator>("RaceRookieMissionIndicator", camera), "objRookieIndicatorParents", new GameObject[0]);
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
			RaceSet(select, "num", Build.Array<UISprite>(select.gameObject, "Num", 9));
			RaceSet(select, "numCollection", Build.Array<UISprite>(select.gameObject, "NumCollection", 9));
			paddock.paddockUISelect = select;
			HorseJockeyInfo horseJockeyInfo = BuildHorseJockeyInfo(paddock.gameObject);
			select.horseJockeyInfo = horseJockeyInfo;
			RaceSet(select, "_quickBetting", PrefabFieldOf<QuickBetting>(horseJockeyInfo, "_quickBetting"));
			RaceSet(paddock, "_horseJockeyInfo", horseJockeyInfo);
			ChannelAlarm alarm = Build.Object<ChannelAlarm>("ChannelAlarm", paddock.gameObject);
			RaceSet(alarm, "_goChannelAlarm", Build.Objects(alarm.gameObject, "Alarm", 3));
			RaceSet(alarm, "_labelChannelEnter", Build.Array<UILabel>(alarm.gameObject, "Enter", 3));
			RaceSet(paddock, "_channelAlaram", alarm);
			RaceSet(paddock, "_paddockTutorial", Build.Object<PaddockTutorial>("PaddockTutorial", paddock.gameObject));
			sim.paddockUI = paddock;

			SimRaceUI race = Build.Object<SimRaceUI>("RaceUI", sim.gameObject);
			SimRaceUIRank rank = Build.Object<SimRaceUIRank>("Rank", race.gameObject);
			rank.trLocation = Build.Array<Transform>(rank.gameObject, "Location", 9);
			rank.numCollection = Build.Objects(rank.gameObject, "NumCollection", 9);
			race.simUIRank = rank;
			race.simCharacterBroadcast = Build.Object<CharacterBroadcast>("CharacterBroadcast", race.gameObject);
			race.simMyBettingInfoWnd = Build.Object<MyBettingInfoWnd>("MyBettingInfoWnd", race.gameObject);
			race.horseJcokeyInfo = horseJockeyInfo;
			sim.raceUI = race;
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
			RaceSet(info, "_spriteLast5MatchRank", Build.Array<UISprite>(info.gameObject, "Last5", 5));
			RaceSet(info, "_goTabRaceInfo", Build.Objects(info.gameObject, "Tab", 2));
			RaceSet(info, "_spriteCollect", Build.Array<UISprite>(info.gameObject, "Collect", 9));
			RaceSet(info, "_quickBetting", BuildQuickBetting(info.gameObject));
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
				LocalizedLabel(buttons[i], "Type", keys[i]);
				RaceSet(quick, "label" + kinds[i] + "_Odds", new[] { Build.Object<UILabel>("Odds", buttons[i]) });
				RaceSet(quick, "label" + kinds[i] + "_Tickets", Build.Object<UILabel>("Tickets", buttons[i]));
				RaceSet(quick, "goBetting_" + kinds[i], Build.Object("Betting", buttons[i]));
			}
			RaceSet(quick, "labelQuinellaHorseNum", Build.Object<UILabel>("HorseNum", buttons[4]));
			RaceSet(quick, "objBetButtons", buttons);
			return quick;
		}

		static ResultWnd BuildResultWnd(GameObject parent)
		{
			ResultWnd wnd = Build.Object<ResultWnd>("ResultWnd", parent);
			wnd.gameObject.AddComponent<UIPanel>();
			RaceSet(wnd, "_goBGGrassland", new GameObject[0]);
			RaceSet(wnd, "_goBGWater", new GameObject[0]);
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
		// the simulator's horses

		static readonly string[] HorseParts = { "Horse_Body", "Horse_Bandages", "Horse_Belt", "Horse_Fiber", "Horse_Halter", "Horse_Mask_01", "Horse_Mask_02",
			"Horse_Number", "Horse_Saddle", "Jockey_Face_M", "Jockey_Face_W", "Jockey_Helmet", "Jockey_Goggles", "Jockey_Whip", "Jockey_Top", "Jockey_Pants" };

		/// <summary>A horse with its jockey: an animated body and one renderer per part (the names of the HorseBone table).</summary>
		static GameObject BuildHorseModel()
		{
			GameObject model = Build.Object("HorseModel");
			model.AddComponent<HorseModel>();
			HorseAnimEventReceiver receiver = model.AddComponent<HorseAnimEventReceiver>();
			RaceSet(receiver, "charistmasObject", new[] { Build.Object("ChristmasHat", model) });
			RaceSet(receiver, "baseParticles", new HorseParticle[0]);
			RaceSet(receiver, "addParticles", new HorseParticle[0]);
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
