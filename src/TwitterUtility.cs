/*
 * Posts a screenshot to Twitter through SPTwitter and reports plugin events to a single callback.
 * Awake publishes the instance, and Start initializes the plugin and subscribes the handlers.
 * PostScreehShot posts immediately when the user is authenticated. Otherwise it stores the status
 * and starts authentication, and a successful OnAuth then posts the stored status. Nothing happens
 * if the plugin is not initialized.
 */
using UnityEngine;
using System.Collections;
using System;

public class TwitterUtility : MonoBehaviour {
	/// <summary>
	/// Each Awake overwrites this, so with several instances the last one awakened wins.
	/// </summary>
	public static TwitterUtility Instance { get; private set; }

	public System.Action<EventType, bool> m_callback;

	protected string m_status = string.Empty;

	public enum EventType
	{
		Init				= 0,
		Auth				= 1,
		Posting				= 2,
		UserData			= 3,
	}
	
	private void Awake()
	{
		Instance = this;
	}
	
	// Use this for initialization
	void Start () 
	{
		Init ();
	}
	
	private void Init()
	{
		SPTwitter.Instance.Init();
		
		SPTwitter.Instance .OnTwitterInitedAction += OnInit;
		SPTwitter.Instance .OnPostingCompleteAction += OnPosting;
		SPTwitter.Instance .OnUserDataRequestCompleteAction += OnUserData;
		SPTwitter.Instance .OnAuthCompleteAction += OnAuth;
	}

	private void OnUserData(TWResult result)
	{
		if(m_callback != null)
			m_callback(EventType.UserData, result.IsSucceeded);
	}

	private void OnPosting(TWResult result)
	{
		if(m_callback != null)
			m_callback(EventType.Posting, result.IsSucceeded);
	}

	private void OnAuth(TWResult result)
	{
		if(result.IsSucceeded)
		{
			// m_status is not cleared after this, so it keeps the last status requested before
			// authentication.
			PostScreehShot(m_status);
		}


		if(m_callback != null)
			m_callback(EventType.Auth, result.IsSucceeded);

	}
	
	private void OnInit(TWResult result)
	{
		if(m_callback != null)
			m_callback(EventType.Init, result.IsSucceeded);

	}

	public void PostScreehShot(string status)
	{
		if(SPTwitter.Instance.IsInited)
		{
			if(SPTwitter.Instance.IsAuthed)
			{
				StartCoroutine(PostScreenShot_Coroutine(status));
			}else{
				m_status = status;
				SPTwitter.Instance.AuthenticateUser();
			}
		}
	}

	private IEnumerator PostScreenShot_Coroutine(string status)
	{
		// ReadPixels must run after rendering finishes so that it captures the completed frame.
		yield return new WaitForEndOfFrame();
		
		int width =Screen.width;
		int height = Screen.height;
		// Full-screen RGB24 texture without mipmaps. Apply uploads the pixels that were read
		// before the texture is passed to Post.
		Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		tex.Apply();

        SPTwitter.Instance.Post(status, tex);
		Destroy(tex);
	}
}
