/*
 * Masks listed words in text: each stored word is matched as a case-insensitive regex pattern,
 * then as a literal, and replaced by the marking repeated once per word character.
 */
using System.Text.RegularExpressions;
using UnityEngine;

public class AbuseDB
{
	public BetterList<AbuseWord> listData = new BetterList<AbuseWord>();

	public struct AbuseWord
	{
		public string mWord;

		public int mGrade;
	}

	private const int INT_SIZE = 4;

	public AbuseDB(Storage storage)
	{
		loadAbuseDB();
	}

	private void loadAbuseDB()
	{
	}

	public int findAbuseAndReplaceTo(ref string lpAbuse, string chMarking, bool log = false)
	{
		int findCount = 0;
		string temp = lpAbuse;
		for (int i = 0; i < listData.size; i++)
		{
			string mWord = listData[i].mWord;
			string replaceString = string.Empty;
			// A five-letter word with marking "*" yields "*****".
			for (int j = 0; j < mWord.Length; j++)
			{
				replaceString += chMarking;
			}
			temp = Regex.Replace(temp, mWord, replaceString, RegexOptions.IgnoreCase);
			temp = temp.Replace(mWord, replaceString);
		}
		lpAbuse = temp;
		return findCount;
	}
}
