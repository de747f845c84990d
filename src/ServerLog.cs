
//==============================================
// 서버로그 초기화, 시간측정
public class ServerLog : Singleton<ServerLog>
{
	/// <summary>
	/// Paddock passes PaddockTime here at the end of its loading coroutine.
	/// </summary>
	public enum TIME_TYPE
	{
		None = 0,
		PaddockTime,
		StartLineTime,
		RaceTime,
		ReplayTime,
		CeremonyTime,
	}

	/// <summary>
	/// InitPlayStateTimeLog resets this to None before the paddock coroutine starts.
	/// </summary>
	TIME_TYPE curTimeType = TIME_TYPE.None; 
	float standTime = 0f;

	public void InitPlayStateTimeLog()
	{
		curTimeType = TIME_TYPE.None; 
	}

	public void SetPlayStateTimeLog(TIME_TYPE timeType)
	{
	}

	public void SendPlayStateTimeLog()
	{
	}
}
