using UnityEngine;

namespace LANREVAN.ModularSetup
{
    #region GameObject Runtime Set
    [System.Serializable]
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/RuntimeSet/GameObject", order = -99)]
    public class GameObjectRuntimeSet : RuntimeSet<GameObject, GameObjectVariable, GameObjectRuntimeSet>
    {
        /// <summary>
        /// Overload that takes the active state from a BoolVariable.
        /// </summary>
        public void SetGameObjectsActive(BoolVariable enabled)
        {
            SetGameObjectsActive(enabled.value);
        }

        /// <summary>
        /// Each object gets its own try, so a null or destroyed entry is logged and the remaining
        /// objects still change.
        /// </summary>
        public void SetGameObjectsActive(bool enabled) // Setactive for all objects in this runtimeset, used to disable all uis. Takes the GameObjects and sets their active state to the value
        {
            DebugMessage.Log(debug, this, "Set Gameobjects Active = " + enabled);

            foreach (var target in GetItems())
            {
                try
                {
                    target.SetActive(enabled);
                }
                catch (System.Exception e)
                {
                    DebugMessage.LogError(true, this, "Cant enable gameobject. " + e);
                }
            }
        }
    }
    #endregion
}
