/// <summary>
/// Inflow-log steps of the first run's nickname and world popups.
/// </summary>
public static class firstrun_tutorial2_inflowtype
{
	public enum InflowType
	{
		NICK_SERVER,
		WORLD_SERVER,
	}
}
