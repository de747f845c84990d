/// <summary>
/// Values the server's signals carry.
/// </summary>
public static class ConstValue
{
	/// <summary>
	/// Reasons of Notice_ForceDisconnect_Sig.nDisconnectType.
	/// </summary>
	public enum DISCONNECT_REASON
	{
		RECONNECT_OTHER_DEVICE,
	}
}
