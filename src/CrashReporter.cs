/*
 * Builds crash reports as JSON and posts them to the collector URL held in Defines. SendLog turns
 * a log message and stack trace into a detailed report sent through WWW and waits in a coroutine
 * that then calls m_callback. The iOS variant fills the same fields from the log string alone and
 * posts synchronously through HttpWebRequest before calling m_callback. The static SendLog
 * overloads send a short four-field message and leave m_callback alone. EscapeJson is applied to
 * the log and device text spliced into the JSON.
 */
using System;
using System.Net;
using System.Text;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CrashReporter : MonoBehaviour
{
    /// <summary>
    /// Invoked after an instance send completes; the static overloads cannot reach it.
    /// </summary>
    public System.Action m_callback;

    /// <summary>
    /// Yielding the WWW suspends the coroutine until the request is done; the callback then runs
    /// whether or not it succeeded.
    /// </summary>
    private IEnumerator WaitForRequest(WWW www)
    {
        yield return www;

        if (m_callback != null) m_callback();
    }

    private static string EscapeJson(string s)
    {
        if (s == null) return "";
        var sb = new StringBuilder(s.Length);
        foreach (char c in s)
        {
            switch (c)
            {
                case '"': sb.Append("\\\""); break;
                case '\\': sb.Append("\\\\"); break;
                case '\n': sb.Append("\\n"); break;
                case '\r': sb.Append("\\r"); break;
                case '\t': sb.Append("\\t"); break;
                default:
                    if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4"));
                    else sb.Append(c);
                    break;
            }
        }
        return sb.ToString();
    }

    /// <summary>
    /// Posts the payload as UTF-8 and blocks the calling thread until the server answers; an
    /// exception from the request or response propagates and skips the callback.
    /// </summary>
    private void SendLogWithWebRequest(string url, string payload)
    {
        var dat = System.Text.Encoding.UTF8.GetBytes(payload);
        var request = WebRequest.Create(url) as HttpWebRequest;
        request.Method = "POST";
        request.ContentLength = dat.Length;
        using (var stream = request.GetRequestStream())
        {
            stream.Write(dat, 0, dat.Length);
        }

        using (var response = request.GetResponse() as HttpWebResponse)
        {
            var status = response.StatusDescription;
        }

        if (m_callback != null) m_callback();
    }

    public void SendLog(string logString, string stackTrace, LogType type)
    {
        string url = Defines.NELO_COLLETOR_URL;

        string projectName = Defines.NELO_PROJECT_NAME;
        string projectVer = Defines.NELO_PROJECT_VER;
        string body = "FATAL_REPORT";
        string body2 = stackTrace;
        // Platform is the operating system text up to its first '/', or all of it when there is
        // none.
        string platform = SystemInfo.operatingSystem.Split('/')[0];
        string deviceModel = SystemInfo.deviceModel;

		// Exception type is the text before the first ':', so "NullReferenceException: Object
		// reference not set" gives "NullReferenceException"; with no ':' the whole message is
		// used.
		string exceptionType = logString.Split(':')[0];
        string dumpData = stackTrace;

		// 반드시 추가해줘야하는 속성
		string carrier = HSPUtil.GetCarrierName();
        //Carrier
        string network = "Unknown or Not Reachable";

        // Carrier data maps to Cellular and local network to Wi-Fi; anything else, including no
        // connection, keeps the default text.
        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            network = "Cellular";
        }
        else if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            network = "Wi-Fi";
        }
        string networkType = network;
        //CountryCode
        string countryCode = HSPUtil.GetCountryCode();
        //Location
        int location_end = stackTrace.IndexOf( '\n' );
		// Location is the first line of the stack trace, or all of it when it has no newline.
		if ( location_end < 0 )
			location_end = stackTrace.Length;
        string location = stackTrace.Substring( 0, location_end );
		//UserId
		string userId = Defines.NELO_USER_ID;
		// 반드시 추가해줘야하는 속성 끝

        WWW www = new WWW(url, System.Text.Encoding.UTF8.GetBytes(
				@"{""logSource"":""CrashDump"",""NeloSDK"":""Unity-HTTP"",""projectName"":""" + projectName + @""",""projectVersion"":""" + projectVer 
				+ @""",""body"":""" + EscapeJson(body + "\n" + body2) + @""",""Platform"":""" + EscapeJson(platform) + @""",""DeviceModel"":""" + EscapeJson(deviceModel) + @"""" 
				+ @",""Carrier"":""" + EscapeJson(carrier) + @""",""NetworkType "":""" + networkType + @""",""CountryCode "":""" + EscapeJson(countryCode) + @""",""Location "":""" + EscapeJson(location) + @""",""ExceptionType"":""" + EscapeJson(exceptionType) 
				+ @""",""UserID"":""" + EscapeJson(userId) + @""",""DmpData"":""" + EscapeJson(dumpData) + @"""}"));
		

        // The WWW above started its POST when constructed; this component's coroutine waits for
        // it, and stops if the object is destroyed first.
        StartCoroutine(WaitForRequest(www));
    }

    /// <summary>
    /// Variant that parses everything from logString: the exception type after its first ':' and
    /// the location on its second line. Without a ':' the whole text is the type, and
    /// without a '\n' the location is empty.
    /// </summary>
    public void SendLogIOSFastButNoExceptions(string logString, string stackTrace, LogType type)
    {
        string url = Defines.NELO_COLLETOR_URL;

        string projectName = Defines.NELO_PROJECT_NAME;
        string projectVer = Defines.NELO_PROJECT_VER;
        string body = "FATAL_REPORT";
        string body2 = logString;
        string platform = SystemInfo.operatingSystem.Split('/')[0];
        string deviceModel = SystemInfo.deviceModel;

        // Split on every ':' and take the second piece when present, so "a:b:c" gives "b"; with no
        // ':' the whole string is used.
        string[] logParts = logString.Split(':');
        string exceptionType = (1 < logParts.Length) ? logParts[1] : logParts[0];
        string dumpData = logString;

        // 반드시 추가해줘야하는 속성
        string carrier = HSPUtil.GetCarrierName();
        //Carrier
        string network = "Unknown or Not Reachable";

        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            network = "Cellular";
        }
        else if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            network = "Wi-Fi";
        }
        string networkType = network;
        //CountryCode
        string countryCode = HSPUtil.GetCountryCode();
        //Location
        string[] logLines = logString.Split('\n');
        string location = (1 < logLines.Length) ? logLines[1] : string.Empty;
        //UserId
		string userId = Defines.NELO_USER_ID;
        // 반드시 추가해줘야하는 속성 끝

        string dataString = @"{""logSource"":""CrashDump"",""NeloSDK"":""Unity-HTTP"",""projectName"":""" + projectName + @""",""projectVersion"":""" + projectVer
                + @""",""body"":""" + EscapeJson(body + "\n" + body2) + @""",""Platform"":""" + EscapeJson(platform) + @""",""DeviceModel"":""" + EscapeJson(deviceModel) + @""""
                + @",""Carrier"":""" + EscapeJson(carrier) + @""",""NetworkType "":""" + networkType + @""",""CountryCode "":""" + EscapeJson(countryCode) + @""",""Location "":""" + EscapeJson(location) + @""",""ExceptionType"":""" + EscapeJson(exceptionType)
                + @""",""UserID"":""" + EscapeJson(userId) + @""",""DmpData"":""" + EscapeJson(dumpData) + @"""}";
        // Unlike SendLog, this post is synchronous, so the caller waits out the network round
        // trip.
        SendLogWithWebRequest(url, dataString);
    }

    /// <summary>
    /// StartCoroutine is an instance method, so this static overload runs the wait on the caller's
    /// MonoBehaviour.
    /// </summary>
    public static void SendLog(string logString, MonoBehaviour mono) 
    {
        var www = SendLog(logString);

        mono.StartCoroutine(WaitForRequestStatic(www));
    }

    private static IEnumerator WaitForRequestStatic(WWW www)
    {
        yield return www;
    }

    /// <summary>
    /// logString is escaped, so quotes or newlines in it keep the JSON valid.
    /// </summary>
    public static WWW SendLog(string logString)
    {
        string strCOLLECTOR = Defines.NELO_COLLETOR_URL;

        string strPROJECT = Defines.NELO_PROJECT_NAME;
        string strVer = Defines.NELO_PROJECT_VER;
        string strUserID = "guest";

        // Doubled braces are literal braces in string.Format; the placeholders take project name,
        // version, escaped message and the fixed guest user.
        string strMsg = "{{ \"projectName\": \"{0}\", \"projectVersion\": \"{1}\", \"body\": \"{2}\", \"UserID\": \"{3}\" }}";
        strMsg = string.Format(strMsg, strPROJECT, strVer, EscapeJson(logString), strUserID);
        // The request is already under way when this returns; callers may yield the WWW to wait
        // for it.
        var www = new WWW(strCOLLECTOR, Encoding.UTF8.GetBytes(strMsg));
        return www;
    }

    // 서버에 강제로 리포트를 전송하는 함수
    void TestSend()
    {
        // Sends a report with fixed test body and dump strings through the instance coroutine, so
        // m_callback also fires.
        string platform = SystemInfo.operatingSystem.Split('/')[0];
        // test send
        string dumpData = "TESTDUMP_TESTDUMP_";
        WWW www = new WWW(Defines.NELO_COLLETOR_URL, System.Text.Encoding.UTF8.GetBytes(
                @"{""logSource"":""CrashDump"",""NeloSDK"":""Unity-HTTP"",""projectName"":""" + Defines.NELO_PROJECT_NAME + @""",""projectVersion"":""" + Defines.NELO_PROJECT_VER
                + @""",""body"":""" + "TESTBODY" + @""",""Platform"":""" + platform + @""",""DmpData"":""" + dumpData + @"""}"));
        
        StartCoroutine(WaitForRequest(www));
    }

    void Awake()
    {
    }
}
