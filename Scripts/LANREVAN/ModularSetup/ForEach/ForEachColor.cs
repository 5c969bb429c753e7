/*
 * Runs the runtime set loop over Color items, variables and references.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup.ForEach
{
    [System.Serializable]
    public class ForEachColor : ForEachRuntimeSet<Color, ColorVariable, ColorReference, ColorRuntimeSet, ColorRuntimeSetReference>
    {
    }
}
