// Part of the stand-in for the HSP platform SDK: the bridge to its native plug-in (NE.Hsp.HspNativeBridge, NativePluginUtil).
namespace NE.Hsp
{
	/// <summary>
	/// There is no native plug-in on this machine: calls reach no native side (so no callback
	/// comes) and every value read answers its type's default (no promotion, no data).
	/// </summary>
	public static class HspNativeBridge
	{
		public static void AmigoCall(int code, object callback, params object[] args)
		{
		}

		public static void CgpCall(int code, object callback, params object[] args)
		{
		}

		public static T CgpGet<T>(int code, params object[] args)
		{
			return default(T);
		}

		public static T PromoInfoGet<T>(int code, params object[] args)
		{
			return default(T);
		}

		public static T PromoItemGet<T>(int code, int index)
		{
			return default(T);
		}

		public static void ReleaseObject(int index)
		{
		}
	}

	public static class NativePluginUtil
	{
		public static class StringBuilder
		{
			/// <summary>
			/// Reads the integer at the front of the buffer and removes it together with the one
			/// separator character after it, e.g. "2,5,8" gives 2 and leaves "5,8".
			/// </summary>
			public static int GetIntValue(ref string buffer)
			{
				int end = 0;
				if (end < buffer.Length && buffer[end] == '-')
				{
					end++;
				}
				while (end < buffer.Length && char.IsDigit(buffer[end]))
				{
					end++;
				}

				int value = int.Parse(buffer.Substring(0, end));
				buffer = (end < buffer.Length) ? buffer.Substring(end + 1) : string.Empty;
				return value;
			}
		}
	}
}
