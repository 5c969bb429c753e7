/*
 * Asset type for a runtime set of string–AudioClip pairs; it closes the generic
 * DoubleValueRuntimeSet so the set can be created from the asset menu and looked up by either
 * half.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    [CreateAssetMenu(menuName = ("ScriptableObjects/ModularSetup/RuntimeSet/StringAudioClipDoubleValue"))]
    public class StringAudioClipDoubleValueRuntimeSet : DoubleValueRuntimeSet<StringAudioClipDoubleValue, StringAudioClipDoubleValueVariable, StringAudioClipDoubleValueReference, StringAudioClipDoubleValueRuntimeSet, string, StringVariable, AudioClip, AudioClipVariable>
    {      
    }
}
