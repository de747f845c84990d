/*
 * Runs the 14-cell spinning board of the draw. FakeRotate starts a constant spin; StartDraw picks
 * a cell holding the wanted item in the current mode and switches to a two-phase slowdown that
 * ends there. Update advances a float position each frame, and the _nPosition setter highlights
 * the cell under it and mirrors that cell's item on the center block. On arrival the rotation
 * state is reset, m_OnRotatingFinished fires, and m_OnDrawingFinished follows 2.5 seconds later.
 * Mode changes go through SetState or the animated coroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LuckyDrawBoard : MonoBehaviour {

	private const float FAKE_ROTATION_VELOCITY = 16.0f;
	private const int TOTAL_BLOCK_COUNT = 14;
	
	private const float DIVISION_TIME_VALUE = 2.5f;
	private const float DIVISION_VELOCITY_VALUE = 5.0f;
	private const float DIVISION_SOUND_VALUE = 10.0f;
			
	#region Properties

	private LuckyDraw.State __State;
	private LuckyDraw.State _State
	{
		set
		{
			__State = value;
		}
		get
		{
			return __State;
		}
	}
	
	/// <summary>
	/// Starts at -1 and is set back to -1 after each stop; the setter acts only on a change and
	/// only while a spin flag is set, so clearing the flag first keeps -1 from being used as an
	/// index.
	/// </summary>
	private int __nPosition = -1;
	private int _nPosition
	{
		set
		{
			if(__nPosition != value)
			{
				__nPosition = value;
				if(_bRotating || _bFakeRotating)
				{
					// The position keeps growing across laps, so the modulo yields the cell, e.g.
					// 17 maps to cell 3.
					if(__nPosition % TOTAL_BLOCK_COUNT < _arrBlockItem.Length)
					{
						// The constant spin is 16 cells per second, so it always gets the fast
						// effect; during the slowdown the effect turns slow once the speed drops
						// below 10.
						if( GetVelocity() >= DIVISION_SOUND_VALUE )
						{
							_arrBlockItem[__nPosition % TOTAL_BLOCK_COUNT].ShowEffect(BlockItem.Effect.Focused_Fast);
						}
						else
						{
							_arrBlockItem[__nPosition % TOTAL_BLOCK_COUNT].ShowEffect(BlockItem.Effect.Focused_Slow);
						}
						
						// Column 0 of ItemValues holds the Normal item and column 1 the Gold item;
						// in Back mode the center block is left unchanged.
						if(_State == LuckyDraw.State.Normal)
						{
							_CenterBlockItem.SetBlock(ItemValues[__nPosition % TOTAL_BLOCK_COUNT,0]);
						}
						else if(_State == LuckyDraw.State.Gold)
						{
							_CenterBlockItem.SetBlock(ItemValues[__nPosition % TOTAL_BLOCK_COUNT,1]);
						}
					}
				}
			}

		}
		get
		{
			return __nPosition;
		}
	}
	
	#endregion
	
	public delegate void delegateDefault();
	public delegateDefault m_OnDrawingFinished = null;
	public delegateDefault m_OnStateChangingFinished = null;
	public delegateDefault m_OnRotatingFinished = null;
	void Start () 
	{
		// Init indexes all 14 cells, so a wrongly sized inspector array stops setup here and the
		// board stays uninitialised.
		if(_arrBlockItem.Length != TOTAL_BLOCK_COUNT)
		{
			Debug.LogError("_arrBlockItem.Length is not equal with TOTAL_BLOCK_COUNT!, _arrBlockItem.Length : " + _arrBlockItem.Length);
			return;
		}
		
		Init();
	}
	
	/// <summary>
	/// Fills each cell with both of its items, then builds a reverse lookup from item to cell
	/// indices per mode. For example Gem_Small sits at rows 0 and 6 in the Normal column, giving
	/// [0, 6]; Gem_Legendary appears in neither column and gets empty lists.
	/// </summary>
	private void Init()
	{
		for(int i=0;i<TOTAL_BLOCK_COUNT;i++)
		{
			_arrBlockItem[i].SetBlock(i, ItemValues[i,0], ItemValues[i,1]);
			_arrBlockItem[i].SetState(LuckyDraw.State.Normal);
		}
		
		System.Array arrItemType = System.Enum.GetValues(typeof(LuckyDraw.Item));

		for(int i=0;i<arrItemType.Length;i++)
		{
			LuckyDraw.Item type = (LuckyDraw.Item)arrItemType.GetValue(i);
			
			_dicItemPosition_Normal.Add(type, new List<int>());
			_dicItemPosition_Gold.Add(type, new List<int>());
			
			for(int j=0;j<TOTAL_BLOCK_COUNT;j++)
			{
				if(type == ItemValues[j,0])
				{
					_dicItemPosition_Normal[type].Add(j);
				}
				if(type == ItemValues[j,1])
				{
					_dicItemPosition_Gold[type].Add(j);
				}
			}
		}
		
		SetState(LuckyDraw.State.Normal);	
	}

	public void FakeRotate()
	{
		// The flag is set before the position so the setter's highlight fires for cell 0.
		_bFakeRotating = true;
		_nPosition = 0;
	}
	
	// update called every frame
	void Update () 
	{
		if(_bFakeRotating)
		{
			// Both counters grow by the same amount, which keeps _fFakedDistance equal to
			// _fPosition; CalcPosition relies on this to continue smoothly from where the constant
			// spin left off.
			_fFakedDistance += Time.deltaTime * FAKE_ROTATION_VELOCITY;
			_fPosition += Time.deltaTime * FAKE_ROTATION_VELOCITY;
			
			_nPosition = Mathf.RoundToInt(_fPosition);
		}
		else if(_bRotating)
		{
			_fElapsedTime += Time.deltaTime;
			// Clamping makes the final frame evaluate the motion at exactly the estimated time,
			// where the total distance equals the requested one.
			if(_fElapsedTime >= _fEstimatedTime) _fElapsedTime = _fEstimatedTime;
			_fPosition = CalcPosition();
			
			_nPosition = Mathf.RoundToInt(_fPosition);
			
			if(Mathf.Approximately(_fDestPosition, _fPosition))
			{
				if(_nPosition % TOTAL_BLOCK_COUNT < _arrBlockItem.Length)
				{
					_arrBlockItem[_nPosition % TOTAL_BLOCK_COUNT].ShowEffect(BlockItem.Effect.Selected);
					_CenterBlockItem.ShowEffect(CenterBlockItem.Effect.Selected);
				}
				
				// The rotation state is reset before the callback, so a handler that starts a new
				// spin sees cleared fields.
				EndRotating();

				if(m_OnRotatingFinished != null)
				{
					m_OnRotatingFinished();
				}
				
				// _bDrawing stays true for these 2.5 seconds, so IsDrawing also covers the pause
				// after the board stops.
				Invoke("NotiDrawingFinish",DIVISION_TIME_VALUE);				
			}
		}		
	}
	
	private void NotiDrawingFinish()
	{
		_bDrawing = false;
		
		if(m_OnDrawingFinished != null)
		{
			m_OnDrawingFinished();
		}
	}
	
	public void SetStateWithAnimation(LuckyDraw.State state)
	{
		if(state == LuckyDraw.State.Back)
		{
			Debug.LogWarning("Back state is invalid!");
			return;
		}
		
		// The mode is stored at once, so a draw started during the animation already targets the
		// new column while the cells are still flipping.
		_State = state;
		StartCoroutine(ChangeStateWithAnimation(state));		
	}
	
	public void SetState(LuckyDraw.State state)
	{
		_State = state;
		foreach(BlockItem block in _arrBlockItem)
		{
			block.SetState(state);
		}
		_CenterBlockItem.SetState(state);
		SetBorderImage(state);
	}
	
	private void SetBorderImage(LuckyDraw.State state)
	{
		if(state == LuckyDraw.State.Gold)
		{
			_SpriteBorder_Gold.enabled = true;			
			_SpriteBorder_Normal.enabled = false;
		}
		else
		{
			_SpriteBorder_Gold.enabled = false;			
			_SpriteBorder_Normal.enabled = true;
		}
	}
	
	/// <summary>
	/// Flips the cells to Back one by one at 0.06 s intervals, then to the target mode, then waits
	/// 0.4 s before updating the center and border: with 14 cells about 2.08 s in total, during
	/// which IsStateChanging is true.
	/// </summary>
	private IEnumerator ChangeStateWithAnimation(LuckyDraw.State state)
	{
		_bChanging = true;
		
		if(state == LuckyDraw.State.Normal)
		{
			MonoSingleton<SoundManager>.Inst.PlayEffect(LUCKYDRAW_EFFECT_LIST.NORMAL_CHANGE);
		}
		else if(state == LuckyDraw.State.Gold)
		{
			MonoSingleton<SoundManager>.Inst.PlayEffect(LUCKYDRAW_EFFECT_LIST.GOLD_CHANGE);
		}		

		foreach(BlockItem block in _arrBlockItem)
		{
			block.SetStateWithAnimation(LuckyDraw.State.Back);
			yield return new WaitForSeconds(0.06f);
		}
		
		foreach(BlockItem block in _arrBlockItem)
		{
			block.SetStateWithAnimation(state);
			yield return new WaitForSeconds(0.06f);
		}
		
		yield return new WaitForSeconds(0.4f);
		
		_CenterBlockItem.SetState(state);
		SetBorderImage(state);
		
		_bChanging = false;
		
		if(m_OnStateChangingFinished != null)
		{
			m_OnStateChangingFinished();
		}
	}
	
	/// <summary>
	/// Position equals the distance covered at constant speed before StartDraw plus the distance of
	/// each slowdown phase.
	/// </summary>
	private float CalcPosition()
	{
		return _fFakedDistance + CalcPositionFirst() + CalcPositionSecond();
	}
	
	private float CalcPositionFirst()
	{
		float fTime = Mathf.Min(_fElapsedTime, _fDivisionTime);
		// Phase 1 brakes uniformly from 16 cells per second down to _fDivisionVelocity over
		// _fDivisionTime.
		return 0.5f * _fAcceleration_first * Mathf.Pow(fTime,2) + FAKE_ROTATION_VELOCITY * fTime;
	}
	
	private float CalcPositionSecond()
	{
		// This is zero or negative before phase 1 ends, so phase 2 adds nothing yet; it is capped
		// at the phase's full length.
		float fTime = Mathf.Min(_fEstimatedTime - _fDivisionTime , _fElapsedTime - _fDivisionTime);
		
		if(fTime <= 0)
		{
			return 0;
		}

		return 0.5f * _fAcceleration_second * Mathf.Pow(fTime,2) + _fDivisionVelocity * fTime;
	}
	
	/// <summary>
	/// The target is in the same unbounded cell units as _fPosition. The time is chosen so both
	/// phases together cover exactly the distance: with T the total time, phase 1 lasts 0.4T and
	/// covers 3.84T, and phase 2 lasts 0.6T and covers 0.96T, giving 4.8T. For a distance of 24
	/// cells, T is 5 s, and the phases cover 19.2 and 4.8 cells.
	/// </summary>
	public void StartDraw(float fPosition)
	{
		_bDrawing = true;
		_bRotating = true;
		_bFakeRotating = false;
		_fDestPosition = fPosition;
		_fEstimatedTime = CalcEstimatedTime(fPosition - _fPosition);
		_fDivisionVelocity = FAKE_ROTATION_VELOCITY / DIVISION_VELOCITY_VALUE;
		_fDivisionTime = _fEstimatedTime / DIVISION_TIME_VALUE;
		
		SetAcceleration();
	}
	
	private void SetAcceleration()
	{
		// The first rate takes the speed from 16 to 3.2 over 0.4T; the second takes it from 3.2 to
		// 0 over 0.6T, since 1.5T/2.5 equals 0.6T.
		_fAcceleration_first = (_fDivisionVelocity - FAKE_ROTATION_VELOCITY) / (_fEstimatedTime / DIVISION_TIME_VALUE);
		_fAcceleration_second = -_fDivisionVelocity / ( 1.5f * _fEstimatedTime / DIVISION_TIME_VALUE);
	}
	
	private float CalcEstimatedTime(float fDistance)
	{
		// T = 25 * distance / 120 seconds; a 30-cell distance gives 6.25 s.
		return (DIVISION_TIME_VALUE * 10) * fDistance / 120.0f;
	}
	
	public void StartDraw(LuckyDraw.Item item, int nCount)
	{
		_ItemToGet = item;
		_ItemCountToGet = nCount;
		
		// Random.Range on ints excludes its upper bound, so the offset is between -0.4 and 0.4;
		// this stays below 0.5, so rounding still lands on the chosen cell while the exact stop
		// point varies.
		float fFraction = Random.Range(0,5) * 0.1f;
		
		if(Random.Range(0,2) == 0)
		{
			fFraction = -fFraction;
		}

		StartDraw(CalcDestPosition(_ItemToGet)+fFraction);
	}
	
	/// <summary>
	/// Returns an absolute target: a random one of the cells holding the item, lying at least two
	/// full laps ahead. For example, at cell 5 with Gem_Small at [0, 6], cell 0 is 14 - 5 = 9 steps
	/// ahead and cell 6 is 1 step ahead; adding 28 gives 37 and 29, and the choice is added to
	/// _nPosition. The offset is always 29 to 42, and 0 is returned when the mode is Back or the
	/// item has no cell.
	/// </summary>
	private int CalcDestPosition(LuckyDraw.Item item)
	{
		Dictionary<LuckyDraw.Item, List<int>> dicItemPosition = null;
		List<int> listPosition = new List<int>();
		
		if(_State == LuckyDraw.State.Back)
		{
			Debug.LogError("_State is invalid!");
			return 0;
		}
		else if(_State == LuckyDraw.State.Normal)
		{
			dicItemPosition = _dicItemPosition_Normal;
		}
		else if(_State == LuckyDraw.State.Gold)
		{
			dicItemPosition = _dicItemPosition_Gold;
		}
		
		if(dicItemPosition.ContainsKey(item) == false)
		{
			Debug.LogError("dicItemPosition doesn't contain item!, item : " + item);
			return 0;
		}
		if(dicItemPosition[item].Count == 0)
		{
			Debug.LogError("dicItemPosition[item].Count == 0!, item : " + item);
			return 0;
		}
		
		int nPosition = 0;
		
		int nCurPosition = _nPosition % TOTAL_BLOCK_COUNT;

		int nDestPosition = 0;
		foreach(int pos in dicItemPosition[item])
		{
			if(nCurPosition >= pos)
			{
				nDestPosition = TOTAL_BLOCK_COUNT - (nCurPosition - pos);
			}
			else 
			{
				nDestPosition = pos - nCurPosition;				
			}
		
			nDestPosition = nDestPosition + TOTAL_BLOCK_COUNT * 2;
			listPosition.Add(nDestPosition);
		}
		
		nPosition = listPosition[Random.Range(0,listPosition.Count)] + _nPosition;
		return nPosition;
	}
	
	private void EndRotating()
	{
		// The flag is cleared before the position is set to -1, so the setter does not try to
		// highlight a cell for it.
		_bRotating = false;
		_nPosition = -1;
		_fPosition = 0;
		_fEstimatedTime = 0;
		_fDestPosition = 0;
		_fElapsedTime = 0;
		_fFakedDistance = 0;
		_fAcceleration_first = 0;
		_fAcceleration_second = 0;
		_fDivisionVelocity = 0;
		_fDivisionTime = 0;
	}
	
	public bool IsDrawing()
	{
		return _bDrawing;
	}
	
	public bool IsFakeRotating()
	{
		return _bFakeRotating;
	}
	
	public bool IsStateChanging()
	{
		return _bChanging;
	}
	
	public void ShowIdleEffect()
	{
		_CenterBlockItem.ShowEffect(CenterBlockItem.Effect.idle);
	}
	
	/// <summary>
	/// Returns the rate of change of CalcPosition in cells per second. For T = 5 s, the speed falls
	/// to 10 about 0.94 s into phase 1, which is when the highlight switches to the slow effect.
	/// </summary>
	private float GetVelocity()
	{
		if(_bFakeRotating)
		{
			return FAKE_ROTATION_VELOCITY;
		}
		else if(_bRotating)
		{
			if( _fElapsedTime <= _fDivisionTime )
			{
				return ( ( _fDivisionVelocity - FAKE_ROTATION_VELOCITY ) / _fDivisionTime ) * _fElapsedTime
							 + FAKE_ROTATION_VELOCITY;
			}
						
			return  ( -_fDivisionVelocity / ( _fEstimatedTime - _fDivisionTime ) ) * ( _fElapsedTime - _fDivisionTime ) 
						+ _fDivisionVelocity;
		}	
		
		return 0;
	}
	
	#region Board
	
	/// <summary>
	/// One row per cell index, with the Normal item in column 0 and the Gold item in column 1.
	/// Seed_Normal appears only in the Normal column, and Gem_Legendary appears in neither.
	/// </summary>
	private readonly LuckyDraw.Item[,] ItemValues =
	{
		{LuckyDraw.Item.Gem_Small,LuckyDraw.Item.Gem_Big 			},
		{LuckyDraw.Item.Carrot_Small,LuckyDraw.Item.Seed_Rare 		},
		{LuckyDraw.Item.Seed_Normal,LuckyDraw.Item.Gold_Big			},
		{LuckyDraw.Item.Gold_Small,LuckyDraw.Item.Gem_Small	 		},
		{LuckyDraw.Item.Carrot_Big,LuckyDraw.Item.Seed_Legendary	},
		{LuckyDraw.Item.Seed_Rare,LuckyDraw.Item.Carrot_Small		},
		{LuckyDraw.Item.Gem_Small,LuckyDraw.Item.Gold_Small	 		},
		{LuckyDraw.Item.Seed_Legendary,LuckyDraw.Item.Gem_Big		},
		{LuckyDraw.Item.Gold_Small,LuckyDraw.Item.Gold_Big 			},
		{LuckyDraw.Item.Carrot_Small,LuckyDraw.Item.Seed_Organic 	},
		{LuckyDraw.Item.Seed_Organic,LuckyDraw.Item.Gem_Big			},
		{LuckyDraw.Item.Gold_Big,LuckyDraw.Item.Seed_Legendary		},
		{LuckyDraw.Item.Carrot_Small,LuckyDraw.Item.Carrot_Big 		},
		{LuckyDraw.Item.Gold_Small,LuckyDraw.Item.Gold_Small		}		
	};
	
	#endregion Board

	
	private readonly Dictionary<LuckyDraw.Item, List<int>> _dicItemPosition_Normal = new Dictionary<LuckyDraw.Item, List<int>>();
	private readonly Dictionary<LuckyDraw.Item, List<int>> _dicItemPosition_Gold = new Dictionary<LuckyDraw.Item, List<int>>();
	/// <summary>
	/// Must hold exactly 14 cells, in the row order of ItemValues.
	/// </summary>
	[SerializeField] private BlockItem[] _arrBlockItem;
	[SerializeField] private CenterBlockItem _CenterBlockItem;
	[SerializeField] private UISprite _SpriteBorder_Normal;
	[SerializeField] private UISprite _SpriteBorder_Gold;
	
	private LuckyDraw.Item _ItemToGet;
	private int _ItemCountToGet;
	
	/// <summary>
	/// Positions are in cell units and grow without bound across laps; the displayed cell is the
	/// rounded value modulo 14.
	/// </summary>
	private float _fDestPosition = 0;
	private float _fPosition = 0;
	private float _fFakedDistance = 0;
	private float _fElapsedTime = 0;
	private float _fEstimatedTime = 0;
	private float _fAcceleration_first = 0;
	private float _fAcceleration_second = 0;
	private float _fDivisionVelocity = 0;
	private float _fDivisionTime = 0;	
	
	private bool _bRotating = false;
	private bool _bFakeRotating = false;
	/// <summary>
	/// _bDrawing spans from StartDraw until 2.5 s after the stop, while _bRotating covers only the
	/// slowdown.
	/// </summary>
	private bool _bDrawing = false;
	private bool _bChanging = false;
}
