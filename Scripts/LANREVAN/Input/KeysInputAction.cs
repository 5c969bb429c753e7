/*
 * Checks a list of keys, each with its own state, instead of the inherited single key. Entries are
 * tested in list order, and the first whose state holds on this check decides the result. Its key
 * is written to a shared reference and the action reports used. Since the base class raises events
 * only when the result changes, moving from one matching key to another keeps the action used and
 * raises no new event, though the stored key may change.
 */
using System.Collections.Generic;
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Input
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Input/InputActions/Keys")]
    public class KeysInputAction : InputAction<KeyCode, KeyCodeVariable>
    {
        public enum KeyState
        {
            Press,
            Pressed,
            Release
        }

        [System.Serializable]
        internal class KeyCodeInputWrapper
        {
            [SerializeField]
            internal KeyCode key;
            [SerializeField]
            internal KeyState keyState;
        }

        [Header("Keys Input Action")]
        [HeaderInfo("They Input Axis Name is not used, the keys below are used instead")]
        [SerializeField]
        List<KeyCodeInputWrapper> keys;

        [SerializeField]
        KeyCodeRefrence currentUsedKey;
        /// <summary>
        /// The input argument appears only in the log text, so log messages name that value rather
        /// than the key that matched.
        /// </summary>
        internal override bool CheckInputUsed(KeyCode input, PlayerInputSystem system)
        {
            DebugMessage.Log(debug, this,
                    "Check Input Used for keycode " + input.ToString());
            // List order sets priority: with A set to Pressed ahead of B set to Press, holding A
            // while pressing B stores A.
            foreach (var keyOption in keys)
            {
                var key = keyOption.key;
                switch (keyOption.keyState)
                {
                    case KeyState.Press:
                        if (UnityEngine.Input.GetKeyDown(key))
                        {
                            DebugMessage.Log(debug, this,
                                input.ToString() + " is pressed");
                            // The reference is written only on a match; when nothing matches, it
                            // keeps the last matched key.
                            currentUsedKey.value = key;
                            return true;
                        }
                        break;
                    case KeyState.Pressed:
                        if (UnityEngine.Input.GetKey(key))
                        {
                            DebugMessage.Log(debug, this,
                                input.ToString() + " is held");
                            currentUsedKey.value = key;
                            return true;
                        }
                        break;
                    case KeyState.Release:
                        if (UnityEngine.Input.GetKeyUp(key))
                        {
                            DebugMessage.Log(debug, this,
                                input.ToString() + " is released");
                            currentUsedKey.value = key;
                            return true;
                        }
                        break;
                }
            }
            // With an empty list this is always the result.
            return false;
        }
    }
}
