/*
 * Declares a ScriptableObject variable asset type whose value is a ScriptableObjectBase, built on
 * SOVariable rather than Variable.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/Variable/ScriptableObject", order = -100)]
    public class ScriptableObjectVariable : SOVariable<ScriptableObjectBase, ScriptableObjectVariable>
    {
    }
}
