/*
 * Closes the generic RuntimeSetContainsCondition for strings, so a condition asset of this type
 * can be created from the asset menu.
 */
using UnityEngine;
using LANREVAN.ModularSetup;
using LANREVAN.ModularSetup.Conditions;

namespace LANREVAN.ModularSetup
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/Conditions/StringRuntimeSetContaines")]
    public class StringRuntimeSetContainesCondition : RuntimeSetContainsCondition<string, StringVariable, StringReference, StringRuntimeSet, StringRuntimeSetReference>
    {
    }
}
