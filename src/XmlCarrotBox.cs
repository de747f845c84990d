/*
 * Reads every CarrotBoxData row into listData in file order. A row marked devonly is given fixed
 * locked placeholder values instead of its own fields, and every other row reads its fields with
 * placeholder defaults for any that are missing.
 */
using UnityEngine;

/// <summary>
/// XmlCarrotBox : XmlData
///
/// CarrotBox XML操作
/// </summary>
public class XmlCarrotBox : XmlData
{
	//------------------------------------------
	// public :
	//------------------------------------------
	public struct Data
	{
		public int			index;
		public bool			devonly;
		public bool			disableitem;
		public int			icontype;
		public string		stritemiconspritename;
		public string		stritemlabelkey;
		public string		linkedscene;
	};

	public BetterList<Data>	listData = new BetterList<Data>();

	/// <summary>
	/// (constructor) XmlCarrotBox
	/// </summary>
	public XmlCarrotBox( Storage storage ) : base( storage )
	{
	}

	/// <summary>
	/// static data parse
	/// </summary>
	protected override void Parse( Storage storage )
	{
		XMLParser parser			= new XMLParser( "CarrotBoxData" );
		while( parser.NextNode() ) {
			Data	data			= new Data();
			data.index				= parser.GetInt( "index", 0 );
			data.devonly			= parser.GetBool( "devonly", false );

			// For a devonly row the remaining elements are never read. The item is stored
			// disabled, with icon type 0, the lock sprite and "not used" strings, even if the row
			// supplies other values.
			if( data.devonly == true )
			{
				data.disableitem		= true;
				data.icontype			= 0;
				data.stritemiconspritename="icon_carrotbox_lock";
				data.stritemlabelkey	= "not used";
				data.linkedscene		= "not used";
			}
			else
			{
				data.disableitem		= parser.GetBool( "disableitem", false );
				data.icontype			= parser.GetInt( "icontype", 0 );
				data.stritemiconspritename=
										  parser.GetString( "itemiconspritename", "icon_carrotbox_lock" );
				data.stritemlabelkey	= parser.GetString( "itemlabelkey", "not used" );
				data.linkedscene		= parser.GetString( "linkedscene", "not used" );
			}
			// Every row is added, including devonly rows. Position in listData follows the file,
			// and the index field is stored as read without being used for placement.
			listData.Add( data );
		}
	}
}
