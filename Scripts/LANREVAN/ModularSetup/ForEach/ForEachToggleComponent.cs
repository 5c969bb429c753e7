/*
 * Component wrapper that starts and stops a ForEachToggle loop, including over passed sets.
 */
using UnityEngine;
using UnityEngine.UI;

namespace LANREVAN.ModularSetup.ForEach
{
    public class ForEachToggleComponent : ForEachRuntimeSetComponent<ForEachToggle, Toggle, ToggleVariable, ToggleReference, ToggleRuntimeSet, ToggleRuntimeSetReference>
    {
    }
}
