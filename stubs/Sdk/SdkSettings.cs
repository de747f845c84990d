// Part of the stand-in for the platform SDKs: the settings the start (the Player, or a test) fills before the first scene.
namespace Stubs
{
	/// <summary>
	/// What the HSP sign-in stand-in answers with: every login succeeds as this member with this
	/// ticket, and the game server address is ServerAddress ("host:port").
	/// </summary>
	public static class SdkSettings
	{
		public static long MemberNo = 0;
		public static string Ticket = string.Empty;
		public static string ServerAddress = string.Empty;
	}
}
