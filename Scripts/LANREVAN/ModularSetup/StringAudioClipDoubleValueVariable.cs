/*
 * Asset type for a variable holding one string–AudioClip pair, with getters that copy either half
 * into matching variables.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    [CreateAssetMenu(menuName = ("ScriptableObjects/ModularSetup/Variable/StringAudioClipDoubleValue"))]
    public class StringAudioClipDoubleValueVariable : DoubleValueVariable<StringAudioClipDoubleValue, StringAudioClipDoubleValueVariable, string, StringVariable, AudioClip, AudioClipVariable>
    {
    }
}
