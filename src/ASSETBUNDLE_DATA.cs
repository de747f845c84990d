/// <summary>
/// An asset bundle and the additive scene it holds. A struct, so GlobalSceneControl can reuse one
/// value while adding copies to its list.
/// </summary>
public struct ASSETBUNDLE_DATA
{
	public string strAssetBundleName;
	public string strAssetBundleSceneName;
}
