/*
 * Concrete runtime set asset for bool values, created from the asset menu.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/RuntimeSet/Bool", order = -99)]
    public class BoolRuntimeSet : RuntimeSet<bool, BoolVariable, BoolRuntimeSet> { }
}
