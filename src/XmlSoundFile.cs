/*
 * Parse reads SoundFile rows, which must list SOUNDFILE_KEY members in enum order, and stores each
 * row in that member's slot. The file value of a row is split on '+'. Recognised tokens become
 * placeholder parts identified only by a Type code, and every other token is loaded as a clip from
 * Sound/Comment/. GetPart hands back the stored part list for a key.
 */
using UnityEngine;
using System.Collections.Generic;




/// <summary>
/// XmlSoundFile : XmlData
///
/// SoundFile XML操作
///
/// Maps each SOUNDFILE_KEY to an ordered list of parts. A part is either a loaded clip (Type Audio)
/// or a placeholder Type with no clip.
/// </summary>
public class XmlSoundFile : XmlData
{

	//------------------------------------------
	// public :
	//------------------------------------------
	public struct Data                   
	{
		
		
		public List<Part> listPart;	//사운드 메쉬 및 멀티사운드
	}

	/// <summary>
	/// These codes are what Part.Type holds. Audio is 0, which is also the Type of a Part that has
	/// just been created.
	/// </summary>
	public static int Audio = 0;
	public static int Num_N = 1;
	public static int Num_H = 2;
	public static int Num_N_N = 3;
	public static int Num_N_H = 4;
	public static int Num_HN_N = 5;
	public static int Num_HN_H = 6;
	public static int RACE_LENGTH_1 = 7;
	public static int RACE_LENGTH_2 = 8;
	public static int RACE_NO = 9;
	public static int RacecourseName = 10;
	public static int RaceName = 11;
	public static int ZONE = 12;
	

	
	public struct Part
	{
		public int    Type;//파트 타입
		public AudioClip audio;
	}

	
	//------------------------------------------
	// private :
	//------------------------------------------
	private Data[] listData = new Data[(int)SOUNDFILE_KEY.MAX];
	
	

	//------------------------------------------
	// serialize :
	//------------------------------------------
	/// <summary>
	/// (constructor) XmlSoundFile
	/// </summary>
	public XmlSoundFile(Storage storage) : base (storage)
	{
		
	}

	protected override void Parse(Storage storage)
	{
		XMLParser parser = new XMLParser("SoundFile");		
		
		// i is the next key position expected, and it advances only when a row matches that key.
		int i = 0;
		while(parser.NextNode())
		{
			Data data;
			data = new Data();
			
			
			
			
			data.listPart = new List<Part>();
			
			string index = parser.GetString("index", string.Empty);

			// index가 없으면 건너뛴다.
			if(index == string.Empty)
			{
				// Only a missing or empty index skips a row silently. An index that is only spaces
				// trims to "" below, fails to match the key, and is logged.
				continue;
			}
			
			index = index.Trim();
			string strKey = ((SOUNDFILE_KEY)i).ToString();

			// Rows must follow the enum order exactly. If i is 1 and a row names key 2, that row
			// is logged and dropped, and i stays at 1, so every following row also fails until one
			// names key 1.
			if(strKey == index)
			{
				
				// 타입에 따라 분기
				string[] soundFile = parser.GetString("file", string.Empty).Split('+');				
				// Tokens are compared as they are, without trimming. A space around '+' therefore
				// makes "Num_N " miss its placeholder and be tried as a clip name.
				foreach(string fileName in soundFile)
				{
					Part part;
					part = new Part();
					
					if(fileName == "Num_N")
					{
						part.Type = Num_N;
						data.listPart.Add(part);
					}
					else if(fileName == "Num_H")
					{
						part.Type = Num_H;
						data.listPart.Add(part);
					}
					else if(fileName == "Num_N_N")
					{
						part.Type = Num_N_N;
						data.listPart.Add(part);
					}
					else if(fileName == "Num_N_H")
					{
						part.Type = Num_N_H;
						data.listPart.Add(part);
					}
					else if(fileName == "Num_HN_N")
					{
						part.Type = Num_HN_N;
						data.listPart.Add(part);
					}
					else if(fileName == "Num_HN_H")
					{
						part.Type = Num_HN_H;
						data.listPart.Add(part);
					}
					else if(fileName == "RaceLength_1")
					{
						// Here the file token is "RaceLength_1" while the constant is
						// RACE_LENGTH_1. The token spellings in the file are what must match.
						part.Type = RACE_LENGTH_1;
						data.listPart.Add(part);
					}
					else if(fileName == "RaceLength_2")
					{
						part.Type = RACE_LENGTH_2;
						data.listPart.Add(part);
					}
					else if(fileName == "RACE_NO")
					{
						part.Type = RACE_NO;
						data.listPart.Add(part);
					}
					else if(fileName == "RacecourseName")
					{
						part.Type = RacecourseName;
						data.listPart.Add(part);
					}
					else if(fileName == "RaceName")
					{
						part.Type = RaceName;
						data.listPart.Add(part);
					}
					else if(fileName == "ZONE")
					{
						part.Type = ZONE;
						data.listPart.Add(part);
					}					
					else
					{
						part.Type = Audio;
						// When no clip exists at the path, Resources.Load returns null and the
						// token is dropped. So "a+Num_N+b" with b missing stores only [clip a,
						// Num_N].
						AudioClip audio = Resources.Load<AudioClip>("Sound/Comment/"+fileName);						
						if(audio != null)
						{
							part.audio = audio;
							data.listPart.Add(part);
						}
					}
					
				}
                
				// Slots for keys that no row ever matched keep a default Data, whose listPart is
				// null.
				listData[i] = data;
				i++;
				
			}
			else
			{
				Debug.LogError("soundfile key not found ");
			}
		}

	}

	public List<Part> GetPart(SOUNDFILE_KEY fileKey)
	{
		// Returns the stored List itself, so changes made by the caller change the table. A key
		// that was never matched returns null.
		return listData[(int)fileKey].listPart;
	}

    

}
