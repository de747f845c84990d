/*
 * Parses Maps rows into one list of variants per MAP_TYPE, where each variant names the paddock
 * and racecourse scenes, the paddock spline and the ground type. GetData picks one variant for a
 * map by taking the current race cycle modulo the number of variants, so the chosen variant
 * rotates as the cycle advances.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// XmlMaps : XmlData
///
/// Maps XML操作
/// </summary>
public class XmlMaps : XmlData
{
	public struct Data {
		public ADDITIVE_SCENE	paddock;
		public ADDITIVE_SCENE	paddockLightmap;
		public ADDITIVE_SCENE	paddockNature;
		public ADDITIVE_SCENE	paddockVariation;
		public SPLINE_TYPE		paddockSpline;
		public ADDITIVE_SCENE	racecourse;
		public ADDITIVE_SCENE	racecourseLightmap;
		public ADDITIVE_SCENE	racecourseNature;
		public ADDITIVE_SCENE	racecourseVariation;
		public GROUND_TYPE		ground;
	};

	/// <summary>
	/// The array is indexed by MAP_TYPE, and each list holds that map's variants in file order.
	/// </summary>
	public List<Data>[]	listData		= new List<Data>[(int)MAP_TYPE.MAX];

	/// <summary>
	/// (constructor) XmlMaps
	/// </summary>
	public XmlMaps( Storage storage ) : base( storage )
	{
	}

	/// <summary>
	/// static data parse
	/// </summary>
	protected override void Parse( Storage storage )
	{
		XMLParser parser = new XMLParser("Maps");

		
		// Every list is created before any row is read. Adding a row therefore never finds a null
		// list, and a map with no rows yields an empty list rather than null.
		for( int mapNumber = 0; mapNumber < (int)MAP_TYPE.MAX; ++mapNumber ) {
			listData[mapNumber] = new List<Data>();
		}

		while( parser.NextNode() ) {
			// A row whose map text is missing or names no member is filed under MAP_TYPE.NONE.
			MAP_TYPE	map		= parser.GetMapType( "map", MAP_TYPE.NONE );
			if( map == MAP_TYPE.MAX ) {
				continue;
			}

			Data			data				= new Data();
			// Each scene field falls back to ADDITIVE_SCENE.NONE when its element is missing or
			// unrecognised, so a variant can leave parts unset.
			data.paddock						= parser.GetSceneType( "paddock", ADDITIVE_SCENE.NONE );
			data.paddockLightmap				= parser.GetSceneType( "paddocklightmap", ADDITIVE_SCENE.NONE );
			data.paddockNature					= parser.GetSceneType( "paddocknature", ADDITIVE_SCENE.NONE );
			data.paddockVariation				= parser.GetSceneType( "paddockvariation", ADDITIVE_SCENE.NONE );
			data.paddockSpline					= parser.GetSplineType( "paddockspline", SPLINE_TYPE.NONE );
			data.racecourse						= parser.GetSceneType( "racecourse", ADDITIVE_SCENE.NONE );
			data.racecourseLightmap				= parser.GetSceneType( "racecourselightmap", ADDITIVE_SCENE.NONE );
			data.racecourseNature				= parser.GetSceneType( "racecoursenature", ADDITIVE_SCENE.NONE );
			data.racecourseVariation			= parser.GetSceneType( "racecoursevariation", ADDITIVE_SCENE.NONE );
			data.ground							= parser.GetGroundType( "ground", GROUND_TYPE.NONE );
			listData[(int)map].Add( data );
		}
	}

	/// <summary>
	/// Get Data
	/// </summary>
	public Data GetData( int map )
	{
		// A map number past the end of the array gives an empty Data instead of throwing.
		if( listData.Length <= map ) {
			return new Data();
		}

		int		select			= 0;
		// A cycle of 0 always picks the first variant. Otherwise the cycle wraps round the
		// variants: with cycle 7 and 3 variants, select is 7 % 3 = 1, the second row.
		if( 0 != MonoSingleton<Global>.Inst.RaceInfo.GetCurrentRaceCycle() && 0 < listData[map].Count ) {
			select = MonoSingleton<Global>.Inst.RaceInfo.GetCurrentRaceCycle() % listData[map].Count;
		}
		else {
			select = 0;
		}

		// With an empty list the modulo is not reached; then this check
		// returns an empty Data.
		if( listData[map].Count <= select ) {
			return new Data();
		}

		select				%= listData[map].Count;

		// The returned Data is a copy, because it is a struct, so changing it does not change the
		// table.
		return listData[map][select];
	}
}
