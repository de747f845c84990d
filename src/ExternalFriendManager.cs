/*
 * Collects friend lists from Google's people API, Facebook taggable friends, the device phone book
 * and a Game Center placeholder into ExternalFriend records, one list per source. Each Update
 * method starts an asynchronous load, either a coroutine or a Facebook callback. On success the
 * load builds a fresh list, swaps it in whole, sets that source's updated-once flag and invokes
 * m_OnExternalFriendUpdate with the source type. Google and Facebook loads start only while
 * HSPCore reports a login of the matching type. Contacts are read in windows that continue from
 * _nContactUpdateIndex and wrap around the phone book.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// One friend entry from any source. m_strIdentifier is the string of m_IDP followed by m_strID,
/// and GetExternalFriend matches on it, so equal IDs from different sources stay apart.
/// </summary>
public class ExternalFriend
{
	/// <summary>
	/// Passed to m_OnExternalFriendUpdate and IsUpdatedOnce to name a source. It is separate from
	/// m_IDP, which the parsers set.
	/// </summary>
	public enum Type
	{
		Facebook,
		Google,
		Contact,
		Gamecenter,
	};
	
	public IDP m_IDP;
	/// <summary>
	/// Holds the friend's name for Facebook, the person id for Google, and "FirstName LastName" for
	/// contacts.
	/// </summary>
	public string m_strID;
	public string m_strIdentifier;
	/// <summary>
	/// Filled only by the Facebook and Google parsers. Contact entries leave it null.
	/// </summary>
	public string m_strImageUrl;
	
	// An additional data structure that is declared only in the required case, please describe a comment.
	public System.Object m_ExtraField1;
	public System.Object m_ExtraField2;
	public System.Object m_ExtraField3;
}

public class ExternalFriendManager : MonoSingleton<ExternalFriendManager>
{
	/// <summary>
	/// Each list is replaced by a new instance on every successful load, so a reference a caller
	/// took earlier keeps the old contents.
	/// </summary>
	public List<ExternalFriend> m_listGoogleExternalFriend = new List<ExternalFriend>();
	public List<ExternalFriend> m_listFacebookExternalFriend = new List<ExternalFriend>();
	public List<ExternalFriend> m_listContactExternalFriend = new List<ExternalFriend>();
	public List<ExternalFriend> m_listGamecenterExternalFriend = new List<ExternalFriend>();
	
	// Function and Delegate Interface for use in place of callbacks
	public delegate void DelegateExternalFriend(ExternalFriend.Type type);
	/// <summary>
	/// Invoked once per successful load with that source's type, and skipped when null. Assigning
	/// to it replaces any earlier handler, while += adds to them.
	/// </summary>
	public DelegateExternalFriend m_OnExternalFriendUpdate;
	
	// Internal variable
	private bool _bFacebookUpdatedOnce = false;
	private bool _bGoogleUpdatedOnce = false;
	private bool _bContactUpdatedOnce = false;
	private bool _bGamecenterUpdatedOnce = false;
	/// <summary>
	/// Index of the last contact already loaded. The field initializer runs before Awake calls
	/// Contacts.Init. Starting at count-1 makes the first window begin at (count-1+1) % count = 0.
	/// </summary>
	private int _nContactUpdateIndex = Contacts.GetContactsCount() - 1;
	
	private void Awake()
	{
		// Keeps the manager and its friend lists alive across scene loads.
		DontDestroyOnLoad(gameObject);
	
		// Initialize the NativeToolbox plugin.
		if( FindObjectOfType( typeof(NativeToolboxAgent) ) == null )
			gameObject.AddComponent<NativeToolboxAgent>();

		// Load device phone book(Initialize only).
		Contacts.Init();
		
		Debug.LogWarning("Here is dummy code, please delete it later!");
	}

	/// <summary>
	/// Update all friend.
	/// it is changed dependent on login of HSPCore's logintype.
	/// </summary>
	public void UpdateAllFriend()
	{
		// Returning here also skips the contact and Game Center refreshes, even though their own
		// Update methods never check the login.
		if(!HSPCore.IsLoggedIn)
		{
			Debug.LogError("Init error!, HSPCore.IsLoggedIn is false!");
			return;
		}
		
		UpdateGoogleFriend();
		UpdateFacebookFriend();
		UpdateContactFriend();
		UpdateGamecenterFriend();
	}
	
	/// <summary>
	/// Update google friend.
	/// Async
	/// </summary>
	public void UpdateGoogleFriend()
	{
		if(!HSPCore.IsLoggedIn)
		{
			Debug.LogError("Init error!, HSPCore.IsLoggedIn is false!");
			return;
		}
									
		// Any login type other than Google returns without loading and without firing the
		// callback.
		HSPCore.HSPLoginType loginType = HSPCore.GetInstance().GetLoginType();
		if(loginType == HSPCore.HSPLoginType.GOOGLE)
		{
			StartCoroutine( LoadGoogleFriend() );
		}
	}
	
	/// <summary>
	/// Update facebook friend.
	/// async
	/// </summary>
	public void UpdateFacebookFriend()
	{
		if(!HSPCore.IsLoggedIn)
		{
			Debug.LogError("Init error!, HSPCore.IsLoggedIn is false!");
			return;
		}
		
		HSPCore.HSPLoginType loginType = HSPCore.GetInstance().GetLoginType();
		if(loginType == HSPCore.HSPLoginType.FACEBOOK)
		{
			// FB.Init must finish before FB.API is used, so the init callback carries on with the
			// same request.
			if(!FB.IsInitialized)
			{
				FB.Init(OnFacebookInitComplete);
			}
			else
			{
				LoadFacebookTaggablefriend();
			}	
		}
	}
	
	/// <summary>
	/// Updates the contact friend.
	/// </summary>
	public void UpdateContactFriend( int nCount = 0 )
	{
		// An nCount of zero or less loads the whole phone book; GetLoadContactsIndex treats it as
		// the contact count.
		StartCoroutine( LoadContactFriend( nCount ) );
	}
	
	/// <summary>
	/// Updates the gamecenter friend.
	/// </summary>
	public void UpdateGamecenterFriend()
	{
		StartCoroutine( LoadGameCenterFriend() );
	}

	#region facebook

	void OnFacebookInitComplete()
	{
		LoadFacebookTaggablefriend();
	}
	
	void LoadFacebookTaggablefriend()
	{
		// The response goes to FacebookTaggablefriendCallback, which parses it and replaces the
		// Facebook list.
		FB.API("/me/taggable_friends", Facebook.HttpMethod.GET, FacebookTaggablefriendCallback);
	}

	#endregion


	#region google

	IEnumerator LoadGoogleFriend()
	{	
		string strHttpAPI = "https://www.googleapis.com/plus/v1/people/me/people/visible?access_token=";
		
		WWW www = new WWW( strHttpAPI + FB.AccessToken );
		// Suspends the coroutine until the request finishes, whether it succeeds or fails.
		yield return www;
		
		// On error the previous list, the flag and the callback are left untouched, so a listener
		// gets no notification.
		if(www.error != null)
		{
			Debug.LogError("UpdateGoogleFriend Error!, error : " + www.error);
			yield break;
		}
		
		// Parsing into a new list first means that if a cast inside GooglefriendParsing throws,
		// the assignment is never reached and the old list stays.
		List<ExternalFriend> listFriend = new List<ExternalFriend>();
		GooglefriendParsing( www.text, listFriend );
		m_listGoogleExternalFriend = listFriend;
		_bGoogleUpdatedOnce = true;
		
		if(m_OnExternalFriendUpdate != null)
			m_OnExternalFriendUpdate( ExternalFriend.Type.Google );
	}
	
	#endregion
	
	
	#region gamecenter
	
	/// <summary>
	/// Marks Game Center as updated and invokes the callback without filling
	/// m_listGamecenterExternalFriend.
	/// </summary>
	IEnumerator LoadGameCenterFriend()
	{
		// dummy.
		_bGamecenterUpdatedOnce = true;
		if(m_OnExternalFriendUpdate != null)
			m_OnExternalFriendUpdate( ExternalFriend.Type.Gamecenter );
		yield break;
	}
	#endregion
	
	
	#region contact
	
	IEnumerator LoadContactFriend( int nCount = 0 )
	{
		List<ExternalFriend> listFriend = new List<ExternalFriend>();
		int nContactsCount = Contacts.GetContactsCount();

		// no contact.
		if( nContactsCount == 0 )
		{
			// An empty phone book still counts as a successful update: the list becomes empty, the
			// index resets to -1 and the callback fires.
			m_listContactExternalFriend = listFriend;
			_nContactUpdateIndex = -1;
			_bContactUpdatedOnce = true;
			
			if(m_OnExternalFriendUpdate != null)
				m_OnExternalFriendUpdate( ExternalFriend.Type.Contact );
			yield break;
		}
		
		int nStartIndex = 0;
		int nEndIndex = 0;
		bool bCirculation = false;
		
		GetLoadContactsIndex( ref nStartIndex, ref nEndIndex, ref bCirculation, nCount );
		
		// Stored before the loads yield, so a second call made meanwhile starts after this window
		// instead of repeating it.
		_nContactUpdateIndex = nEndIndex;
		
		if(bCirculation == false)
		{
			yield return StartCoroutine( Contacts.LoadContactList( nStartIndex, nEndIndex ) );
		}
		else
		{
			// A wrapped window is loaded as two ranges. With 10 contacts, index 7 and nCount 5,
			// the start is 8 and the end is 12 % 10 = 2, so the loads cover 8..9 and then 0..2.
			yield return StartCoroutine( Contacts.LoadContactList( nStartIndex, nContactsCount - 1 ) );
			yield return StartCoroutine( Contacts.LoadContactList( 0, nEndIndex ) );
		}
		
		// Builds entries from whatever Contacts.ContactsList holds after the loads.
		for( int i = 0; i < Contacts.ContactsList.Count; ++i )
		{
			Contact contact = Contacts.ContactsList[i];
			string strNumber = string.Empty;
			
			ExternalFriend friend = new ExternalFriend();
			friend.m_IDP = IDP.contact;
			// Two contacts with the same first and last name get the same identifier, and
			// GetExternalFriend returns whichever comes first.
			friend.m_strID = contact.FirstName + " " + contact.LastName;
			friend.m_strIdentifier = friend.m_IDP.ToString() + friend.m_strID;

			if( contact.Phones.Count > 0 )
				strNumber = contact.Phones[0];
			
			// Holds the first phone number, or an empty string rather than null when the contact
			// has none.
			friend.m_ExtraField1 = strNumber;

			listFriend.Add( friend );
		}
		
		m_listContactExternalFriend = listFriend;
		_bContactUpdatedOnce = true;
		if(m_OnExternalFriendUpdate != null)
			m_OnExternalFriendUpdate( ExternalFriend.Type.Contact );
	}
	
	/// <summary>
	/// Turns _nContactUpdateIndex and nCount into an inclusive start and end index within the phone
	/// book, and flags when the window runs past the last contact and wraps to 0.
	/// </summary>
	void GetLoadContactsIndex( ref int nStartIndex, ref int nEndIndex, ref bool bCirculation, int nCount = 0 )
	{
		int nContactsCount = Contacts.GetContactsCount();
		
		// no contact.
		if( nContactsCount == 0 )
		{
			nStartIndex = -1;
			nEndIndex = -1;
			bCirculation = false;
			return;
		}
		
		// 1개만 불러오는 경우도 있으니 0은 최대로 수정해주자.
		if( nCount <= 0 )
			nCount = nContactsCount;
		
		// With 10 contacts, index 4 and nCount 0 (meaning 10), the start is 5 and the end is 14 %
		// 10 = 4, so the whole book is loaded in two parts.
		nStartIndex = (_nContactUpdateIndex + 1) % nContactsCount;
		nEndIndex = (_nContactUpdateIndex + nCount) % nContactsCount;
		
		// These quotients count how many times each end of the window has passed the book's
		// length. Above, 5/10 = 0 and 14/10 = 1 differ, so the window wraps. With index 9 they are
		// 10/10 = 1 and 19/10 = 1, so the window 0..9 is loaded in one range.
		int nCirculationIndex = (_nContactUpdateIndex + 1) / nContactsCount;
		int nCirculationEndIndex = (_nContactUpdateIndex + nCount) / nContactsCount;
		if( nCirculationEndIndex > nCirculationIndex)
		{
			bCirculation = true;
		}
		else
		{
			bCirculation = false;
		}
	}
	#endregion

	#region callback

	void FacebookTaggablefriendCallback(FBResult result)
	{
		// On error the callback returns before the list, the flag and m_OnExternalFriendUpdate are
		// touched.
		if(result.Error != null)
		{
			Debug.LogError("FacebookTaggablefriendCallback error!, result.Error : " + result.Error);
			return;
		}
		
		List<ExternalFriend> listFriend = new List<ExternalFriend>();
		FacebookTaggablefriendParsing( result.Text, listFriend );
		m_listFacebookExternalFriend = listFriend;
		_bFacebookUpdatedOnce = true;
		if(m_OnExternalFriendUpdate != null)
			m_OnExternalFriendUpdate( ExternalFriend.Type.Facebook );
	}

	/// <summary>
	/// Expects a JSON object whose "data" array holds items with "name" and picture.data.url. A
	/// missing "data" key leaves the list empty, which the callback still swaps in. A missing inner
	/// key makes the dictionary indexer throw. Text that is not a JSON object leaves dicJson null,
	/// so TryGetValue throws.
	/// </summary>
	void FacebookTaggablefriendParsing( string strText, List<ExternalFriend> listExternalFriend )
	{
		Dictionary<string, object> dicJson = Facebook.MiniJSON.Json.Deserialize(strText) as Dictionary<string, object>;
		
		object objData;
		List<object> listDatas = new List<object>(); 
		if(dicJson.TryGetValue("data", out objData))
		{
			listDatas = (List<object>)objData;
			foreach( object item in listDatas )
			{
				Dictionary<string, object> dicItem = (Dictionary<string, object>)item;
				Dictionary<string, object> dicItemPicture = (Dictionary<string, object>)dicItem["picture"];
				Dictionary<string, object> dicItemData = (Dictionary<string, object>)dicItemPicture["data"];
				
				ExternalFriend friend = new ExternalFriend();
				friend.m_IDP = IDP.facebook;
				friend.m_strID = (string)dicItem["name"];
				friend.m_strImageUrl = (string)dicItemData["url"];
				friend.m_strIdentifier = friend.m_IDP.ToString() + friend.m_strID;
				listExternalFriend.Add( friend );
			}
		}
	}

	/// <summary>
	/// Same shape of parsing for Google: an "items" array whose entries need "id" and image.url.
	/// The same missing-key and non-object failures apply.
	/// </summary>
	void GooglefriendParsing( string strText, List<ExternalFriend> listExternalFriend )
	{
		Dictionary<string, object> dicJson = Facebook.MiniJSON.Json.Deserialize(strText) as Dictionary<string, object>;
		
		object objItems;
		List<object> listItems = new List<object>(); 
		if(dicJson.TryGetValue("items", out objItems))
		{
			listItems = (List<object>)objItems;
			foreach( object item in listItems )
			{
				Dictionary<string, object> dicItem = (Dictionary<string, object>)item;
				Dictionary<string, object> dicItemImage = (Dictionary<string, object>)dicItem["image"];
				
				ExternalFriend friend = new ExternalFriend();
				friend.m_IDP = IDP.google;
				friend.m_strID = (string)dicItem["id"];
				friend.m_strImageUrl = (string)dicItemImage["url"];
				friend.m_strIdentifier = friend.m_IDP.ToString() + friend.m_strID;
				
				listExternalFriend.Add( friend );
			}
		}
	}
	#endregion
	
	/// <summary>
	/// Gets the external friend.
	/// </summary>
	/// <returns>
	/// The external friend.
	/// </returns>
	/// <param name='strExternalFriendIdentifier'>
	/// str external friend identifier.
	/// </param>
	public ExternalFriend GetExternalFriend( string strExternalFriendIdentifier )
	{		
		// Searches the Google, Facebook and contact lists in that order and returns the first
		// match. The Game Center list is not searched. No match logs a warning and returns null.
		foreach( ExternalFriend externalFriend in m_listGoogleExternalFriend )
		{
			if( externalFriend.m_strIdentifier == strExternalFriendIdentifier )
				return externalFriend;
		}
		
		foreach( ExternalFriend externalFriend in m_listFacebookExternalFriend )
		{
			if( externalFriend.m_strIdentifier == strExternalFriendIdentifier )
				return externalFriend;
		}
		
		foreach( ExternalFriend externalFriend in m_listContactExternalFriend )
		{
			if( externalFriend.m_strIdentifier == strExternalFriendIdentifier )
				return externalFriend;
		}
		
		Debug.LogWarning("There is no ExternalFriend!, strExternalFriendIdentifier : " + strExternalFriendIdentifier);
		return null;
	}
	
	/// <summary>
	/// Determines whether this instance is updated once the specified type.
	/// </summary>
	/// <returns>
	/// <c>true</c> if this instance is updated once the specified type; otherwise, <c>false</c>.
	/// </returns>
	/// <param name='type'>
	/// If set to <c>true</c> type.
	/// </param>
	public bool IsUpdatedOnce( ExternalFriend.Type type )
	{
		// The flags are only ever set to true in this class. The final else branch is reached only
		// by values outside the four enum members, such as a cast integer.
		if(type == ExternalFriend.Type.Google)
			return _bGoogleUpdatedOnce;
		else if(type == ExternalFriend.Type.Facebook)
			return _bFacebookUpdatedOnce;
		else if(type == ExternalFriend.Type.Contact)
			return _bContactUpdatedOnce;
		else if(type == ExternalFriend.Type.Gamecenter)
			return _bGamecenterUpdatedOnce;
		else
			Debug.LogError("type is invalid! type : " + type);
		
		return false;
	}
	
	/// <summary>
	/// Sends the sms.
	/// </summary>
	/// <param name='strNumber'>
	/// str number.
	/// </param>
	/// <param name='strContent'>
	/// str content.
	/// </param>
	public void SendSms( string strNumber, string strContent )
	{
		// Refuses to send unless a NativeToolboxAgent exists in the scene, the same component that
		// Awake adds when none is found.
		if( FindObjectOfType( typeof(NativeToolboxAgent) ) == null )
		{
			Debug.LogError("NativeToolboxAgent is null");
			return;
		}
		NativeToolbox.MessagingKit.SendSMS(strNumber, strContent);
	}
}
