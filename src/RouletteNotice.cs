/*
 * Drives the roulette notice panel: bet text for the top bet, a timed win-result text, and a strip
 * of up to ten recent results. viewLast10Record toggles between bet text and strip. showResult
 * keeps the strip hidden while the result text shows. resultCount limits how many slots may
 * appear. ShowResult plays "RouletteResultText", and OnResultTextLastFrame clears the flag and
 * restores the chosen view.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class RouletteNotice : MonoBehaviour
{
	/// <summary>
	/// EMPTY hides the panel; other values index into noticeObjects.
	/// </summary>
	public enum NOTICE_TYPE
	{
		EMPTY = -1,
		GUIDE,
		BET,
		GOOD_LUCK,
		PRIZE
	}

	public List<GameObject> noticeObjects;

	public GameObject last10RecordActive;

	public GameObject last10RecordDeactive;

	public UILabel betText;

	public RouletteRecord[] last10Record;

	public UILabel betResult;

	[HideInInspector]
	public long prizeMoney;

	private bool viewLast10Record;

	private int resultCount;

	private bool showResult;

	public void Init()
	{
		this.viewLast10Record = false;
		this.resultCount = 0;
		this.showResult = false;
		this.SetToggleLast10Record();
	}

	/// <summary>
	/// Activates only the child whose list index equals the type's value, so the list order must
	/// follow the enum from GUIDE upward.
	/// </summary>
	public void SetNoticeType(RouletteNotice.NOTICE_TYPE type)
	{
		if (type == RouletteNotice.NOTICE_TYPE.EMPTY)
		{
			base.gameObject.SetActive(false);
		}
		else
		{
			base.gameObject.SetActive(true);
			RouletteNotice.NOTICE_TYPE nOTICE_TYPE = RouletteNotice.NOTICE_TYPE.EMPTY;
			GameObject gameObject = null;
			int i = 0;
			int count = this.noticeObjects.Count;
			while (i < count)
			{
				nOTICE_TYPE = (RouletteNotice.NOTICE_TYPE)i;
				gameObject = this.noticeObjects[i];
				gameObject.SetActive(nOTICE_TYPE == type);
				i++;
			}
		}
	}

	/// <summary>
	/// Fills the explain format with a description of the zone's numbers, one chip's prize and the
	/// accrued total. A null zone shows the default text. Even, odd, red and black use fixed words,
	/// and range bets show first~last. Other zones go by count: 6 cells show first~last, fewer show
	/// a comma list, and more show "first,second,...last".
	/// </summary>
	public void SetBetMessageZone(RouletteBoardZone zone, RouletteGame.CHIP_TYPE chipType, int prizeMoeny, int accrueMeney)
	{
		if (zone == null)
		{
			this.betText.text = LocalizationRouletteGame.Get("BetNotice_Default");
			return;
		}
		StringBuilder stringBuilder = new StringBuilder();
		switch (zone.betType)
		{
		case RouletteGame.BET_TYPE.LIST_EVEN:
			stringBuilder.Append(MonoSingleton<Global>.Inst.GetLocalizationRouletteGame("BetNotice_Even"));
			break;
		case RouletteGame.BET_TYPE.LIST_ODD:
			stringBuilder.Append(MonoSingleton<Global>.Inst.GetLocalizationRouletteGame("BetNotice_Odd"));
			break;
		case RouletteGame.BET_TYPE.LIST_RED:
			stringBuilder.Append(MonoSingleton<Global>.Inst.GetLocalizationRouletteGame("BetNotice_Red"));
			break;
		case RouletteGame.BET_TYPE.LIST_BLACK:
			stringBuilder.Append(MonoSingleton<Global>.Inst.GetLocalizationRouletteGame("BetNotice_Black"));
			break;
		case RouletteGame.BET_TYPE.LIST_1_TO_18:
		case RouletteGame.BET_TYPE.LIST_19_TO_36:
		case RouletteGame.BET_TYPE.LIST_1_TO_12:
		case RouletteGame.BET_TYPE.LIST_13_TO_24:
		case RouletteGame.BET_TYPE.LIST_25_TO_36:
			stringBuilder.Append(MonoSingleton<RouletteGame.Roulette>.Inst.ConvertNumberTypeToString(zone.numberCells[0].numberType));
			stringBuilder.Append("~");
			stringBuilder.Append(MonoSingleton<RouletteGame.Roulette>.Inst.ConvertNumberTypeToString(zone.numberCells[zone.numberCells.Count - 1].numberType));
			break;
		default:
			if (zone.numberCells.Count == 6)
			{
				stringBuilder.Append(MonoSingleton<RouletteGame.Roulette>.Inst.ConvertNumberTypeToString(zone.numberCells[0].numberType));
				stringBuilder.Append("~");
				stringBuilder.Append(MonoSingleton<RouletteGame.Roulette>.Inst.ConvertNumberTypeToString(zone.numberCells[zone.numberCells.Count - 1].numberType));
			}
			else if (zone.numberCells.Count < 6)
			{
				if (zone.betType == RouletteGame.BET_TYPE.NUMBER_0 || zone.betType == RouletteGame.BET_TYPE.NUMBER_00 || zone.betType == RouletteGame.BET_TYPE.LIST_0_OR_00)
				{
					// Zero bets are wrapped in an NGUI color tag, closed by "[-]" below.
					stringBuilder.Append("[77c400]");
				}
				int i = 0;
				int count = zone.numberCells.Count;
				while (i < count)
				{
					if (i > 0)
					{
						stringBuilder.Append(",");
					}
					stringBuilder.Append(MonoSingleton<RouletteGame.Roulette>.Inst.ConvertNumberTypeToString(zone.numberCells[i].numberType));
					i++;
				}
				if (zone.betType == RouletteGame.BET_TYPE.NUMBER_0 || zone.betType == RouletteGame.BET_TYPE.NUMBER_00 || zone.betType == RouletteGame.BET_TYPE.LIST_0_OR_00)
				{
					stringBuilder.Append("[-]");
				}
			}
			else
			{
				stringBuilder.Append(MonoSingleton<RouletteGame.Roulette>.Inst.ConvertNumberTypeToString(zone.numberCells[0].numberType));
				stringBuilder.Append(",");
				stringBuilder.Append(MonoSingleton<RouletteGame.Roulette>.Inst.ConvertNumberTypeToString(zone.numberCells[1].numberType));
				stringBuilder.Append(",...");
				stringBuilder.Append(MonoSingleton<RouletteGame.Roulette>.Inst.ConvertNumberTypeToString(zone.numberCells[zone.numberCells.Count - 1].numberType));
			}
			break;
		}
		this.betText.text = string.Format(MonoSingleton<Global>.Inst.GetLocalizationRouletteGame("BetNotice_Explain"), stringBuilder.ToString(), prizeMoeny, accrueMeney);
	}

	public void OnToggleLast10Record()
	{
		this.viewLast10Record = !this.viewLast10Record;
		this.SetToggleLast10Record();
		MonoSingleton<SoundManager>.Inst.PlayEffect(ROULETTE_EFFECT_LIST.LAST10);
	}

	/// <summary>
	/// Always hides the result label. Collapsed: bet text shown, all record slots hidden. Expanded:
	/// bet text hidden, the first resultCount slots shown, the rest hidden.
	/// </summary>
	public void SetToggleLast10Record()
	{
		this.betResult.gameObject.SetActive(false);
		if (!this.viewLast10Record)
		{
			this.last10RecordActive.gameObject.SetActive(false);
			this.last10RecordDeactive.gameObject.SetActive(true);
			this.betText.gameObject.SetActive(true);
			for (int i = 0; i < this.last10Record.Length; i++)
			{
				this.last10Record[i].gameObject.SetActive(false);
			}
		}
		else
		{
			this.last10RecordActive.gameObject.SetActive(true);
			this.last10RecordDeactive.gameObject.SetActive(false);
			this.betText.gameObject.SetActive(false);
			for (int j = 0; j < this.resultCount; j++)
			{
				this.last10Record[j].gameObject.SetActive(true);
			}
			for (int k = this.resultCount; k < this.last10Record.Length; k++)
			{
				this.last10Record[k].gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Shows the formatted win and hides the bet text and records until OnResultTextLastFrame
	/// restores the chosen view.
	/// </summary>
	public void ShowResult(int gainG)
	{
		this.showResult = true;
		this.betResult.text = string.Format(MonoSingleton<Global>.Inst.GetLocalizationRouletteGame("BetNotice_Result"), gainG);
		this.betResult.gameObject.SetActive(true);
		this.betText.gameObject.SetActive(false);
		for (int i = 0; i < this.last10Record.Length; i++)
		{
			this.last10Record[i].gameObject.SetActive(false);
		}
		base.GetComponent<Animation>().Play("RouletteResultText");
	}

	public void OnResultTextLastFrame()
	{
		this.showResult = false;
		this.SetToggleLast10Record();
	}

	/// <summary>
	/// Fills slots in order from the list; entries beyond the slot count are ignored. Example: 4
	/// records and 10 slots give resultCount 4. New slots appear at once only while expanded and no
	/// result is showing.
	/// </summary>
	public void SetLast10Result(List<int> vecLast10Record)
	{
		this.resultCount = Math.Min(vecLast10Record.Count, this.last10Record.Length);
		for (int i = 0; i < this.last10Record.Length; i++)
		{
			if (i < vecLast10Record.Count)
			{
				RouletteGame.BET_COLOR color = MonoSingleton<RouletteGame.Roulette>.Inst.ConvertNumberTypeToColor((RouletteGame.BET_TYPE)vecLast10Record[i]);
				this.last10Record[i].SetValue(color, MonoSingleton<RouletteGame.Roulette>.Inst.ConvertNumberTypeToString((RouletteGame.BET_TYPE)vecLast10Record[i]));
				if (!this.showResult && this.viewLast10Record)
				{
					this.last10Record[i].gameObject.SetActive(true);
				}
			}
		}
	}
}
