/*
 * Concrete closed types for a string–AudioClip pair and its reference, since Unity cannot
 * serialize open generic classes.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    [System.Serializable] public class StringAudioClipDoubleValue : DoubleValue<string, AudioClip> { }
    [System.Serializable] public class StringAudioClipDoubleValueReference : Reference<StringAudioClipDoubleValue, StringAudioClipDoubleValueVariable> { }
}
