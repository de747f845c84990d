using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// XmlBone : XmlData
///
/// Bone XML操作
/// </summary>
public class XmlBone : XmlData
{
	public struct Data {
		public List<string>	name;
	};

	/// <summary>
	/// One list of bone names per part type, holding rows in file order.
	/// </summary>
	public Data[] listHorseData		= new Data[(int)HorseModel.PARTS_TYPE.MAX];				//!< 馬骨情報
	public Data[] listJockeyData	= new Data[(int)JockeyModel.PARTS_TYPE.MAX];			//!< 騎手骨情報

	/// <summary>
	/// (constructor) XmlBone
	/// </summary>
	public XmlBone( Storage storage ) : base( storage )
	{
	}

	/// <summary>
	/// static data parse
	/// </summary>
	protected override void Parse( Storage storage )
	{
		HorseBone();
		JockeyBone();
	}

	/// <summary>
	/// Horse data parse
	/// </summary>
	private void HorseBone()
	{
		XMLParser parser = new XMLParser("HorseBone");

		// Every part type gets an empty list, so lookups never find null even for types absent
		// from the file.
		for( int i = 0; i < (int)HorseModel.PARTS_TYPE.MAX; ++i ) {
			listHorseData[i].name		= new List<string>();
		}

		while( parser.NextNode() ) {
			Data	data				= new Data();
			
			// Rows with a missing or unknown part fall back to Body.
			HorseModel.PARTS_TYPE	type	= parser.GetPartsType( "parts", HorseModel.PARTS_TYPE.Body );

			listHorseData[(int)type].name.Add( parser.GetString( "bone", string.Empty ) );
		}
	}

	/// <summary>
	/// Jockey data parse
	/// </summary>
	private void JockeyBone()
	{
		XMLParser parser = new XMLParser("JockeyBone");
		
		for( int i = 0; i < (int)JockeyModel.PARTS_TYPE.MAX; ++i ) {
			listJockeyData[i].name		= new List<string>();
		}
		
		while( parser.NextNode() ) {
			Data	data				= new Data();
			
			// Rows with a missing or unknown part fall back to Face.
			JockeyModel.PARTS_TYPE	type	= parser.GetPartsType( "parts", JockeyModel.PARTS_TYPE.Face );
			
			listJockeyData[(int)type].name.Add( parser.GetString( "bone", string.Empty ) );
		}
	}

	/// <summary>
	/// Get Horse data
	/// </summary>
	public Data[] GetHorseData()
	{
		return listHorseData;
	}

	/// <summary>
	/// Get Jockey data
	/// </summary>
	public Data[] GetJockeyData()
	{
		return listJockeyData;
	}
}
