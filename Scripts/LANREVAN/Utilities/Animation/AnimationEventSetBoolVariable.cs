/*
 * Sets a BoolVariable asset to true or false from a call that can only pass a ScriptableObject,
 * such as an animation event, and logs each change through DebugMessage.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Utilities.Animation
{
    public class AnimationEventSetBoolVariable : MonoBehaviourBase
    {
        public void SetTrue(ScriptableObject target)
        {
            DebugMessage.Log(debug, this, "Set " + target + " true");
            (target as BoolVariable).SetValue(true);
        }

        public void SetFalse(ScriptableObject target)
        {
            DebugMessage.Log(debug, this, "Set " + target + " false");
            (target as BoolVariable).SetValue(false);
        }
    }
}
