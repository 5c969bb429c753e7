/*
 * Reads the named input axis on every check and writes the value into a float reference. The
 * action counts as used whenever that value is nonzero.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Input
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Input/InputActions/UpdateAxis")]
    public class AxisInputAction : InputAction<string, StringVariable>
    {
        [Header("Axis Input Action")]
        [SerializeField]
        FloatReference axisValue;
        internal override bool CheckInputUsed(string inputAxis, PlayerInputSystem system)
        {
            // This is written on every check, including when the axis is idle, so the reference
            // drops back to 0 at rest.
            axisValue.value = UnityEngine.Input.GetAxis(inputAxis);
            DebugMessage.Log(debug, this,
                    "Axis Update Input Action being used = " + (axisValue.value != 0f));
            return axisValue.value != 0f;
        }
    }
}
