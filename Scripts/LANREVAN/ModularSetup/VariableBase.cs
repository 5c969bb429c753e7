/*
 * Untyped base, so any variable can be reset without knowing T.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace LANREVAN.ModularSetup
{
    public abstract class VariableBase : ScriptableObjectBase
    {

        public abstract void ResetValueToDefault();
    }
}
