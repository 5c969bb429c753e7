/*
 * Asset type for a runtime set of KeyCode variables, created from the asset menu.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Input
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Input/RuntimeSets/KeyCode")]
    public class KeyCodeRuntimeSet : RuntimeSet<KeyCode, KeyCodeVariable, KeyCodeRuntimeSet>
    {

    }
}
