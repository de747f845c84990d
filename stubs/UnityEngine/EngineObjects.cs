// Part of the stand-in for the Unity engine: the object registry behind the driver: creating components, Destroy, Instantiate (deep clone), builders with inspector-field filling, Find, SendMessage and scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public static partial class Engine
	{
		internal const string DontDestroyOnLoadScene = "DontDestroyOnLoad";

		static readonly List<GameObject> s_Objects = new List<GameObject>();        // every GameObject, in creation order
		static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>(); // every script, in creation order

		sealed class BuildFrame
		{
			public bool IsPrefab;
			public string Scene;
			public readonly List<GameObject> Created = new List<GameObject>();
		}
		static readonly Stack<BuildFrame> s_BuildStack = new Stack<BuildFrame>();

		[ThreadStatic] static GameObject t_Attaching;
		internal static GameObject TakeAttaching() { GameObject go = t_Attaching; t_Attaching = null; return go; }

		internal static void RegisterGameObject(GameObject go)
		{
			s_Objects.Add(go);
			if (s_BuildStack.Count > 0)
			{
				BuildFrame b = s_BuildStack.Peek();
				go.m_Deferred = true;
				go.m_IsTemplate = b.IsPrefab;
				go.m_Scene = b.Scene;
				b.Created.Add(go);
			}
			else go.m_Scene = s_ActiveScene;
		}

		/// <summary>Live scene objects (not templates, not destroyed), in creation order.</summary>
		internal static IEnumerable<GameObject> LiveObjects()
		{
			foreach (GameObject go in s_Objects.ToArray())
				if (!go.m_Destroyed && !go.m_IsTemplate && !go.m_Deferred) yield return go;
		}

		internal static T[] Cast<T>(Array source)
		{
			T[] r = new T[source.Length];
			for (int i = 0; i < r.Length; i++) r[i] = (T)source.GetValue(i);
			return r;
		}

		internal static string SceneOf(GameObject go)
		{
			return go.m_Transform != null ? go.m_Transform.root.gameObject.m_Scene : go.m_Scene;
		}

		internal static int RootIndex(GameObject go)
		{
			int i = 0;
			foreach (GameObject o in s_Objects)
			{
				if (ReferenceEquals(o, go)) return i;
				if (!o.m_Destroyed && o.m_Transform.m_Parent == null && o.m_IsTemplate == go.m_IsTemplate) i++;
			}
			return -1;
		}

		// ================= components =================

		internal static Component CreateComponent(GameObject go, Type type)
		{
			GameObject prev = t_Attaching;
			t_Attaching = go;
			Component c;
			try { c = (Component)Activator.CreateInstance(type, true); }
			finally { t_Attaching = prev; }
			c.m_GameObject = go;
			go.m_Components.Add(c);
			if (c is MonoBehaviour mb) s_Behaviours.Add(mb);
			return c;
		}

		internal static Component AddComponent(GameObject go, Type type)
		{
			if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type.ContainsGenericParameters)
			{
				Debug.LogError("AddComponent asking for invalid type");
				return null;
			}
			if (type == typeof(Transform)) return go.m_Transform;
			foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type req in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
					if (req != null && go.GetComponent(req) == null && !req.IsAbstract) AddComponent(go, req);
			Component c = CreateComponent(go, type);
			if (IsLiveActive(go)) AwakeAndEnable(c);
			return c;
		}

		// ================= destroying =================

		internal static void Destroy(Object obj, float t)
		{
			if (ReferenceEquals(obj, null) || obj.IsDead) return;
			if (obj is Transform) { Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); return; }
			if (IsTemplate(obj)) { Debug.LogError("Destroying assets is not permitted to avoid data loss."); return; }
			s_PendingDestroys.Add(new PendingDestroy { Obj = obj, Time = s_Time + t });
		}

		internal static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
		{
			if (ReferenceEquals(obj, null) || obj.IsDead) return;
			if (obj is Transform) { Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); return; }
			if (IsTemplate(obj) && !allowDestroyingAssets) { Debug.LogError("Destroying assets is not permitted to avoid data loss."); return; }
			DestroyNow(obj);
		}

		static bool IsTemplate(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.m_GameObject;
			return go != null && go.m_IsTemplate;
		}

		static readonly HashSet<Object> s_Destroying = new HashSet<Object>(ReferenceEqualityComparer.Instance);

		internal static void DestroyNow(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.IsDead || !s_Destroying.Add(obj)) return;
			try
			{
				if (obj is GameObject go) DestroyGameObject(go);
				else if (obj is Component c) DestroyComponent(c);
				else obj.m_Destroyed = true;
			}
			finally { s_Destroying.Remove(obj); }
		}

		static void DestroyGameObject(GameObject go)
		{
			if (IsLiveActive(go)) DeactivateSubtree(go);
			CallOnDestroy(go);
			Transform parent = go.m_Transform.m_Parent;
			if (parent != null) parent.m_Children.Remove(go.m_Transform);
			MarkDestroyed(go);
		}

		static void CallOnDestroy(GameObject go)
		{
			foreach (Component c in go.m_Components.ToArray())
				if (c.m_Awoken && c is MonoBehaviour && !c.m_Destroyed) { c.m_Awoken = false; CallMessage(c, "OnDestroy"); }
			foreach (Transform child in go.m_Transform.m_Children.ToArray()) CallOnDestroy(child.gameObject);
		}

		static void MarkDestroyed(GameObject go)
		{
			go.m_Destroyed = true;
			foreach (Component c in go.m_Components)
			{
				c.m_Destroyed = true;
				if (c is MonoBehaviour mb) { StopAllCoroutines(mb); CancelInvoke(mb, null); }
			}
			foreach (Transform child in go.m_Transform.m_Children.ToArray()) MarkDestroyed(child.gameObject);
		}

		static void DestroyComponent(Component c)
		{
			Disable(c);
			if (c is MonoBehaviour mb)
			{
				StopAllCoroutines(mb);
				CancelInvoke(mb, null);
				if (c.m_Awoken) { c.m_Awoken = false; CallMessage(c, "OnDestroy"); }
			}
			c.m_Destroyed = true;
			if (c.m_GameObject != null) c.m_GameObject.m_Components.Remove(c);
		}

		internal static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.m_GameObject;
			if (go == null || go.m_Destroyed) return;
			if (go.m_Transform.m_Parent != null)
			{
				Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
				return;
			}
			if (!go.m_IsTemplate) go.m_Scene = DontDestroyOnLoadScene;
		}

		// ================= builders =================

		/// <summary>Runs a scene or prefab builder: objects it makes wait (no Awake) until it returns and its null inspector fields are filled.</summary>
		static List<GameObject> RunBuild(Action build, string scene, bool isPrefab)
		{
			BuildFrame frame = new BuildFrame { IsPrefab = isPrefab, Scene = scene };
			s_BuildStack.Push(frame);
			try
			{
				build();
				FillInspectorFields(frame.Created);
			}
			finally { s_BuildStack.Pop(); }
			List<GameObject> created = frame.Created;
			foreach (GameObject go in created) go.m_Deferred = false;
			if (!isPrefab)
			{
				var set = new HashSet<GameObject>(created, ReferenceEqualityComparer.Instance);
				foreach (GameObject go in created)
				{
					Transform p = go.m_Transform.m_Parent;
					if (go.m_Destroyed || (p != null && set.Contains(p.gameObject))) continue;
					if (IsLiveActive(go)) ActivateSubtree(go);
				}
			}
			return created;
		}

		internal static GameObject GetPrefab(string path)
		{
			path = NormalizePath(path);
			GameObject t;
			if (s_PrefabTemplates.TryGetValue(path, out t) && !t.m_Destroyed) return t;
			Func<GameObject> build;
			if (!s_PrefabBuilders.TryGetValue(path, out build)) return null;
			GameObject result = null;
			RunBuild(() => result = build(), null, true);
			if (result != null) s_PrefabTemplates[path] = result;
			return result;
		}

		const int FillDepth = 2;

		/// <summary>
		/// Fills the null inspector fields of the components on go and below it now, by the rules used after a builder
		/// returns, so that a builder can set up the blank children it gets (driver call, not Unity API).
		/// </summary>
		public static void FillFields(GameObject go)
		{
			var list = new List<GameObject>();
			foreach (Transform t in go.GetComponentsInChildren<Transform>(true)) list.Add(t.gameObject);
			FillInspectorFields(list);
		}

		static readonly Dictionary<Component, HashSet<string>> s_EmptyFields = new Dictionary<Component, HashSet<string>>(ReferenceEqualityComparer.Instance);

		/// <summary>
		/// Keeps an inspector field of a component a builder makes empty (null), as a prefab or scene that refers to
		/// nothing there holds it; the filling after the builder passes it by (driver call, not Unity API).
		/// </summary>
		public static void LeaveEmpty(Component owner, string field)
		{
			HashSet<string> fields;
			if (!s_EmptyFields.TryGetValue(owner, out fields)) s_EmptyFields[owner] = fields = new HashSet<string>();
			fields.Add(field);
		}

		static void FillInspectorFields(List<GameObject> created)
		{
			foreach (GameObject go in created.ToArray())
				foreach (Component c in go.m_Components.ToArray())
					if (c.m_AutoDepth == 0 && !(c is Transform) && IsProjectType(c.GetType()))
						Fill(c, 0, new HashSet<Type> { c.GetType() });
		}

		/// <summary>Types the engine treats as script code: not from the stand-in assembly (engine, NGUI, SDKs).</summary>
		static bool IsProjectType(Type t) { return t.Assembly != typeof(Engine).Assembly; }

		static void Fill(Component owner, int depth, HashSet<Type> chain)
		{
			if (depth >= FillDepth) return;
			foreach (FieldInfo f in InspectorFields(owner.GetType()))
			{
				Type ft = f.FieldType;
				if (!ReferenceEquals(f.GetValue(owner), null)) continue;
				HashSet<string> empty;
				if (s_EmptyFields.TryGetValue(owner, out empty) && empty.Contains(f.Name)) continue;
				// Unity deserializes an array or list the scene data leaves unset as an empty one, never null
				if (ft.IsArray) { f.SetValue(owner, Array.CreateInstance(ft.GetElementType(), 0)); continue; }
				if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) { f.SetValue(owner, Activator.CreateInstance(ft)); continue; }
				bool isGo = ft == typeof(GameObject);
				bool isComp = typeof(Component).IsAssignableFrom(ft) && !ft.IsAbstract && !ft.ContainsGenericParameters
					&& ft != typeof(Component) && ft != typeof(Behaviour) && ft != typeof(MonoBehaviour);
				if (!isGo && !isComp) continue;
				if (isComp && chain.Contains(ft)) continue;
				// Unity leaves a GameObject or component field that the scene data does not set as
				// null; this stub instead makes a child object named after the field, on the
				// owner's layer, and assigns it, or a new component added to it.
				GameObject child = new GameObject(f.Name);
				child.m_Transform.m_Parent = owner.m_GameObject.m_Transform;
				owner.m_GameObject.m_Transform.m_Children.Add(child.m_Transform);
				child.m_Layer = owner.m_GameObject.m_Layer;
				if (isGo) { f.SetValue(owner, child); continue; }
				Component c = ft == typeof(Transform) ? child.m_Transform : AddComponent(child, ft);
				if (c == null) continue;
				c.m_AutoDepth = depth + 1;
				f.SetValue(owner, c);
				if (!(c is Transform) && IsProjectType(ft))
				{
					var next = new HashSet<Type>(chain) { ft };
					Fill(c, depth + 1, next);
				}
			}
		}

		static readonly Dictionary<Type, List<FieldInfo>> s_InspectorFields = new Dictionary<Type, List<FieldInfo>>();
		/// <summary>Fields an inspector shows: public or [SerializeField], not static/readonly/[NonSerialized]/[HideInInspector]; base classes first.</summary>
		static List<FieldInfo> InspectorFields(Type type)
		{
			List<FieldInfo> list;
			if (s_InspectorFields.TryGetValue(type, out list)) return list;
			list = new List<FieldInfo>();
			var chain = new List<Type>();
			for (Type t = type; t != null && IsProjectType(t); t = t.BaseType) chain.Insert(0, t);
			foreach (Type t in chain)
				foreach (FieldInfo f in t.GetFields(AnyInstance))
					if (IsSerializedField(f) && !f.IsDefined(typeof(HideInInspector), false)) list.Add(f);
			s_InspectorFields[type] = list;
			return list;
		}

		// ================= Instantiate =================

		internal static Object Instantiate(Object original, Transform parent, bool worldPositionStays, Vector3? position, Quaternion? rotation)
		{
			if (ReferenceEquals(original, null)) throw new ArgumentException("The Object you want to instantiate is null.");
			if (original.IsDead) throw new ArgumentException("The Object you want to instantiate has been destroyed.");
			GameObject src = original as GameObject ?? (original as Component)?.m_GameObject;
			if (src == null)
			{
				// Objects that are neither a GameObject nor a component are copied here with
				// MemberwiseClone, so their array, list and class fields are shared with the
				// original, unlike Unity, which gives the clone its own copy of the serialized
				// data.
				Object copy = (Object)s_MemberwiseClone.Invoke(original, null);
				copy.m_InstanceID = NewInstanceId();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			bool building = s_BuildStack.Count > 0;
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			var pairs = new List<KeyValuePair<Component, Component>>();
			GameObject clone = CloneHierarchy(src, map, pairs);
			foreach (var p in pairs) CopyComponent(p.Key, p.Value, map);
			clone.name = src.name + "(Clone)";
			if (parent != null) clone.m_Transform.SetParent(parent, worldPositionStays);
			if (position.HasValue) clone.m_Transform.position = position.Value;
			if (rotation.HasValue) clone.m_Transform.rotation = rotation.Value;
			if (!building)
			{
				ClearDeferred(clone);
				if (IsLiveActive(clone)) ActivateSubtree(clone);
			}
			return ReferenceEquals(original, src) ? clone : map[original];
		}

		static readonly MethodInfo s_MemberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
		static int s_ExtraId = int.MaxValue / 2;
		static int NewInstanceId() { return System.Threading.Interlocked.Increment(ref s_ExtraId); }

		static void ClearDeferred(GameObject go)
		{
			go.m_Deferred = false;
			foreach (Transform c in go.m_Transform.m_Children) ClearDeferred(c.gameObject);
		}

		static GameObject CloneHierarchy(GameObject src, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			GameObject go = new GameObject(src.name);
			go.m_Deferred = true;
			go.m_ActiveSelf = src.m_ActiveSelf;
			go.m_Tag = src.m_Tag;
			go.m_Layer = src.m_Layer;
			go.hideFlags = src.hideFlags;
			Transform st = src.m_Transform, dt = go.m_Transform;
			dt.m_LocalPosition = st.m_LocalPosition; dt.m_LocalRotation = st.m_LocalRotation; dt.m_LocalScale = st.m_LocalScale;
			map[src] = go;
			map[st] = dt;
			foreach (Component c in src.m_Components)
			{
				if (c is Transform || c.m_Destroyed) continue;
				Component n = CreateComponent(go, c.GetType());
				n.m_AutoDepth = c.m_AutoDepth;
				map[c] = n;
				pairs.Add(new KeyValuePair<Component, Component>(c, n));
			}
			foreach (Transform child in st.m_Children)
			{
				if (child.gameObject.m_Destroyed) continue;
				GameObject cc = CloneHierarchy(child.gameObject, map, pairs);
				cc.m_Transform.m_Parent = dt;
				dt.m_Children.Add(cc.m_Transform);
			}
			return go;
		}

		static void CopyComponent(Component src, Component dst, Dictionary<Object, Object> map)
		{
			if (src is Behaviour sb) ((Behaviour)dst).m_Enabled = sb.m_Enabled;
			CopyFields(src, dst, src.GetType(), map, 0);
		}

		static bool IsEngineCore(Type t)
		{
			return t == typeof(object) || t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(Transform);
		}

		/// <summary>Copies what Unity would serialize: for script types public or [SerializeField] fields; for engine types all fields.</summary>
		static void CopyFields(object src, object dst, Type type, Dictionary<Object, Object> map, int depth)
		{
			for (Type t = type; t != null && !IsEngineCore(t); t = t.BaseType)
			{
				bool engineType = t.Namespace == "UnityEngine";
				foreach (FieldInfo f in t.GetFields(AnyInstance))
				{
					if (f.IsLiteral) continue;
					if (engineType ? f.IsStatic : !IsSerializedField(f)) continue;
					object v = f.GetValue(src);
					object nv;
					if (engineType) nv = v is Object o ? Remap(o, map) : v;
					else if (!TryCopyValue(v, map, depth, out nv)) continue;
					f.SetValue(dst, nv);
				}
			}
		}

		static object Remap(Object o, Dictionary<Object, Object> map)
		{
			Object r;
			return map.TryGetValue(o, out r) ? r : o;
		}

		static bool TryCopyValue(object v, Dictionary<Object, Object> map, int depth, out object result)
		{
			result = v;
			if (v == null) return true;
			if (v is Object o) { result = Remap(o, map); return true; }
			Type t = v.GetType();
			if (t.IsPrimitive || t.IsEnum || v is string) return true;
			if (depth > 7) { result = null; return true; }
			if (t.IsArray)
			{
				Array a = (Array)v;
				Array n = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) { object e; TryCopyValue(a.GetValue(i), map, depth + 1, out e); n.SetValue(e, i); }
				result = n;
				return true;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList a = (IList)v;
				IList n = (IList)Activator.CreateInstance(t);
				foreach (object item in a) { object e; TryCopyValue(item, map, depth + 1, out e); n.Add(e); }
				result = n;
				return true;
			}
			if (t.IsValueType)
			{
				if (t.Namespace == "UnityEngine") return true;
				object box = v;   // already a boxed copy
				CopyFields(v, box, t, map, depth + 1);
				result = box;
				return true;
			}
			if (!IsSerializableType(t)) return false;
			object copy;
			try { copy = Activator.CreateInstance(t, true); }
			catch (MissingMethodException) { copy = RuntimeHelpers.GetUninitializedObject(t); }
			CopyFields(v, copy, t, map, depth + 1);
			result = copy;
			return true;
		}

		internal static bool IsSerializedField(FieldInfo f)
		{
			if (f.IsStatic || f.IsLiteral || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
			if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) return false;
			return IsSerializableType(f.FieldType);
		}

		static bool IsSerializableType(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return true;
			if (typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) { Type e = t.GetElementType(); return t.GetArrayRank() == 1 && !e.IsArray && !IsList(e) && IsSerializableType(e); }
			if (IsList(t)) { Type e = t.GetGenericArguments()[0]; return !e.IsArray && !IsList(e) && IsSerializableType(e); }
			if (t.IsGenericType || t.IsAbstract || t.IsInterface || typeof(Delegate).IsAssignableFrom(t)) return false;
			if (t.Namespace == "UnityEngine") return t.IsValueType || HasSerializable(t);
			if (t.Namespace != null && t.Namespace.StartsWith("System")) return false;
			return HasSerializable(t);
		}
		static bool HasSerializable(Type t) { return t.IsDefined(typeof(SerializableAttribute), false); }
		static bool IsList(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>); }

		// ================= finding =================

		/// <summary>Components or GameObjects of a type: live ones on active objects, or (all) every one including inactive objects, templates and loaded assets.</summary>
		internal static Object[] FindObjects(Type type, bool all, bool firstOnly)
		{
			var list = new List<Object>();
			foreach (GameObject go in s_Objects.ToArray())
			{
				if (go.m_Destroyed) continue;
				if (!all && (go.m_IsTemplate || go.m_Deferred || !go.activeInHierarchy)) continue;
				if (type.IsInstanceOfType(go)) list.Add(go);
				foreach (Component c in go.m_Components)
					if (!c.m_Destroyed && type.IsInstanceOfType(c)) list.Add(c);
				if (firstOnly && list.Count > 0) break;
			}
			if (all) foreach (Object asset in LoadedAssets()) if (type.IsInstanceOfType(asset) && !asset.m_Destroyed) list.Add(asset);
			Array arr = Array.CreateInstance(type.IsSubclassOf(typeof(Object)) || type == typeof(Object) ? type : typeof(Object), list.Count);
			for (int i = 0; i < list.Count; i++) arr.SetValue(list[i], i);
			return (Object[])arr;
		}

		/// <summary>GameObject.Find: an active object by name, or by path ("a/b", "/root/child").</summary>
		internal static GameObject FindGameObject(string name)
		{
			if (string.IsNullOrEmpty(name)) return null;
			bool absolute = name.StartsWith("/");
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject go in LiveObjects())
			{
				if (!go.activeInHierarchy || go.name != parts[parts.Length - 1]) continue;
				Transform t = go.m_Transform;
				bool match = true;
				for (int i = parts.Length - 2; i >= 0; i--)
				{
					t = t.m_Parent;
					if (t == null || t.gameObject.name != parts[i]) { match = false; break; }
				}
				if (match && absolute && t.m_Parent != null) match = false;
				if (match) return go;
			}
			return null;
		}

		// ================= SendMessage =================

		/// <summary>mode 0: this object; 1: it and its parents; 2: it and all its children. Inactive objects get nothing.</summary>
		internal static void SendMessage(GameObject go, string methodName, object value, SendMessageOptions options, int mode)
		{
			bool received = false;
			if (mode == 0) received = Deliver(go, methodName, value);
			else if (mode == 1) { for (Transform t = go.m_Transform; t != null; t = t.m_Parent) received |= Deliver(t.gameObject, methodName, value); }
			else received = Broadcast(go, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		static bool Broadcast(GameObject go, string methodName, object value)
		{
			bool r = Deliver(go, methodName, value);
			foreach (Transform c in go.m_Transform.m_Children.ToArray()) r |= Broadcast(c.gameObject, methodName, value);
			return r;
		}

		static bool Deliver(GameObject go, string methodName, object value)
		{
			if (go.m_Destroyed || !go.activeInHierarchy) return false;
			bool received = false;
			foreach (Component c in go.m_Components.ToArray())
			{
				if (!(c is MonoBehaviour) || c.m_Destroyed) continue;
				MethodInfo m = PickMessageMethod(c.GetType(), methodName, value);
				if (m == null) continue;
				received = true;
				object[] args = null;
				if (m.GetParameters().Length == 1)
				{
					Type pt = m.GetParameters()[0].ParameterType;
					args = new object[] { value ?? (pt.IsValueType ? Activator.CreateInstance(pt) : null) };
				}
				SafeInvoke(c, m, args);
			}
			return received;
		}

		static MethodInfo PickMessageMethod(Type type, string name, object value)
		{
			List<MethodInfo> list = FindMethods(type, name);
			if (list.Count == 0) return null;
			MethodInfo zero = null, one = null;
			foreach (MethodInfo m in list)
			{
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 0) { if (zero == null) zero = m; }
				else if (one == null && (value == null ? (!ps[0].ParameterType.IsByRef) : ps[0].ParameterType.IsInstanceOfType(value))) one = m;
			}
			return value != null ? (one ?? zero) : (zero ?? one);
		}

		// ================= scenes =================

		static readonly List<string> s_LoadedScenes = new List<string>();
		static string s_ActiveScene = "";
		internal static string ActiveScene { get { return s_ActiveScene; } }
		internal static bool IsSceneLoaded(string name) { return LoadedSceneName(name) != null; }
		internal static string LoadedSceneName(string name) { return s_LoadedScenes.Find(s => string.Equals(s, name, StringComparison.OrdinalIgnoreCase)); }

		internal static bool SetActiveScene(string name)
		{
			string s = s_LoadedScenes.Find(x => string.Equals(x, name, StringComparison.OrdinalIgnoreCase));
			if (s == null) return false;
			s_ActiveScene = s;
			return true;
		}

		static bool DoLoadScene(string name, bool additive)
		{
			Action build;
			if (name == null || !s_SceneBuilders.TryGetValue(name, out build)) return false;
			string registered = null;
			foreach (string k in s_SceneBuilders.Keys) if (string.Equals(k, name, StringComparison.OrdinalIgnoreCase)) registered = k;
			if (!additive)
			{
				foreach (GameObject go in s_Objects.ToArray())
					if (!go.m_Destroyed && !go.m_IsTemplate && go.m_Transform.m_Parent == null && go.m_Scene != DontDestroyOnLoadScene)
						DestroyNow(go);
				s_LoadedScenes.Clear();
				s_ActiveScene = registered;
				s_LevelLoadTime = s_Time;
			}
			s_LoadedScenes.Add(registered);
			RunBuild(build, registered, false);
			return true;
		}

		internal static bool UnloadScene(string name)
		{
			string s = s_LoadedScenes.Find(x => string.Equals(x, name, StringComparison.OrdinalIgnoreCase));
			if (s == null) return false;
			foreach (GameObject go in s_Objects.ToArray())
				if (!go.m_Destroyed && !go.m_IsTemplate && go.m_Transform.m_Parent == null && go.m_Scene == s) DestroyNow(go);
			s_LoadedScenes.Remove(s);
			if (s_ActiveScene == s) s_ActiveScene = s_LoadedScenes.Count > 0 ? s_LoadedScenes[0] : "";
			return true;
		}

		static string NormalizePath(string path) { return (path ?? "").Replace('\\', '/').Trim().Trim('/'); }
	}
}
