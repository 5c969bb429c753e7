/*
 * Loops over UI Toggles from a runtime set. Before each onItem event it copies the current
 * toggle's isOn and interactable into two bool references, so handlers can read that toggle's
 * state.
 */
using UnityEngine;
using UnityEngine.UI;

namespace LANREVAN.ModularSetup.ForEach
{
    [System.Serializable]
    public class ForEachToggle : ForEachRuntimeSet<Toggle, ToggleVariable, ToggleReference, ToggleRuntimeSet, ToggleRuntimeSetReference>
    {
        [Header("For Each Toggle", order = 0)]
        [SubHeader("Refrences SET", order = 1)]
        [SerializeField] BoolReference currentToggleIsOn;
        [SerializeField] BoolReference currentToggleIsInteractable;

        public override void OnItem(Toggle value)
        {
            currentToggleIsOn.value = value.isOn;
            currentToggleIsInteractable.value = value.interactable;

            base.OnItem(value);
        }
    }
}
