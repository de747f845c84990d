namespace DataStruct
{
	public static class RookieUI
	{
		/// <summary>
		/// States of Rookie_Mission_info.nMissionState, numbered like ENUM_ROOKIEMISSION_STATE (not
		/// started, in progress, done).
		/// </summary>
		public enum ENUM_MISSION_STATE
		{
			READY	= 0,
			ING		= 1,
			END		= 2,
		}
	}
}
