/*
 * Shows or hides the held Canvas by enabling its component, logging a warning when none is
 * assigned.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/Variable/Canvas", order = -100)]

    public class CanvasVariable : Variable<Canvas, CanvasVariable>
    {
        public void SetActive(bool state)
        {
            DebugMessage.Log(debug, this, "Set canvas enabled to " + state);
            try
            {
                // The GameObject stays active; only the Canvas component is switched.
                value.enabled = state;
            }
            catch
            {
                DebugMessage.LogWarning(true, this, "No Canvas assigned, cant change enabled");
            }
        }
    }
}
