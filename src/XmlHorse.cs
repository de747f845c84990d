/*
 * Builds one Data per HorseData row that has a name, in file order. Each field is read from its
 * lower-case element, and a built-in default is used when that element is missing.
 */
using UnityEngine;

/// <summary>
/// XmlHorse : XmlData
///
/// HorseData XML操作
/// </summary>
public class XmlHorse : XmlData
{
	//------------------------------------------
	// public :
	//------------------------------------------
	public struct Data
	{
		public string			strName;
		public COLOR_CODE		eColor;
		public int				nBrightness;
		public int				nWeight;
		public RUNNING_STYLE	eRunningStyle;
		public int				nBadAct;
		public float			fMinSpeed;
		public float			fMaxSpeed;
		public float			fDefSpeed;
		public float			fAccel;
		public float			fMaxStamina;
		public float			fStamina;
		public int				nCondition;
		public float			fImpost;
	};

	public BetterList<Data>		listData				= new BetterList<Data>();

	//------------------------------------------
	// private :
	//------------------------------------------

	//------------------------------------------
	// serialize :
	//------------------------------------------

	/// <summary>
	/// (constructor) XmlHorse
	/// </summary>
	public XmlHorse( Storage storage ) : base( storage )
	{
	}

	/// <summary>
	/// static data parse
	/// </summary>
	protected override void Parse( Storage storage )
	{
		XMLParser parser = new XMLParser("HorseData");
		while( parser.NextNode() ) {
			Data	data				= new Data();
			data.strName				= parser.GetString( "name", "not used" );
			// Both a missing name element and the literal name "not used" skip the row. As a
			// result, a horse's position in listData can be lower than its row number in the file.
			if( data.strName == "not used" ) {
				continue;
			}
			// For the enum fields, the default also applies when the text matches no member name.
			// For example, an unknown color string becomes Brown.
			data.eColor					= parser.GetHorseColor( "color", COLOR_CODE.Brown );
			data.nBrightness			= parser.GetInt( "brightness", 50 );
			data.nWeight				= parser.GetInt( "weight", 0 );
			data.eRunningStyle			= parser.GetHorseStyle( "style", RUNNING_STYLE.Free );
			// badact holds '|'-separated BAD_ACT names, which are combined into one bit-flag int,
			// so one horse can have several behaviours.
			data.nBadAct				= parser.GetBadAct( "badact", 0 );
			// These float defaults are used only when the element is absent. An element that is
			// present has its text converted by TypeChange with a fallback of 0, as described for
			// XMLParser.
			data.fMinSpeed				= parser.GetFloat( "minspeed", 10.0f );
			data.fMaxSpeed				= parser.GetFloat( "maxspeed", 19.0f );
			data.fDefSpeed				= parser.GetFloat( "defspeed", 14.5f );
			data.fAccel					= parser.GetFloat( "accel", 0 );
			data.fStamina				= parser.GetFloat( "stamina", 0 );
			data.nCondition				= parser.GetInt( "condition", 0 );
			data.fImpost				= parser.GetFloat( "impost", 55.0f );
			listData.Add( data );
		}
	}
}
