/*
 * Integer form of TranslateToAnimator: each translating frame sets the named int parameter from
 * the target value, and ResetParameter sets it to the reset value when translating stops and
 * resetOnStop is on.
 */
using LANREVAN.ModularSetup;

namespace LANREVAN.Utilities.Animation
{
    public class TranslateIntToAnimator : TranslateToAnimator<int, IntVariable, IntReference>
    {
        public override void SetParameter()
        {
            DebugMessage.Log(debug, this, "Set parameter " + targetParameter.value + " to " + targetValue.value);
            targetAnimator.SetInteger(targetParameter.value, targetValue.value);
        }

        public override void ResetParameter()
        {
            DebugMessage.Log(debug, this, "Reset parameter " + targetParameter.value + " to " + resetValue.value);
            targetAnimator.SetInteger(targetParameter.value, resetValue.value);
        }
    }
}
