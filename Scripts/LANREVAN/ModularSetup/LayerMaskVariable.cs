/*
 * Variable asset holding a LayerMask, creatable from the asset menu.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/Variable/LayerMask", order = -100)]
    public class LayerMaskVariable : Variable<LayerMask, LayerMaskVariable>
    {
    }
}
