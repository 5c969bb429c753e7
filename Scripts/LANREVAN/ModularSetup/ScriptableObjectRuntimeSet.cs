/*
 * Runtime set of ScriptableObjectBase assets; DisableScriptableObjects calls Disable on each
 * stored asset in list order.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/RuntimeSet/ScriptableObject", order = -99)]
    public class ScriptableObjectRuntimeSet : RuntimeSet<ScriptableObjectBase, ScriptableObjectVariable, ScriptableObjectRuntimeSet>
    {
        public void DisableScriptableObjects()
        {
            DebugMessage.Log(debug, this, "Disable Scriptable Objects");
            foreach (ScriptableObjectBase item in GetItems())
            {
                // This loops over the set's live list, so an item's Disable must not add to or
                // remove from this set.
                item.Disable();
            }
        }
    }
}
