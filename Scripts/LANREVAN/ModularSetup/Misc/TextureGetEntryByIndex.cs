/*
 * Creatable asset that copies a Texture runtime set entry, chosen by index, into a variable.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup.Misc
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Misc/GetEntryByIndex/Texture")]
    public class TextureGetEntryByIndex : GetEntryByIndex<Texture, TextureVariable, TextureRuntimeSet>
    {
    }
}
