using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads a scene from an asset bundle once AssetBundleManager has the bundle, added to the open
/// scenes or replacing them; done when the load is done, or at once when the bundle failed to
/// download.
/// </summary>
public class AssetBundleLoadLevelOperation : AssetBundleLoadOperation
{
	protected string			m_AssetBundleName;
	protected string			m_LevelName;
	protected bool				m_IsAdditive;
	protected string			m_DownloadingError;
	protected AsyncOperation	m_Request;

	public AssetBundleLoadLevelOperation(string assetbundleName, string levelName, bool isAdditive)
	{
		m_AssetBundleName = assetbundleName;
		m_LevelName = levelName;
		m_IsAdditive = isAdditive;
	}

	/// <summary>
	/// Returns true while the bundle is still pending, and false once the load is started.
	/// </summary>
	public override bool Update()
	{
		if (m_Request != null)
			return false;

		LoadedAssetBundle bundle = AssetBundleManager.GetLoadedAssetBundle(m_AssetBundleName, out m_DownloadingError);
		if (bundle != null)
		{
			if (m_IsAdditive)
				m_Request = SceneManager.LoadSceneAsync(m_LevelName, LoadSceneMode.Additive);
			else
				m_Request = SceneManager.LoadSceneAsync(m_LevelName);

			return false;
		}
		else
		{
			return true;
		}
	}

	public override bool IsDone()
	{
		// m_DownloadingError might come from the dependency downloading.
		if (m_Request == null && m_DownloadingError != null)
		{
			Debug.LogError(m_DownloadingError);
			return true;
		}

		return m_Request != null && m_Request.isDone;
	}
}
