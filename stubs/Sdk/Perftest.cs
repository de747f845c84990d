// Part of the stand-in for the Perftest SDK (PerftestManager). Nothing leaves the machine.
public static class PerftestManager
{
	/// <summary>
	/// Would start performance reporting for this user; there is nowhere to report to.
	/// </summary>
	public static void J(string appKey, string userId, string gameId, string gameVersion)
	{
	}
}
