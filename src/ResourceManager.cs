/*
 * Downloads the asset bundles listed by SceneControl.GetListAssetBundle3D into Unity's cache.
 * DownloadResource waits for Caching.ready, loads the manifest through Initialize, then skips
 * everything if every bundle hash is already cached. Otherwise it caches and unloads each bundle
 * in turn, advancing _nCurResourceCount for GetProgressBarValue and sending a log per step.
 * Success is reported through the callback set by SetOnDownloadFinish, and DownloadError reports
 * failure and stops the loop.
 */
using UnityEngine;
using System.Collections;
using System;

public class ResourceManager : MonoSingleton<ResourceManager> {
	// Download Server
	const string kAssetBundlesPath = "/AssetBundles/";
	
	public bool _bLoadResourceComplete;// 로딩이 끝났는지..
	public bool _bLoadResourceError;
	
	public delegate void delegateFinish( bool bSuccess );
	/// <summary>
	/// Only one finish callback is kept; SetOnDownloadFinish replaces any earlier one.
	/// </summary>
	private delegateFinish OnDownloadFinish = null;
	
	public bool _bDownloadError = false;
	/// <summary>
	/// Progress of the current bundle, read as a 0 to 100 percentage because of the 0.01 factor in
	/// GetProgressBarValue.
	/// </summary>
	public float _fDownloadProgressValue;
	private int _nCurResourceCount = 0;
	private int _nTotalResourceCount = 0;
	
	string _strDownloadURL = string.Empty;
	
	// Use this for initialization
	private void Start () {
		DontDestroyOnLoad(this);
	}
	
	public void SetOnDownloadFinish( delegateFinish onFinishCallback )
	{
		OnDownloadFinish = onFinishCallback;
	}
	
	public void DownloadResource()
	{
		StartCoroutine(DownloadResourceProcess());		
	}
	
	public float GetProgressBarValue()
	{
		float fMaxValue = 100.0f;
		// The total is re-read on each call. The float division below gives infinity rather than
		// an exception when the total is 0, and the check after it then returns 0.
		_nTotalResourceCount = MonoSingleton<Global>.Inst.SceneControl.GetListAssetBundle3D().Count;
		
		// 해당 파일의 비중
		float fValueUnit = fMaxValue / _nTotalResourceCount;
		
		if( _nTotalResourceCount == 0 )
			return 0f;
		
		// 기존 파일의 값들의 합
		float fValue = 0f;
		// With 4 bundles, a count of 1 and progress at 50, the unit is 25 and the value is 25 +
		// 25*50*0.01 = 37.5, which returns 0.375. The count includes the two steps
		// DownloadResourceProcess adds before the first bundle, and once it reaches the total the
		// bar reads 1.
		fValue = fValueUnit * _nCurResourceCount;  
			
		// 현재 파일의 값
		if( _nCurResourceCount < _nTotalResourceCount )
		{
			fValue += fValueUnit * _fDownloadProgressValue * 0.01f;
			return fValue / fMaxValue;
		}
		else
		{
			return 1f;
		}
	}
	
	// 리소스 다운 횟수 로그
	private void DownloadResourceLog(int nCount)
	{
		string strLogText = "Down_end" + nCount.ToString();
		// A count of 3 sends "Down_end3".
		MonoSingleton<Global>.Inst.SendInflowLog_ForFirstRun(1, 7, strLogText, string.Empty, 0);			
	}
	
	// 리소스 다운 시작 로그
	private void DownloadResourceStartLog()
	{
		MonoSingleton<Global>.Inst.SendInflowLog_ForFirstRun(1, 6, "Down_start", string.Empty, 0);			
	}
	
	// 리소스 다운 종료 로그
	private void DownloadResourceEndLog()
	{
	}
	
	// 캐싱이 되어 있는지 확인한다.
	private bool IsExistCaching()
	{
		// Builds the same URL that Initialize sets as the base download URL. Platforms without a
		// folder give null, which string.Format writes as empty.
		string platformFolderForAssetBundles = GetPlatformFolderForAssetBundles(Application.platform);
		string strDownloadURL = string.Format("http://{0}/{1}/", Defines.DOWNLOAD_URL, platformFolderForAssetBundles);
		
		// AssetBundleManifest를 가져오지 못했을 경우, 무조건 다운로드함.
		if( AssetBundleManager.AssetBundleManifestObject == null )
			return false;
		
		for( int i=0; i<MonoSingleton<Global>.Inst.SceneControl.GetListAssetBundle3D().Count; ++i )
		{
			ASSETBUNDLE_DATA itemAssetBundle3D = MonoSingleton<Global>.Inst.SceneControl.GetListAssetBundle3D()[i];
			string assetBundleName = itemAssetBundle3D.strAssetBundleName;
			// The first bundle whose manifest hash is not cached returns false. An empty list
			// returns true.
			string strURLAssetBundle = strDownloadURL + assetBundleName;
			
			// 새것이 등록되어 있으면! 다운로드!
			if( Caching.IsVersionCached(strURLAssetBundle, AssetBundleManager.AssetBundleManifestObject.GetAssetBundleHash(assetBundleName)) == false )
			{
				return false;
			}
		}
		return true;
	}
	
	private IEnumerator DownloadResourceProcess()
	{
		// 내려 받기 시작.
		_bDownloadError = false;
		// The reset makes progress start over on every run.
		_nCurResourceCount = 0;
		
		// 캐시 처리가 아직 끝나지 않았으면, 대기.
		do
		{
			// A do-while always waits at least one frame, even when the cache is already ready.
			yield return null;
		}
		while( Caching.ready == false );
		
		// 먼저 Manifest를 로딩한다.
		yield return StartCoroutine(Initialize());
		// Must run after Initialize, because it reads the manifest that Initialize loads; a null
		// manifest forces the download path.
		bool bIsExistCaching = IsExistCaching();

		if( bIsExistCaching == true )
		{
			// On the cached path the count stays 0 and no per-step logs are sent.
			MonoSingleton<Global>.Inst.SendInflowLog_ForFirstRun_DownloadSkip(1, 6, "Down_start", "Skip", 0);			
			if( OnDownloadFinish != null )
				OnDownloadFinish(true);			
		}
		else
		{
			// 리소스 다운 횟수 카운트
			// 1. 시작 : 0~15%값, 로딩페이지 진입시 확인
			MonoSingleton<Global>.Inst.SendInflowLog_ForFirstRun(1, 6, "Down_start", "New", 0);			
			// The two steps before the loop are logged as Down_end1 and Down_end2.
			_fDownloadProgressValue = 0f;
			_nCurResourceCount++;
			DownloadResourceLog(_nCurResourceCount);
			
			// 2. 로딩 시작 : 15%, 다운로드 페이지 진입 직후 확인
			_fDownloadProgressValue = 0f;
			_nCurResourceCount++;
			DownloadResourceLog(_nCurResourceCount);
			
			// 3. 로딩 종료
			for(int i=0; i<MonoSingleton<Global>.Inst.SceneControl.GetListAssetBundle3D().Count; ++i)
			{
				ASSETBUNDLE_DATA itemAssetBundle3D = MonoSingleton<Global>.Inst.SceneControl.GetListAssetBundle3D()[i];
				
				// Load AssetBundle (Caching)
				yield return StartCoroutine( LoadLevelCache( itemAssetBundle3D.strAssetBundleName, itemAssetBundle3D.strAssetBundleSceneName ) );
				
				// 메모리에서 에셋번들 내리기.
				AssetBundleManager.UnloadAssetBundle( itemAssetBundle3D.strAssetBundleName, true );
				
				_fDownloadProgressValue = 0f;
				_nCurResourceCount++;
				// Each cached bundle adds one step, so 3 bundles log Down_end3 through Down_end5.
				// If DownloadError ran during a load, the break below follows this log.
				DownloadResourceLog(_nCurResourceCount);
				
				// 에러 발생시 로딩 중지.
				if(_bDownloadError)
					break;
			}
			
			// After an error no success is reported, since DownloadError has already sent false.
			if(!_bDownloadError && OnDownloadFinish != null)
				OnDownloadFinish(true);
		}
		yield return null;
	}
	
	/// <summary>
	/// Reports failure at once, and can also be called when no download is running. The flag only
	/// stops the bundle loop after its current bundle.
	/// </summary>
	public void DownloadError()
	{
		_bDownloadError = true;				
		
		if(OnDownloadFinish != null)
			OnDownloadFinish(false);
	}
	
	private void OnDestroy() {
	}
	
    protected IEnumerator Initialize()
    {
        var platformFolderForAssetBundles = GetPlatformFolderForAssetBundles(Application.platform);
		
        // Initialize AssetBundleManifest which loads the AssetBundleManifest object.
		string strDownloadURL = string.Format("http://{0}/{1}/", Defines.DOWNLOAD_URL, platformFolderForAssetBundles);
		// The base URL is set before the manager initializes, so the manifest request uses it.
		AssetBundleManager.BaseDownloadingURL = strDownloadURL;
		
        var request = AssetBundleManager.Initialize(platformFolderForAssetBundles);
        if (request != null)
		{
            yield return StartCoroutine(request);
		}
    }

    public string GetRelativePath()
    {
        if (Application.isEditor)// application is the editor
            return "file://" + System.Environment.CurrentDirectory.Replace("\\", "/"); // Use the build directory
        else if (Application.isWebPlayer)// application is a web player
            return System.IO.Path.GetDirectoryName(Application.absoluteURL).Replace("\\", "/")+ "/StreamingAssets";
        else if (Application.isMobilePlatform || Application.isConsolePlatform)
            return Application.streamingAssetsPath;
        else // For standalone player.
            return "file://" + Application.streamingAssetsPath;
    }

    /// <summary>
    /// Any platform not listed returns null.
    /// </summary>
    private static string GetPlatformFolderForAssetBundles(RuntimePlatform platform)
    {
        switch (platform)
        {
            case RuntimePlatform.Android:
                return "Android";
            case RuntimePlatform.IPhonePlayer:
                return "iOS";
            case RuntimePlatform.WindowsWebPlayer:
            case RuntimePlatform.OSXWebPlayer:
                return "WebPlayer";
            case RuntimePlatform.WindowsPlayer:
                return "Windows";
            case RuntimePlatform.OSXPlayer:
                return "OSX";
            default:
                return null;
        }
    }

    protected IEnumerator LoadAsset(string assetBundleName, string assetName)
    {
        // Load asset from assetBundle.
        AssetBundleLoadAssetOperation request = AssetBundleManager.LoadAssetAsync(assetBundleName, assetName, typeof(GameObject));
        if (request == null)
            yield break;
        yield return StartCoroutine(request);
    }

    protected IEnumerator Load(string assetBundleName, string assetName)
    {
        // Load asset.
        AssetBundleLoadAssetOperation request = AssetBundleManager.LoadAssetAsync(assetBundleName, assetName, typeof(GameObject));
        if (request == null)
            yield break;
        yield return StartCoroutine(request);
        // Get the asset.
        GameObject prefab = request.GetAsset<GameObject>();
        // Unlike LoadAsset, this also instantiates the loaded prefab when one is found.
        if (prefab != null)
            GameObject.Instantiate(prefab);
    }
    protected IEnumerator LoadLevel(string assetBundleName, string levelName, bool isAdditive)
    {
        // Load level from assetBundle.
        AssetBundleLoadOperation request = AssetBundleManager.LoadLevelAsync(assetBundleName, levelName, isAdditive);
        if (request == null)
            yield break;
        yield return StartCoroutine(request);
    }

    protected IEnumerator LoadLevelCache(string assetBundleName, string levelName)
    {
        // Load level from assetBundle.
        AssetBundleLoadOperation request = AssetBundleManager.LoadLevelCache(assetBundleName, levelName);
        if (request == null)
            yield break;
            
        // Polls IsDone once a frame instead of yielding the operation, and always waits at least
        // one frame. A null request ends the coroutine at once.
        do
        {
            yield return null;
        }
        while( request.IsDone() == false );
    }
}
