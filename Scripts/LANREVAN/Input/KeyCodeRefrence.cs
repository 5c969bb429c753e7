/*
 * Serializable KeyCode reference backed by KeyCodeVariable, for inspector fields.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Input
{
    [System.Serializable]
    class KeyCodeRefrence : Reference<KeyCode, KeyCodeVariable>
    {
        
    }
}
