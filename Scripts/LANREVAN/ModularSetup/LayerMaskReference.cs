/*
 * Lets a field use either a fixed LayerMask or a LayerMaskVariable.
 */
namespace LANREVAN.ModularSetup
{
    [System.Serializable]
    public class LayerMaskReference : Reference<UnityEngine.LayerMask, LayerMaskVariable> { }

}
