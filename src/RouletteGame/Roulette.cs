using UnityEngine;

// 베팅과 발생할 수 있는 숫자들의 모음.
namespace RouletteGame
{
	/// <summary>
	/// Chip is indexed by CHIP_TYPE: slot 0 is unused, gold is 100, silver 10 and bronze 1.
	/// </summary>
	public class Roulette : MonoSingleton<RouletteGame.Roulette> 
	{		
		// 베팅할 칩들 0: 사용 안함. 1:골드 칩, 2:실버 칩, 3: 브론제 칩.
		public int[] Chip = { 0, 100, 10, 1 };

		// 베팅 당근 비용의 교환비. 당근 2개 = > 시루비 1개.
		public int ExchangeCarrot = 2;
		// 베팅 G 비용의 교환비. G 1000개 => 시루비 1개.
		public int ExchangeG = 1000;
		// 베팅 제한. 
		public int BetLimit = 100;
		// 메가 윈.
		public int MegaWin = 1000000;
		// 빅 윈.
		public int BigWin = 100000;

		/// <summary>
		/// Uses the parity of the enum's integer value. In 01-10 and 19-28 even is black, and in
		/// 11-18 and 29-36 even is red. Anything outside those ranges is green.
		/// </summary>
		public BET_COLOR ConvertNumberTypeToColor(BET_TYPE number)
		{
			if ( BET_TYPE.NUMBER_01 <= number && number <= BET_TYPE.NUMBER_10 )	// 01 ~ 10
			{
				if (((int)number % 2) == 0)
					return BET_COLOR.BLACK;
				return BET_COLOR.RED;
			}
			if (BET_TYPE.NUMBER_11 <= number && number <= BET_TYPE.NUMBER_18)	// 11 ~ 18
			{
				if (((int)number % 2) == 0)
					return BET_COLOR.RED;
				return BET_COLOR.BLACK;
			}
			if (BET_TYPE.NUMBER_19 <= number && number <= BET_TYPE.NUMBER_28)	// 19 ~ 28
			{
				if (((int)number % 2) == 0)
					return BET_COLOR.BLACK;
				return BET_COLOR.RED;
			}
			if (BET_TYPE.NUMBER_29 <= number && number <= BET_TYPE.NUMBER_36) 	// 29 ~ 36
			{
				if (((int)number % 2) == 0)
					return BET_COLOR.RED;
				return BET_COLOR.BLACK;
			}
			return BET_COLOR.GREEN;													// 0
		}

		public string ConvertNumberTypeToString(BET_TYPE betType)
		{
			// NUMBER_07 becomes "07". Names without the prefix come back unchanged.
			return betType.ToString().Replace("NUMBER_", string.Empty);
		}

		/// <summary>
		/// Payout for a bet covering numCount numbers, scaled by chip value. One number on silver
		/// gives 35000 * 10 = 350000. Unlisted counts pay 0.
		/// </summary>
		public int GetPrizeMoneyWithNumberCount(int numCount, CHIP_TYPE chipType)
		{
			switch (numCount)
			{
			case 1:  return 35000 * Chip[(int)chipType];
			case 2:  return 17000 * Chip[(int)chipType];
			case 3:  return 11000 * Chip[(int)chipType];
			case 4:  return 8000  * Chip[(int)chipType];
			case 5:  return 6000  * Chip[(int)chipType];
			case 6:  return 5000  * Chip[(int)chipType];
			case 12: return 2000  * Chip[(int)chipType];
			case 18: return 1000  * Chip[(int)chipType];
			default: return 0;
			}
		}

		// 칩 종류에 따라 베팅된 칩개수
		public int GetChipValue(CHIP_TYPE chipType)
		{
			// MAX or above returns 0, so any caller dividing by this value must check for it.
			if (CHIP_TYPE.MAX <= chipType)
				return 0;

			return Chip[(int)chipType];
		}
	}
}
