namespace DRADAVIO.Client
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// DRADAVIO 클라이언트 유틸
	/// </summary>
	internal sealed class DRADAVIOUtils
	{
		/// <summary>
		/// 사용하지 않음.
		/// </summary>
		public DRADAVIOUtils()
		{
		}

		/// <summary>
		/// 바리어블 어레이를 고정된 길이의 List로 바꾼다.
		/// </summary>
		/// <param name="byteArray">가변 어레이</param>
		/// <param name="count">길이</param>
		/// <param name="aList">변경할 List</param>
		public static void ArrayToList(byte[] byteArray, int count, List<byte> aList)
		{
			aList.Clear();
			// Clear must come first, because setting Capacity below the current Count throws
			// ArgumentOutOfRangeException. A null array leaves the list empty.
			aList.Capacity = count;
			if (byteArray == null)
			{
				return;
			}
			// A count above byteArray.Length throws IndexOutOfRangeException.
			for (uint i = 0; i < count; i++)
			{
				aList.Add(byteArray[i]);
			}
		}

		/// <summary>
		/// Null이면 빈 문자열로 만들어서 돌려준다.
		/// </summary>
		/// <param name="canBeNull">null일수 있는 문자열</param>
		/// <returns>null이 아닌 문자열</returns>
		public static string MakeStringNonNull(string canBeNull)
		{
			if (canBeNull == null)
			{
				return String.Empty;
			}
			return canBeNull;
		}
	}
}
