/// <summary>
/// Inflow-log type of the shop's entry log, passed to the log as an int.
/// </summary>
public static class InflowMethod
{
	public const int InflowMethod_Post = 0;
}
