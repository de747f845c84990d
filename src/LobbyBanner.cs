using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The lobby's rotating banners, built from the banners BannerManager downloaded for the lobby.
/// </summary>
public class LobbyBanner : MonoBehaviour
{
	/// <summary>
	/// Placement code of the lobby in the low 16 bits of each vecWhere entry, as
	/// BannerManager.BannerDownLoadStart matches it.
	/// </summary>
	private const int LOBBY_WHERE = 1;

	[SerializeField]
	private EventSceneBannerListING _bannerList;

	/// <summary>
	/// Only banners in the current language are used, once per matching placement entry.
	/// </summary>
	public void MakeBannerList()
	{
		if (MonoSingleton<BannerManager>.Inst.m_sig == null)
		{
			return;
		}

		int nCount = 0;
		foreach (KeyValuePair<string, HorseRace_BannerInfo> bannerSet in MonoSingleton<BannerManager>.Inst.m_sig.mapBannerInfo)
		{
			if (MonoSingleton<Global>.Inst.GetCurrentLanguageCode() != bannerSet.Value.nLanguageCode)
				continue;

			for (int i = 0; i < bannerSet.Value.vecWhere.Count; i++)
			{
				if ((bannerSet.Value.vecWhere[i] & 0xffff) == LOBBY_WHERE)
				{
					nCount++;
					_bannerList.SetItem(MonoSingleton<BannerManager>.Inst.GetTexture(bannerSet.Key), bannerSet.Value.strTargetURL);
				}
			}
		}

		_bannerList.SetBannerCount(nCount);
	}
}
