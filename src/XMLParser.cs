/*
 * Loads an XML TextAsset from Resources and exposes the root's child nodes as rows, which are
 * visited one at a time. A caller constructs the parser with a resource name and calls NextNode in
 * a loop. Inside each iteration it reads the current row's child elements by name through the Get
 * methods, and each of these falls back to a default when no child has that name. The enum getters
 * turn element text into an enum value by comparing it with each member's name, and GetBadAct
 * combines several names into bit flags. The row cursor nCurNode is the only state that NextNode
 * and the getters share.
 */
using UnityEngine;
using System.IO;
using System.Xml;

/// <summary>
/// XMLParser
///
/// XML解析用クラス
/// </summary>
public class XMLParser {

	//------------------------------------------
	// public :
	//------------------------------------------
	public XmlNodeList					nodeList;

	//------------------------------------------
	// private :
	//------------------------------------------
	private int							nCurNode;				//!< current xml node number

	//------------------------------------------
	// serialize :
	//------------------------------------------

	/// <summary>
	/// (constructor) XMLParser
	/// </summary>
	public XMLParser( string strName ) {
		// The name is a path under a Resources folder, given without extension. If no TextAsset is
		// found, ta is null and reading ta.bytes throws.
		TextAsset ta = Resources.Load(strName) as TextAsset;
		MemoryStream stream = new MemoryStream(ta.bytes);
		XmlReader reader = XmlReader.Create (stream);
		XmlDocument doc = new XmlDocument ();
		doc.Load (reader);
		// The last top-level node is taken as the root, so an XML declaration or comment placed
		// before the root element is passed over. Each child of the root is one row.
		XmlNode root = doc.LastChild;
		nodeList = root.ChildNodes;
		// The value -1 means "before the first row". NextNode must be called, and must return
		// true, before any getter reads a row.
		nCurNode = -1;
	}

	/// <summary>
	/// Get string
	/// </summary>
	public string GetString( string name, string def )
	{
		// The scan covers only the current row's direct children and stops at the first one whose
		// name matches exactly, with case counting. Later children with the same name are ignored.
		foreach( XmlNode node in nodeList[nCurNode] )
		{
			if( node.Name == name )
			{
				return node.InnerText;
			}
		}
		// The default is returned only when the element is absent. An element that is present but
		// empty returns an empty string, not def.
		return def;
	}

	/// <summary>
	/// Get bool
	/// </summary>
	public bool GetBool( string name, bool def )
	{
		string		str		= string.Empty;
		foreach( XmlNode node in nodeList[nCurNode] )
		{
			if( node.Name == name )
			{
				return TypeChange.GetBool( node.InnerText, def );
			}
		}
		return def;
	}

	/// <summary>
	/// Get int
	/// </summary>
	public int GetInt( string name, int def )
	{
		int		value		= 0;
		foreach( XmlNode node in nodeList[nCurNode] )
		{
			if( node.Name == name )
			{
				// The fallback passed to TypeChange.GetInt is value (0), not def. So def applies
				// only when no element has this name, and TypeChange decides the result when the
				// element exists.
				return TypeChange.GetInt( node.InnerText, value );
			}
		}
		return def;
	}

	/// <summary>
	/// Get long
	/// </summary>
	public long GetLong( string name, long def )
	{
		int		value		= 0;
		foreach( XmlNode node in nodeList[nCurNode] )
		{
			if( node.Name == name )
			{
				// As in GetInt, TypeChange receives 0 as its fallback, widened from an int, while
				// def covers only the missing-element case.
				return TypeChange.GetLong( node.InnerText, value );
			}
		}
		return def;
	}

	/// <summary>
	/// Get float
	/// </summary>
	public float GetFloat( string name, float def )
	{
		float	value		= 0;
		foreach( XmlNode node in nodeList[nCurNode] )
		{
			if( node.Name == name )
			{
				// TypeChange receives 0 as its fallback here too. For example,
				// GetFloat("maxspeed", 19.0f) returns 19.0 only when there is no maxspeed element.
				return TypeChange.GetFloat( node.InnerText, value );
			}
		}
		return def;
	}

	/// <summary>
	/// Get RUNNING_STYLE
	/// </summary>
	public RUNNING_STYLE GetHorseStyle( string name, RUNNING_STYLE def )
	{
		//値の取得
		foreach (XmlNode node in nodeList[nCurNode]) {
			if( node.Name == name ) {
				// Each enum getter uses this pattern. It compares the text with every member name
				// from 0 up to MAX-1, exactly and without trimming, and returns the first match.
				// Text that matches no member lets the scan go on to later children, and the
				// getter ends at def.
				for( int nLoop = 0; nLoop < (int)RUNNING_STYLE.MAX; ++nLoop ) {
					if( ((RUNNING_STYLE)nLoop).ToString() == node.InnerText ) {
						return (RUNNING_STYLE)nLoop;
					}
				}
			}
		}

		return def;
	}

	/// <summary>
	/// Get HorseModel.PARTS_TYPE
	/// </summary>
	public HorseModel.PARTS_TYPE GetPartsType( string name, HorseModel.PARTS_TYPE def )
	{
		//値の取得
		foreach (XmlNode node in nodeList[nCurNode]) {
			if( node.Name == name ) {
				for( int nLoop = 0; nLoop < (int)HorseModel.PARTS_TYPE.MAX; ++nLoop ) {
					if( ((HorseModel.PARTS_TYPE)nLoop).ToString() == node.InnerText ) {
						return (HorseModel.PARTS_TYPE)nLoop;
					}
				}
			}
		}

		return def;
	}

	/// <summary>
	/// Get JockeyModel.PARTS_TYPE
	/// </summary>
	public JockeyModel.PARTS_TYPE GetPartsType( string name, JockeyModel.PARTS_TYPE def )
	{
		//値の取得
		foreach (XmlNode node in nodeList[nCurNode]) {
			if( node.Name == name ) {
				for( int nLoop = 0; nLoop < (int)JockeyModel.PARTS_TYPE.MAX; ++nLoop ) {
					if( ((JockeyModel.PARTS_TYPE)nLoop).ToString() == node.InnerText ) {
						return (JockeyModel.PARTS_TYPE)nLoop;
					}
				}
			}
		}

		return def;
	}

	/// <summary>
	/// Get MAP_TYPE
	/// </summary>
	public MAP_TYPE GetMapType( string name, MAP_TYPE def )
	{
		//値の取得
		foreach (XmlNode node in nodeList[nCurNode]) {
			if( node.Name == name ) {
				for( int nLoop = 0; nLoop < (int)MAP_TYPE.MAX; ++nLoop ) {
					if( ((MAP_TYPE)nLoop).ToString() == node.InnerText ) {
						return (MAP_TYPE)nLoop;
					}
				}
			}
		}

		return def;
	}

	/// <summary>
	/// Get ADDITIVE_SCENE
	/// </summary>
	public ADDITIVE_SCENE	GetSceneType( string name, ADDITIVE_SCENE def )
	{
		foreach( XmlNode node in nodeList[ nCurNode ] ) {
			if( node.Name == name ) {
				for( int nLoop = 0; nLoop < (int)ADDITIVE_SCENE.MAX; ++nLoop ) {
					if( ( (ADDITIVE_SCENE)nLoop ).ToString() == node.InnerText ) {
						return (ADDITIVE_SCENE)nLoop;
					}
				}
			}
		}

		return def;
	}

	/// <summary>
	/// Get SPLINE_TYPE
	/// </summary>
	public SPLINE_TYPE	GetSplineType( string name, SPLINE_TYPE def )
	{
		foreach( XmlNode node in nodeList[ nCurNode ] ) {
			if( node.Name == name ) {
				for( int nLoop = 0; nLoop < (int)SPLINE_TYPE.MAX; ++nLoop ) {
					if( ( (SPLINE_TYPE)nLoop ).ToString() == node.InnerText ) {
						return (SPLINE_TYPE)nLoop;
					}
				}
			}
		}

		return def;
	}

	/// <summary>
	/// Get GROUND_TYPE
	/// </summary>
	public GROUND_TYPE	GetGroundType( string name, GROUND_TYPE def )
	{
		foreach( XmlNode node in nodeList[ nCurNode ] ) {
			if( node.Name == name ) {
				for( int nLoop = 0; nLoop < (int)GROUND_TYPE.MAX; ++nLoop ) {
					if( ( (GROUND_TYPE)nLoop ).ToString() == node.InnerText ) {
						return (GROUND_TYPE)nLoop;
					}
				}
			}
		}

		return def;
	}

	/// <summary>
	/// Get BAD_ACT flags
	/// </summary>
	public int GetBadAct( string name, int def )
	{
		int			value		= 0;
		foreach( XmlNode node in nodeList[nCurNode] )
		{
			if( node.Name == name ) {
				// The text is split on '|' and each token is looked up among the BAD_ACT names.
				// For example, tokens that match members 0 and 2 give 1 + 4 = 5. A token that
				// matches no name adds nothing.
				string[]	strList		= node.InnerText.Split( '|' );
				for( int i = 0; i < strList.Length; ++i ) {
					for( int j = 0; j < (int)BAD_ACT.DATA_MAX; ++j ) {
						if( ( ( BAD_ACT )j ).ToString() == strList[i] ) {
							// The shift amount j & 0x1F stays within 0..31, and & 0x7fffffff
							// clears bit 31, so member 31 contributes 0. Because the bit is added
							// with += rather than OR'd in, a token that appears twice adds its bit
							// twice: member 0 twice gives 2.
							value		+= ( ( 0x01 << ( j & 0x1F ) ) & 0x7fffffff );
							break;
						}
					}
				}
			}
		}
		// def is never returned. With no matching element the result is 0, and every child with
		// this name adds its flags, because the loop does not stop at the first match.
		return value;
	}

	/// <summary>
	/// Get COLOR_CODE
	/// </summary>
	public COLOR_CODE GetHorseColor( string name, COLOR_CODE def )
	{
		//値の取得
		foreach( XmlNode node in nodeList[nCurNode] )
		{
			if( node.Name == name ) {
				for( int nLoop = 0; nLoop < (int)COLOR_CODE.MAX; ++nLoop ) {
					if( ( (COLOR_CODE)nLoop ).ToString() == node.InnerText ) {
						return (COLOR_CODE)nLoop;
					}
				}
			}
		}

		return def;
	}

	/// <summary>
	/// Get BALANCE
	/// </summary>
	public BALANCE GetBalance( string name, BALANCE def )
	{
		//値の取得
		foreach( XmlNode node in nodeList[nCurNode] )
		{
			if( node.Name == name ) {
				for( int nLoop = 0; nLoop < (int)BALANCE.MAX; ++nLoop ) {
					if( ( (BALANCE)nLoop ).ToString() == node.InnerText ) {
						return (BALANCE)nLoop;
					}
				}
			}
		}

		return def;
	}

	/// <summary>
	/// Get sound event
	/// </summary>
	public SOUND_EVENT GetSoundEvent( string name, SOUND_EVENT def )
	{
		//値の取得
		foreach( XmlNode node in nodeList[nCurNode] )
		{
			if( node.Name == name ) {
				for( int nLoop = 0; nLoop < (int)SOUND_EVENT.MAX; ++nLoop ) {
					if( ( (SOUND_EVENT)nLoop ).ToString() == node.InnerText ) {
						return (SOUND_EVENT)nLoop;
					}
				}
			}
		}

		return def;
	}

	/// <summary>
	/// Get common define key
	/// </summary>
	public COMMONDEFINE_KEY GetCommonDefine( string name, COMMONDEFINE_KEY def )
	{
		//値の取得
		foreach( XmlNode node in nodeList[ nCurNode ] )
		{
			if( node.Name == name ) {
				for( int nLoop = 0; nLoop < ( int )COMMONDEFINE_KEY.MAX; ++nLoop ) {
					if( ( (COMMONDEFINE_KEY)nLoop ).ToString() == node.InnerText ) {
						return (COMMONDEFINE_KEY)nLoop;
					}
				}
			}
		}

		return def;
	}

	/// <summary>
	/// Next Node
	/// </summary>
	public bool NextNode()
	{
		// nodeList stays null only if the constructor could not set it, which would mean there are
		// no rows to visit.
		if( nodeList == null )
		{
			return false;
		}

		// Skipping happens only on the first call. It passes over leading rows whose first child's
		// text is "Explain" or "Unit". For example, rows [Explain, Unit, A, B] put the cursor on A
		// (index 2). If every row is skipped, or there are no rows, NextNode returns false.
		if( nCurNode < 0 ) {
			nCurNode = 0;
			while( nCurNode < nodeList.Count ) {
				// Only the first child's text is checked, and only for these two exact words. A
				// row of this kind that appears after a data row is visited like any other row.
				if( nodeList[nCurNode].FirstChild.InnerText == "Explain" || nodeList[nCurNode].FirstChild.InnerText == "Unit" ) {
					++nCurNode;
					continue;
				}
				return true;
			}
			return false;
		}

		// Once the cursor reaches the last row, this and every later call return false and the
		// cursor stays on that row. With [Explain, Unit, A, B], the calls return true (A), true
		// (B), then false.
		if( nodeList.Count-1 == nCurNode ) {
			return false;
		}

		++nCurNode;

		return true;
	}
}
