/*
 * Forwards static Java method calls to Android. AN_ProxyPool creates one AndroidJavaObject per
 * class name, caches it, and posts the static call onto the current activity's UI thread.
 * AN_FBProxy sends its request through that pool under a fixed class name. On any other platform
 * the calls return without doing anything.
 */
using UnityEngine;

public abstract class AN_ProxyPool {


	/// <summary>
	/// Entries are added on first use and never removed, so each class name is constructed once for
	/// the life of the process.
	/// </summary>
	private static System.Collections.Generic.Dictionary<string, AndroidJavaObject> pool = new System.Collections.Generic.Dictionary<string, AndroidJavaObject>();


	public static void CallStatic(string className, string methodName, params object[] args) {
		if (Application.platform != RuntimePlatform.Android)
			return;

		try {  
			AndroidJavaObject bridge;
			if( pool.ContainsKey(className) )  {
				bridge = pool[className];
			} else  {
				bridge = new AndroidJavaObject(className);
				pool.Add(className, bridge);
			}

			AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject activity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
			// The runnable runs later on the Android UI thread, so this method returns first. An
			// exception thrown inside the lambda is not caught by the surrounding try.
			activity.Call("runOnUiThread",new AndroidJavaRunnable(() => {
				bridge.CallStatic(methodName, args);
			}));   

		} catch(System.Exception ex) {
			Debug.LogWarning(ex.Message);
		}
	}
}

public class AN_FBProxy : MonoBehaviour {

 
	private const string CLASS_NAME = "com.androidnative.features.social.fb.FBExtended";
	
	private static void CallActivityFunction(string methodName,  params object[] args) {	
		AN_ProxyPool.CallStatic (CLASS_NAME, methodName, args);
	}

	/// <summary>
	/// The four strings are passed in the order title, message, data, to under the Java method name
	/// "SendRequest".
	/// </summary>
	public static void SendTrunRequest(string title, string messgae, string data, string to)	{		
		CallActivityFunction ("SendRequest", title, messgae, data, to);
	}
}
