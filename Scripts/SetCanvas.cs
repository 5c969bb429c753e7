/*
 * Assigns a CameraVariable's camera to the target Canvas's worldCamera, which Unity uses for
 * Screen Space - Camera and World Space canvases.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

public class SetCanvas : SetTargetAsVariable<Canvas>
{
    public void SetWorldCamera(CameraVariable value)
    {
        DebugMessage.Log(debug, this, "Set World Camera to " + target);
        target.worldCamera = value.value;
    }
}
