/*
 * Concrete runtime set asset for string values, created from the asset menu.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/RuntimeSet/String", order = -99)]
    public class StringRuntimeSet : RuntimeSet<string, StringVariable, StringRuntimeSet> { }
}
