// Part of the stand-in for the Facebook Unity SDK (FB, FBResult, Facebook.HttpMethod, Facebook.MiniJSON.Json). Nothing leaves the machine:
// a login is a local one, the Graph API knows nothing about its user, a feed post goes nowhere and answers its id.
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace Facebook
{
	public delegate void FacebookDelegate(FBResult result);

	public enum HttpMethod
	{
		GET,
	}
}

namespace Facebook.MiniJSON
{
	/// <summary>
	/// JSON text to plain objects: objects become Dictionary&lt;string, object&gt;, arrays
	/// List&lt;object&gt;, integers long, other numbers double, then string, bool or null.
	/// Text that is not JSON gives null.
	/// </summary>
	public static class Json
	{
		public static object Deserialize(string json)
		{
			if (json == null)
			{
				return null;
			}
			try
			{
				using (JsonDocument document = JsonDocument.Parse(json))
				{
					return ToObject(document.RootElement);
				}
			}
			catch (JsonException)
			{
				return null;
			}
		}

		private static object ToObject(JsonElement element)
		{
			switch (element.ValueKind)
			{
				case JsonValueKind.Object:
					Dictionary<string, object> dictionary = new Dictionary<string, object>();
					foreach (JsonProperty property in element.EnumerateObject())
					{
						dictionary[property.Name] = ToObject(property.Value);
					}
					return dictionary;
				case JsonValueKind.Array:
					List<object> list = new List<object>();
					foreach (JsonElement item in element.EnumerateArray())
					{
						list.Add(ToObject(item));
					}
					return list;
				case JsonValueKind.String:
					return element.GetString();
				case JsonValueKind.Number:
					long integer;
					if (element.TryGetInt64(out integer))
					{
						return integer;
					}
					return element.GetDouble();
				case JsonValueKind.True:
					return true;
				case JsonValueKind.False:
					return false;
				default:
					return null;
			}
		}
	}
}

/// <summary>
/// A Facebook answer: Error is set when the call failed, otherwise Text holds the JSON.
/// </summary>
public class FBResult
{
	public string Error { get; private set; }
	public string Text { get; private set; }

	public FBResult(string text, string error)
	{
		Text = text;
		Error = error;
	}
}

/// <summary>
/// Facebook is not reachable from here: the SDK initialises and logs in a local user at once; a Graph
/// API call answers an empty object (nothing is known of the user), a feed post is kept nowhere
/// and answers the id it would have.
/// </summary>
public static class FB
{
	public static bool IsInitialized { get; private set; }
	public static bool IsLoggedIn { get; private set; }
	public static string AccessToken { get; private set; } = string.Empty;

	public static void Init(Action onInitComplete, Action<bool> onHideUnity = null, string authResponse = null)
	{
		IsInitialized = true;
		if (onInitComplete != null)
		{
			onInitComplete();
		}
	}

	public static void ActivateApp()
	{
	}

	private static int s_nPosts;

	public static void Login(string scope, Facebook.FacebookDelegate callback)
	{
		IsLoggedIn = true;
		callback(new FBResult("{\"is_logged_in\":true}", null));
	}

	public static void API(string query, Facebook.HttpMethod method, Facebook.FacebookDelegate callback, Dictionary<string, string> formData = null)
	{
		callback(IsLoggedIn ? new FBResult("{}", null) : new FBResult(string.Empty, "not logged in"));
	}

	public static void Feed(string toId, string link, string linkName, string linkCaption, string linkDescription, string picture,
		string mediaSource, string actionName, string actionLink, string reference, Dictionary<string, string[]> properties,
		Facebook.FacebookDelegate callback)
	{
		callback(IsLoggedIn ? new FBResult("{\"id\":\"" + (++s_nPosts) + "\"}", null) : new FBResult(string.Empty, "not logged in"));
	}
}
