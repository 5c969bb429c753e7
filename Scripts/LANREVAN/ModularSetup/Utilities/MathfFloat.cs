/*
 * Computes absolute values of floats: Absolute writes the magnitude of startValue into
 * returnValue, while MakeAbsolute overwrites a given FloatVariable in place.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup.Utilities
{
    public class MathfFloat : MonoBehaviourBase
    {
        [Header("Mathf Float")]
        [HeaderInfo("DEPRICATED use float variable instead")]
        [SerializeField] FloatReference startValue = default;
        [SerializeField] FloatReference returnValue = default;

        public void Absolute()
        {
            DebugMessage.Log(debug, this, "return absolute value of " + startValue);

            returnValue.value = Mathf.Abs(startValue.value);
        }
        public void MakeAbsolute(FloatVariable target)
        {
            // Passes true instead of the debug flag, so this warning is requested on every call.
            DebugMessage.LogWarning(true, this, "DEPRICATED use float variable instead");
            DebugMessage.Log(debug, this, "Make " + target + " value absolute");

            // -3.5 becomes 3.5; non-negative values are unchanged.
            target.value = Mathf.Abs(target.value);
        }
    }
}
