/*
 * Bool form of TranslateToAnimator: SetParameter writes the target value to the named Animator
 * bool parameter on each translated frame, and ResetParameter writes the reset value, called when
 * translating stops with resetOnStop set.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Utilities.Animation
{
    public class TranslateBoolToAnimator : TranslateToAnimator<bool, BoolVariable, BoolReference>
    {
        public override void SetParameter()
        {
            DebugMessage.Log(debug, this, "Set parameter " + targetParameter.value + " to " + targetValue.value);
            targetAnimator.SetBool(targetParameter.value, targetValue.value);
        }

        public override void ResetParameter()
        {
            DebugMessage.Log(debug, this, "Reset parameter " + targetParameter.value + " to " + resetValue.value);
            targetAnimator.SetBool(targetParameter.value, resetValue.value);
        }
    }
}
