// Part of the stand-in for the Unity engine: the host driver (UnityEngine.Engine, not Unity API) and the frame loop: lifecycle calls, coroutines, Invoke timers, deferred destroys and scene loads on a virtual clock.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// What the host (the Player, the tests) calls to run the engine stand-in. Single-threaded: call it from one thread.
	/// One Tick is one frame: Start of new scripts, FixedUpdate steps, Update, coroutines, Invoke timers, LateUpdate,
	/// then the end of the frame (WaitForEndOfFrame, deferred Destroy, pending scene loads, failing web requests).
	/// </summary>
	public static partial class Engine
	{
		static string s_ResourcesPath;
		static string s_PersistentDataPath;
		static string s_DataPath;

		/// <summary>Folder Resources.Load reads text assets from (default: AppContext.BaseDirectory/Resources).</summary>
		public static string ResourcesPath
		{
			get { return s_ResourcesPath ?? Path.Combine(AppContext.BaseDirectory, "Resources"); }
			set { s_ResourcesPath = value; ClearResourceCache(); }
		}
		/// <summary>What Application.persistentDataPath returns; PlayerPrefs live in a file there (default: a temp folder).</summary>
		public static string PersistentDataPath
		{
			get { return s_PersistentDataPath ?? Path.Combine(Path.GetTempPath(), "UnityEngineStandIn", "persistent"); }
			set { s_PersistentDataPath = value; }
		}
		/// <summary>What Application.dataPath returns (default: AppContext.BaseDirectory).</summary>
		public static string DataPath
		{
			get { return s_DataPath ?? AppContext.BaseDirectory.TrimEnd('/', '\\'); }
			set { s_DataPath = value; }
		}
		static TextWriter s_LogWriter;
		/// <summary>Where Debug.Log and its kin write (one line each). Default (or null): the current Console.Out.</summary>
		public static TextWriter LogWriter { get { return s_LogWriter ?? Console.Out; } set { s_LogWriter = value; } }
		/// <summary>Set by Application.Quit; the host decides what to do with it.</summary>
		public static bool QuitRequested { get; internal set; }

		// ---- registries ----
		static readonly Dictionary<string, Action> s_SceneBuilders = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase);
		static readonly Dictionary<string, Func<GameObject>> s_PrefabBuilders = new Dictionary<string, Func<GameObject>>(StringComparer.OrdinalIgnoreCase);
		static readonly Dictionary<string, GameObject> s_PrefabTemplates = new Dictionary<string, GameObject>(StringComparer.OrdinalIgnoreCase);

		/// <summary>Registers what a scene holds: the builder creates its objects (Awake is deferred until it returns).</summary>
		public static void RegisterScene(string name, Action build) { s_SceneBuilders[name] = build; }
		/// <summary>Registers a prefab for Resources.Load(path); built once, lazily, as a template that is never awakened.</summary>
		public static void RegisterPrefab(string path, Func<GameObject> build)
		{
			path = NormalizePath(path);
			s_PrefabBuilders[path] = build;
			s_PrefabTemplates.Remove(path);
		}
		/// <summary>Loads a scene now (single mode): destroys the roots not marked DontDestroyOnLoad and builds the scene.</summary>
		public static void LoadScene(string name)
		{
			if (!DoLoadScene(name, false)) throw new ArgumentException("No scene registered under the name '" + name + "'.");
		}
		internal static bool IsSceneRegistered(string name) { return name != null && s_SceneBuilders.ContainsKey(name); }

		// ---- clock ----
		// sums are kept in double so that many small ticks do not drift below the times scripts wait for
		internal static double s_Time, s_UnscaledTime, s_FixedTime, s_RealTime, s_LevelLoadTime;
		internal static float s_DeltaTime, s_UnscaledDeltaTime;
		internal static float s_FixedDeltaTime = 0.02f, s_TimeScale = 1f;
		internal static int s_Frame;
		internal static bool s_InFixedUpdate;
		static bool s_InTick;

		/// <summary>Runs one frame that lasts <paramref name="seconds"/> of (unscaled) virtual time.</summary>
		public static void Tick(float seconds)
		{
			if (s_InTick) throw new InvalidOperationException("Engine.Tick is not reentrant.");
			s_InTick = true;
			try
			{
				// what the host asked to destroy between two frames goes at the end of the frame it acted in, before any Start
				DestroyDue(s_Time);
				s_Frame++;
				s_UnscaledDeltaTime = seconds;
				s_UnscaledTime += seconds;
				s_RealTime += seconds;
				s_DeltaTime = seconds * s_TimeScale;
				s_Time += s_DeltaTime;

				RunPendingStarts();
				if (s_FixedDeltaTime > 0f && !NeedsFixedSteps())
					s_FixedTime += Math.Floor((s_Time - s_FixedTime) / s_FixedDeltaTime) * s_FixedDeltaTime;
				while (s_FixedDeltaTime > 0f && s_FixedTime + s_FixedDeltaTime <= s_Time)
				{
					s_FixedTime += s_FixedDeltaTime;
					s_InFixedUpdate = true;
					try { CallOnAll("FixedUpdate"); }
					finally { s_InFixedUpdate = false; }
					RunCoroutines(WaitKind.FixedUpdate);
				}
				CallOnAll("Update");
				RunCoroutines(WaitKind.Normal);
				RunInvokes();
				AdvanceAnimations(s_DeltaTime);
				CallOnAll("LateUpdate");
				EndOfFrame();
			}
			finally { s_InTick = false; }
		}

		/// <summary>Whether any script has FixedUpdate or any coroutine waits for one (else the fixed steps are skipped over).</summary>
		static bool NeedsFixedSteps()
		{
			foreach (MonoBehaviour mb in s_Behaviours) if (GetMessage(mb.GetType(), "FixedUpdate") != null) return true;
			foreach (Coroutine co in s_Coroutines) if (co.m_Wait is WaitForFixedUpdate) return true;
			return false;
		}

		/// <summary>Sends OnApplicationPause(paused) to every active script.</summary>
		public static void RaiseApplicationPause(bool paused) { SendToAll("OnApplicationPause", paused); }
		/// <summary>Sends OnApplicationQuit to every active script and saves PlayerPrefs.</summary>
		public static void RaiseApplicationQuit() { SendToAll("OnApplicationQuit", null); PlayerPrefs.Save(); }

		/// <summary>
		/// Ends the run and clears the engine so a test can boot again: OnApplicationQuit, then every object destroyed
		/// (OnDisable/OnDestroy), PlayerPrefs saved and forgotten, registries, templates, clock and queues cleared.
		/// </summary>
		public static void Reset()
		{
			RaiseApplicationQuit();
			foreach (GameObject go in s_Objects.ToArray())
				if (!go.m_Destroyed && !go.m_IsTemplate && go.m_Transform.m_Parent == null) DestroyNow(go);
			foreach (GameObject go in s_Objects.ToArray()) MarkDestroyed(go);
			s_Objects.Clear(); s_Behaviours.Clear(); s_Coroutines.Clear(); s_Invokes.Clear();
			s_PendingDestroys.Clear(); s_PendingLoads.Clear(); s_FailingRequests.Clear(); s_BuildStack.Clear();
			s_PlayingClips.Clear(); s_EmptyFields.Clear();
			s_SceneBuilders.Clear(); s_PrefabBuilders.Clear(); s_PrefabTemplates.Clear();
			ClearResourceCache();
			s_LoadedScenes.Clear(); s_ActiveScene = "";
			s_Time = s_UnscaledTime = s_FixedTime = s_RealTime = s_LevelLoadTime = 0.0;
			s_DeltaTime = s_UnscaledDeltaTime = 0f;
			s_FixedDeltaTime = 0.02f; s_TimeScale = 1f; s_Frame = 0;
			QuitRequested = false;
			PlayerPrefs.Forget();
		}

		// ================= scripts and their messages =================

		sealed class ScriptMethods
		{
			public readonly Dictionary<string, MethodInfo> ByName = new Dictionary<string, MethodInfo>();
		}
		static readonly Dictionary<Type, ScriptMethods> s_ScriptMethods = new Dictionary<Type, ScriptMethods>();
		static readonly string[] s_MessageNames = { "Awake", "OnEnable", "Start", "FixedUpdate", "Update", "LateUpdate", "OnDisable", "OnDestroy", "OnApplicationQuit" };

		/// <summary>The engine message method of a script type (any visibility, declared on it or a base class), or null.</summary>
		static MethodInfo GetMessage(Type type, string name)
		{
			ScriptMethods sm;
			if (!s_ScriptMethods.TryGetValue(type, out sm))
			{
				sm = new ScriptMethods();
				foreach (string n in s_MessageNames) sm.ByName[n] = FindMethod(type, n, 0);
				sm.ByName["OnApplicationPause"] = FindMethod(type, "OnApplicationPause", 1);
				s_ScriptMethods[type] = sm;
			}
			MethodInfo m;
			sm.ByName.TryGetValue(name, out m);
			return m;
		}

		const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		/// <summary>A method by name with the given parameter count, any visibility, most derived first; stops at MonoBehaviour.</summary>
		internal static MethodInfo FindMethod(Type type, string name, int paramCount)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(AnyInstance))
					if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length == paramCount) return m;
			return null;
		}

		static readonly Dictionary<(Type, string), List<MethodInfo>> s_Candidates = new Dictionary<(Type, string), List<MethodInfo>>();
		/// <summary>All methods of that name taking 0 or 1 parameters, most derived first (for SendMessage, Invoke, StartCoroutine by name).</summary>
		internal static List<MethodInfo> FindMethods(Type type, string name)
		{
			List<MethodInfo> list;
			if (s_Candidates.TryGetValue((type, name), out list)) return list;
			list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(AnyInstance))
					if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1 && !list.Exists(x => x.GetBaseDefinition() == m.GetBaseDefinition()))
						list.Add(m);
			s_Candidates[(type, name)] = list;
			return list;
		}

		/// <summary>Calls a script method; an exception is logged (as Unity does) and null returned.</summary>
		internal static object SafeInvoke(object target, MethodInfo m, object[] args)
		{
			try { return m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null); }
			catch (Exception e) { Debug.LogException(e); return null; }
		}

		static bool CallMessage(Component c, string name)
		{
			MethodInfo m = GetMessage(c.GetType(), name);
			if (m == null) return false;
			object r = SafeInvoke(c, m, null);
			if (name == "Start" && r is IEnumerator e) StartCoroutine((MonoBehaviour)c, e, null);
			return true;
		}

		/// <summary>Awake (once) and OnEnable for a component whose object is active in the scene.</summary>
		internal static void AwakeAndEnable(Component c)
		{
			if (c.m_Destroyed) return;
			if (!c.m_Awoken)
			{
				c.m_Awoken = true;
				if (c is MonoBehaviour) CallMessage(c, "Awake");
			}
			Behaviour b = c as Behaviour;
			if (b != null && b.m_Enabled && !c.m_EnableCalled && !c.m_Destroyed && IsLiveActive(c.m_GameObject))
			{
				c.m_EnableCalled = true;
				if (c is MonoBehaviour) CallMessage(c, "OnEnable");
				else if (c is Animation anim) anim.PlayOnEnable();
			}
		}

		static void Disable(Component c)
		{
			if (!c.m_EnableCalled) return;
			c.m_EnableCalled = false;
			if (c is MonoBehaviour) CallMessage(c, "OnDisable");
		}

		/// <summary>In the scene (not a template, not waiting for its builder), not destroyed, and active in the hierarchy.</summary>
		internal static bool IsLiveActive(GameObject go)
		{
			return !ReferenceEquals(go, null) && !go.m_Destroyed && !go.m_IsTemplate && !go.m_Deferred && go.activeInHierarchy;
		}

		static void ActivateSubtree(GameObject go)
		{
			foreach (Component c in go.m_Components.ToArray())
			{
				if (!IsLiveActive(go)) return;
				AwakeAndEnable(c);
			}
			foreach (Transform child in go.m_Transform.m_Children.ToArray())
				if (child.gameObject.m_ActiveSelf && IsLiveActive(go)) ActivateSubtree(child.gameObject);
		}

		static void DeactivateSubtree(GameObject go)
		{
			foreach (Component c in go.m_Components.ToArray())
			{
				Disable(c);
				if (c is MonoBehaviour mb) StopAllCoroutines(mb);
			}
			foreach (Transform child in go.m_Transform.m_Children.ToArray())
				if (child.gameObject.m_ActiveSelf) DeactivateSubtree(child.gameObject);
		}

		/// <summary>Called after a GameObject's own active flag or its parent changed.</summary>
		internal static void OnActivationChanged(GameObject go, bool wasActive)
		{
			if (go.m_Destroyed || go.m_IsTemplate || go.m_Deferred) return;
			bool now = go.activeInHierarchy;
			if (now == wasActive) return;
			if (now) ActivateSubtree(go); else DeactivateSubtree(go);
		}

		internal static void OnEnabledChanged(Behaviour b)
		{
			GameObject go = b.m_GameObject;
			if (b.m_Destroyed || !IsLiveActive(go)) return;
			if (b.m_Enabled) AwakeAndEnable(b); else Disable(b);
		}

		static void RunPendingStarts()
		{
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
			{
				if (mb.m_Started || mb.m_Destroyed || !mb.m_EnableCalled || !IsLiveActive(mb.m_GameObject)) continue;
				mb.m_Started = true;
				CallMessage(mb, "Start");
			}
		}

		/// <summary>FixedUpdate/Update/LateUpdate on every started, enabled script of an active object.</summary>
		static void CallOnAll(string name)
		{
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
			{
				if (!mb.m_Started || !mb.m_EnableCalled || mb.m_Destroyed || !IsLiveActive(mb.m_GameObject)) continue;
				MethodInfo m = GetMessage(mb.GetType(), name);
				if (m != null) SafeInvoke(mb, m, null);
			}
		}

		static void SendToAll(string name, object arg)
		{
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
			{
				if (mb.m_Destroyed || !IsLiveActive(mb.m_GameObject)) continue;
				MethodInfo m = GetMessage(mb.GetType(), name);
				if (m != null) SafeInvoke(mb, m, m.GetParameters().Length == 1 ? new object[] { arg } : null);
			}
		}

		// ================= coroutines =================

		enum WaitKind { Normal, FixedUpdate, EndOfFrame }
		static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null) { Debug.LogError("Coroutine routine is null"); return null; }
			if (!IsLiveActive(owner.m_GameObject) || owner.m_Destroyed)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { m_Owner = owner, m_Routine = routine, m_MethodName = methodName };
			co.m_Stack.Push(routine);
			s_Coroutines.Add(co);
			Step(co);
			return co;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, string methodName, object value, bool hasValue)
		{
			foreach (MethodInfo m in FindMethods(owner.GetType(), methodName))
			{
				if (!typeof(IEnumerator).IsAssignableFrom(m.ReturnType)) continue;
				object[] args = m.GetParameters().Length == 1 ? new object[] { value } : null;
				if (args == null && hasValue) continue;
				object r = SafeInvoke(owner, m, args);
				return StartCoroutine(owner, r as IEnumerator, methodName);
			}
			Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
			return null;
		}

		/// <summary>Runs a coroutine until it yields something to wait for, or ends.</summary>
		static void Step(Coroutine co)
		{
			if (co.m_Running || co.m_Done) return;
			co.m_Running = true;
			co.m_StepFrame = s_Frame;
			try
			{
				while (!co.m_Done)
				{
					IEnumerator top = co.m_Stack.Peek();
					bool moved;
					try { moved = top.MoveNext(); }
					catch (Exception e) { Debug.LogException(e); Finish(co); return; }
					if (co.m_Done) return;   // stopped from inside
					if (!moved)
					{
						co.m_Stack.Pop();
						if (co.m_Stack.Count == 0) { Finish(co); return; }
						continue;
					}
					object y = top.Current;
					if (y is IEnumerator nested) { co.m_Stack.Push(nested); continue; }
					co.m_Wait = y;
					if (y is WaitForSeconds ws) co.m_ResumeAt = s_Time + ws.m_Seconds;
					return;
				}
			}
			finally { co.m_Running = false; }
		}

		/// <summary>Ends a coroutine (finished or stopped); a coroutine waiting on it goes on at once.</summary>
		static void Finish(Coroutine co)
		{
			if (co.m_Done) return;
			co.m_Done = true;
			co.m_Stack.Clear();
			s_Coroutines.Remove(co);
			foreach (Coroutine waiter in s_Coroutines.ToArray())
				if (ReferenceEquals(waiter.m_Wait, co) && !waiter.m_Running) Resume(waiter);
		}
		static void Stop(Coroutine co) { Finish(co); }

		static void Resume(Coroutine co)
		{
			if (co.m_Done) return;
			if (co.m_Owner.m_Destroyed || !IsLiveActive(co.m_Owner.m_GameObject)) { Finish(co); return; }
			co.m_Wait = null;
			Step(co);
		}

		static void RunCoroutines(WaitKind kind)
		{
			foreach (Coroutine co in s_Coroutines.ToArray())
			{
				if (co.m_Done || co.m_Running) continue;
				object w = co.m_Wait;
				bool ready;
				if (kind == WaitKind.EndOfFrame) ready = w is WaitForEndOfFrame;
				else if (kind == WaitKind.FixedUpdate) ready = w is WaitForFixedUpdate;
				else
				{
					if (co.m_StepFrame == s_Frame || w is WaitForEndOfFrame || w is WaitForFixedUpdate) continue;
					if (w is WaitForSeconds) ready = s_Time >= co.m_ResumeAt;
					else if (w is Coroutine c) ready = c.m_Done;
					else if (w is AsyncOperation op) ready = op.isDone;
					else if (w is WWW www) ready = www.isDone;
					else ready = true;
				}
				if (ready) Resume(co);
			}
		}

		internal static void StopCoroutines(MonoBehaviour owner, IEnumerator routine, Coroutine coroutine, string methodName)
		{
			foreach (Coroutine co in s_Coroutines.ToArray())
			{
				if (!ReferenceEquals(co.m_Owner, owner)) continue;
				if ((routine != null && ReferenceEquals(co.m_Routine, routine)) || (coroutine != null && ReferenceEquals(co, coroutine))
					|| (methodName != null && co.m_MethodName == methodName))
					Stop(co);
			}
		}

		internal static void StopAllCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine co in s_Coroutines.ToArray()) if (ReferenceEquals(co.m_Owner, owner)) Stop(co);
		}

		// ================= Invoke timers =================

		sealed class InvokeEntry
		{
			public MonoBehaviour Target;
			public string Method;
			public double Time;
			public float Rate;   // < 0: once
		}
		static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();

		internal static void AddInvoke(MonoBehaviour target, string method, float time, float rate)
		{
			s_Invokes.Add(new InvokeEntry { Target = target, Method = method, Time = s_Time + Math.Max(0f, time), Rate = rate });
		}
		internal static void CancelInvoke(MonoBehaviour target, string method)
		{
			s_Invokes.RemoveAll(e => ReferenceEquals(e.Target, target) && (method == null || e.Method == method));
		}
		internal static bool IsInvoking(MonoBehaviour target, string method)
		{
			return s_Invokes.Exists(e => ReferenceEquals(e.Target, target) && (method == null || e.Method == method));
		}

		static void RunInvokes()
		{
			foreach (InvokeEntry e in s_Invokes.ToArray())
			{
				if (!s_Invokes.Contains(e)) continue;
				if (e.Target.m_Destroyed || ReferenceEquals(e.Target.m_GameObject, null) || e.Target.m_GameObject.m_Destroyed) { s_Invokes.Remove(e); continue; }
				if (e.Time > s_Time) continue;
				if (e.Rate > 0f) e.Time += e.Rate; else s_Invokes.Remove(e);
				MethodInfo m = FindMethod(e.Target.GetType(), e.Method, 0);
				if (m == null) { Debug.LogError("Trying to Invoke method: " + e.Target.GetType().Name + "." + e.Method + " couldn't be called."); continue; }
				object r = SafeInvoke(e.Target, m, null);
				if (r is IEnumerator en && IsLiveActive(e.Target.m_GameObject)) StartCoroutine(e.Target, en, e.Method);
			}
		}

		// ================= end of frame =================

		struct PendingDestroy { public Object Obj; public double Time; }
		static readonly List<PendingDestroy> s_PendingDestroys = new List<PendingDestroy>();
		sealed class PendingLoad { public string Name; public bool Additive; public AsyncOperation Op; }
		static readonly List<PendingLoad> s_PendingLoads = new List<PendingLoad>();
		static readonly List<WWW> s_FailingRequests = new List<WWW>();

		internal static void AddFailingRequest(WWW www) { s_FailingRequests.Add(www); }

		/// <summary>Destroys what was asked to go by the given time (and what those destroys ask to go in turn).</summary>
		static void DestroyDue(double until)
		{
			for (int pass = 0; pass < 10; pass++)
			{
				List<Object> due = new List<Object>();
				for (int i = 0; i < s_PendingDestroys.Count; i++)
					if (s_PendingDestroys[i].Time <= until) { due.Add(s_PendingDestroys[i].Obj); s_PendingDestroys.RemoveAt(i); i--; }
				if (due.Count == 0) break;
				foreach (Object o in due) DestroyNow(o);
			}
		}

		static void EndOfFrame()
		{
			RunCoroutines(WaitKind.EndOfFrame);
			DestroyDue(s_Time);
			if (s_PendingLoads.Count > 0)
			{
				PendingLoad[] loads = s_PendingLoads.ToArray();
				s_PendingLoads.Clear();
				foreach (PendingLoad l in loads)
				{
					DoLoadScene(l.Name, l.Additive);
					if (l.Op != null) l.Op.Complete();
				}
			}
			if (s_FailingRequests.Count > 0)
			{
				WWW[] reqs = s_FailingRequests.ToArray();
				s_FailingRequests.Clear();
				foreach (WWW w in reqs) w.Fail();
			}
			s_Objects.RemoveAll(o => o.m_Destroyed);
			s_Behaviours.RemoveAll(b => b.m_Destroyed);
		}

		internal static AsyncOperation QueueSceneLoad(string name, bool additive, bool async)
		{
			if (!IsSceneRegistered(name))
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
				return null;
			}
			AsyncOperation op = async ? new AsyncOperation() : null;
			s_PendingLoads.Add(new PendingLoad { Name = name, Additive = additive, Op = op });
			return op;
		}
	}
}
