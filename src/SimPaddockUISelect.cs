/*
 * Lets the player pick one horse in the paddock from a grid of up to nine number sprites, or pick
 * all horses, and passes the pick to the global paddock target and the race camera data.
 * SelectIndex is the single entry point: prev/next, number taps, the all button and the auto timer
 * all go through it. It then calls SetSelectArrow, which enlarges and brightens the chosen number
 * and moves the highlight sprite to it. Outside the paddock state a repeating timer advances the
 * selection every five seconds. A number tap, the paddock state starting, or disable stops that
 * timer. Init must supply camera data before prev/next and the all button do anything.
 */
using UnityEngine;
using XDR;


public class SimPaddockUISelect : MonoBehaviour
{
	[SerializeField]
	private UISprite _spriteSel;
	public HorseJockeyInfo horseJockeyInfo;
	[SerializeField]
	private QuickBetting _quickBetting;
	/// <summary>
	/// Stays null until Init runs, and while null SelectPrev, SelectNext and OnSelectAll return
	/// without acting.
	/// </summary>
	private RaceCameraData eventCameraData;
	
	
	/// <summary>
	/// Becomes true once SetHorseNum has laid the numbers out for a current race, so SetSelectArrow
	/// can lay them out late if race info arrived after enable.
	/// </summary>
	private bool						_bSetHorseNum = false;
	[SerializeField]
	private UISprite[]                  num = new UISprite[ 9 ];
	[SerializeField]
	private UISprite[]                  numCollection = new UISprite[ 9 ];
	
	private float _fSelectAutoInterval = 5.0f;
	
	/// <summary>
	/// Slots 0-3 form the left column at x -46 and slots 4-8 the right column at x 44, with rows 90
	/// apart. Slot 4 is the top of the right column.
	/// </summary>
	Vector3[] vecHorseLaneNumPos = new Vector3[] {	new Vector3(-46, 86, 0), new Vector3(-46, -4, 0), new Vector3(-46, -94, 0), new Vector3(-46, -184, 0),
		new Vector3(44, 176, 0), new Vector3(44, 86, 0), new Vector3(44, -4, 0), new Vector3(44, -94, 0), new Vector3(44, -184, 0)};
	
	Color colorOrg = new Color(188.0f/255.0f, 188.0f/255.0f, 188.0f/255.0f);
	Color colorSel = new Color(1, 1, 1);
	
	Vector3 vecCollectionOrgPos = new Vector3(1, -2, 0);
	Vector3 vecCollectionSelPos = new Vector3(1, -3, 0);
	int _nHorseLaneNum_OrgSize_Width = 40;
	int _nHorseLaneNum_OrgSize_Height = 54;
	int _nHorseLaneNumCollect_OrgSize_Width = 48;
	int _nHorseLaneNumCollect_OrgSize_Height = 54;
	int _nHorseLaneNum_SelSize_Width = 47;
	int _nHorseLaneNum_SelSize_Height = 62;
	int _nHorseLaneNumCollect_SelSize_Width = 57;
	int _nHorseLaneNumCollect_SelSize_Height = 74;
	float _fSelNumBG_PlusPosY = 2;
	
	Vector2 _nHorseLaneNum_BasicSize = new Vector2(40, 54);
	
	/// <summary>
	/// -1 means all horses. Otherwise it holds the zero-based index last requested through
	/// SelectIndex.
	/// </summary>
	int _nCurSelIndex = -1;
	
	private void OnEnable()
	{
		SimUI simUI = GameObject.FindObjectOfType<SimUI>();
		if( simUI != null)
			simUI.raceUI.simMyBettingInfoWnd.ShowMyBettingInfoWnd( false );	
		
		OnSelectAll();
		
		if( MonoSingleton<Global>.Inst.IsPaddock() == false )
		{
			// Outside the paddock it starts at the first horse. CancelInvoke runs first so that
			// repeated enables don't stack timers.
			SelectIndex(0);
			
			CancelInvoke();
			InvokeRepeating( "SelectAuto", _fSelectAutoInterval, _fSelectAutoInterval);
		}

		// Clears the flag first so the layout is redone for this race's horse count.
		_bSetHorseNum = false;
		SetHorseNum();
	}

	void SetHorseNum()
	{
		if( MonoSingleton<Global>.Inst.RaceInfo.GetCurrentMainRaceInfo() != null )
		{
			int nHorseCount = MonoSingleton<Global>.Inst.RaceInfo.GetCurrentMainRaceInfo().nHorseCount;
			int nHorseCount2 = 0;
			for( int i=0; i < num.Length; i++ )
			{
				// With eight horses, slot 4 is skipped, so the eight number sprites fill slots 0-3
				// and 5-8. With any other count, slots from nHorseCount onward are hidden.
				if( nHorseCount == 8 )
				{
					if( i == 4 )
						continue;
				}
				else
				{
					if( i >= nHorseCount )
					{
						num[i].gameObject.SetActive( false );
						continue;
					}
				}
				
				// nHorseCount2 counts the sprites already placed, so sprite k goes to the k-th
				// used slot. With eight horses, sprites 4-7 land in slots 5-8.
				num[nHorseCount2].gameObject.SetActive( true );
				num[nHorseCount2].transform.localPosition = vecHorseLaneNumPos[i];
				nHorseCount2++;
			}

			horseJockeyInfo.ShowCollectionImg();
			_bSetHorseNum = true;
		}
	}
	
	private void OnDisable()
	{
		CancelInvoke();
	}
	
	void SelectAuto()
	{
		// Once the paddock state is on, the timer cancels itself at its next tick.
		if( MonoSingleton<Global>.Inst.IsPaddock() )
		{
			CancelInvoke("SelectAuto");
			return;
		}
		
		if( MonoSingleton<Global>.Inst.RaceInfo.GetCurrentMainRaceInfo() != null )
		{
			int nHorseCount = MonoSingleton<Global>.Inst.RaceInfo.GetCurrentMainRaceInfo().nHorseCount;
		
			// Wraps after the last horse. With 6 horses, index 5 resets to -1 and the call below
			// then selects 0.
			if( _nCurSelIndex+ 1 == nHorseCount )
				_nCurSelIndex = -1;

			SelectIndex( _nCurSelIndex+ 1 );
		}
	}
	
	public void Init(RaceCameraData camData)
	{
		eventCameraData = camData;
		
		// Resets to all horses and clears any remembered selection before the numbers are laid
		// out.
		SelectIndex(-1);

		SetHorseNum();
	}	
	
	public void SetSelectArrow(int index)
	{
		if (MonoSingleton<Global>.Inst.RaceInfo.GetCurrentMainRaceInfo() == null )
			return;

		if( _bSetHorseNum == false )
			SetHorseNum();
		
		int nHorseCount = MonoSingleton<Global>.Inst.RaceInfo.GetCurrentMainRaceInfo().nHorseCount;
		int nCount = 0;
		// index is one-based because SelectIndex passes its result plus one, so 0 highlights no
		// number. i walks the grid slots while nCount walks the sprites. With eight horses and
		// index 5, sprite 4 is enlarged and the highlight moves to slot 5.
		for( int i = 0 ; i < 9 ; ++i )
		{
			if( nHorseCount == 8 && i == 4 )
				continue;
				
			if( i >= nHorseCount )
				num[i].gameObject.SetActive( false );

			if (nCount == index-1)
			{
				num[nCount].width = _nHorseLaneNum_SelSize_Width;
				num[nCount].height = _nHorseLaneNum_SelSize_Height;
				num[nCount].color = colorSel;
				
				numCollection[nCount].width = _nHorseLaneNumCollect_SelSize_Width;
				numCollection[nCount].height = _nHorseLaneNumCollect_SelSize_Height;
				numCollection[nCount].color = colorSel;
				numCollection[nCount].transform.localPosition = vecCollectionSelPos;

				_spriteSel.transform.localPosition = vecHorseLaneNumPos[i];
				Vector3 nPos = _spriteSel.transform.localPosition;
				nPos.y += _fSelNumBG_PlusPosY;
				_spriteSel.transform.localPosition = nPos;
				
				_spriteSel.gameObject.SetActive(true);
			}
			else
			{
				num[nCount].width = _nHorseLaneNum_OrgSize_Width;
				num[nCount].height = _nHorseLaneNum_OrgSize_Height;
				num[nCount].color = colorOrg;
				
				numCollection[nCount].width = _nHorseLaneNumCollect_OrgSize_Width;
				numCollection[nCount].height = _nHorseLaneNumCollect_OrgSize_Height;
				numCollection[nCount].color = colorOrg;
				numCollection[nCount].transform.localPosition = vecCollectionOrgPos;
			}

			nCount++;
		}

	}
	
	public void SelectPrev()
	{
		if (eventCameraData == null) return;

		int nIndex = eventCameraData.GetPaddockTargetPrev();
		SelectIndex(nIndex);
	}
	
	public void SelectNext()
	{		
		if (eventCameraData == null) return;

		int nIndex = eventCameraData.GetPaddockTargetNext();
		SelectIndex(nIndex);
	}
	
	public void OnSelectAll()
	{
		if (eventCameraData != null) SelectIndex(-1);	
	}
	
	public void SelectIndex(int index)
	{
		// Selecting the horse that is already selected toggles back to all horses.
		if( _nCurSelIndex == index )	
			index = -1;

		// Choosing all horses outside the paddock restarts the auto cycle with a full five-second
		// wait.
		if( index == -1 && MonoSingleton<Global>.Inst.IsPaddock() == false )
		{
			CancelInvoke();
			InvokeRepeating( "SelectAuto", _fSelectAutoInterval, _fSelectAutoInterval);
		}

		// The global target is one-based: 0 means all horses and 1 means the first horse.
		MonoSingleton<Global>.Inst.ChangePaddockTarget(index+1, this);
		
		int nIndex = index;
		
		// When a paddock object exists, the camera data may remap the index. The remapped value
		// drives the highlight, while _nCurSelIndex keeps the requested index.
		if( MonoSingleton<Global>.Inst.RaceInfo.Paddock != null )
			nIndex = eventCameraData.SelectPaddockTarget(index);

		SetSelectArrow(nIndex+1);
		_nCurSelIndex = index;
	}
	
	public void OnClickAll()
	{
	}
	
	
	
	/// <summary>
	/// A sprite's position in the array is its horse index. The timer is cancelled after
	/// SelectIndex, which also stops any cycle SelectIndex has just restarted.
	/// </summary>
	public void OnSelectNum(GameObject sender)
	{
		for (int i = 0; i < num.Length; i++)
		{
			if (sender == num[i].gameObject )
			{
				SelectIndex(i);
				CancelInvoke();
				break;
			}
		}
	}
	
	
	public void SetQuickBettingHorseInfo(HorseRace_SIM_HorseInfo horseInfo)
	{
		_quickBetting.SetHorseInfo(horseInfo);	
	}
}
