/*
 * Keeps farm-wide tables and live seed state in one shared Singleton instance. The tables hold
 * costs, times and panel positions indexed by seed type or level. The live state is the seed count
 * for each type and the countdown for the next normal seed. Each setter stores its value and then
 * calls the matching delegate, which is how UI such as MySeedCtrl learns of a change. MySeedCtrl
 * assigns its handlers with "=" rather than adding them, so it replaces any handler set earlier.
 * MsgBoxNotEnough builds a two-button message box whose YES button opens the main shop.
 */
using UnityEngine;

public class FarmGlobalData : Singleton<FarmGlobalData>
{
	private long _llNormalSeedRemainTime;

	public delegate void NormalSeedRemainTimeDelegate();
	public delegate void SeedCountChangeDelegate(int nSeedType);

	public FarmGlobalData.SeedCountChangeDelegate	UpdateSeed;
	public FarmGlobalData.NormalSeedRemainTimeDelegate	UpdateNormalSeedRemainTime;

	public string[] _strLogkey = new string[3] { "Farm_enter", "Seed", "grow_complete" };
	public string[] _strSeedType = new string[4] { "Seed_Normal", "Seed_Organic", "Seed_Rare", "Seed_Legendary" };

	public int[] _nFarmMinutes = new int[4]{1, 60*2, 60*6, 60*12};
	public int[] _nAddGemMine = new int[5]{1, 2, 3, 5, 10};
	public int[] _nOpenFarmCost = new int[2]{100, 200};

	public int[,] _nFinishNowCost = new int[4,3]{{1000, 500, 250}, {2000, 1000, 500}, {4000, 2000, 1000}, {3, 2, 1}}; // 당근 씨앗 마을 광산 순
	public ENUM_REWARD_TYPE[,] _eFinishNowItem = new ENUM_REWARD_TYPE[4,3]{{ENUM_REWARD_TYPE.REWARD_TYPE_MONEY, ENUM_REWARD_TYPE.REWARD_TYPE_MONEY, ENUM_REWARD_TYPE.REWARD_TYPE_MONEY},
		{ENUM_REWARD_TYPE.REWARD_TYPE_MONEY, ENUM_REWARD_TYPE.REWARD_TYPE_MONEY, ENUM_REWARD_TYPE.REWARD_TYPE_MONEY}, {ENUM_REWARD_TYPE.REWARD_TYPE_MONEY, ENUM_REWARD_TYPE.REWARD_TYPE_MONEY, ENUM_REWARD_TYPE.REWARD_TYPE_MONEY},
		{ENUM_REWARD_TYPE.REWARD_TYPE_GEM, ENUM_REWARD_TYPE.REWARD_TYPE_GEM, ENUM_REWARD_TYPE.REWARD_TYPE_GEM}}; // 당근 씨앗 마을 광산 순
	/// <summary>
	/// GageCtrl.GetFinishNowCostIndex reads these minute thresholds, taking the row from the seed
	/// type. It picks the first column whose value times 60 is below the remaining seconds, e.g.
	/// 900 s left in row 0 gives column 1.
	/// </summary>
	public int[,] _nFinishCostTime = new int[4,3]{{20, 10, 0}, {80, 40, 0}, {240, 120, 0}, {480, 240, 0}}; // 당근 씨앗 마을 광산 순
	public int[,] _nUpgradeCost = new int[2, 4]{{10, 30, 75, 150}, {100, 100, 200, 500}};
	public int[] _nUpgradeTimeSave = new int[4] {10, 25, 50, 75};
	/// <summary>
	/// Indexed by seed type. MySeedCtrl reads this array directly, so a write that skips
	/// SetSeedCount changes no label until the next refresh.
	/// </summary>
	public int[] _nSeedCounts = new int[4];
	public int[,] _nExChangeCarrot = new int[4, 2]{{1, 2}, {3, 4}, {5, 6}, {7, 8}};
	public int[,] _nSeedBuyInfo = new int[4, 4]{{0, 1, 1000, 0}, {0, 1, 1000, 0}, {0, 1, 1000, 0}, {0, 1, 1000, 0}};
	public Vector3[] _vPlantSeedPanelPos = new Vector3[4]{new Vector3(-7, 6, 0), new Vector3(301, 6, 0), new Vector3(96, 6, 0), new Vector3(403, 6, 0)};

	public int GetSeedCount(int nSeedType)
	{
		return _nSeedCounts[nSeedType];
	}

	public void SetSeedCount(int nSeedType, int nSeedCount)
	{
		// change seedcount
		_nSeedCounts[nSeedType] = nSeedCount;

		// The delegate stays null until a listener registers, so a count set before then is stored
		// without any refresh.
		if (UpdateSeed != null)
			UpdateSeed(nSeedType);
	}

	public void SetNormalSeedRemainTime(long llNormalSeedRemainTime)
	{
		_llNormalSeedRemainTime = llNormalSeedRemainTime;

		if (UpdateNormalSeedRemainTime != null)
			UpdateNormalSeedRemainTime();
	}

	public long GetNormalSeedRemainTime()
	{
		return _llNormalSeedRemainTime;
	}

	public string GetIconText(string strItem, int nCount)
	{
		// Wraps an item name and count in dollar signs for message text, e.g. ("gem", 5) gives
		// "$gem(5)$".
		return string.Format("${0}({1})$", strItem, nCount);
	}

	public void MsgBoxNotEnough(string strCarrotFarmMsg)
	{
		CarrotFarmMsgBox carrotFarmMsgBox = PopupManager.CreateMsgBox().GetComponent<CarrotFarmMsgBox>();
		carrotFarmMsgBox.SetMsg(strCarrotFarmMsg);
		carrotFarmMsgBox.SetSubMsg(MonoSingleton<Global>.Inst.GetLocalizationValue("CarrotFarm_GotoShop"));

		carrotFarmMsgBox.SetButtonType(1);
		carrotFarmMsgBox.SetYESButtonText(MonoSingleton<Global>.Inst.GetLocalizationValue("Shop"));
		carrotFarmMsgBox.SetNOButtonText(MonoSingleton<Global>.Inst.GetLocalizationValue("Btn_Close"));

		carrotFarmMsgBox.InstantShow();
		// The YES handler is attached after the box is shown; OnGoToShop then opens the main shop
		// tab.
		carrotFarmMsgBox.YESBtnDelegate += OnGoToShop;
	}

	private void OnGoToShop()
	{
		MonoSingleton<Global>.Inst.GoToShop(SHOPTYPE.Main);
	}
}
