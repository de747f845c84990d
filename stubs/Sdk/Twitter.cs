// Part of the stand-in for the Twitter plug-ins (TwitterManager; Stan's Assets SPTwitter with TWResult; TwitterResult, TwitterUserInfo). Nothing leaves the machine:
// TwitterManager's post goes nowhere and answers success.
using System;
using UnityEngine;

/// <summary>
/// Twitter is not reachable from here: the user is signed in locally and a post is kept nowhere, both answered as done.
/// </summary>
public class TwitterManager
{
	public enum EventType
	{
		Auth,
		Posting,
	}

	public static TwitterManager Instance { get; } = new TwitterManager();

	public Action<EventType, bool> m_callback;

	/// <summary>
	/// Signs the user in, then posts the status with a screenshot: both answer success, and nothing is sent.
	/// </summary>
	public void PostWithScreenShot(string status)
	{
		if (m_callback != null)
		{
			m_callback(EventType.Auth, true);
		}
		if (m_callback != null)
		{
			m_callback(EventType.Posting, true);
		}
	}
}

public class TWResult
{
	public bool IsSucceeded { get; private set; }

	public TWResult(bool isSucceeded)
	{
		IsSucceeded = isSucceeded;
	}
}

/// <summary>
/// The plug-in initialises, but authentication and posting fail (Twitter is not reachable).
/// </summary>
public class SPTwitter
{
	public static SPTwitter Instance { get; } = new SPTwitter();

	public Action<TWResult> OnTwitterInitedAction = delegate { };
	public Action<TWResult> OnAuthCompleteAction = delegate { };
	public Action<TWResult> OnPostingCompleteAction = delegate { };
	public Action<TWResult> OnUserDataRequestCompleteAction = delegate { };

	public bool IsInited { get; private set; }
	public bool IsAuthed { get; private set; }

	public void Init()
	{
		IsInited = true;
		OnTwitterInitedAction(new TWResult(true));
	}

	public void AuthenticateUser()
	{
		OnAuthCompleteAction(new TWResult(false));
	}

	public void Post(string status, Texture2D texture)
	{
		OnPostingCompleteAction(new TWResult(false));
	}
}

public class TwitterResult
{
}

public class TwitterUserInfo
{
}
