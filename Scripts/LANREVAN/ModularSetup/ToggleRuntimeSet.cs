/*
 * Runtime set of UI Toggle components; SetToggles sets every stored toggle's isOn to one value.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/RuntimeSet/Toggle", order = -99)]
    public class ToggleRuntimeSet : ComponentRuntimeSet<Toggle, ToggleVariable, ToggleRuntimeSet>
    {
        public void SetToggles(bool targetValue)
        {
            DebugMessage.Log(debug, this, "Set toggles to " + targetValue);
            // Loops over a copy, so handlers fired by an isOn change may add or remove set items
            // without breaking iteration.
            foreach (var item in new List<Toggle>(GetItems()))
            {
                item.isOn = targetValue;
            }
        }
    }
}
