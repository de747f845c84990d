/*
 * Wraps Dalberen's prefab instantiation to parent the new object and reset its local scale, finds
 * the UIRoot a UI object belongs to, formats prices by payment type, and picks the folder for
 * master data.
 */
using UnityEngine;


public class MibeRel {

	#region Instantiate

	public static T Instantiate_Scale<T>( string path, Transform parent ) where T : MonoBehaviour
	{
		T go = Dalberen.Instantiate<T>( path );
		if ( null != go ) {
			// Setting parent keeps world scale, so localScale is reset to one afterwards.
			go.transform.parent = parent;
			go.transform.localScale = Vector3.one;
		}

		return go;
	}

	public static T Instantiate_Scale< T >( GameObject go, Transform parent ) where T : MonoBehaviour
	{
		T component = Dalberen.Instantiate<T>( go );
		if ( null != component )
		{
			component.transform.parent = parent;
			component.transform.localScale = Vector3.one;
		}

		return component;
	}

	/// <summary>
	/// The instance is placed under the UIRoot matching its layer; when none exists, Object.Destroy
	/// is called on the returned component.
	/// </summary>
	public static T Instantiate_UIRoot<T>( string path ) where T : MonoBehaviour
	{
		T go = Dalberen.Instantiate<T>( path );
		if ( null == go ) {
			return go;
		}

		UIRoot uiRoot = GetUIRoot( go.gameObject );
		if ( null == uiRoot ) {
			Object.Destroy( go );
		} else {
			go.transform.parent = uiRoot.transform;
			go.transform.localScale = Vector3.one;
		}

		return go;
	}

	#endregion

	#region UIRoot

	/// <summary>
	/// Picks the first UIRoot on the same layer as go, or else the first on layer 0; returns null
	/// when no UIRoot is registered in UIRoot.list.
	/// </summary>
	public static UIRoot GetUIRoot( GameObject go )
	{
		UIRoot uiRoot = null;

		if ( 0 < UIRoot.list.Count ) {
			foreach ( UIRoot findedUIRoot in UIRoot.list ) {
				if ( findedUIRoot.gameObject.layer == go.layer ) {
					uiRoot = findedUIRoot;
					break;
				}
			}

			if ( null == uiRoot ) {
				foreach ( UIRoot findedUIRoot in UIRoot.list ) {
					if ( findedUIRoot.gameObject.layer == 0 ) {
						uiRoot = findedUIRoot;
						break;
					}
				}
			}
		}

		CAssert.Test( null != uiRoot, go.name,", ", go.gameObject.layer, "(",LayerMask.LayerToName(go.gameObject.layer), ")" );
	
		return uiRoot;
	}

	#endregion

	#region Money

	/// <summary>
	/// Only the first price entry is used; vecPriceInfo must not be empty.
	/// </summary>
	public static string GetPrice( HorseRace_MarketItemInfo mii )
	{
		HorseRace_ItemPriceInfo info = mii.vecPriceInfo[0];
		return GetPrice( (PAYTYPE)info.nPayType, info.fSalePrice );
	}

	/// <summary>
	/// Won prints whole numbers with separators (12000 gives "￦12,000"), Dollor two decimals (4.5
	/// gives "$4.50"), and Yen uses a localized prefix; any other type returns an empty string.
	/// </summary>
	public static string GetPrice( PAYTYPE type, float price )
	{
		string result = string.Empty;

		if ( PAYTYPE.Won == type )
		{
			result = string.Format( "￦{0:#,##0}", price );
		}
		else if ( PAYTYPE.Dollor == type )
		{
			result = string.Format( "${0:F2}", price );
		}
		else if ( PAYTYPE.Yen == type )
		{
			result = string.Format( "{0}{1:#,##0}",MonoSingleton<Global>.Inst.GetLocalizationValue("Yen"), price );
		}

		return result;
	}

	#endregion

	public static string GetMasterPath()
	{
		string masterPath = string.Empty;

		// The editor reads from a Master folder in the working directory, while builds use
		// persistentDataPath.
		if ( Application.isEditor ) {
			masterPath = System.Environment.CurrentDirectory + "/Master";
		} else {
			masterPath = Application.persistentDataPath + "/Master";
		}

		return masterPath;
	}
}
