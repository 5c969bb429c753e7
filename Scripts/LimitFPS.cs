using UnityEngine;

/// <summary>
/// Limit the fps by setting target app fps and disabling vsync.
/// </summary>
public class LimitFPS : MonoBehaviour
{
    public int targetFrameRate = 30;
    
    void Start()
    {
        // Unity ignores targetFrameRate while vsync is on, so vsync has to be switched off first.
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = targetFrameRate;
    }
}
