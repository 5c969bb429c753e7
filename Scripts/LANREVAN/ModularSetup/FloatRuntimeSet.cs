/*
 * Concrete runtime set asset for float values, serializable and created from the asset menu.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    [System.Serializable]
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/RuntimeSet/Float", order = -99)]
    public class FloatRuntimeSet : RuntimeSet<float, FloatVariable, FloatRuntimeSet> { }
}
