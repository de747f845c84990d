using UnityEngine;

/// <summary>
/// XmlBalance : XmlData
///
/// Balance XML操作
/// </summary>
public class XmlBalance : XmlData
{
	//------------------------------------------
	// public :
	//------------------------------------------
	public struct Data
	{
		public float fValue;
	};

	/// <summary>
	/// Indexed by BALANCE; keys with no row keep a default fValue of 0.
	/// </summary>
	public Data[]	listData						= new Data[(int)BALANCE.MAX];

	//------------------------------------------
	// private :
	//------------------------------------------

	//------------------------------------------
	// serialize :
	//------------------------------------------

	/// <summary>
	/// (constructor) XmlBalance
	/// </summary>
	public XmlBalance( Storage storage ) : base( storage )
	{
	}

	/// <summary>
	/// static data parse
	/// </summary>
	protected override void Parse( Storage storage )
	{
		XMLParser parser = new XMLParser("Balance");
		while( parser.NextNode() ) {
			Data data			= new Data();
			// A missing or unknown event name gives MAX and the row is dropped below.
			BALANCE key			= parser.GetBalance( "event", BALANCE.MAX );
			data.fValue			= parser.GetFloat( "value", 0 );

			// A repeated key overwrites the earlier row.
			if( (int)key < (int)BALANCE.MAX ) {
				listData[ (int)key ]	= data;
			}
		}
	}

	/// <summary>
	/// get balance value
	/// </summary>
	public float GetValue( BALANCE balance )
	{
		return listData[ (int)balance ].fValue;
	}
}
