/*
 * Creatable asset that copies a Color runtime set entry, chosen by index, into a variable.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup.Misc
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Misc/GetEntryByIndex/Color")]
    public class ColorGetEntryByIndex : GetEntryByIndex<Color, ColorVariable, ColorRuntimeSet>
    {
    }
}
