/*
 * Static helpers for Unity UI and game code: laying out UIWidget and GameObject items in a
 * horizontal row, setting single local-position axes, converting 0–255 colour values to Color or
 * "[#RRGGBBAA]" tags, capturing the screen into a texture, formatting numbers and HSPResult
 * values, instantiating prefabs loaded through Resources, keeping per-day counters in PlayerPrefs,
 * and reading or writing XDR messages as binary files. Nearly all methods are independent; the
 * string-path Instantiate<T> delegates to the Object overload. The file helpers swallow every
 * exception, so callers learn of failure only through a default return value or a missing file.
 */
using UnityEngine;
using System.IO;
using System;
using Object = UnityEngine.Object;

public static class Dalberen
{
	public enum Anchor
	{
		Left,
		Center,
		Right
	}

	public static void AlignParamLocal( Vector3 pos, Anchor anchor,
	                                   params object[] objs )
	{
		AlignArrayLocal( pos, anchor, objs );
	}

	/// <summary>
	/// objs alternates gap and item: even slots hold a float or int gap, odd slots a UIWidget
	/// subclass or GameObject, so the length must be even. A first pass totals gaps plus widget
	/// widths (GameObjects count as width 0). The anchor then picks the row's left edge, and a
	/// second pass places each item. Only local x changes; y and z are kept.
	/// </summary>
	public static void AlignArrayLocal( Vector3 pos, Anchor anchor,
	                                   object[] objs )
	{

		CAssert.Test( 0 == objs.Length%2, objs.Length.ToString() );

		float size = 0;
		float[] sizes = new float[objs.Length/2];

		for ( int i=0,j=0; i<objs.Length; i+=2 )
		{
			if ( objs[i+1].GetType().IsSubclassOf( typeof(UIWidget) ) ) {
				UIWidget widget = objs[i+1] as UIWidget;
				sizes[j] = widget.width;
			} else {
				sizes[j] = 0f;
			}

			if ( typeof(float) == objs[i].GetType() ) {
				size += (float)objs[i] + sizes[j];
			} else if ( typeof(int) == objs[i].GetType() ) {
				size += (int)objs[i] + sizes[j];
			} else {
				CAssert.Test( false, string.Format("{0}, {1}",i, objs[i].GetType() ) );
			}

			++j;
		}

		// Example: pos.x=100, Center, objs {10, widget of width 40, 5, go}: size=55 and
		// start=72.5. The widget is centred at 82.5+20=102.5, start becomes 122.5, then go is
		// placed at 127.5.
		float start = 0;
		if ( Anchor.Left == anchor ) {
			start = pos.x;
		} else if ( Anchor.Center == anchor ) {
			start = pos.x - size/2;
		} else if ( Anchor.Right == anchor ) {
			start = pos.x - size;
		}

		for ( int i=0,j=0; i<objs.Length; i+=2 )
		{
			if ( typeof(float) == objs[i].GetType() ) {
				start += (float)objs[i];
			} else if ( typeof(int) == objs[i].GetType() ) {
				start += (int)objs[i];
			} else {
				CAssert.Test( false, string.Format("{0}, {1}",i, objs[i].GetType() ) );
			}

			if ( objs[i+1].GetType().IsSubclassOf( typeof(UIWidget) ) ) {
				UIWidget widget = objs[i+1] as UIWidget;

				// Widget pivots are treated as centred, so the widget goes half its width past
				// start; a GameObject goes exactly at start.
				widget.transform.localPosition = new Vector3(
					start+sizes[j]/2,
					widget.transform.localPosition.y,
					widget.transform.localPosition.z );
			} else if ( objs[i+1].GetType() == typeof(GameObject) ) {
				GameObject go = objs[i+1] as GameObject;

				go.transform.localPosition = new Vector3(
					start,
					go.transform.localPosition.y,
					go.transform.localPosition.z );
			} else {
				CAssert.Test( false, string.Format("{0}, {1}",(i+1), objs[i+1] ) );
			}

			start += sizes[j];

			++j;
		}

	}

	#region Set

	public static void SetZLocal( GameObject gameObject, float z )
	{
		Vector3 pos = gameObject.transform.localPosition;
		pos.z = z;
		gameObject.transform.localPosition = pos;
	}

	public static void SetYLocal( this GameObject gameObject, float y )
	{
		Vector3 pos = gameObject.transform.localPosition;
		pos.y = y;
		gameObject.transform.localPosition = pos;
	}

	public static void SetXLocal( GameObject gameObject, float x )
	{
		Vector3 pos = gameObject.transform.localPosition;
		pos.x = x;
		gameObject.transform.localPosition = pos;
	}

	#endregion

	#region Color

	public static Color GetColor( int r, int g, int b )
	{
		return new Color( r/255.0f, g/255.0f, b/255.0f );
	}

	public static Color GetColor( int r, int g, int b, int a )
	{
		return new Color( r/255.0f, g/255.0f, b/255.0f, a/255.0f );
	}

	/// <summary>
	/// Alpha is fixed at FF; each channel becomes two uppercase hex digits, e.g. 255,128,0 gives
	/// "[#FF8000FF]".
	/// </summary>
	public static string GetColorTag( int r, int g, int b )
	{
		return "[#" + r.ToString("X2") + g.ToString("X2") + b.ToString("X2") + "FF]";
	}

	public static string GetColorTag( int r, int g, int b, int a )
	{
		return "[#" + r.ToString("X2") + g.ToString("X2") + b.ToString("X2") + a.ToString("X2") + "]";
	}

	public static string GetColorTag( Color color )
	{
		// Channels are truncated, not rounded: 0.5*255=127.5 becomes 127 ("7F").
		int r = (int)(color.r * 255);
		int g = (int)(color.g * 255);
		int b = (int)(color.b * 255);
		int a = (int)(color.a * 255);

		return GetColorTag( r,g,b, a );
	}

	#endregion

	#region ScreenCapture

	public static void ScreenCaptureDestroy( Texture2D tex )
	{
		if ( null != tex )
		{
			UnityEngine.Object.Destroy( tex );
		}
	}

	/// <summary>
	/// The texture is as large as the screen and filled by ReadPixels from the active render
	/// target; the caller owns it and should release it with ScreenCaptureDestroy.
	/// </summary>
	public static Texture2D ScreenCaptureCreate()
	{
		int w = Screen.width;
		int h = Screen.height;

		Texture2D tex = new Texture2D( w, h, TextureFormat.RGB24, false );
		if ( null != tex )
		{
			tex.ReadPixels( new Rect(0, 0, w, h ), 0, 0 );
			tex.Apply();
		}

		return tex;
	}

	#endregion

	#region GetCommaNumber

	/// <summary>
	/// 1234567 gives "1,234,567" and 0 gives "0"; the group separator follows the current culture.
	/// </summary>
	public static string GetCommaNumber( long number )
	{
		return string.Format( "{0:#,##0}", number );
	}

	#endregion

	#region Result

	public static string ResultStr( HSPResult result)
	{
		// Code and detail code are printed in hex.
		return "result=(" +
				"domain=" + result.GetDomain() + ", " +
				"code=" + result.GetCode().ToString("X") + ", " +
				"detailCode=" + result.GetDetailCode().ToString("X") + ")";
	}

	#endregion

	#region Resources.Load

	/// <summary>
	/// Returns null when the clone is not a GameObject or lacks a T component; in the second case
	/// the clone is destroyed so nothing is left in the scene.
	/// </summary>
	public static T Instantiate<T>(	Object prefab ) where T : Component
	{
		T result = null;

		GameObject createdGO = Object.Instantiate( prefab ) as GameObject;
		if ( null == createdGO ) {
			return result;
		}

		result = createdGO.GetComponent< T >();
		if ( null == result ) {
			Object.Destroy( createdGO );

			return result;
		}

		// Renaming drops the "(Clone)" suffix Unity adds, so the instance carries the prefab's
		// name.
		createdGO.name = prefab.name;

		return result;
	}

	public static T Instantiate<T>( string path ) where T : Component
	{
		T result = null;

		Object prefab = Resources.Load(path);
		CAssert.Test( null != prefab, path );

		if ( null == prefab ) {
			return result;
		}

		result = Instantiate<T>( prefab );

		prefab = null;

		return result;
	}

	public static GameObject Instantiate(string path)
	{
		GameObject go = null;

		Object prefab = Resources.Load(path);
		CAssert.Test( null != prefab, path );

		if ( null == prefab ) {
			return go;
		}

		go = Object.Instantiate( prefab ) as GameObject;
		CAssert.Test( null != go, prefab.name );

		if ( null == go ) {
			return go;
		}

		go.name = prefab.name;

		prefab = null;

		return go;
	}

	#endregion

	#region Today

	/// <summary>
	/// The date key stores the local day as yyyyMMdd. On the same day the stored count grows by
	/// one; on a new day the date is rewritten and the count restarts at 1. Example: stored day
	/// equals today with count 3, so 4 is stored and returned.
	/// </summary>
	public static Int32 TodayIncCount( string keyDate, string keyCount )
	{
		int todayCnt = 0;

		string date = PlayerPrefs.GetString( keyDate, String.Empty );
		string curDate = System.DateTime.Now.ToString("yyyyMMdd");

		if ( date == curDate )
		{
			todayCnt = PlayerPrefs.GetInt( keyCount, 0 );
			++todayCnt;
		} else {
			PlayerPrefs.SetString( keyDate, curDate );
			todayCnt = 1;
		}

		PlayerPrefs.SetInt( keyCount, todayCnt );

		return todayCnt;
	}

	/// <summary>
	/// Read-only counterpart of TodayIncCount: returns 0 when the stored day is not today, and
	/// writes nothing.
	/// </summary>
	public static Int32 TodayGetCount( string keyDate, string keyCount )
	{
		int todayCnt = 0;

		string date = PlayerPrefs.GetString( keyDate, String.Empty );
		string curDate = System.DateTime.Now.ToString("yyyyMMdd");

		if ( date == curDate )
		{
			todayCnt = PlayerPrefs.GetInt( keyCount, 0 );
		}

		return todayCnt;
	}

	#endregion

	#region File

	/// <summary>
	/// Returns default(T), which is null for reference types, when the file does not exist or an
	/// exception is thrown; errors are not reported.
	/// </summary>
	public static T LoadMessageFromFile<T>( string path ) where T : XDR.IMessage, new() 
	{
		T msg = default(T);

		try
		{
			if ( File.Exists( path ) )
			{
				FileStream fs = new FileStream( path, FileMode.Open );
				BinaryReader br = new BinaryReader( fs );

				msg = new T();
				msg.Load( br );

				br.Close();
				fs.Close();
			}

		}
		catch ( System.Exception )
		{
		}

		return msg;
	}

	public static void SaveMessageToFile( XDR.IMessage msg, string path )
	{
		try
		{
			// The existing file is deleted before FileMode.Create writes it anew; any I/O failure
			// is silently ignored.
			if ( File.Exists( path ) )
			{
				File.Delete( path );
			}

			FileStream fs = new FileStream( path, FileMode.Create );
			BinaryWriter bw = new BinaryWriter( fs );

			msg.Save( bw );

			bw.Close();
			fs.Close();

		}
		catch ( System.Exception )
		{
		}

		return;
	}

	public static void CreatePath( string path )
	{
		try
		{
			if ( !Directory.Exists( path ) )
			{
				Directory.CreateDirectory( path );
			}
		}
		catch ( System.Exception )
		{
		}

		return;
	}

	#endregion
}
