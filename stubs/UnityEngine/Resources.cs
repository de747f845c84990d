// Part of the stand-in for the Unity engine: Resources (registered prefabs, text assets from Engine.ResourcesPath, blank placeholder assets), TextAsset, asset bundles and caching, scenes (SceneManager).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		byte[] m_Bytes;
		public TextAsset() { m_Bytes = new byte[0]; }
		public TextAsset(string text) { m_Bytes = Encoding.UTF8.GetBytes(text ?? ""); }
		internal TextAsset(byte[] bytes, string name) { m_Bytes = bytes; this.name = name; }
		public string text { get { return DecodeText(m_Bytes); } }
		public byte[] bytes { get { return m_Bytes; } }
		public override string ToString() { return text; }

		/// <summary>UTF-8 (a byte-order mark is dropped), or UTF-16 when it starts with that mark.</summary>
		internal static string DecodeText(byte[] b)
		{
			if (b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF) return Encoding.UTF8.GetString(b, 3, b.Length - 3);
			if (b.Length >= 2 && b[0] == 0xFF && b[1] == 0xFE) return Encoding.Unicode.GetString(b, 2, b.Length - 2);
			if (b.Length >= 2 && b[0] == 0xFE && b[1] == 0xFF) return Encoding.BigEndianUnicode.GetString(b, 2, b.Length - 2);
			return Encoding.UTF8.GetString(b);
		}
	}

	public static class Resources
	{
		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		/// <summary>
		/// A registered prefab (its template, or the component of that type on its root); else a file
		/// &lt;ResourcesPath&gt;/path.* (text files as TextAsset, images as Texture2D, sounds as AudioClip);
		/// else, when a texture, audio clip, material, sprite, font or other asset type is asked for, a blank placeholder of it.
		/// </summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			if (path == null) return null;
			Type type = systemTypeInstance ?? typeof(Object);
			GameObject prefab = Engine.GetPrefab(path);
			if (prefab != null)
			{
				if (type.IsInstanceOfType(prefab)) return prefab;
				if (typeof(Component).IsAssignableFrom(type)) return prefab.GetComponent(type);
			}
			return Engine.LoadAsset(path, type);
		}

		public static T[] FindObjectsOfTypeAll<T>() where T : Object { return Engine.Cast<T>(Engine.FindObjects(typeof(T), true, false)); }
		public static Object[] FindObjectsOfTypeAll(Type type) { return Engine.FindObjects(type, true, false); }

		/// <summary>
		/// Unloads nothing and returns an operation that is already done; Unity frees the loaded
		/// assets that nothing references any more, over the following frames.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { AsyncOperation op = new AsyncOperation(); op.Complete(); return op; }
	}

	public static partial class Engine
	{
		static readonly Dictionary<string, Object> s_Assets = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
		static readonly string[] s_TextExt = { ".txt", ".xml", ".bytes", ".csv", ".json", ".html", ".htm", ".yaml", ".fnt" };
		static readonly string[] s_ImageExt = { ".png", ".jpg", ".jpeg", ".tga", ".psd", ".bmp", ".gif" };
		static readonly string[] s_AudioExt = { ".wav", ".ogg", ".mp3", ".aif", ".aiff" };

		static void ClearResourceCache() { s_Assets.Clear(); }
		static IEnumerable<Object> LoadedAssets() { return new List<Object>(s_Assets.Values); }

		/// <summary>The file &lt;ResourcesPath&gt;/path.&lt;ext&gt; (any case), or null.</summary>
		static string FindResourceFile(string path)
		{
			path = NormalizePath(path);
			string dir = ResourcesPath;
			string[] parts = path.Split('/');
			for (int i = 0; i < parts.Length - 1; i++)
			{
				if (!Directory.Exists(dir)) return null;
				string next = null;
				foreach (string d in Directory.GetDirectories(dir))
					if (string.Equals(Path.GetFileName(d), parts[i], StringComparison.OrdinalIgnoreCase)) { next = d; break; }
				if (next == null) return null;
				dir = next;
			}
			if (!Directory.Exists(dir)) return null;
			string last = parts[parts.Length - 1];
			foreach (string f in Directory.GetFiles(dir))
				if (string.Equals(Path.GetFileNameWithoutExtension(f), last, StringComparison.OrdinalIgnoreCase) && !f.EndsWith(".meta", StringComparison.OrdinalIgnoreCase))
					return f;
			return null;
		}

		static bool HasExt(string file, string[] exts)
		{
			string e = Path.GetExtension(file);
			return Array.Exists(exts, x => string.Equals(x, e, StringComparison.OrdinalIgnoreCase));
		}

		internal static Object LoadAsset(string path, Type type)
		{
			string name = Path.GetFileName(NormalizePath(path));
			string file = FindResourceFile(path);
			Type kind = null;
			if (file != null)
			{
				if (HasExt(file, s_TextExt)) kind = typeof(TextAsset);
				else if (HasExt(file, s_ImageExt)) kind = typeof(Texture2D);
				else if (HasExt(file, s_AudioExt)) kind = typeof(AudioClip);
			}
			if (kind == null || !type.IsAssignableFrom(kind))
			{
				if (type == typeof(Object) || !IsPlaceholderType(type)) return null;
				kind = type;
				file = null;
			}
			string key = NormalizePath(path) + "|" + kind.FullName;
			Object cached;
			if (s_Assets.TryGetValue(key, out cached) && !cached.m_Destroyed) return cached;
			Object result;
			if (file != null && kind == typeof(TextAsset)) result = new TextAsset(File.ReadAllBytes(file), name);
			else if (file != null && kind == typeof(Texture2D)) result = Texture2D.FromBytes(File.ReadAllBytes(file), name);
			else { result = (Object)Activator.CreateInstance(kind, true); result.name = name; }
			s_Assets[key] = result;
			return result;
		}

		/// <summary>Asset types that Resources.Load answers with a blank object when asked for them by type.</summary>
		static bool IsPlaceholderType(Type t)
		{
			return typeof(Object).IsAssignableFrom(t) && !t.IsAbstract && t != typeof(TextAsset) && !typeof(GameObject).IsAssignableFrom(t)
				&& !typeof(Component).IsAssignableFrom(t) && t.GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
		}
	}

	public struct Hash128 : IEquatable<Hash128>
	{
		uint m_u32_0, m_u32_1, m_u32_2, m_u32_3;
		public Hash128(uint u32_0, uint u32_1, uint u32_2, uint u32_3) { m_u32_0 = u32_0; m_u32_1 = u32_1; m_u32_2 = u32_2; m_u32_3 = u32_3; }
		public bool isValid { get { return m_u32_0 != 0 || m_u32_1 != 0 || m_u32_2 != 0 || m_u32_3 != 0; } }
		public static Hash128 Parse(string hashString)
		{
			string s = (hashString ?? "").PadRight(32, '0');
			uint P(int i) { return Convert.ToUInt32(s.Substring(i * 8, 8), 16); }
			try { return new Hash128(P(0), P(1), P(2), P(3)); } catch (FormatException) { return new Hash128(); }
		}
		public override string ToString() { return string.Format("{0:x8}{1:x8}{2:x8}{3:x8}", m_u32_0, m_u32_1, m_u32_2, m_u32_3); }
		public bool Equals(Hash128 other) { return m_u32_0 == other.m_u32_0 && m_u32_1 == other.m_u32_1 && m_u32_2 == other.m_u32_2 && m_u32_3 == other.m_u32_3; }
		public override bool Equals(object obj) { return obj is Hash128 && Equals((Hash128)obj); }
		public override int GetHashCode() { return (int)(m_u32_0 ^ m_u32_1 ^ m_u32_2 ^ m_u32_3); }
		public static bool operator ==(Hash128 a, Hash128 b) { return a.Equals(b); }
		public static bool operator !=(Hash128 a, Hash128 b) { return !a.Equals(b); }
	}

	/// <summary>Nothing is ever cached here: no bundle can be downloaded.</summary>
	public static class Caching
	{
		public static bool ready { get { return true; } }
		/// <summary>
		/// Deletes nothing and reports success; Unity removes the asset bundles held in its cache
		/// and returns false while a cached bundle is still in use.
		/// </summary>
		public static bool CleanCache() { return true; }
		public static bool IsVersionCached(string url, int version) { return false; }
		public static bool IsVersionCached(string url, Hash128 hash) { return false; }
	}

	public class AssetBundle : Object
	{
		/// <summary>
		/// Only marks the bundle destroyed and ignores the flag; in Unity, true also destroys every
		/// object that was loaded from the bundle.
		/// </summary>
		public void Unload(bool unloadAllLoadedObjects) { m_Destroyed = true; }
		/// <summary>A bundle here holds no assets: the request is done at once, with no asset.</summary>
		public AssetBundleRequest LoadAssetAsync(string name, Type type) { AssetBundleRequest r = new AssetBundleRequest(); r.Complete(); return r; }
	}

	public class AssetBundleRequest : AsyncOperation
	{
		public Object asset { get { return null; } }
	}

	public class AssetBundleManifest : Object
	{
		/// <summary>
		/// The manifest lists no bundles and no dependencies, and GetAssetBundleHash gives a
		/// default Hash128 whose isValid is false; Unity answers these from the data stored in the
		/// manifest.
		/// </summary>
		public string[] GetAllAssetBundlesWithVariant() { return new string[0]; }
		public string[] GetAllDependencies(string assetBundleName) { return new string[0]; }
		public Hash128 GetAssetBundleHash(string assetBundleName) { return new Hash128(); }
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode
	{
		Single = 0,
		Additive = 1
	}

	public struct Scene : IEquatable<Scene>
	{
		readonly string m_Name;
		internal Scene(string name) { m_Name = name; }
		public string name { get { return m_Name ?? ""; } }
		public bool isLoaded { get { return m_Name != null && Engine.IsSceneLoaded(m_Name); } }
		public bool IsValid() { return m_Name != null; }
		/// <summary>
		/// Two scenes are equal here when their names match, ignoring case; Unity compares scene
		/// handles, so two copies of one scene loaded additively are different scenes there but
		/// equal here.
		/// </summary>
		public bool Equals(Scene other) { return string.Equals(m_Name, other.m_Name, StringComparison.OrdinalIgnoreCase); }
		public override bool Equals(object obj) { return obj is Scene && Equals((Scene)obj); }
		public override int GetHashCode() { return m_Name == null ? 0 : m_Name.ToLowerInvariant().GetHashCode(); }
		public static bool operator ==(Scene a, Scene b) { return a.Equals(b); }
		public static bool operator !=(Scene a, Scene b) { return !a.Equals(b); }
	}

	/// <summary>Scenes are the builders registered with Engine.RegisterScene; loads happen at the end of the frame.</summary>
	public static class SceneManager
	{
		public static Scene GetActiveScene() { return new Scene(Engine.ActiveScene); }
		public static Scene GetSceneByName(string name) { return new Scene(Engine.LoadedSceneName(name)); }
		public static bool SetActiveScene(Scene scene) { return scene.IsValid() && Engine.SetActiveScene(scene.name); }
		public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
		public static void LoadScene(string sceneName, LoadSceneMode mode) { Engine.QueueSceneLoad(sceneName, mode == LoadSceneMode.Additive, false); }
		public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) { return Engine.QueueSceneLoad(sceneName, mode == LoadSceneMode.Additive, true); }
		[Obsolete("Use SceneManager.UnloadSceneAsync.")]
		public static bool UnloadScene(string sceneName) { return Engine.UnloadScene(sceneName); }
		[Obsolete("Use SceneManager.UnloadSceneAsync.")]
		public static bool UnloadScene(Scene scene) { return scene.IsValid() && Engine.UnloadScene(scene.name); }
	}
}
