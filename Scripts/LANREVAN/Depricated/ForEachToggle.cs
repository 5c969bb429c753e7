/*
 * Toggle iterator that also publishes each toggle's isOn and interactable states through two bool
 * references.
 */
using UnityEngine;
using UnityEngine.UI;
using LANREVAN.ModularSetup;
namespace LANREVAN.Depricated
{

    public class ForEachToggle : ForEachRuntimeSet<Toggle, ToggleVariable, ToggleReference, ToggleRuntimeSet>
    {
        [Header("For Each Toggle", order = 0)]
        [SubHeader("Refrences SET", order = 1)]
        [SerializeField] BoolReference currentToggleIsOn;
        [SerializeField] BoolReference currentToggleIsInteractable;
        public override void OnItem(Toggle value)
        {
            currentToggleIsOn.value = value.isOn;
            currentToggleIsInteractable.value = value.interactable;
            // Both values are set before base.OnItem raises onItem, so handlers read the current
            // toggle's states.
            base.OnItem(value);
        }
    }
}
