// Stand-in for the CodeProject "Numeric String Sort in C#" StringLogicalComparer that src/NumericComparer.cs builds on: natural-order string comparison.
using System;
using System.Globalization;

public static class StringLogicalComparer
{
	/// <summary>
	/// Compares the way people order names: runs of digits by their number ("a2" before "a10"),
	/// everything else as text in the current culture, ignoring case. Null comes first.
	/// </summary>
	public static int Compare(string s1, string s2)
	{
		if (s1 == null || s2 == null)
		{
			return (s1 == null ? 0 : 1) - (s2 == null ? 0 : 1);
		}

		int i1 = 0;
		int i2 = 0;
		while (i1 < s1.Length && i2 < s2.Length)
		{
			bool digits = char.IsDigit(s1[i1]);
			int end1 = RunEnd(s1, i1, digits);
			int end2 = RunEnd(s2, i2, char.IsDigit(s2[i2]));
			string run1 = s1.Substring(i1, end1 - i1);
			string run2 = s2.Substring(i2, end2 - i2);

			int result;
			if (digits && char.IsDigit(s2[i2]))
			{
				// Compare the numbers without their leading zeros: the longer is larger, then digit
				// by digit.
				string n1 = run1.TrimStart('0');
				string n2 = run2.TrimStart('0');
				result = (n1.Length != n2.Length) ? n1.Length.CompareTo(n2.Length) : string.CompareOrdinal(n1, n2);
			}
			else
			{
				result = string.Compare(run1, run2, CultureInfo.CurrentCulture, CompareOptions.IgnoreCase);
			}

			if (result != 0)
			{
				return result;
			}

			i1 = end1;
			i2 = end2;
		}

		return (s1.Length - i1).CompareTo(s2.Length - i2);
	}

	private static int RunEnd(string s, int start, bool digits)
	{
		int end = start;
		while (end < s.Length && char.IsDigit(s[end]) == digits)
		{
			end++;
		}
		return end;
	}
}
