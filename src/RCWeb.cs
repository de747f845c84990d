using UnityEngine;
using System;
using System.Net.Sockets;
using System.Runtime.InteropServices;

#if UNITY_ANDROID && !UNITY_EDITOR
#endif

public class RCWeb : MonoBehaviour
{
	public delegate bool delBeforeBrowse(string url);

	delBeforeBrowse			beforeBrowse_;

	public bool isWebLaunched
	{
		get
		{
			return _webLaunched;
		}
	}

	// WEB VIEW for IOS, WP8, Android
	static Rect				_webRect = new Rect();
	static Vector2			_webMouse = new Vector2(float.MaxValue,float.MaxValue);
	static Texture2D		_webTexture;
	static Color32[]		_webBuffer;
	static GCHandle			_webHandle;

	bool					_webLaunched;
	Func<string, bool>		_webFilter;

	static bool OnBeforeBrowse( string url )
	{
		return false;
	}

	public void LaunchWeb ( string url )
	{
		LaunchWeb( url, null );
	}
	public void LaunchWeb ( string url, Func<string, bool> filter )
	{
		LaunchWeb( 0, 0, 2, 0, url, filter );
	}

	public void LaunchWeb ( Rect rect, string url )
	{
		LaunchWeb( rect, url, null );
	}
	public void LaunchWeb ( Rect rect, string url, Func<string, bool> filter )
	{
		LaunchWeb( (int)rect.x, (int)rect.y, (int)rect.width, (int)rect.height, url, filter );
	}
	
	public void LaunchWeb ( int x, int y, int w, int h, string url )
	{
		LaunchWeb( x, y, w, h, url, null );
	}
	public void LaunchWeb ( int x, int y, int w, int h, string url, Func<string, bool> filter )
	{
		_webLaunched = true;
		_webFilter = filter;
	}

	public void DestroyWeb ()
	{
		_webLaunched = false;
		_webFilter = null;
	}

	public void RedirectWeb ( string url )
	{
	}

	static RCWeb instance = null;

	public static RCWeb Instance
	{
		get
		{
			if ( instance == null )
			{
				instance = new RCWeb ();
			}

			return instance;
		}
	}

	void Awake()
	{
		if( null == instance )
		{
			instance = this;
		}
	}

	void Start ()
	{
		beforeBrowse_ = OnBeforeBrowse;
	}

	void OnGUI()
	{
	}
}
