/*
 * Loads a table of graded words from a binary file under the data path at startup, then masks each
 * word's occurrences in a string with a marking string repeated once per character. The file holds
 * an Int32 entry count and an Int32 fixed byte width, then for each entry an Int32 grade followed
 * by that many zero-padded bytes.
 */
using UnityEngine;
using System.Runtime.InteropServices;
using System.IO;
using System.Text;

public class AbuseDBTest : MonoBehaviour {

	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]
	public struct AbuseWord
	{
		public int mGrade;
		public string mWord;
	}
	
	public BetterList<AbuseWord> listData = new BetterList<AbuseWord>();
	#region GameObject Life Time
	void Start () {
		string informationPath = Application.dataPath + "/Data/hgaud.hdc";

		FileStream fs = new FileStream(informationPath,FileMode.Open, FileAccess.Read);
		BinaryReader br = new BinaryReader(fs);
		int totLength = br.ReadInt32();
		int fixLength = br.ReadInt32();
		
		for (int i = 0; i < totLength; i++)
		{
			int grade = br.ReadInt32();
			byte[] bArr = br.ReadBytes(fixLength);
			
			int realLength = bArr.Length;
			// The word ends at the first zero byte, or fills the whole field if none. For example,
			// width 8 with bytes "ab" then zeros gives realLength 2.
			for (int bb = 0; bb < bArr.Length; bb++)
			{
				if (bArr[bb] == 0)
				{
					realLength = bb;
					break;
				}
			}
			byte[] realWord = new byte[realLength];
			for (int cc = 0; cc < realLength; cc++)
			{
				realWord[cc] = bArr[cc];
			}
			
			// Decodes with the platform's default code page.
			string word = System.Text.Encoding.Default.GetString(realWord);
			AbuseWord createWord = new AbuseWord();
			createWord.mGrade = grade;
			createWord.mWord = word;
			listData.Add(createWord);
		}
		br.Close();
		fs.Close();
		
		
		string testSentence = "SeXsadf개세끼야야야야ls메롱a눈깔j죽음AD사랑SexAㄴㅁㅇ리ㅓㄴㅁGSDGSADGASDSADGSADG";
		findAbuseAndReplaceTo(ref testSentence, "*");
	}
	void Update () {
	}
	#endregion	
	
	public int findAbuseAndReplaceTo(ref string lpAbuse, string chMarking, bool log = false)
	{
		int findCount = 0;
		
		// The caller's string is replaced only after every listed word has been processed.
		string temp = lpAbuse;
		for (int i = 0; i < listData.size; ++i)
		{
			string data = listData[i].mWord;
			string replaceString = string.Empty;
			// Builds one marking per character, so "abc" with "*" becomes "***".
			for (int k = 0; k < data.Length; ++k)
			{
				replaceString += chMarking;
			}
			
			// The word itself is used as a case-insensitive regex pattern, and the next line then
			// does a plain ordinal replace.
			temp = System.Text.RegularExpressions.Regex.Replace(temp, data, replaceString, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
			temp = temp.Replace(data, replaceString);
		}
		lpAbuse = temp;
		
		return findCount;
	}

}
