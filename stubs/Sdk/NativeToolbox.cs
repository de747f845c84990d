// Part of the stand-in for the NativeToolbox plug-in (NativeToolbox, NativeToolboxAgent): this machine sends no SMS.
using UnityEngine;

public class NativeToolboxAgent : MonoBehaviour
{
}

public class NativeToolbox
{
	public static class MessagingKit
	{
		/// <summary>
		/// There is no phone here: the message is not sent.
		/// </summary>
		public static void SendSMS(string number, string content)
		{
		}
	}
}
