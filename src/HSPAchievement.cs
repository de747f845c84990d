using System;
using System.Collections.Generic;
using NE.Hsp;

/**
 * HSP 업적 처리용 승인 API를 제공한다.
 *
 * 해당 API는 아래와 같은 경우 동작하지 않으며, 에러 리턴된다.
 *
 *	1. HSP NClick Code 가 삽입되지 않은 경우
 *	(HSP 업적 관련 API는 HSP NClick이 체킹하는 API호출 시마다 저장한다.)
 *	2. 해당 게임에서 HSP NClick 버튼을 한번도 클릭한 적이 없는 경우
 *
 * (상기 두 경우는 HSP NStat상 wl_uk 항목을 알 수 없기 때문이다.)
 */
public class HSPAchievement : IDisposable
{
	/**
	 * HSP 업적을 위한 로드 콜백
	 *
	 */
	public interface HSPLoadAchievementsCB
	{
		/**
		 * HSP 업적 로드 시 호출되는 콜백
		 *
		 * @param achievements HSP 업적 리스트
		 * @param totalScore 게임의 전체 업적 점수
		 * @param totalCount 게임의 전체 업적 건수
		 * @param totalAchievedScore HSP 업적의 총 점수(achievements의 score 합)
		 * @param totalAchievedCount HSP 업적 건수
		 * @param result HSP 요청 결과
		 */
		void OnAchievementsLoad (List<HSPAchievement> achievements, int totalScore, int totalCount, int totalAchievedScore, int totalAchievedCount, HSPResult result);
	}

	/**
	 * HSP 업적을 위한 로드 콜백
	 *
	 */
	public interface HSPLoadAchievedInfoCB
	{
		/**
		 * HSP 업적 로드 시 호출되는 콜백
		 *
		 * @param totalAchievedScore HSP 업적을 달성한 총 점수 (업적 미달성 건은 제외됨)
		 * @param totalAchievedCount HSP 업적을 달성한 총 개수 (업적 미달성 건은 제외됨)
		 * @param result HSP 요청 결과
		 */
		void OnAchievedInfoLoad (int totalAchievedScore, int totalAchievedCount, HSPResult result);
	}

	/**
	 * HSP 업적을 위한 리포트 콜백
	 *
	 */
	public interface HSPReportAchievementCB
	{
		/**
		 * HSP 업적 리포트 콜백
		 *
		 * @param result HSP 요청 결과
		 */
		void OnAchievementReport (HSPResult result);

	}


	/// <summary>
	/// Slot number of the native-side object. It is handed to the Java constructor and later to
	/// HspNativeBridge.ReleaseObject, so both sides must agree on it.
	/// </summary>
	private int _index;

	private UnityEngine.AndroidJavaObject jo;

	public HSPAchievement (int index)
	{
		_index = index;

		// Each instance wraps its own Java HspAchievement built from the same index. The getters
		// below read from this object rather than from managed fields.
		jo = new UnityEngine.AndroidJavaObject ("com.nhnent.hsp.deprecated.HspAchievement", _index);
	}

	/// <summary>
	/// Releases the native slot first and then the Java proxy. After Dispose, every getter that
	/// calls jo is no longer usable.
	/// </summary>
	public void Dispose ()
	{
		HspNativeBridge.ReleaseObject (_index);

		jo.Dispose ();
	}

	/**
	 * 획득한 업적의 업적 ID 을 리턴한다.
	 *
	 * @return java.lang.String
	 */
	public string GetAchievementID ()
	{
		return jo.Call<string> ("getAchievementID");
	}

	/**
	 * 획득한 업적의 업적명을 리턴한다.
	 *
	 * @return java.lang.String
	 */
	public string GetTitle ()
	{
		return jo.Call<string> ("getTitle");
	}

	/**
	 * 획득한 업적의 업적설명을 리턴한다.
	 *
	 * @return java.lang.String
	 */
	public string GetDetail ()
	{
		return jo.Call<string> ("getDetail");
	}

	/**
	 * 획득한 업적의 업적 점수를 리턴한다.
	 *
	 * @return int
	 */
	public int GetScore ()
	{
		return jo.Call<int> ("getScore");
	}

	/**
	 * 획득한 업적의 획득 아이콘을 획득하기 위한 URL을 리턴(String) 한다.
	 *
	 * @return java.lang.String
	 */
	public string GetAchievedIconURL ()
	{
		return jo.Call<string> ("getAchievedIconURL");
	}
	
	/**
	 * 획득한 업적의 미획득 아이콘을 획득하기 위한 URL을 리턴(String) 한다.
	 *
	 * @return java.lang.String
	 */
	public string GetUnachievedIconURL ()
	{
		return jo.Call<string> ("getUnachievedIconURL");
	}
	
	/**
	 * 획득한 업적의 획득 여부 확인 결과를 리턴한다
	 * 
	 * @return boolean
	 */
	public bool IsAchieved ()
	{
		return jo.Call<bool> ("isAchieved");
	}

	/**
	 * 로그인된 게임, 사용자로 HSP 업적 리스트를 요청한다.
	 *
	 * @param gameNo         로그인된 게임의 번호
	 * @param memberNo       로그인된 사용자의 HSP 회원번호
	 * @param callback       결과 콜백
	 */
	public static void LoadAchievements(int gameNo, long memberNo, HSPLoadAchievementsCB callback)
	{
		// A null callback is not rejected here. RegisterCallback returns -1 for it, and that -1 is
		// still passed to the Java call.
		int handle = HSPCallbackHandler.RegisterCallback(callback);

		// The Java class proxy is only needed for the static call, so it is disposed as soon as
		// the call returns. The result arrives later through the registered handle.
		using (UnityEngine.AndroidJavaClass jc = new UnityEngine.AndroidJavaClass("com.nhnent.hsp.deprecated.HspAchievement")) {
			jc.CallStatic ("hspLoadAchievements", gameNo, memberNo, handle);
		}
	}

	/**
	 * 로그인된 게임, 사용자로 HSP 업적 정보(달성된 업적수, 총 업적 달성 수)를 요청한다.
	 *
	 * @param gameNo         로그인된 게임의 번호
	 * @param memberNo       로그인된 사용자의 HSP 회원번호
	 * @param callback       결과 콜백
	 */
	public static void LoadAchievedInfo(int gameNo, long memberNo, HSPLoadAchievedInfoCB callback)
	{
		int handle = HSPCallbackHandler.RegisterCallback(callback);

		using (UnityEngine.AndroidJavaClass jc = new UnityEngine.AndroidJavaClass("com.nhnent.hsp.deprecated.HspAchievement")) {
			jc.CallStatic ("hspLoadAchievedInfo", gameNo, memberNo, handle);
		}
	}

	/**
	 * 게임에서 사용자에게 HSP 업적을 달성했다고 보고하기 위한 처리를 요청한다.
	 *
	 * @param achievementId 업적 ID
	 * @param callback      업적 요청에 대한 결과 콜백
	 */
	public static void ReportAchievement(string achievementId, HSPReportAchievementCB callback)
	{
		// The handle is registered before the native call, so the Java side can look it up even if
		// it answers at once.
		int handle = HSPCallbackHandler.RegisterCallback(callback);

		using (UnityEngine.AndroidJavaClass jc = new UnityEngine.AndroidJavaClass("com.nhnent.hsp.deprecated.HspAchievement")) {
			jc.CallStatic ("hspReportAchievement", achievementId, handle);
		}
	}
}
