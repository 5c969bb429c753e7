/*
 * Lets a field use either a fixed LensFlare or a LensFlareVariable.
 */
namespace LANREVAN.ModularSetup
{
    [System.Serializable]
    public class LensFlareReference : Reference<UnityEngine.LensFlare, LensFlareVariable> { }

}
