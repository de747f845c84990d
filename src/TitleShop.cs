/*
 * Keeps the shop's gem, G coin, ticket and carrot labels current. While enabled and logged in,
 * each refresh method is registered with Global's matching update event and run once, and each
 * centres GlobalData's string with space padding.
 */
using UnityEngine;

public class TitleShop : MonoBehaviour{
	
	public UILabel 		_labelGem;
	public UILabel 		_labelGCoin;
	public UILabel 		_labelCarrot;
	public UILabel 		_labelTicket;

	void OnEnable()
	{
		if(Global.GetInstance().IsLogined() == true)
		{
			Global.GetInstance().AddDelegate(UPDATE_TYPE.GEM, 		UpdateGem);
			Global.GetInstance().AddDelegate(UPDATE_TYPE.GCoin, 	UpdateGCoin);
			Global.GetInstance().AddDelegate(UPDATE_TYPE.HorseTicket, 	UpdateTicket);
			Global.GetInstance().AddDelegate(UPDATE_TYPE.Carrot, 	UpdateCarrot);
			
			UpdateGem();
			UpdateGCoin();
			UpdateTicket();
			UpdateCarrot();
		}
	}
	
	void OnDisable()
	{
		// Unregisters all four handlers whenever Global is available, whether or not OnEnable
		// registered them.
		if(Global.GetInstance())
		{
			Global.GetInstance().RemoveDelegate(UPDATE_TYPE.GEM, 			UpdateGem);
			Global.GetInstance().RemoveDelegate(UPDATE_TYPE.GCoin, 			UpdateGCoin);
			Global.GetInstance().RemoveDelegate(UPDATE_TYPE.HorseTicket, 	UpdateTicket);
			Global.GetInstance().RemoveDelegate(UPDATE_TYPE.Carrot, 		UpdateCarrot);
		}
	}
	
	/// <summary>
	/// Pads each side with (9 - length) / 2 spaces, e.g. "12,345" (6 characters) gets 1 space per
	/// side; strings of 9 or more characters get none.
	/// </summary>
	private string GetLeftRightSpace(string str, int nMaxLength)
	{
		if(str.Length < 9)
		{
			int nEmptyCount = 9 - str.Length;
			
			string strSpace = string.Empty;
			if(nEmptyCount % 2 == 0)
			{
				for(int i = 0; i < (nEmptyCount / 2); ++i)
				{
					strSpace += " ";
				}
			}
			else
			{
				for(int i = 0; i < (nEmptyCount / 2); ++i)
				{
					strSpace += " ";
				}
			}
			
			return strSpace;
		}
		
		return string.Empty;
	}
	
	/// <summary>
	/// These methods do not check for null, so all four public labels must be assigned before the
	/// component is enabled.
	/// </summary>
	public void UpdateGem()
	{
		string strGem = GlobalData.GetInstance().GetMyGem();
		string strLeftRightSpace = GetLeftRightSpace(strGem, 3);
		
		_labelGem.text = strLeftRightSpace + strGem + strLeftRightSpace;
	}
	
	public void UpdateGCoin()
	{
		string strGCoin = GlobalData.GetInstance().GetMyGCoin();
		string strLeftRightSpace = GetLeftRightSpace(strGCoin, 9);
		
		_labelGCoin.text = strLeftRightSpace + strGCoin + strLeftRightSpace;
	}
	
	public void UpdateTicket()
	{
		string strTicket = GlobalData.GetInstance().GetMyTicket();
		string strLeftRightSpace = GetLeftRightSpace(strTicket, 5);
		
		_labelTicket.text = strLeftRightSpace + strTicket + strLeftRightSpace;
	}
	
	public void UpdateCarrot()
	{
		string strCarrot = GlobalData.GetInstance().GetMyCarrot();
		string strLeftRightSpace = GetLeftRightSpace(strCarrot, 3);
		
		_labelCarrot.text = strLeftRightSpace + strCarrot + strLeftRightSpace;
	}	
}
