/*
 * Variable asset holding a Material, creatable from the asset menu.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{

    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/Variable/Material", order = -100)]
    public class MaterialVariable : Variable<Material, MaterialVariable>
    {
    }
}
