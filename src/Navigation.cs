/*
 * Builds a row of page-indicator dots cloned from a template sprite and highlights one of them.
 * SetCount must run first, because it creates the dot array that SetNavigation and the _nCurIndex
 * setter index into.
 */
using UnityEngine;

public class Navigation : MonoBehaviour 
{
	[SerializeField]
	UISprite spDot;

	private readonly string NORMAL_SPRITE_NAME = "btn_next_nor";
	private readonly string SELECTED_SPRITE_NAME = "btn_next_on";

	UISprite[] _arrSpriteNavi;

	int _nCount = 4;

	/// <summary>
	/// The setter puts the normal sprite back on the previous dot and gives the new dot the
	/// selected sprite. MakePixelPerfect resizes each dot to its sprite's size. A backing value of
	/// -1 means no dot is highlighted yet.
	/// </summary>
	int _nCurIndex
	{
		set
		{
			if (-1 != __nCurIndex)
			{
				_arrSpriteNavi[__nCurIndex].spriteName = NORMAL_SPRITE_NAME;
				_arrSpriteNavi[__nCurIndex].MakePixelPerfect();
			}

			_arrSpriteNavi[value].spriteName = SELECTED_SPRITE_NAME;
			_arrSpriteNavi[value].MakePixelPerfect();

			__nCurIndex = value;
		}

		get
		{
			return __nCurIndex;
		}
	}
	int __nCurIndex = -1;

	void Awake()
	{
	}


	public void SetNavigation(int nIndex)
	{
		// Only 0 to the set count minus one are accepted.
		if (_nCount <= nIndex || 0 > nIndex)
		{
			Debug.LogError("nIndex is invalid!, nIndex : " + nIndex);
			return;
		}
		
		_nCurIndex = nIndex;
	}

	#region Target
	public void SetCount(int nCount)
	{
		_nCount = nCount;
		_arrSpriteNavi = new UISprite[nCount];

		bool bOdd = false;
		// Dots are placed 64 apart around x = 0. With four dots, bOdd is true and nCenterIndex is
		// 2, giving x = -96, -32, 32 and 96. With three dots, bOdd is false: the middle dot is at
		// 0 and the others at -64 and 64.
		int nCenterIndex = (int)(nCount / 2.0f);

		if(0 == nCount % 2)
		{
			bOdd = true;
		}
		else
		{
			bOdd = false;            
		}
		
		for (int i = 0; i < nCount; ++i)
		{
			_arrSpriteNavi[i] = GameObject.Instantiate(spDot) as UISprite;
			_arrSpriteNavi[i].transform.parent = spDot.transform.parent;
			_arrSpriteNavi[i].transform.localScale = Vector3.one;	
			_arrSpriteNavi[i].gameObject.SetActive(true);
		}

		float nGap = 64;

		for (int i = 0; i < nCenterIndex; ++i)
		{
			if (bOdd)
			{
				_arrSpriteNavi[i].transform.localPosition = new Vector3(-1 * ((nCenterIndex - i) * nGap - nGap / 2), 0.0f, 0.0f);
				_arrSpriteNavi[_arrSpriteNavi.Length - i - 1].transform.localPosition = new Vector3((nCenterIndex - i) * nGap - nGap / 2, -2.0f, 0.0f);
			}
			else
			{
				_arrSpriteNavi[i].transform.localPosition = new Vector3(-1 * ((nCenterIndex - i) * nGap), -2.0f, 0.0f);
				_arrSpriteNavi[_arrSpriteNavi.Length - i - 1].transform.localPosition = new Vector3((nCenterIndex - i) * nGap, 0.0f, 0.0f);
			}
		}

		if (!bOdd)
		{
			_arrSpriteNavi[nCenterIndex].transform.localPosition = new Vector3(0, 0, 0);
		}
	}
	#endregion
}
