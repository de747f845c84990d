/// <summary>
/// Inflow-log step of the shop's entry log, passed to the log as an int.
/// </summary>
public static class InflowType
{
	public const int InflowType_Menu = 0;
}
