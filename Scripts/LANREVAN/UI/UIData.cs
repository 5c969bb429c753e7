/*
 * Declares no members of its own. The UI data variable, reference and runtime set types use it as
 * their value type.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.UI
{
    public class UIData : ScriptableObjectBase
    {
    }
}
