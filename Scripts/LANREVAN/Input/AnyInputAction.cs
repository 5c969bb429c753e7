/*
 * Reports the action as used while any key or mouse button is held, and ignores the axis name it
 * is given.
 */
using UnityEngine;

namespace LANREVAN.Input
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Input/InputActions/AnyInput")]
    public class AnyInputAction : InputAction<string, LANREVAN.ModularSetup.StringVariable>
    {
        internal override bool CheckInputUsed(string inputAxis, PlayerInputSystem system)
        {
            return UnityEngine.Input.anyKey;
        }
    }
}
