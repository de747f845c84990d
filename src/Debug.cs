using UnityEngine;
using System.Diagnostics;

/// <summary>
/// Shadows UnityEngine.Debug for project code so Log calls can be stripped from release builds.
/// </summary>
public class Debug
{
    /// <summary>
    /// Calls to this method, along with their argument expressions, are removed unless
    /// DEVELOPMENT_BUILD or UNITY_EDITOR is defined.
    /// </summary>
    [Conditional("DEVELOPMENT_BUILD"), Conditional("UNITY_EDITOR")]
    public static void Log(object message)
    {
        UnityEngine.Debug.Log(message);
    }

    [Conditional("UNITY_EDITOR"), Conditional("DEVELOPMENT_BUILD")]
    public static void Log(object message, Object context)
    {
        UnityEngine.Debug.Log(message, context);
    }

    /// <summary>
    /// Debug.LogError 기능을 수행합니다.
    /// </summary>
    /// <param name="message"></param>
    public static void LogError(object message)
    {
        UnityEngine.Debug.LogError(message);
    }

    /// <summary>
    /// Debug.LogError 기능을 수행합니다.
    /// </summary>
    /// <param name="message"></param>
    /// <param name="context"></param>
    public static void LogError(object message, Object context)
    {
        UnityEngine.Debug.LogError(message, context);
    }

    /// <summary>
    /// Debug.LogException 기능을 수행합니다.
    /// </summary>
    /// <param name="exception"></param>
    public static void LogException(System.Exception exception)
    {
        UnityEngine.Debug.LogException(exception);
    }

    /// <summary>
    /// Debug.LogException 기능을 수행합니다.
    /// </summary>
    /// <param name="exception"></param>
    /// <param name="context"></param>
    public static void LogException(System.Exception exception, Object context)
    {
        UnityEngine.Debug.LogException(exception, context);
    }

    /// <summary>
    /// Debug.LogWarning 기능을 수행합니다.
    /// </summary>
    /// <param name="message"></param>
    public static void LogWarning(object message)
    {
        UnityEngine.Debug.LogWarning(message);
    }

    /// <summary>
    /// Debug.LogWarning 기능을 수행합니다.
    /// </summary>
    /// <param name="message"></param>
    /// <param name="context"></param>
    public static void LogWarning(object message, Object context)
    {
        UnityEngine.Debug.LogWarning(message, context);
    }

    public static void DrawLine(Vector3 start, Vector3 end)
    {
        // Defaults: white, a single frame, depth-tested.
        UnityEngine.Debug.DrawLine(start, end, Color.white, 0f, true);
    }

    public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration = 0f, bool depthTest = true)
    {
        UnityEngine.Debug.DrawLine(start, end, color, duration, depthTest);
    }

    /// <summary>
    /// Writes nothing; it only calls ToString on the message, which throws if the message is null.
    /// </summary>
    public static void ColorLog(object message, Color color = default(Color))
    {
        string colStr = string.Empty;
        colStr = message.ToString();
    }

    /// <summary>
    /// 개발 중에만 사용하는 디버그 메시지
    /// </summary>
    /// <param name="message"></param>
    [Conditional("UNITY_EDITOR"), Conditional("DEVELOPMENT_BUILD")]
    public static void NeloLog(object message)
    {
    }
}
