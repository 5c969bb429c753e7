/*
 * Static logging helpers that print only when the show flag is true and prefix the message with
 * the target's ToString and a space.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    public class DebugMessage
    {
        static public void Log(bool show, object target, string message)
        {
            if (!show)
                return;
            // target must not be null, because ToString is called on it before anything is logged.
            Debug.Log(target.ToString() + " " + message);
        }
        static public void LogWarning(bool show, object target, string message)
        {
            if (!show)
                return;     
            Debug.LogWarning(target.ToString() + " " + message);
        }
        static public void LogError(bool show, object target, string message)
        {
            if (!show)
                return;              
            Debug.LogError(target.ToString() + " " + message);
        }
    }
}
