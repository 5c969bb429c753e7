/*
 * Base for variables whose value is a Component, adding helpers that reach through
 * value.gameObject and value.transform: activating the object, reading or setting its layer alone
 * or with all its children, and pointing value at a component of type T found up the parent chain.
 * Layer names are turned into indices with LayerMask.NameToLayer before the int overloads do the
 * work.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    /// <summary>
    /// T is constrained to Component so gameObject and transform are available on value.
    /// </summary>
    public class ComponentVariable<T, Self> : Variable<T, Self> where T : Component
    {
        public void GetGameObject(GameObjectVariable variable)
        {
            DebugMessage.Log(debug, this, "Get Gameobject");
            variable.value = value.gameObject;
        }

        public void EnableGameObject(BoolVariable enableValue)
        {
            EnableGameObject(enableValue.value);
        }

        public void EnableGameObject(bool enableValue)
        {
            DebugMessage.Log(debug, this, "Enable gameobject = " + value);
            // Same effect as SetActive, but without the catch, so an empty value raises to the
            // caller.
            value.gameObject.SetActive(enableValue);
        }

		public void SetActive(bool input)
		{
            DebugMessage.Log(debug, this, "Set Active = " + input);
            try
			{
                value.gameObject.SetActive(input);
			} catch
			{
                DebugMessage.LogError(true, this, "No gameobject assigned, cant set active");
            }
		}

		public void GetTransform(TransformVariable target)
		{
            DebugMessage.Log(debug, this, "Get Transform in " + target);
            target.value = value.transform;
		}

		public void SetLayer(StringVariable layerName)
		{
            SetLayer(layerName.value);
		}

		public void SetLayer(string layername)
		{
            // NameToLayer gives -1 for a name not defined in the project, and that -1 is passed on
            // unchanged.
            SetLayer(LayerMask.NameToLayer(layername));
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
                value.gameObject.layer = index;
            } catch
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
                // Passing true includes inactive children, and the result also contains value's
                // own Transform, so the whole hierarchy from this object down is set. Both catches
                // log only when debug is on.
                foreach (Transform child in value.gameObject.GetComponentsInChildren<Transform>(true))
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


        public void GetLayer(StringVariable target)
		{
            DebugMessage.Log(debug, this, "Get layer in " + target);
            // No try here or in the IntVariable overload, so an empty value raises to the caller.
            target.value = LayerMask.LayerToName(value.gameObject.layer);
		}

		public void GetLayer(IntVariable target)
		{
            DebugMessage.Log(debug, this, "Get layer in " + target);
            target.value = value.gameObject.layer;
		}

		public void SetValueToParent(Transform target)
		{
            try
            {
                DebugMessage.Log(debug, this, "Set Value To Parent");
                // Searches target and its ancestors, inactive ones included, and assigns straight
                // through the value property, so a miss leaves value null rather than its previous
                // component.
                value = target.GetComponentInParent<T>(true);
				if (value == null)
				{
                    DebugMessage.LogWarning(debug, this, "No parent of corrent type found");
                }
            } catch
			{
                DebugMessage.LogWarning(debug, this, "Can't set value to parent");
            }
        }
    }
}
