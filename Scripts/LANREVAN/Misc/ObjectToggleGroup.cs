/*
 * Remembers at most one active ObjectToggle and switches the previous one off when another
 * activates; SetAllTogglesOff turns off the current one.
 */
namespace LANREVAN.Misc
{
    using LANREVAN.ModularSetup;
    using System.Collections.Generic;

    using UnityEngine;

    public class ObjectToggleGroup : MonoBehaviourBase
    {
        [Header("Object Toggle Group")]
        [SerializeField] ObjectToggle activeToggle;
        private List<ObjectToggle> toggleObjects = new List<ObjectToggle>();

        public void AddToggleToGroup(ObjectToggle toggle)
        {
            DebugMessage.Log(debug, this, "Add toggle: " + toggle);
            toggleObjects.Add(toggle);
        }
        public void ActivateToggle(ObjectToggle toggle)
        {
            DebugMessage.Log(debug, this, "Activate toggle: " + toggle);
            if (activeToggle != null)
            {
                // The old toggle's off path calls DeactivateToggle on this group, which sets
                // activeToggle to null before the new toggle is stored below.
                activeToggle.OnSetToggleInActive();
            }
            activeToggle = toggle;
        }
        public void DeactivateToggle(ObjectToggle toggle)
        {
            DebugMessage.Log(debug, this, "Deactivate toggle: " + toggle);
            // Only the active toggle can clear the slot; any other call logs an error and leaves
            // it unchanged.
            if (activeToggle != toggle)
            {
                DebugMessage.LogError(true, this, "No toggle to deactivate");
                return;
            }
            activeToggle = null;
        }
        public void SetAllTogglesOff()
        {
            DebugMessage.Log(debug, this, "Set All Toggles Off");
            if (activeToggle)
            {
                // Going through the toggle fires its off events and, through DeactivateToggle,
                // empties activeToggle.
                activeToggle.OnSetToggleInActive();
            }
            else
            {
                DebugMessage.LogWarning(true, this, "No active toggle");
            }
        }
    }
}
