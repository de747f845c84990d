// Part of the stand-in for the HSP platform SDK: sign-in (HSPCore), results (HSPResult) and service properties.
using System;
using Stubs;

/// <summary>
/// The result every HSP callback receives. Code 0 is success.
/// </summary>
public class HSPResult : IDisposable
{
	private string _domain;
	private int _code;
	private int _detailCode;

	public HSPResult(string domain, int code, int detailCode)
	{
		_domain = domain;
		_code = code;
		_detailCode = detailCode;
	}

	public bool IsSuccess()
	{
		return _code == 0;
	}

	public int GetCode()
	{
		return _code;
	}

	public int GetDetailCode()
	{
		return _detailCode;
	}

	public string GetDomain()
	{
		return _domain;
	}

	public void Dispose()
	{
	}
}

/// <summary>
/// Sign-in stand-in: every login succeeds as Stubs.SdkSettings.MemberNo with SdkSettings.Ticket,
/// and every callback is called at once, on the caller's thread.
/// </summary>
public class HSPCore
{
	public enum HSPLoginType
	{
		GUEST,
		GOOGLE,
		FACEBOOK,
	}

	public enum HSPOAuthProviderType
	{
		GUEST,
		GOOGLE,
		FACEBOOK,
	}

	public enum HSPMappingType
	{
		GOOGLE,
		FACEBOOK,
	}

	public interface HSPLoginCB
	{
		void OnLogin(HSPResult result, bool isPlayable);
	}

	public interface HSPLogoutCB
	{
		void OnLogout(HSPResult result);
	}

	public interface HSPReMappingAndMemberNoCB
	{
		void OnIdpIDMap(HSPResult result, long preMemberNo);
	}

	public interface HSPWithdrawAccountCB
	{
		void OnAccountWithdraw(HSPResult result);
	}

	private static HSPCore s_instance = null;

	private long _memberNo = 0;
	private string _ticket = string.Empty;
	private HSPLoginType _loginType = HSPLoginType.GUEST;
	private HSPServiceProperties _serviceProperties = new HSPServiceProperties();

	public static bool IsLoggedIn { get; private set; }

	public static bool CreateInstance()
	{
		if (s_instance == null)
		{
			s_instance = new HSPCore();
		}
		return true;
	}

	/// <summary>
	/// Null until CreateInstance has been called.
	/// </summary>
	public static HSPCore GetInstance()
	{
		return s_instance;
	}

	/// <summary>
	/// Logs in again with the provider of the last login (guest before any).
	/// </summary>
	public void Login(bool manualLogin, HSPLoginCB callback)
	{
		LoginAs(_loginType, callback);
	}

	public void Login(HSPOAuthProviderType providerType, HSPLoginCB callback)
	{
		LoginAs((HSPLoginType)Enum.Parse(typeof(HSPLoginType), providerType.ToString()), callback);
	}

	private void LoginAs(HSPLoginType loginType, HSPLoginCB callback)
	{
		_loginType = loginType;
		_memberNo = SdkSettings.MemberNo;
		_ticket = SdkSettings.Ticket;
		IsLoggedIn = true;

		if (callback != null)
		{
			callback.OnLogin(new HSPResult("HSP", 0, 0), true);
		}
	}

	public void Logout(HSPLogoutCB callback)
	{
		SignOut();
		callback.OnLogout(new HSPResult("HSP", 0, 0));
	}

	/// <summary>
	/// Maps the signed-in member to the given provider; from then on it is the login type.
	/// </summary>
	public void RequestMappingToAccount(HSPMappingType mappingType, bool overwrite, HSPReMappingAndMemberNoCB callback)
	{
		_loginType = (HSPLoginType)Enum.Parse(typeof(HSPLoginType), mappingType.ToString());
		callback.OnIdpIDMap(new HSPResult("HSP", 0, 0), 0);
	}

	public void WithdrawAccount(HSPWithdrawAccountCB callback)
	{
		SignOut();
		callback.OnAccountWithdraw(new HSPResult("HSP", 0, 0));
	}

	private void SignOut()
	{
		IsLoggedIn = false;
		_memberNo = 0;
		_ticket = string.Empty;
	}

	public long GetMemberNo()
	{
		return _memberNo;
	}

	public string GetTicket()
	{
		return _ticket;
	}

	public HSPLoginType GetLoginType()
	{
		return _loginType;
	}

	/// <summary>
	/// No game ID is configured for the stand-in.
	/// </summary>
	public string GetGameID()
	{
		return string.Empty;
	}

	/// <summary>
	/// The version the launcher handed to the plug-in controller.
	/// </summary>
	public string GetGameVersion()
	{
		return HSPUnityPluginController.Instance.gameVersion;
	}

	public HSPServiceProperties GetServiceProperties()
	{
		return _serviceProperties;
	}
}

public class HSPServiceProperties
{
	public enum HSPServerName
	{
		HSP_SERVERNAME_GAMESVR,
	}

	/// <summary>
	/// The game server's "host:port", from Stubs.SdkSettings.ServerAddress.
	/// </summary>
	public string GetServerAddress(HSPServerName serverName)
	{
		return SdkSettings.ServerAddress;
	}
}
