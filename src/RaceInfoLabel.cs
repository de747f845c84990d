/*
 * Fills a race info banner: a label showing season and race order, a weather icon, and digit
 * sprites for water content and race distance. Each number is split into decimal digits, and each
 * digit picks the sprite named "info_text_" followed by that digit. The setters share no state
 * beyond the serialized widget references and can be called in any order.
 */
using UnityEngine;

public class RaceInfoLabel : MonoBehaviour
{

	private struct Data
	{
		public UISprite sprite;
		public float fPosX;
	}

	[SerializeField]
	protected UILabel _labelRaceIdx;

	[SerializeField]
	protected UISprite _spriteWeather;

	[SerializeField]
	protected UISprite _spriteWaterContent1;
	[SerializeField]
	protected UISprite _spriteWaterContent2;
	[SerializeField]
	protected UISprite _spriteWaterContentPercent;
	[SerializeField]
	protected UISprite _spriteRaceLength1;
	[SerializeField]
	protected UISprite _spriteRaceLength2;
	[SerializeField]
	protected UISprite _spriteRaceLength3;
	[SerializeField]
	protected UISprite _spriteRaceLength4;
	[SerializeField]
	protected UISprite _spriteRaceLengthMeter;

	public void SetRaceOrder(int nRaceOrder, int nRaceSeason)
	{
		// The text changes only when season info exists; the season shown comes from the
		// parameter, not from that info.
		if (null != Singleton<GlobalData>.Inst.GetSeasonInfo())
		{
			_labelRaceIdx.text =  "DK" + nRaceSeason.ToString() + " - " + nRaceOrder.ToString() ;
		}
	}

	public void SetWeather(int nWeather)
	{
		// A value matching none of these four leaves the previous icon in place, but the sprite is
		// still resized below.
		if (nWeather == (int)WEATHER.SUN)
		{
			_spriteWeather.spriteName = "icon_w_sun";
		}
		else if (nWeather == (int)WEATHER.CLOUD)
		{
			_spriteWeather.spriteName = "icon_w_cloud";
		}
		else if (nWeather == (int)WEATHER.RAIN)
		{
			_spriteWeather.spriteName = "icon_w_rain";
		}
		else if (nWeather == (int)WEATHER.MONSOON)
		{
			_spriteWeather.spriteName = "icon_w_rain2";
		}

		_spriteWeather.MakePixelPerfect();
	}

	public void SetWaterContentRatio(int nRatio)
	{
		// Despite the names, nLow holds the tens digit and nHigh the ones digit, so 47 shows 4
		// then 7.
		int nLow  = nRatio / 10;         
		int nHigh = nRatio % 10;
		
	    _spriteWaterContent1.spriteName = "info_text_" + nLow.ToString();
		_spriteWaterContent2.spriteName = "info_text_" + nHigh.ToString();
	}
	
	public void SetRaceLength(int nDistance)
	{
		// 2400 gives digits 2, 4, 0, 0; n1000 is not taken modulo 10, so it holds every thousand.
		int n1000 = nDistance / 1000;
		int n100  = nDistance % 1000 / 100; 
		int n10   = nDistance % 100 / 10;
		int n1    = nDistance % 10; 
		
		_spriteRaceLength1.spriteName = "info_text_" + n1000.ToString();
		_spriteRaceLength2.spriteName = "info_text_" + n100.ToString();
		_spriteRaceLength3.spriteName = "info_text_" + n10.ToString();
		_spriteRaceLength4.spriteName = "info_text_" + n1.ToString();
	}
}
