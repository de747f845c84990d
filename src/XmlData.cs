using UnityEngine;

/// <summary>
/// XmlData
///
/// XMLデータ基底クラス
/// </summary>
public class XmlData
{
	/// <summary>
	/// (constructor) XmlData
	/// </summary>
	public XmlData( Storage storage )
	{
		// Init runs before Parse, so subclasses can prepare storage that Parse then fills.
		Init();
		Parse( storage );
	}

	/// <summary>
	/// initialize
	/// </summary>
	protected virtual void Init()
	{
	}

	/// <summary>
	/// static data parse
	/// </summary>
	protected virtual void Parse( Storage storage )
	{
	}
}
