/*
 * Holds horse and jockey part assets as two-dimensional arrays of lists indexed by [part type,
 * color], where each entry is an option number and a resource path. Parse fills the horse table
 * and then the jockey table from their own files, adding rows in file order. GetPartsData returns
 * the entry at a given position in one [part, color] list, or an empty Data when the lookup fails.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// XmlParts : XmlData
///
/// Parts XML操作
/// </summary>
public class XmlParts : XmlData
{
	public struct Data {
		public int		option;
		public string	path;
	};

	/// <summary>
	/// A cell stays null until at least one row of its part type is read. After that, every color
	/// of that part has a list, which may be empty.
	/// </summary>
	public List<Data>[,] listHorseData		= new List<Data>[(int)HorseModel.PARTS_TYPE.MAX,(int)COLOR_CODE.MAX];					//!< 馬パーツ情報
	public List<Data>[,] listJockeyData		= new List<Data>[(int)JockeyModel.PARTS_TYPE.MAX,(int)COLOR_CODE.MAX];					//!< 騎手パーツ情報

	/// <summary>
	/// (constructor) XmlParts
	/// </summary>
	public XmlParts( Storage storage ) : base( storage )
	{
	}

	/// <summary>
	/// static data parse
	/// </summary>
	protected override void Parse( Storage storage )
	{
		HorseParse();
		JockeyParse();
	}

	/// <summary>
	/// static data parse
	/// </summary>
	private void HorseParse()
	{
		XMLParser parser = new XMLParser("HorseParts");
		
		//初期化判定用
		bool[]	isInit	= new bool[(int)HorseModel.PARTS_TYPE.MAX];
		for( int i = 0; i < isInit.Length; ++i ) {
			isInit[i]	= false;
		}

		while( parser.NextNode() ) {
			Data	data				= new Data();

			// A row missing parts, or with an unknown parts value, is filed under Bandages. A
			// missing or unknown color becomes White.
			HorseModel.PARTS_TYPE	type	= parser.GetPartsType( "parts", HorseModel.PARTS_TYPE.Bandages );
			COLOR_CODE				color	= parser.GetHorseColor( "color", COLOR_CODE.White );

			data.option					= parser.GetInt( "option", 0 );
			data.path					= parser.GetString( "path", string.Empty );

			// The first row of a part type creates the lists for every color of that type. Later
			// lookups for any color of that part then find an empty list instead of null.
			if( isInit[(int)type] == false ) {
				for( int i = 0; i < (int)COLOR_CODE.MAX; ++i ) {
					listHorseData[(int)type,i] = new List<Data>();
				}
					
				listHorseData[(int)type,(int)color].Add( data );		
				isInit[(int)type] = true;
			}else {
				listHorseData[(int)type,(int)color].Add( data );
			}
		}
	}

	/// <summary>
	/// static data parse
	/// </summary>
	private void JockeyParse()
	{
		XMLParser parser = new XMLParser("JockeyParts");
		
		//初期化判定用
		bool[]	isInit	= new bool[(int)JockeyModel.PARTS_TYPE.MAX];
		for( int i = 0; i < isInit.Length; ++i ) {
			isInit[i]	= false;
		}

		while( parser.NextNode() ) {
			Data	data				= new Data();
			
			// The jockey default part is Helmat, and the color default is White, the same as for
			// horses.
			JockeyModel.PARTS_TYPE	type	= parser.GetPartsType( "parts", JockeyModel.PARTS_TYPE.Helmat );
			COLOR_CODE				color	= parser.GetHorseColor( "color", COLOR_CODE.White );

			data.option					= parser.GetInt( "option", 0 );
			data.path					= parser.GetString( "path", string.Empty );

			if( isInit[(int)type] == false ) {
				for( int i = 0; i < (int)COLOR_CODE.MAX; ++i ) {
					listJockeyData[(int)type,i]	= new List<Data>();
				}

				listJockeyData[(int)type,(int)color].Add( data );		
				isInit[(int)type] = true;
			}else {
				listJockeyData[(int)type,(int)color].Add( data );
			}
		}
	}
	
	/// <summary>
	/// Get Data
	/// </summary
	public Data GetPartsData( HorseModel.PARTS_TYPE partsType, COLOR_CODE color, int index )
	{
		// Part type and color are both range-checked before the array is indexed, so MAX or a
		// larger value gives an empty Data.
		if( (int)HorseModel.PARTS_TYPE.MAX <= (int)partsType ) {
			return	new Data();
		}

		if( (int)COLOR_CODE.MAX <= (int)color ) {
			return	new Data();
		}

		// A null cell means the file had no row for this part type in any color.
		if( listHorseData[(int)partsType,(int)color] == null ) {
			return	new Data();
		}

		if( listHorseData[(int)partsType,(int)color].Count <= index  ) {
			return new Data();
		}
		// The index counts rows in file order among those that share this part and color. For
		// example, two Bandages/White rows are indices 0 and 1, and index 2 returns an empty Data
		// with a null path and option 0.
		return listHorseData[(int)partsType,(int)color][index];
	}

	/// <summary>
	/// Get Data
	/// </summary
	public Data GetPartsData( JockeyModel.PARTS_TYPE partsType, COLOR_CODE color, int index )
	{
		// Unlike the horse overload there are no range checks; a part type with no rows gives an
		// empty Data.
		if( listJockeyData[(int)partsType,(int)color] == null ) {
			return	new Data();
		}

		if( listJockeyData[(int)partsType,(int)color].Count <= index  ) {
			return new Data();
		}
		return listJockeyData[(int)partsType,(int)color][index];
	}
}
