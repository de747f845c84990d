/*
 * Represents one betting area on the roulette board. It groups number and non-number cells and
 * shows a chip stack with a count. Zones register in a static list the same way the cells do. A
 * release on the zone passes it to the scene's TryBetting, while ExecuteBetting, CancelLastBet and
 * Reset update the stack, the highlight and the last-bet record.
 */
using UnityEngine;
using System.Collections.Generic;

public class RouletteBoardZone : MonoBehaviour 
{
	public struct BetData
	{
		public RouletteGame.CHIP_TYPE ChipType;	// 현재 선택한 베팅 칩.
		public int Count;						// 칩 개수.
	}

	private static List<RouletteBoardZone> _zones;

	public RouletteGameScene RouletteGameScene;

	public RouletteGame.BET_TYPE betType;

	public List<RouletteBoardCell> notNumberCells;
	public List<RouletteBoardCell> numberCells;

	public RouletteChip chip;

	private bool _bet;					// 팅겨 졌는가에 대한 여부. 게임 초기화시 false로.
	private bool _focus;				// 선택 이미지 여부. 게임 초기화 시 false로.
	[HideInInspector]
	public bool betSuccess;				// 베팅이 성공적인가.
	[HideInInspector]
	public List<RouletteBoardCell> allCells;
	[HideInInspector]
	public BetData preBetData = new BetData();	// 직전 베팅한 칩.
	[HideInInspector]
	public int accrueMoney;						// 누적 금액.

	public static List<RouletteBoardZone> zones
	{
		get { return _zones; }
	}

	public bool bet
	{
		get { return _bet; }
		set
		{
			// Skips when the value is unchanged; the chip stack is visible only while a bet is
			// placed.
			if (_bet == value)
				return;
			
			_bet = value;
			chip.gameObject.SetActive(value);
		}
	}

	public bool focus
	{
		get { return _focus; }
		set
		{
			// Pushes the value to every cell in allCells, so Awake must already have built that
			// list.
			if (_focus == value)
				return;
			
			_focus = value;

			for (int i = 0; i < allCells.Count; ++i)
			{
				allCells[i].focus = value;
			}
		}
	}

	private void Awake()
	{
		if (null == _zones)
			_zones = new List<RouletteBoardZone>();

		_zones.Add(this);
		
		chip.gameObject.SetActive(false);
		preBetData.ChipType = RouletteGame.CHIP_TYPE.BRONZE;
		preBetData.Count = 0;

		// allCells holds the non-number cells followed by the number cells; both lists must be
		// assigned before Awake.
		InitAllCells();
	}
	
	private void Start () 
	{
		RouletteGameScene = FindObjectOfType<RouletteGameScene>();

		UIEventTrigger EventTrigger = GetComponent<UIEventTrigger>();

		EventDelegate releaseEvent = new EventDelegate();
		// Bound by method name, so renaming OnRelease breaks the release handling.
		releaseEvent.Set(this, "OnRelease");
		EventTrigger.onRelease.Add(releaseEvent);
	}

	// 모든 칸 최기화.
	private void InitAllCells()
	{
		allCells = new List<RouletteBoardCell>();
		foreach (RouletteBoardCell cell in notNumberCells)
		{
			allCells.Add(cell);
		}
		foreach (RouletteBoardCell cell in numberCells)
		{
			allCells.Add(cell);
		}
	}

	// 게임 초기화 시 실행.
	public void Reset()
	{
		bet = false;
		betSuccess = false;
		focus = false;
		accrueMoney = 0;

		preBetData.ChipType = RouletteGame.CHIP_TYPE.BRONZE;
		preBetData.Count = 0;

		foreach (RouletteBoardCell cell in allCells)
		{
			cell.Reset();
		}
	}
	
	public void SetClickable(bool clickable)
	{
		GetComponent<Collider2D>().enabled = clickable;
	}
	
	// 해당 셀을 표시하도록.
	public void PlayBetSuccessAnimation()
	{
		// Writes the backing field directly, bypassing the setter. It lights only the non-number
		// cells when there are any, otherwise the number cells.
		_focus = true;
		if (notNumberCells.Count > 0)
		{
			foreach (RouletteBoardCell cell in notNumberCells)
			{
				cell.focus = true;
			}
		}
		else
		{
			foreach (RouletteBoardCell cell in numberCells)
			{
				cell.focus = true;
			}
		}
		
	}
	
	private void OnDestroy()
	{
		if (null != _zones)
		{
			_zones.Remove(this);
			if (_zones.Count == 0)
				_zones = null;
		}
	}
	
	public void OnRelease()
	{
		RouletteGameScene.TryBetting(this);
	}

	public void ExecuteBetting()
	{
		// Bets of the same chip type stack: bronze then bronze gives bronze 2, and a following
		// silver restarts the display at silver 1.
		bet = true;
		focus = true;

		// 이번에 칩 종류가 예전의 것과 같을 때 +1.
		if( preBetData.ChipType == RouletteGameScene.board.ChipType )
		{
			++preBetData.Count;
		}
		else
		{
			preBetData.ChipType = RouletteGameScene.board.ChipType;
			preBetData.Count = 1;
		}

		// 해당 칸에 표시.
		chip.SetBetData(preBetData.ChipType, preBetData.Count);
	}

	/// <summary>
	/// Restores the bet record the caller supplies. A count of 0 means nothing is left, so the zone
	/// fully resets; otherwise the stack is redrawn and the highlight goes off.
	/// </summary>
	public void CancelLastBet(BetData preData)
	{
		preBetData = preData;

		if(0 == preBetData.Count)
		{
			// 초기화
			Reset();
			return;
		}

		chip.SetBetData(preBetData.ChipType, preBetData.Count);
		focus = false;
	}
}
