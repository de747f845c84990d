/*
 * Parse reads each Collection row into listData in file order, and any missing element becomes 0
 * or false. GetData turns those rows into Collection.CollectionItem objects and groups them by
 * chapter number in a dictionary that the caller supplies, which must not be null.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// XmlCollection : XmlData
///
/// Collection XML操作
/// </summary>
public class XmlCollection : XmlData
{
	//------------------------------------------
	// public :
	//------------------------------------------
	public struct Data
	{
		public int			horseNo;
		public int			chapterNo;
		public int			indexInChapter;
		public bool			ultimate;
		public int			nOpenCarrot;
		public int			nOpenGem;
		public int			nEvolutionCarrot;
		public int			nEvolutionGem;
		public int			nUltimateCarrot;
		public int			nUltimateGem;
		public int			nOpenMission;
		public int			nEvolutionMission;
		public int			nUltimateMission;
	};

	public List<Data>		listData = new List<Data>();

	/// <summary>
	/// (constructor) XmlCollection
	/// </summary>
	public XmlCollection( Storage storage ) : base( storage )
	{
	}

	/// <summary>
	/// Dictionalyにデータを提供する
	/// </summary>
	public void GetData(	Dictionary<int, List<Collection.CollectionItem>> dicCollectionItem )
	{
		// The dictionary is only ever added to, never cleared. Calling GetData twice, or passing a
		// dictionary that already has entries, appends the same items again after the existing
		// ones.
		foreach( Data data in listData )
		{
			// The arguments are positional and follow the field order of Data. Adding or
			// reordering a field requires the same change here.
			Collection.CollectionItem item = new Collection.CollectionItem(	data.horseNo, data.chapterNo, data.indexInChapter, data.ultimate,
																			data.nOpenCarrot, data.nOpenGem, data.nEvolutionCarrot, data.nEvolutionGem, data.nUltimateCarrot, data.nUltimateGem,
																			data.nOpenMission, data.nEvolutionMission, data.nUltimateMission );

			// Items keep file order within a chapter and are not sorted by indexInChapter. For
			// example, rows with chapters 1, 1, 2 give {1: [first, second], 2: [third]}.
			if( dicCollectionItem.ContainsKey( data.chapterNo )) {
				// 同一チャプターの要素が存在するなればListにAdd
				dicCollectionItem[ data.chapterNo ].Add( item );
			}
			else {
				// 同一チャプターの要素が存在しないならば新規にリストを作って登録
				List<Collection.CollectionItem>	lNew = new List<Collection.CollectionItem>();
				lNew.Add( item );
				dicCollectionItem.Add( data.chapterNo, lNew );
			}
		}
	}

	/// <summary>
	/// static data parse
	/// </summary>
	protected override void Parse( Storage storage )
	{
		XMLParser parser = new XMLParser( "Collection" );
		while( parser.NextNode() ) {
			Data data				= new Data();
			// Element names are all lower-case, and the match is case-sensitive, so "horseNo"
			// would not be found and the field would fall back to 0.
			data.horseNo			= parser.GetInt( "horseno", 0 );
			data.chapterNo			= parser.GetInt( "chapterno", 0 );
			data.indexInChapter		= parser.GetInt( "indexinchapter", 0 );
			data.ultimate			= parser.GetBool( "ultimate", false );
			data.nOpenCarrot		= parser.GetInt( "opencarrot", 0 );
			data.nOpenGem			= parser.GetInt( "opengem", 0 );
			data.nEvolutionCarrot	= parser.GetInt( "evolutioncarrot", 0 );
			data.nEvolutionGem		= parser.GetInt( "evolutiongem", 0 );
			data.nUltimateCarrot	= parser.GetInt( "ultimatecarrot", 0 );
			data.nUltimateGem		= parser.GetInt( "ultimategem", 0 );
			data.nOpenMission		= parser.GetInt( "openmission", 0 );
			data.nEvolutionMission	= parser.GetInt( "evolutionmission", 0 );
			data.nUltimateMission	= parser.GetInt( "ultimatemission", 0 );
			listData.Add( data );
		}
	}
}
