/*
 * Lets a field use either a fixed Camera or a CameraVariable.
 */
namespace LANREVAN.ModularSetup
{
    [System.Serializable]
    public class CameraReference : Reference<UnityEngine.Camera, CameraVariable> { }
}
