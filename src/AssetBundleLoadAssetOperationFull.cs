using UnityEngine;

/// <summary>
/// Loads one asset from an asset bundle once AssetBundleManager has the bundle; done when the
/// asset request is done, or at once when the bundle failed to download.
/// </summary>
public class AssetBundleLoadAssetOperationFull : AssetBundleLoadAssetOperation
{
	protected string				m_AssetBundleName;
	protected string				m_AssetName;
	protected string				m_DownloadingError;
	protected System.Type			m_Type;
	protected AssetBundleRequest	m_Request = null;

	public AssetBundleLoadAssetOperationFull(string bundleName, string assetName, System.Type type)
	{
		m_AssetBundleName = bundleName;
		m_AssetName = assetName;
		m_Type = type;
	}

	/// <summary>
	/// Null until the request is done, or when the asset is not a T.
	/// </summary>
	public override T GetAsset<T>()
	{
		if (m_Request != null && m_Request.isDone)
			return m_Request.asset as T;
		else
			return null;
	}

	/// <summary>
	/// Returns true while the bundle is still pending, and false once the request is made.
	/// </summary>
	public override bool Update()
	{
		if (m_Request != null)
			return false;

		LoadedAssetBundle bundle = AssetBundleManager.GetLoadedAssetBundle(m_AssetBundleName, out m_DownloadingError);
		if (bundle != null)
		{
			m_Request = bundle.m_AssetBundle.LoadAssetAsync(m_AssetName, m_Type);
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
