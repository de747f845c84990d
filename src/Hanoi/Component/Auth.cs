/*
 * An authentication component that exposes the login state held by AuthImpl and adds logging
 * checks around its configuration, initialization, login and logout calls. Init creates the
 * SocialPlatform instance that the Facebook login and logout paths need, so it must run first.
 * Login first checks the launching state and returns early through the callback if that check
 * fails. It then branches on the login type: Facebook goes through the social platform, Guest goes
 * straight to the guest login.
 */
using System;
using Hanoi;
using HanoiFactory;
using HanoiFactory.Internal;
using Hanoi.Social;

namespace Hanoi.Component
{
	public class Auth: AuthImpl, IAuth
	{
		SocialPlatform sp;

		public bool IsLoggedIn {
			get { return isLoggedIn; }
		}

		public string LoggedInType {
			get { return loggedInType; }
		}

		public long MemberNo {
			get { return memberNo; }
		}

		public string Ticket {
			get { return ticket; }
		}

		/// <summary>
		/// Returns false and logs a warning naming the caller whenever no session is active.
		/// Callers pass their own method name for the message.
		/// </summary>
		public bool CheckLoggedin(string methodName)
		{
			if (IsLoggedIn == false) 
			{
				OrangeLog.Warn (string.Format ("If you want to call {0}, you must be logged in.", methodName));
				return false;
			}
			
			return true;
		}

		public void SetConfig(int gameNo, string gameId, string gameVer, MarketType market, string serverAddress, int osNo = DefaultOSNo)
		{
			// A negative osNo only logs an error. Configuration still goes ahead with that value.
			if(osNo < 0) {
				OrangeLog.Error ("Not supported platform. Switch platform to iOS or Android.");
			}

			SetConfiguration (gameNo, gameId, gameVer, market, serverAddress, osNo);
		}

		public void Init(OrangeDelegate callback)
		{
			// The SocialPlatform is created once and reused across repeated Init calls.
			if (sp == null) {
				sp = new SocialPlatform();
			}

			Initialize (callback);
		}
	
		public void Login(LoginType loginType, OrangeDelegate callback, string data = null, string testUserKey = null)
		{
			OrangeResult errorResult;

			// An existing session only triggers a warning. The login flow still continues.
			if(IsLoggedIn) {
				OrangeLog.Warn ("Already logged in.");
			}

			Launching launching = new Launching();
			bool isOK = launching.CheckLaunchingState(out errorResult);
			
			// On a failed launching check, the callback, if present, gets the error result and no
			// login is attempted.
			if(isOK == false) 
			{
				OrangeLog.Error("Failed to log in");
				
				if(callback != null)
				{
					callback(errorResult);
				}
				
				return;
			}

			switch (loginType) {
			case LoginType.Facebook:
				// Defaults to the "user_friends" permission unless data supplies a replacement
				// string.
				string permissions = "user_friends"; 
				if(data != null) {
					permissions = data;
				}

				sp.FBInit(()=>sp.FBLogin(permissions, (fbResponse) =>
			     {
					// An empty Facebook response counts as success and moves on to the HSP login
					// with the access token. Any other text is returned as an OrangeResult with
					// code 200.
					if(string.IsNullOrEmpty(fbResponse)){
				   		HspLoginWithFacebook(callback, sp.FBAccessToken);
					} else if (callback != null) {
						callback(new OrangeResult(200, fbResponse, 0));
					}
			     }));



				break;
			case LoginType.Guest:
				if(string.IsNullOrEmpty(testUserKey)) {
					HspLoginWithGuest (callback);
				} else {
					HspLoginWithGuest (callback, testUserKey);
				}

				break;
			// Any other login type does nothing and never invokes the callback.
			default:
				break;
			}
		}

		public void Logout(OrangeDelegate callback)
		{
			// The stored type is compared with the lowercased enum name, so the Facebook session
			// is closed only when LoggedInType is exactly "facebook".
			if (LoggedInType == LoginType.Facebook.ToString().ToLower()) {
				sp.FBLogout();
			}
			HspLogout (callback);
		}
	}
}
