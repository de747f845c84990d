using UnityEngine;

/// <summary>
/// XmlLobby : XmlData
///
/// lobby XML操作
/// </summary>
public class XmlLobby : XmlData
{
	//------------------------------------------
	// public :
	//------------------------------------------
	public struct Data
	{
		public int		index;					//!< index
		public string	strItemSpriteName;		//!< itemshopbutton sprite name
		public string	strItemLabelKeyName;	//!< itemshopbutton label
		public string	strItemCarrotBoxLabel;	//!< itemcarrotbox label
		public string	strLinkedScene;			//!< itemshopbutton linked scene
	};

	/// <summary>
	/// Rows are kept in file order; index is read from the row, not from the position.
	/// </summary>
	public BetterList<Data>		listData				= new BetterList<Data>();

	/// <summary>
	/// (constructor) XmlLobby
	/// </summary>
	public XmlLobby( Storage storage ) : base( storage )
	{
	}

	/// <summary>
	/// static data parse
	/// </summary>
	protected override void Parse( Storage storage )
	{
		XMLParser parser = new XMLParser( "LobbyData" );
		while( parser.NextNode() ) {
			Data	data				= new Data();

			data.index					= parser.GetInt( "index", 0 );
			// Missing fields read as the literal "not used", which callers can test for.
			data.strItemSpriteName		= parser.GetString( "itemspritename", "not used" );
			data.strItemLabelKeyName	= parser.GetString( "itemlabelkeyname", "not used" );
			data.strItemCarrotBoxLabel	= parser.GetString( "itemcarrotboxlabel", "not used" );
			data.strLinkedScene			= parser.GetString( "linkedscene", "not used" );
			listData.Add( data );
		}
	}
}
