/*
 * Holds one instance of each XML-backed data table and builds all of them in its constructor. Each
 * table's base constructor runs Init and then Parse, so every listed resource file has been read
 * and parsed by the time the Storage constructor returns. Other code reaches a table through these
 * properties, whose setters are protected, so outside code can read each table but cannot replace
 * it.
 */
using UnityEngine;

/// <summary>
/// Storage : Singleton
///
/// 各種データへクエリする方法を実装する
/// DataManagerへのインターフェイス
/// 背景や事情などの制限が加わった場合、ここにも柔軟に対処する
/// </summary>
public class Storage : Singleton<Storage>
{
	//------------------------------------------
	// public :
	//------------------------------------------
	public Storage()
	{
		// Each construction loads its resource at once. If a resource is missing, Resources.Load
		// returns null, and the parser's read of ta.bytes throws inside this constructor, so
		// Storage never finishes building.
		Language		= new XmlLanguage(this);
		Balance			= new XmlBalance(this);
		MaxSpeedTable	= new XmlMaxSpeedTable(this);
		Horse			= new XmlHorse(this);
		Jockey			= new XmlJockey(this);
		Parts			= new XmlParts(this);
		Bone			= new XmlBone(this);
		Maps			= new XmlMaps(this);
		SoundFile		= new XmlSoundFile(this);
		SoundEvent		= new XmlSoundEvent(this);
		abuseDB			= new AbuseDB(this);
		Lobby			= new XmlLobby(this);
		CarrotBox		= new XmlCarrotBox(this);
		Collection		= new XmlCollection(this);
		CommonDefine		= new XmlCommonDefine(this);
	}

	//------------------------------------------
	// public :
	//------------------------------------------
	public XmlLanguage			Language		{ get; protected set; }		//!< language

	/// <summary>
	/// Each property is set once by the constructor above and is not reassigned in the shown code.
	/// </summary>
	public XmlBalance			Balance			{ get; protected set; }		//!< balance

	public XmlMaxSpeedTable		MaxSpeedTable	{ get; protected set; }		//!< MaxSpeedTable

	public XmlHorse				Horse			{ get; protected set; }		//!< horse

	public XmlJockey			Jockey			{ get; protected set; }		//!< jockey

	public XmlParts				Parts			{ get; protected set; }		//!< parts

	public XmlBone				Bone			{ get; protected set; }		//!< bone

	public XmlMaps				Maps			{ get; protected set; }		//!< maps

	public XmlSoundFile			SoundFile		{ get; protected set; }		//!< sound file

	public XmlSoundEvent		SoundEvent		{ get; protected set; }		//!< sound event

	public AbuseDB				abuseDB			{ get; protected set; }		//!< abuse db

	public XmlLobby				Lobby			{ get; protected set; }		//!< lobby info

	public XmlCarrotBox			CarrotBox		{ get; protected set; }		//!< carrotbox data

	public XmlCollection		Collection		{ get; protected set; }		//!< Collection data
	
	public XmlCommonDefine		CommonDefine	{ get; protected set; }		//!< CommonDefine data

	//------------------------------------------
	// private :
	//------------------------------------------
}
