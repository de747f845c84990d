/*
 * Shows a rookie-mission indicator under a configured parent when the rookie mission manager's
 * current indicator for the horse collection scene has the booking-button name. It subscribes to
 * rookie-mission updates in Start, unsubscribes in OnDestroy, and rebuilds the indicator on each
 * update.
 */
using UnityEngine;

public class BookingButtonRookieIndicator : MonoBehaviour 
{
	[SerializeField]
	GameObject	objRookieIndicator   = null;
	[SerializeField]
	GameObject	objRookieIndicatorParents = null;
	GameObject	objShowRookieIndicator = null;
	string		strRookieIndicaotrName = "collectionbookbetting";  // 경주 예약하기 버튼

	void Start()
	{
		if(Global.GetInstance() == null)
			return;
		
		MonoSingleton<Global>.Inst.AddDelegate(UPDATE_TYPE.RookieMission, UpdateRookieMission);

		UpdateRookieMission();
	}
	
	void OnDestroy()
	{
		if(Global.GetInstance() == null)
			return;
		
		MonoSingleton<Global>.Inst.RemoveDelegate(UPDATE_TYPE.RookieMission, UpdateRookieMission);
	}

	void UpdateRookieMission()
	{
		SetRookieMissionIndicator();
	}

	public void SetRookieMissionIndicator()
	{
		// The previous indicator is destroyed first, so this component never keeps more than one
		// instance alive across updates.
		if(null != objShowRookieIndicator)
		{
			Destroy(objShowRookieIndicator);
			objShowRookieIndicator = null;
		}

		Indicator rookieIndi = Singleton<RookieMissionManager>.Inst.GetIndicator(SCENE.HorseCollectionScene);

		if(rookieIndi.strName.Equals(strRookieIndicaotrName))
		{
			objShowRookieIndicator = Instantiate(objRookieIndicator) as GameObject;
			// The copy is parented before its position and scale are set, so the indicator's local
			// values apply relative to objRookieIndicatorParents.
			objShowRookieIndicator.transform.parent = objRookieIndicatorParents.transform;
			objShowRookieIndicator.transform.localPosition = rookieIndi.veclocal;
			objShowRookieIndicator.transform.localScale = rookieIndi.vecScale;
		}
	}
}
