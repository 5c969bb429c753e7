/*
 * Variable holding a GameObject, with helpers to activate it and to set its layer, alone or across
 * its hierarchy, from an int, a name or another variable.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/Variable/GameObject", order = -100)]
    public class GameObjectVariable : Variable<GameObject, GameObjectVariable>
    {
        public void EnableGameObject(BoolVariable enableValue)
        {
            EnableGameObject(enableValue.value);
        }

        public void EnableGameObject(bool enableValue)
        {
            DebugMessage.Log(debug, this, "Enable gameobject = " + value);
            // No try here, so an empty value raises to the caller; SetActive below does the same
            // job but catches and warns.
            value.SetActive(enableValue);
        }

        public void SetLayer(IntVariable index)
        {
            SetLayer(index.value);
        }

        public void SetLayer(int index)
        {
            DebugMessage.Log(debug, this, "Set layer to " + LayerMask.LayerToName(index));
            try
            {
                value.layer = index;
            }
            catch
            {
                DebugMessage.LogError(true, this, "No gameobject assigned, cant set layer");
            }
        }

        public void SetLayerRecursively(StringVariable layername)
        {
            SetLayerRecursively(layername.value);
        }

        public void SetLayerRecursively(string layername)
        {
            // An undefined name makes NameToLayer return -1, which is passed on as the index.
            SetLayerRecursively(LayerMask.NameToLayer(layername));
        }

        public void SetLayerRecursively(IntVariable layerIndex)
        {
            SetLayerRecursively(layerIndex.value);
        }

        public void SetLayerRecursively(int layerindex)
        {
            DebugMessage.Log(debug, this, "Set Layer Recursively to [" + LayerMask.LayerToName(layerindex) + "] at index [" + layerindex + "]");
            try
            {
                // Without the includeInactive argument, objects inactive in the hierarchy are
                // skipped and keep their old layer; ComponentVariable passes true and reaches
                // them. The root's own Transform is part of the result when it is active.
                foreach (Transform child in value.GetComponentsInChildren<Transform>())
                {
                    child.gameObject.layer = layerindex;
                }
            }
            catch (System.NullReferenceException e)
            {
                DebugMessage.Log(debug, this, "Can't set layer recursively, no target in the variable. " + e);
            }
            catch (System.Exception e)
            {
                DebugMessage.LogWarning(debug, this, "Can't set layer recursively. " + e);
            }
        }

        public void SetActive(bool input)
        {
            DebugMessage.Log(debug, this, "Set Active = " + input);
            try
            {
                value.SetActive(input);
            }
            catch
            {
                // Logged only when debug is on, while SetLayer above passes true instead of debug.
                DebugMessage.LogWarning(debug, this, "No gameobject assigned, cant set active");
            }
        }
    }
}
