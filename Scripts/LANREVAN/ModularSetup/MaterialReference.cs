/*
 * Lets a field use either a fixed Material or a MaterialVariable.
 */
namespace LANREVAN.ModularSetup
{
    [System.Serializable]
    public class MaterialReference : Reference<UnityEngine.Material, MaterialVariable> { }

}
