/*
 * Reads key/value rows from CommonDefine into an array indexed by COMMONDEFINE_KEY. Each value is
 * kept both as text and as a long. GetValue returns the long form.
 */
using UnityEngine;

/// <summary>
/// XmlCommonDefine : XmlData
///
/// CommonDefine XML操作
/// </summary>
public class XmlCommonDefine : XmlData
{
	//------------------------------------------
	// public :
	//------------------------------------------
	public struct Data
	{
		public string		strValue;
		public long			llValue;
	};

	public Data[]	data		= new Data[(int)COMMONDEFINE_KEY.MAX];

	/// <summary>
	/// (constructor) XmlCommonDefine
	/// </summary>
	public XmlCommonDefine( Storage storage ) : base( storage )
	{
	}

	/// <summary>
	/// initialize
	/// </summary>
	protected override void Init()
	{
		// Init runs from the base constructor before Parse. The array already exists at that
		// point, because C# runs this class's field initializers before the base constructor. Keys
		// that no row names keep a null strValue and an llValue of 0.
		for( int i = 0; i < ( int )COMMONDEFINE_KEY.MAX; ++i ) {
			data[i]	= new Data();
		}
	}

	/// <summary>
	/// static data parse
	/// </summary>
	protected override void Parse( Storage storage )
	{
		XMLParser parser = new XMLParser( "CommonDefine" );
		while( parser.NextNode() ) {
			COMMONDEFINE_KEY	key		= parser.GetCommonDefine( "key", COMMONDEFINE_KEY.MAX );

			// Rows whose key element is missing or names no member are skipped. If two rows name
			// the same key, the later one overwrites the earlier.
			if( key != COMMONDEFINE_KEY.MAX ) {
				data[ ( int )key ].strValue		= parser.GetString( "value", string.Empty );
				// The same value element is read twice. If the text is not a number, strValue
				// still holds it, and llValue is whatever TypeChange.GetLong returns with a
				// fallback of 0.
				data[ ( int )key ].llValue		= parser.GetLong( "value", 0 );
			}
		}
	}

	/// <summary>
	/// get value
	/// </summary>
	public long	GetValue( COMMONDEFINE_KEY commonDefine )
	{
		// Passing COMMONDEFINE_KEY.MAX indexes one past the end of the array and throws
		// IndexOutOfRangeException.
		return	data[ ( int )commonDefine ].llValue;
	}
}
