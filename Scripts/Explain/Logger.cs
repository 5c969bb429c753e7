using System;
using System.Diagnostics;
using Object = UnityEngine.Object;
// ReSharper disable UnusedParameter.Global

namespace Explain
{
    ///<summary>Main class of the Explain package. Contains all logging methods.</summary>
    public static class Logger
    {
        ///<summary>Trace level message; nothing is logged and calls are stripped outside the editor.</summary>
        [Conditional("UNITY_EDITOR")]
        public static void LogTrace(string message, Object context)
        {
        }

        ///<summary>Trace level message; nothing is logged and calls are stripped outside the editor.</summary>
        [Conditional("UNITY_EDITOR")]
        public static void LogTrace(string message)
        {
        }

        ///<summary>Logs a debug level message, that is stripped in the release builds.</summary>
        [Conditional("DEVELOPMENT_BUILD"), Conditional("UNITY_EDITOR")]
        public static void LogDebug(string message, Object context)
        {
#if DEVELOPMENT_BUILD || UNITY_EDITOR
            UnityEngine.Debug.Log(message, context);
#endif
        }

        ///<summary>Logs a debug level message, that is stripped in the release builds.</summary>
        [Conditional("DEVELOPMENT_BUILD"), Conditional("UNITY_EDITOR")]
        public static void LogDebug(string message)
        {
#if DEVELOPMENT_BUILD || UNITY_EDITOR
            UnityEngine.Debug.Log(message);
#endif
        }

        ///<summary>Logs an info level message.</summary>
        public static void Log(string message, Object context)
        {
            UnityEngine.Debug.Log(message, context);
        }

        ///<summary>Logs an info level message.</summary>
        public static void Log(string message)
        {
            UnityEngine.Debug.Log(message);
        }

        ///<summary>Logs a warning level message.</summary>
        public static void LogWarning(string message, Object context)
        {
            UnityEngine.Debug.LogWarning(message, context);
        }

        ///<summary>Logs a warning level message.</summary>
        public static void LogWarning(string message)
        {
            UnityEngine.Debug.LogWarning(message);
        }

        ///<summary>Logs an error level message.</summary>
        public static void LogError(string message, Object context)
        {
            UnityEngine.Debug.LogError(message, context);
        }

        ///<summary>Logs an error level message.</summary>
        public static void LogError(string message)
        {
            UnityEngine.Debug.LogError(message);
        }

        ///<summary>Logs an exception with given context. This method never gets stripped.</summary>
        public static void LogException(Exception e, Object context)
        {
            UnityEngine.Debug.LogException(e, context);
        }

        ///<summary>Logs an exception, naming the given object if it's not null.</summary>
        public static void LogException(Exception e, object @object)
        {
            UnityEngine.Debug.LogError(@object != null ? $"[{@object} ({@object.GetType().FullName})] An exception occurred!" : "An error occurred!");
            UnityEngine.Debug.LogException(e);
        }

        ///<summary>Logs an exception. The exception may be logged at the UnityEngine Logger.</summary>
        public static void LogException(Exception e)
        {
            UnityEngine.Debug.LogException(e);
        }
    }

}
