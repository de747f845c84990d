using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// XmlSoundEvent : XmlData
///
/// SoundEvent XML操作
///
/// Loads SoundEvent XML into one list of index steps per SOUND_EVENT. GetRandumEvent walks a chain
/// through these steps by index and nextIndex.
/// </summary>
public class XmlSoundEvent : XmlData
{
	public int opNone = 0;
	public int opSame = 1;
	public int opLess = 2;
	public int opLessOrSame = 3;
	public int opMore = 4;
	public int opMoreOrSame = 5;

	public struct Compute
	{
		public int index;//현재색인
		public int nextIndex;//다음색인
		public List<SOUNDFILE_KEY> listSound;//사운드
		public bool forceNext;//강제로 다음 색인으로
	}

	public struct Data
	{
		public List<Compute> listCompute;
	}

	/// <summary>
	/// There is one slot per SOUND_EVENT. The constructor creates every list before parsing, so Add
	/// never meets a null list.
	/// </summary>
	private Data[] listData = new Data[(int)SOUND_EVENT.Max];

	/// <summary>
	/// (constructor) XmlSoundEvent
	/// </summary>
	public XmlSoundEvent(Storage storage) : base (storage)
	{
		XMLParser parser = new XMLParser("SoundEvent");

		// list 초기화
		for(int i=0; i< (int)SOUND_EVENT.Max; i++)
		{
			// Data is a struct, but assigning through the array element changes the stored copy in
			// place.
			listData[i].listCompute = new List<Compute>();
		}

		while(parser.NextNode())
		{
			SOUND_EVENT soundEvent = parser.GetSoundEvent("event", SOUND_EVENT.None);
			
			Compute compute;
			compute = new Compute();
			
			compute.index = parser.GetInt("index", 0);//색인		
			compute.nextIndex = parser.GetInt("nextindex", 0);//다음색인		
			
			string[] soundStringArray =  parser.GetString("sound", string.Empty).Split(',');//사운드 &#44  == ,			
			compute.listSound = new List<SOUNDFILE_KEY>();//사운드			

			for(int i=0; i< soundStringArray.Length; i++)
			{
				string strSound = soundStringArray[i].Replace("/r", string.Empty);
				strSound = strSound.Replace("/n", string.Empty);
				
				// A sound name that matches no SOUNDFILE_KEY is dropped without notice. An empty
				// "sound" attribute therefore gives an empty list.
				for(int j=0; j< (int)SOUNDFILE_KEY.MAX; j++)
				{
					if(strSound.Trim() == ((SOUNDFILE_KEY)j).ToString())
					{
						compute.listSound.Add((SOUNDFILE_KEY)j);
						break;
					}
				}
			}

			compute.forceNext = parser.GetBool("forcenext", false);//강제로 넥스트

            // A row with no event attribute goes to the SOUND_EVENT.None list. Rows keep their
            // file order.
            listData[(int)soundEvent].listCompute.Add(compute);
		}
	}

	/// <summary>
	/// 확률로 리턴 
	/// </summary>
	/// <returns>The randum event.</returns>
	/// <param name="soundEvent">Sound event.</param>
	/// <param name="index">Index.</param>
	public SOUNDFILE_KEY GetRandumEvent(SOUND_EVENT soundEvent, ref int index, ref bool forceNext)
	{
		// 결과 사운드 목록
		List<SOUNDFILE_KEY> listResult = new List<SOUNDFILE_KEY>();

		// 인덱스 조건 데이터가 없을 때
		bool bIndex = true;

		// The first step whose index matches wins, so later duplicates are never reached. On a
		// match, index and forceNext are overwritten to move the caller along the chain. With no
		// match both are left untouched.
		foreach(var compute in listData[(int)soundEvent].listCompute)
		{
			if(compute.index == index)
			{
				bIndex = false;

				index = compute.nextIndex;				
				forceNext = compute.forceNext;

				listResult.AddRange(compute.listSound);
				break;
			}
		}


		// 파일셋이 있을 때
		if(0 < listResult.Count)
		{
			// The int Random.Range excludes its maximum, so with 3 sounds it picks 0 to 2.
			return listResult[Random.Range(0, listResult.Count)];
		}
		// 인덱스는 맞지만 사운드가 없을 때
		else if(bIndex == false)
		{		
			return SOUNDFILE_KEY.NONE;
		}
		// 인덱스에 맞는게 없다.
		else
		{
			return SOUNDFILE_KEY.MAX;
		}
	}

	/// <summary>
	/// Tests data against computeStand using one of the op constants. An unknown op gives false.
	/// </summary>
	private bool GetCompueResult(int computeOp, int computeStand, int data)
	{
		if(computeOp == opNone)
		{
			return true;
		}
		else if(computeOp == opSame)
		{
			if(data == computeStand)
			{
				return true;
			}else
			{
				return false;
			}
		}
		else if(computeOp == opLess)
		{
			if(data < computeStand)
			{
				return true;
			}else
			{
				return false;
			}
		}
		else if(computeOp == opLessOrSame)
		{
			if(data <= computeStand)
			{
				return true;
			}else
			{
				return false;
			}
		}
		else if(computeOp == opMoreOrSame)
		{
			if(data >= computeStand)
			{
				return true;
			}else
			{
				return false;
			}
		}
		else if(computeOp == opMore)
		{
			if(data > computeStand)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		
		// 혹시 못 걸르는 것이 있을 경우 키페스본다.
		return false;
	}
}
