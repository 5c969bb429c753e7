/*
 * Checks one key, taken from the inherited reference, in the selected state: pressed this frame,
 * held, or released this frame.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Input
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Input/InputActions/Key")]
    public class KeyInputAction : InputAction<KeyCode, KeyCodeVariable>
    {
        public enum KeyState
        {
            Press,
            Pressed,
            Release
        }

        [Header("Key Input Action")]
        [SerializeField]
        KeyState keyState;
        internal override bool CheckInputUsed(KeyCode input, PlayerInputSystem system)
        {
            switch (keyState)
            {
                case KeyState.Press:
                    return UnityEngine.Input.GetKeyDown(input);
                case KeyState.Pressed:
                    return UnityEngine.Input.GetKey(input);
                case KeyState.Release:
                    return UnityEngine.Input.GetKeyUp(input);
            }
            // This is reached only when keyState holds a value outside its three members.
            return false;
        }
    }
}
