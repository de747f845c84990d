using UnityEngine;

/// <summary>
/// XmlSoundEvent : XmlData
///
/// SoundEvent XML操作
/// </summary>
public class XmlSoundEvent : XmlData
{
	/// <summary>
	/// (constructor) XmlSoundEvent
	/// </summary>
	public XmlSoundEvent( Storage storage ) : base( storage )
	{
	}
}
