using UnityEngine;

public class DebugLogManager
{
    /// <summary>
    /// All output is dropped unless this is set to true, including errors and warnings.
    /// </summary>
    public static bool EnableLog = false;

    /// <summary>
    /// Logs message to the Unity Console (identical to Debug.Log).
    /// </summary>
    public static void Log(object message)
    {
        Log(message, null);
    }

    /// <summary>
    /// Logs message to the Unity Console (identical to Debug.Log).
    /// </summary>
    public static void Log(object message, Object context)
    {
        if (EnableLog)
        {
            Debug.Log(message, context);
        }
    }

    /// <summary>
    /// A variant of Debug.Log that logs an error message to the console.
    /// </summary>
    public static void LogError(object message)
    {
        LogError(message, null);
    }

    /// <summary>
    /// A variant of Debug.Log that logs an error message to the console.
    /// </summary>
    public static void LogError(object message, Object context)
    {
        if (EnableLog)
        {
            Debug.LogError(message, context);
        }
    }

    /// <summary>
    /// A variant of Debug.Log that logs a warning message to the console.
    /// </summary>
    public static void LogWarning(object message)
    {
        LogWarning(message, null);
    }

    /// <summary>
    /// A variant of Debug.Log that logs a warning message to the console.
    /// </summary>
    public static void LogWarning(object message, Object context)
    {
        if (EnableLog)
        {
            Debug.LogWarning(message, context);
        }
    }
   
}
