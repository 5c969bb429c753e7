/*
 * Sets the shadow mode of the Light in target to none, soft or hard; LightVariable offers the
 * same.
 */
using UnityEngine;
using UnityEngine.Rendering;

namespace LANREVAN.ModularSetup
{
	public class SetLightShadows : SetTargetAsVariable<Light>
	{
		[Header("DEPRICATED USE LightVariable INSTEAD")]
		public string toshowheader;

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
			DebugMessage.Log(debug, this, "Set shadowmode to " + mode);

            // No null check here, so an empty target raises to the caller, where LightVariable
            // returns quietly.
            target.shadows = mode;
		}
    }
}
