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
		int num = 0;
		string text = lpAbuse;
		for (int i = 0; i < listData.size; i++)
		{
			string mWord = listData[i].mWord;
			string text2 = string.Empty;
			// The marking repeats once per word character, so "*" for "abc" gives "***".
			for (int j = 0; j < mWord.Length; j++)
			{
				text2 += chMarking;
			}
			// Each word is used as a regex pattern that ignores case, so metacharacters in it are
			// not matched literally.
			text = Regex.Replace(text, mWord, text2, RegexOptions.IgnoreCase);
			text = text.Replace(mWord, text2);
		}
		lpAbuse = text;
		return num;
	}
}
