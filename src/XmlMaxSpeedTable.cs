/*
 * Loads stamina/max-speed pairs from MaxSpeedTable in file order. GetMaxSpeed treats these pairs
 * as ascending stamina thresholds and returns the speed of the band that a given stamina falls
 * into.
 */
using UnityEngine;

/// <summary>
/// XmlMaxSpeedTable : XmlData
///
/// MaxSpeedTable XML操作
/// </summary>
public class XmlMaxSpeedTable : XmlData
{
	//------------------------------------------
	// public :
	//------------------------------------------
	public struct Data
	{
		public int		nStamina;				//!< Stamina
		public float	fMaxSpeed;				//!< MaxSpeed
	};
	
	public BetterList<Data>		listData				= new BetterList<Data>();

	/// <summary>
	/// (constructor) XmlMaxSpeedTable
	/// </summary>
	public XmlMaxSpeedTable( Storage storage ) : base( storage )
	{
	}

	/// <summary>
	/// static data parse
	/// </summary>
	protected override void Parse( Storage storage )
	{
		XMLParser parser = new XMLParser("MaxSpeedTable");
		while( parser.NextNode() ) {
			Data	data				= new Data();
			
			data.nStamina				= parser.GetInt( "stamina", 0 );
			// A row with no maxspeed element gets float.MaxValue, which GetMaxSpeed would return
			// for that band.
			data.fMaxSpeed				= parser.GetFloat( "maxspeed", float.MaxValue );
			listData.Add( data );
		}
	}

	/// <summary>
	/// スタミナ値からの最大速を計算する(スタミナ値要注意)
	/// </summary>
	public float GetMaxSpeed( float fStamina )
	{
		float	fMaxSpeed = 0f;
		// The rows must be in ascending stamina order. The method returns the speed of the first
		// row whose stamina is greater than the input. For rows (100, 10), (200, 12), (300, 15):
		// stamina 150 gives 12, 50 gives 10, and 350 runs past every row and gives the last speed,
		// 15.
		foreach( Data data in listData ) {
			if( fStamina < (float)data.nStamina ) {
				// This check is true only before any row has been passed, that is, when the input
				// is below the first threshold. It then returns the first row's speed.
				if( fMaxSpeed == 0f ) {
					XmlMaxSpeedTable.Data lowestData = listData[ 0 ];
					return( lowestData.fMaxSpeed );
				}

				return( data.fMaxSpeed );
			}

			fMaxSpeed = data.fMaxSpeed;
		}

		// An empty table returns 0.
		return( fMaxSpeed );
	}
}
