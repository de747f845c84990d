using UnityEngine;

/// <summary>
/// XmlLanguage : XmlData
///
/// Language XML操作
/// </summary>
public class XmlLanguage : XmlData
{
	//------------------------------------------
	// public :
	//------------------------------------------
	public struct Data
	{
		public string strKorean;
		public string strEnglish;
	};
	
	//------------------------------------------
	// private :
	//------------------------------------------
	private LANG_TYPE		eLanguage;
	/// <summary>
	/// Indexed by LANG_KEY; rows must appear in exactly the enum's order.
	/// </summary>
	private Data[]			listData				= new Data[(int)LANG_KEY.MAX];

	//------------------------------------------
	// serialize :
	//------------------------------------------

	/// <summary>
	/// (constructor) XmlLanguage
	/// </summary>
	public XmlLanguage( Storage storage ) : base( storage )
	{
	}

	/// <summary>
	/// static data parse
	/// </summary>
	protected override void Parse( Storage storage )
	{
		XMLParser parser = new XMLParser("Language");
		int index = 0;
		while( parser.NextNode() ) {
			Data	data				= new Data();
			string	strIndex			= parser.GetString( "index", string.Empty );
			// Surrounding spaces are trimmed before the index text is matched.
			strIndex = strIndex.Trim();
			
			// A row is accepted only when it names the next expected key; an out-of-order row is
			// logged and all later rows fail too.
			if( ((LANG_KEY)index).ToString() == strIndex ) {
				data.strKorean			= parser.GetString( "korean", string.Empty );
				data.strEnglish			= parser.GetString( "english", string.Empty );
				// Literal "\n" in either text is turned into a newline.
				data.strKorean			= data.strKorean.Replace("\\n","\n");
				data.strEnglish			= data.strEnglish.Replace("\\n","\n");
				listData[index]			= data;
				++index;
			}
			else if( ((LANG_KEY)index).ToString() != "MAX" ) {
				Debug.LogError(" langauge key not found " + ((LANG_KEY)index).ToString() );
			}
		}
	}

	/// <summary>
	/// Set langType
	/// </summary>
	public void SetLanguage( LANG_TYPE language )
	{
		this.eLanguage			= language;
	}

	/// <summary>
	/// get language table
	/// </summary>
	public string GetValue( LANG_KEY key )
	{
		// The text of the language SetLanguage chose; Korean until then.
		if( LANG_TYPE.ENGLISH == eLanguage ) {
			return listData[ (int)key ].strEnglish;
		}
		return listData[ (int)key ].strKorean;
	}
}
