/*
 * Two static query methods, both marked Obsolete with the error flag set, so any call to them
 * fails to compile. Their bodies are empty. The two callback interfaces stay declared here for
 * mapping Kakao IDs to member numbers and back.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class HSPKakao
{
    /// <summary>
    /// With the second Obsolete argument set to true, a call site is a compile error rather than a
    /// warning.
    /// </summary>
    [System.Obsolete("QueryHSPMemberNos() is deprecated, use HSPSocial.QueryHSPMemberNos instead.", true)]
	public static void QueryHSPMemberNos(List<string> kakaoIds, HSPKakao.HSPQueryHSPMemberNosCB callback)
	{
	}

    [System.Obsolete("QueryKakaoIds() is deprecated, use HSPSocial.QueryIdpIds instead.", true)]
	public static void QueryKakaoIds(List<long> memberNos, HSPKakao.HSPQueryKakaoIDsCB callback)
	{
	}

	public interface HSPQueryHSPMemberNosCB
	{
		void onHSPMemberNosReceive(Dictionary<string, long> memberNoDic, HSPResult result);
	}

	public interface HSPQueryKakaoIDsCB
	{
		void OnKakaoIDsReceive(Dictionary<long, string> kakaoIdDic, HSPResult result);
	}
}
