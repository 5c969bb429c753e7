/*
 * Lets a field use either a fixed Canvas or a CanvasVariable.
 */
namespace LANREVAN.ModularSetup
{
    [System.Serializable]
    public class CanvasReference : Reference<UnityEngine.Canvas, CanvasVariable> { }
}
