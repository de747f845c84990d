using UnityEngine;

/// <summary>
/// Debug assertion: when the condition is false, logs an error with the message parts joined.
/// Play goes on.
/// </summary>
public static class CAssert
{
	public static void Test(bool bCondition, params object[] messages)
	{
		if (bCondition)
			return;

		Debug.LogError("Assertion failed: " + string.Concat(messages));
	}
}
