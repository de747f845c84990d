/*
 * An IComparer that sorts by StringLogicalComparer, which reads the digits in strings as numbers.
 * Plain strings are compared directly and HorseRace_FriendInfo objects by nickname; any other pair
 * returns -1.
 */
using System;
using System.Collections.Generic;
using System.Collections;

/// <summary>
/// string의 숫자를 인식해서 정렬
/// </summary>
public class NumericComparer : System.Collections.IComparer
{
    private static string strNumericStringSortFunctionCopyRight = "referenced by 'http://www.codeproject.com/Articles/11016/Numeric-String-Sort-in-C'";
    public int Compare(object x, object y)
    {
        if (x is string && y is string)
        {
            return (StringLogicalComparer.Compare((string)x, (string)y));
        }

        else if (x is HorseRace_FriendInfo && y is HorseRace_FriendInfo)
        {
			return (StringLogicalComparer.Compare(((HorseRace_FriendInfo)x).strNickName, ((HorseRace_FriendInfo)y).strNickName));
        }
		
        return -1;
    }
}
