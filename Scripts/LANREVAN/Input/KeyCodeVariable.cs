/*
 * Asset holding a single KeyCode value, created from the asset menu.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Input
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Input/Variables/Keycode")]
    public class KeyCodeVariable : Variable<KeyCode, KeyCodeVariable>
    {

    }
}
