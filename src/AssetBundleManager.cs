using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine;

/// <summary>
/// Static state is shared by all callers. The single instance exists only so that Unity calls
/// Update, which advances downloads and queued operations.
/// </summary>
public class AssetBundleManager : MonoBehaviour
{
	public AssetBundleManager()
	{
	}

	static string m_BaseDownloadingURL = string.Empty;

	static string[] m_Variants = new string[0];
	static AssetBundleManifest m_AssetBundleManifest = null;

	static Dictionary<string, LoadedAssetBundle> m_LoadedAssetBundles = new Dictionary<string, LoadedAssetBundle>();
	static Dictionary<string, WWW> m_DownloadingWWWs = new Dictionary<string, WWW>();
	static Dictionary<string, string> m_DownloadingErrors = new Dictionary<string, string>();

	static List<AssetBundleLoadOperation> m_InProgressOperations = new List<AssetBundleLoadOperation>();
	static Dictionary<string, string[]> m_Dependencies = new Dictionary<string, string[]>();

    private static bool m_bDownloadFail = false;

	public static string BaseDownloadingURL
	{
		get{return m_BaseDownloadingURL;}
		set{m_BaseDownloadingURL = value;}
	}

	// Variants which is used to define the active variants.
	public static string[] Variants
	{
		get { return m_Variants; }
		set { m_Variants = value;}
	}

	// AssetBundleManifest object which can be used to load the dependecies and check suitable assetBundle variants.
	public static AssetBundleManifest AssetBundleManifestObject
	{
		set { m_AssetBundleManifest = value;}
		get{return m_AssetBundleManifest;}
	}

	// Get loaded AssetBundle, only return vaild object when all the dependencies are downloaded successfully.
	static public LoadedAssetBundle GetLoadedAssetBundle (string assetBundleName, out string error)
	{
		// A recorded download error takes priority: the caller gets null with error set. Otherwise
		// this returns null until the bundle and every recorded dependency are loaded, so callers
		// poll it.
		if (m_DownloadingErrors.TryGetValue(assetBundleName, out error))
		{
			return null;
		}
			
		LoadedAssetBundle bundle = null;
		m_LoadedAssetBundles.TryGetValue(assetBundleName, out bundle);
		if (bundle == null)
		{
			return null;
		}

		// No dependencies are recorded, only the bundle itself is required.
		string[] dependencies = null;
		if (!m_Dependencies.TryGetValue(assetBundleName, out dependencies))
			return bundle;

		// Make sure all dependencies are loaded
		foreach (var dependency in dependencies)
		{
			if (m_DownloadingErrors.TryGetValue(assetBundleName, out error))
				return bundle;

			// Wait all the dependent assetBundles being loaded.    
			LoadedAssetBundle dependentBundle;
			m_LoadedAssetBundles.TryGetValue(dependency, out dependentBundle);
			if (dependentBundle == null)
			{
				return null;
			}
		}

		return bundle;
	}        

	// Load AssetBundleManifest.
	static public AssetBundleLoadManifestOperation Initialize(string manifestAssetBundleName)
	{
		// Create the host object once so Update runs. DontDestroyOnLoad keeps it alive across
		// scene loads.
		if (FindObjectOfType(typeof(AssetBundleManager)) == null)
		{
			GameObject go = new GameObject("AssetBundleManager", typeof(AssetBundleManager));
			DontDestroyOnLoad(go);
		}

        // Reset the failure state so a retry starts fresh. Already loaded bundles and recorded
        // dependencies are kept.
        m_bDownloadFail = false;

        m_InProgressOperations.Clear();
        m_DownloadingWWWs.Clear();
        m_DownloadingErrors.Clear();

		// The manifest is loaded by its exact name, with no variant remap and no dependencies,
		// because remapping reads the manifest itself.
		LoadAssetBundle(manifestAssetBundleName, true);
		var operation = new AssetBundleLoadManifestOperation(manifestAssetBundleName, "AssetBundleManifest", typeof(AssetBundleManifest));
		m_InProgressOperations.Add(operation);

		return operation;
	}

	// Load AssetBundle and its dependencies.
	protected static void LoadAssetBundle(string assetBundleName, bool isLoadingAssetBundleManifest = false)
	{
		// Remapping reads m_AssetBundleManifest, so every non-manifest load requires Initialize to
		// have finished first.
		if (!isLoadingAssetBundleManifest)
		{
			assetBundleName = RemapVariantName(assetBundleName);
		}

		// Check if the assetBundle has already been processed.
		bool autoUnload = LoadAssetBundleInternal(assetBundleName, isLoadingAssetBundleManifest);

		// Load dependencies.
		if (!autoUnload && !isLoadingAssetBundleManifest)
			LoadDependencies(assetBundleName);
	}

	// Remaps the asset bundle name to the best fitting asset bundle variant.
	protected static string RemapVariantName(string assetBundleName)
	{   
		// Names have the form base.variant, and a lower index in Variants wins. Example: with
		// Variants = {"sd","hd"} and "ui.sd", "ui.hd" in the manifest, asking for "ui.hd" returns
		// "ui.sd". A name that has no variant is returned unchanged.
		string[] bundlesWithVariant = m_AssetBundleManifest.GetAllAssetBundlesWithVariant();

		// If the asset bundle doesn't have variant, simply return.
		if (Array.IndexOf(bundlesWithVariant, assetBundleName) < 0)
			return assetBundleName;

		string[] split = assetBundleName.Split('.');

		int bestFit = int.MaxValue;
		int bestFitIndex = -1;
		// Loop all the assetBundles with variant to find the best fit variant assetBundle.
		for (int i = 0; i < bundlesWithVariant.Length; i++)
		{
			string[] curSplit = bundlesWithVariant[i].Split('.');
			// Only the text before the first dot is compared.
			if (curSplit[0] != split[0])
				continue;

			int found = Array.IndexOf(m_Variants, curSplit[1]);

			if (found != -1 && found < bestFit)
			{   
				bestFit = found;
				bestFitIndex = i;
			}
		}

		if (bestFitIndex != -1)
		{
			return bundlesWithVariant[bestFitIndex];
		}
		else
		{
			return assetBundleName;
		}
	}

	// Where we actuall call WWW to download the assetBundle.
	// 받아서 로딩한다.
	protected static bool LoadAssetBundleInternal(string assetBundleName, bool isLoadingAssetBundleManifest)
	{
		// Already loaded.
		LoadedAssetBundle bundle = null;
		// Returns true when the bundle is already loaded (its count is bumped) or already
		// downloading. Only the first request starts a download, so dependencies are resolved only
		// once per bundle.
		m_LoadedAssetBundles.TryGetValue(assetBundleName, out bundle);
		if (bundle != null)
		{
			bundle.m_ReferencedCount++;
			return true;
		}

		if (m_DownloadingWWWs.ContainsKey(assetBundleName))
		{
			return true;
		}

		WWW download = null;
		string url = m_BaseDownloadingURL + assetBundleName;
		
		// For manifest assetbundle, always download it as we don't have hash for it.
		if (isLoadingAssetBundleManifest)
		{
            download = new WWW(url);
		}
		else
		{
			// local cache storage
			download = WWW.LoadFromCacheOrDownload(url, m_AssetBundleManifest.GetAssetBundleHash(assetBundleName), 0);
		}

		// The entry stays here until Update sees it finish or fail.
		m_DownloadingWWWs.Add(assetBundleName, download);

		return false;
	}

	// Where we get all the dependencies and load them all.
	// 의존성이 걸린 assetbundle 을 실행한다.
	protected static void LoadDependencies(string assetBundleName)
	{
		if (m_AssetBundleManifest == null)
		{
			Debug.LogError("Please initialize AssetBundleManifest by calling AssetBundleManager.Initialize()");
			return ;
		}

		// Get dependecies
		string[] dependencies = m_AssetBundleManifest.GetAllDependencies(assetBundleName);
		if (dependencies.Length == 0)
		{
			return;
		}

		for (int i = 0; i < dependencies.Length; i++)
		{
			// Dependencies are remapped in place before they are recorded, so unloading looks up
			// the same keys that loading used.
			dependencies[i] = RemapVariantName(dependencies[i]);
		}

		// Record and load all dependencies.
		m_Dependencies.Add(assetBundleName, dependencies);
		for (int i = 0; i < dependencies.Length; i++)
		{
			LoadAssetBundleInternal(dependencies[i], false);
		}
	}

	static public void UnloadAssetBundle(string assetBundleName, bool bAllUnload = false)
	{
		// The bundle is released before its dependencies. bAllUnload applies only to the bundle
		// itself; dependencies always unload with false.
		UnloadAssetBundleInternal(assetBundleName, bAllUnload);
		if (!m_LoadedAssetBundles.ContainsKey(assetBundleName))
			UnloadDependencies(assetBundleName);
	}

	protected static void UnloadDependencies(string assetBundleName)
	{
		string[] dependencies = null;
		if (!m_Dependencies.TryGetValue(assetBundleName, out dependencies))
			return;

		// Loop dependencies.
		foreach (var dependency in dependencies)
		{
			UnloadAssetBundleInternal(dependency);
		}

		m_Dependencies.Remove(assetBundleName);
	}

	protected static void UnloadAssetBundleInternal(string assetBundleName, bool bAllUnload = false)
	{
		string error;
		// A bundle with a recorded error or with unloaded dependencies comes back null and is left
		// untouched.
		LoadedAssetBundle bundle = GetLoadedAssetBundle(assetBundleName, out error);
		if (bundle == null)
		{
			return;
		}

		// Unload happens only when the last reference is released.
		if (--bundle.m_ReferencedCount == 0)
		{
			// assetbundle 관련 main memory 에 있는 asset 를 모두 Unload 한다.
			// bAllUnload : unload all of the loaded objects in the AssetBundle。
			bundle.m_AssetBundle.Unload(bAllUnload);
			m_LoadedAssetBundles.Remove(assetBundleName);
		}
	}

	void Update()
	{
        // After the first failed download nothing advances here: no downloads are collected and no
        // operations are updated until Initialize clears the flag.
        if( m_bDownloadFail == true )
            return;

		// Collect all the finished WWWs.
		var keysToRemove = new List<string>();
		// Finished keys are gathered and removed after the loop, because a Dictionary cannot be
		// modified while it is being enumerated.
		foreach (var keyValue in m_DownloadingWWWs)
		{
			WWW download = keyValue.Value;
            
            // error 
			if (download.error != null)
			{
                if (!m_DownloadingErrors.ContainsKey (keyValue.Key)) 
                {
                    m_DownloadingErrors.Add (keyValue.Key, download.error);
                     keysToRemove.Add (keyValue.Key);
                }

                m_bDownloadFail = true;
                MonoSingleton<ResourceManager>.Inst.DownloadError();
                return;
			}

			// assetbundle 파일이 다운로드 완료 되면 모든것은 메모리에 올라가있다. 실행 가능한 상테만 있고 인스턴스가 생성되지 않는다.
			if(download.isDone == true)
			{
				m_LoadedAssetBundles.Add(keyValue.Key, new LoadedAssetBundle(download.assetBundle));
				keysToRemove.Add(keyValue.Key);
			}

			if (MonoSingleton<ResourceManager>.Inst._fDownloadProgressValue == 0 && download.progress == 1)
			{

			}
			else
			{
				// The shared progress runs from 0 to 100 and reflects whichever download was
				// enumerated last this frame.
				MonoSingleton<ResourceManager>.Inst._fDownloadProgressValue = download.progress * 100;
			}
		}
		
        foreach (var key in keysToRemove)
        {
            WWW download = m_DownloadingWWWs[key];
            m_DownloadingWWWs.Remove(key);
            download.Dispose();
        }

		// Update all in progress operations
		for (int i = 0; i < m_InProgressOperations.Count; )
		{
			// False means the operation is done. i advances only when the entry is kept, because
			// RemoveAt shifts the later entries down.
			if (!m_InProgressOperations[i].Update())
			{
				m_InProgressOperations.RemoveAt(i);
			}
			else
				i++;
		}
			
	}

	// Load asset from the given assetBundle.
	static public AssetBundleLoadAssetOperation LoadAsset(string assetBundleName, string assetName)
	{
		// Each load method starts the bundle and its dependencies first, then queues an operation
		// that Update advances every frame.
		AssetBundleLoadAssetOperation operation = null;

		LoadAssetBundle(assetBundleName);

		operation = new AssetBundleLoadAssetOperationFull(assetBundleName, assetName, typeof(GameObject));
		m_InProgressOperations.Add(operation);

		return operation;
	}

	static public AssetBundleLoadOperation LoadSceneAsset(string assetBundleName, string levelName)
	{
		AssetBundleLoadOperation operation = null;

		LoadAssetBundle(assetBundleName);

		operation = new AssetBundleLoadLevelOperation(assetBundleName, levelName, true);
		m_InProgressOperations.Add(operation);

		return operation;
	}

	// Load asset from the given assetBundle.
	static public AssetBundleLoadAssetOperation LoadAssetAsync(string assetBundleName, string assetName, System.Type type)
	{
		AssetBundleLoadAssetOperation operation = null;

		LoadAssetBundle(assetBundleName);

		operation = new AssetBundleLoadAssetOperationFull(assetBundleName, assetName, type);
		m_InProgressOperations.Add(operation);

		return operation;
	}

	static public AssetBundleLoadOperation LoadLevelAsync(string assetBundleName, string levelName, bool isAdditive)
	{
		AssetBundleLoadOperation operation = null;

		LoadAssetBundle(assetBundleName);

		operation = new AssetBundleLoadLevelOperation(assetBundleName, levelName, isAdditive);
		m_InProgressOperations.Add(operation);

		return operation;
	}

	static public AssetBundleLoadOperation LoadLevelCache(string assetBundleName, string levelName)
	{
		AssetBundleLoadOperation operation = null;

		LoadAssetBundle(assetBundleName);

		operation = new AssetBundleLoadLevelCacheOperation(assetBundleName, levelName);
		m_InProgressOperations.Add(operation);

		return operation;
	}
}
