/*
 * Builds one Data per JockeyData row that has a name, in file order, reading weight, running style
 * and ability.
 */
using UnityEngine;

/// <summary>
/// XmlJockey : XmlData
///
/// JockeyData XML操作
/// </summary>
public class XmlJockey : XmlData
{
	//------------------------------------------
	// public :
	//------------------------------------------
	public struct Data
	{
		public string			strName;
		public int				nWeight;
		public RUNNING_STYLE	eRunningStyle;
		public int				nAbility;
	};

	public BetterList<Data>		listData				= new BetterList<Data>();

	//------------------------------------------
	// private :
	//------------------------------------------

	//------------------------------------------
	// serialize :
	//------------------------------------------
	public XmlJockey( Storage storage ) : base( storage )
	{
	}

	/// <summary>
	/// static data parse
	/// </summary>
	protected override void Parse( Storage storage )
	{
		XMLParser parser = new XMLParser("JockeyData");
		while( parser.NextNode() ) {
			Data	data				= new Data();
			data.strName				= parser.GetString( "name", "not used" );

			// As with horses, a row with no name, or with the name "not used", is skipped, so
			// listData can be shorter than the file.
			if( data.strName == "not used" ) {
				continue;
			}
			data.nWeight				= parser.GetInt( "weight", 0 );
			// The jockey's style is parsed with the same RUNNING_STYLE lookup as a horse's, and
			// unknown text becomes Free.
			data.eRunningStyle			= parser.GetHorseStyle( "style", RUNNING_STYLE.Free );
			data.nAbility				= parser.GetInt( "ability", 0 );
			listData.Add( data );
		}
	}
}
