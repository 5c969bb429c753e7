/*
 * Fires Animator triggers by name on the held Animator, taken from a plain string or a
 * StringVariable, and catches any exception, logging it as an error instead of letting it reach
 * the caller.
 */
using System;
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/Variable/Animator", order = -100)]

	public class AnimatorVariable : Variable<Animator, AnimatorVariable>
    {
        public void SetTrigger(StringVariable trigger)
		{
			try
			{
                DebugMessage.Log(debug, this, "Set Trigger " + trigger.value);
                // Hands off to the string overload, which logs the same message again when debug
                // is on.
                SetTrigger(trigger.value);
            } catch (Exception e)
			{
                DebugMessage.LogError(true, this, "Cant set trigger. " + e);
            }
			
		}

        public void SetTrigger(string trigger)
        {
            try
            {
                DebugMessage.Log(debug, this, "Set Trigger " + trigger);
                value.SetTrigger(trigger);
            }
            catch (Exception e)
            {
                DebugMessage.LogError(true, this, "Cant set trigger. " + e);
            }

        }
    }
}
