/*
 * Switches the shadow mode of the held Light between none, soft and hard through parameterless
 * methods.
 */
using UnityEngine;
using UnityEngine.Rendering;

namespace LANREVAN.ModularSetup
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/Variable/Light", order = -100)] 
    public class LightVariable : Variable<Light, LightVariable>
    {
        public void SetShadowsOff()
        {
            SetShadows(LightShadows.None);
        }

        public void SetShadowsSoft()
        {
            SetShadows(LightShadows.Soft);
        }
        public void SetShadowsHard()
        {
            SetShadows(LightShadows.Hard);
        }

        private void SetShadows(LightShadows mode)
        {
            // Unity's bool conversion is false for a null or destroyed Light, so the call then
            // does nothing, without any log.
            if (!value)
            {
                return;
            }

            DebugMessage.Log(debug, this, "Set shadowmode to " + mode);

            value.shadows = mode;
        }
    }
}
