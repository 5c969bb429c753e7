/*
 * Lets a field use either a fixed Renderer or a RendererVariable.
 */
namespace LANREVAN.ModularSetup
{
    [System.Serializable]
    public class RendererReference : Reference<UnityEngine.Renderer, RendererVariable> { }

}
