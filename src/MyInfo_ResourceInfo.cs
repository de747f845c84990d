/*
 * Mirrors four amounts (gem, G coin, ticket and carrot) into labels. Each label has its own update
 * type, registered with Global on enable when logged in and removed on disable. Each label is also
 * painted at once rather than waiting for the first update.
 */
using UnityEngine;

public class MyInfo_ResourceInfo : MonoBehaviour
{
	public UILabel _labelGem;
	public UILabel _labelGCoin;
	public UILabel _labelTicket;
	public UILabel _labelCarrot;

	void OnEnable()
	{
		if(Global.Inst.IsLogined() == true)
		{
			Global.Inst.AddDelegate(UPDATE_TYPE.GEM, new Global.CallFunc(UpdateGem));
			Global.Inst.AddDelegate(UPDATE_TYPE.GCoin, new Global.CallFunc(UpdateGCoin));
			Global.Inst.AddDelegate(UPDATE_TYPE.HorseTicket, new Global.CallFunc(UpdateTicket));
			Global.Inst.AddDelegate(UPDATE_TYPE.Carrot, new Global.CallFunc(UpdateCarrot));

			UpdateGem();
			UpdateGCoin();
			UpdateTicket();
			UpdateCarrot();
		}
	}

	void OnDisable()
	{
		if(Global.GetInstance() != null)
		{
			Global.Inst.RemoveDelegate(UPDATE_TYPE.GEM, new Global.CallFunc(UpdateGem));
			Global.Inst.RemoveDelegate(UPDATE_TYPE.GCoin, new Global.CallFunc(UpdateGCoin));
			Global.Inst.RemoveDelegate(UPDATE_TYPE.HorseTicket, new Global.CallFunc(UpdateTicket));
			Global.Inst.RemoveDelegate(UPDATE_TYPE.Carrot, new Global.CallFunc(UpdateCarrot));
		}
	}

	public void UpdateGem()
	{
		// The GlobalData getters return strings, which go onto the labels unformatted.
		_labelGem.text = GlobalData.Inst.GetMyGem();
	}

	public void UpdateGCoin()
	{
		_labelGCoin.text = GlobalData.Inst.GetMyGCoin();
	}

	public void UpdateTicket()
	{
		_labelTicket.text = GlobalData.Inst.GetMyTicket();
	}

	public void UpdateCarrot()
	{
		_labelCarrot.text = GlobalData.Inst.GetMyCarrot();
	}
}
