// Part of the stand-in for the HSP platform SDK: device helpers (HSPUtil), the Unity plug-in controller and the HSP UI launcher.
using System.Collections.Generic;
using System.Globalization;

public static class HSPUtil
{
	public interface HSPAlertViewWithToastTermsCB
	{
		void onCheckResult(bool isAgree);
	}

	/// <summary>
	/// No mobile carrier on this machine.
	/// </summary>
	public static string GetCarrierName()
	{
		return string.Empty;
	}

	public static string GetCountryCode()
	{
		return RegionInfo.CurrentRegion.TwoLetterISORegionName;
	}

	public static string GetSystemLanguageCode()
	{
		return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
	}
}

/// <summary>
/// The plug-in's settings object; the launcher copies the game version and zone into it.
/// </summary>
public class HSPUnityPluginController
{
	public static HSPUnityPluginController Instance { get; } = new HSPUnityPluginController();

	public string gameVersion;

	/// <summary>
	/// Holds an HSPLaunchingZoneType (declared in the game's src/Define_RaceClient.cs, which the
	/// stand-ins cannot see, hence System.Enum).
	/// </summary>
	public System.Enum serviceZone;
}

/// <summary>
/// Names one of HSP's UI views ("supports.cscenter", "webview", ...) with its parameters.
/// </summary>
public class HSPUiUri
{
	private string _name;
	private Dictionary<string, string> _parameters = new Dictionary<string, string>();

	internal HSPUiUri(string name)
	{
		_name = name;
	}

	internal string Name { get { return _name; } }

	internal string GetParameter(string key)
	{
		string value;
		return _parameters.TryGetValue(key, out value) ? value : null;
	}

	public void SetParameter(string key, string value)
	{
		_parameters[key] = value;
	}
}

public static class HSPUiFactory
{
	public static HSPUiUri GetUiUri(string name)
	{
		return new HSPUiUri(name);
	}
}

public class HSPUiLauncher
{
	public interface HSPUiEventListener
	{
		void OnShow();
		void OnHide();
		void OnClose();
	}

	private static HSPUiLauncher s_instance = new HSPUiLauncher();

	private HSPUiEventListener _listener;

	public static HSPUiLauncher GetInstance()
	{
		return s_instance;
	}

	/// <summary>The listener told when a launched view is shown and closed.</summary>
	public void SetListener(HSPUiEventListener listener)
	{
		_listener = listener;
	}

	/// <summary>
	/// HSP's own UI views are web pages of the HSP service, which is not available here: nothing is
	/// shown and the launch fails. A web view logs the address it would show, and its listener hears
	/// it shown and closed, as when the user closes the page.
	/// </summary>
	public bool Launch(HSPUiUri uri)
	{
		if (uri.Name != "webview")
			return false;
		UnityEngine.Debug.Log("HSP web view: " + uri.GetParameter("weburl"));
		if (_listener != null)
		{
			_listener.OnShow();
			_listener.OnClose();
		}
		return true;
	}
}
