using UnityEngine;

//Note: This is the structure used to handle the LOADING of the level.
public class AssetBundleLoadLevelCacheOperation : AssetBundleLoadOperation
{
	protected string m_AssetBundleName;
	protected string m_LevelName;

	protected string m_DownloadingError;
	protected bool m_bDownloadComplete = false;

	public AssetBundleLoadLevelCacheOperation(string assetbundleName, string levelName)
	{
		m_AssetBundleName = assetbundleName;
		m_LevelName = levelName;
		m_bDownloadComplete = false;
	}

	/// <summary>
	/// Returns true while the bundle is still pending, and false once it is loaded, after which
	/// polling stops.
	/// </summary>
	public override bool Update ()
	{
		if (m_bDownloadComplete)	return false;

		LoadedAssetBundle bundle = AssetBundleManager.GetLoadedAssetBundle (m_AssetBundleName, out m_DownloadingError);
		
		if (bundle != null) {
			m_bDownloadComplete = true;
			return false;
		}
		
		return true;
	}

	public override bool IsDone ()
	{
		// Return if meeting downloading error.
		// m_DownloadingError might come from the dependency downloading.
		if (!m_bDownloadComplete && m_DownloadingError != null) {
			Debug.LogError(m_DownloadingError);
			return true;
		}
		
		return m_bDownloadComplete;
	}
}
