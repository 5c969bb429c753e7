/*
 * Runtime set whose items are components, able to switch the GameObject of every listed component
 * on or off at once. It walks the list returned by GetItems and logs the requested state first.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{

    public class ComponentRuntimeSet<T, VarT, RunT> : RuntimeSet<T, VarT, RunT>
        where T : Component
        where VarT : Variable<T, VarT>
    {
        public void SetGameObjectsActive(bool enable)
        {
            DebugMessage.Log(debug, this, "Set Active " + enable);
            foreach (T component in GetItems())
            {
                component.gameObject.SetActive(enable);
            }
        }


    }
}
