/*
 * Holds one square of the roulette board. Each instance adds itself to the static cells list in
 * Awake and removes itself on destroy, and the list goes back to null once it is empty. The focus
 * property shows or hides the square's highlight sprite.
 */
using UnityEngine;
using System.Collections.Generic;

public class RouletteBoardCell : MonoBehaviour 
{
	private static List<RouletteBoardCell> _cells;

	public RouletteGame.BET_TYPE numberType;
	public RouletteGame.BET_COLOR colorType;

	public UISprite focusSprite;
	public UILabel numberField;

	public UILabel prizeTextField;
	public string[] prizeTexts;

	/// <summary>
	/// Reads and writes the highlight sprite's active state directly; no separate flag is kept.
	/// </summary>
	public bool focus
	{
		get { return focusSprite.gameObject.activeSelf; }
		set { focusSprite.gameObject.SetActive(value); }
	}

	public static List<RouletteBoardCell> cells
	{
		get { return _cells;}
	}

	private void Awake()
	{
		if (null == _cells)
			_cells = new List<RouletteBoardCell>();

		_cells.Add(this);

		focus = false;
	}

	private void Start()
	{
		UpdateCreditUI();
	}

	private void OnDestroy()
	{
		if (null != _cells)
		{
			_cells.Remove(this);
			if (_cells.Count == 0)
				_cells = null;
		}
	}

	private void UpdateCreditUI()
	{
		if (prizeTexts.Length < 3)
			return;
	}

	public void Reset()
	{
		focus = false;
	}

	public void PlayNumberBlink()
	{

	}
}
