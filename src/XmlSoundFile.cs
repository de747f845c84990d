using UnityEngine;

/// <summary>
/// XmlSoundFile : XmlData
///
/// SoundFile XML操作
/// </summary>
public class XmlSoundFile : XmlData
{
	//------------------------------------------
	// public :
	//------------------------------------------

	//------------------------------------------
	// private :
	//------------------------------------------

	//------------------------------------------
	// serialize :
	//------------------------------------------

	/// <summary>
	/// (constructor) XmlSoundFile
	/// </summary>
	public XmlSoundFile( Storage storage ) : base( storage )
	{
	}
}
