/*
 * Component wrapper that starts and stops a ForEachColor loop.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup.ForEach
{
    public class ForEachColorComponent : ForEachRuntimeSetComponent<ForEachColor, Color, ColorVariable, ColorReference, ColorRuntimeSet, ColorRuntimeSetReference>
    {
    }
}
