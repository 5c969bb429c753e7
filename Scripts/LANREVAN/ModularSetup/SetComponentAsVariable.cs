/*
 * Base component that takes a component of type T from its own GameObject at Awake and changes the
 * layer of that object, alone or together with all its children. Layer setters accept a
 * StringVariable, IntVariable, layer name or index, and each variant ends in the int overload of
 * its kind, which does the work.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    public class SetComponentAsVariable<T> : MonoBehaviourBase where T : Component
    {
        [Header("Set As Variable")]
        [Tooltip("Target component is set automatically on awake")]
        [SerializeField] protected T target;
        /// <summary>
        /// Whatever was assigned in the inspector is overwritten by GetComponent&lt;T&gt;(), so
        /// target comes from this same GameObject; the empty catch hides any failure here.
        /// </summary>
        private void Awake()
        {
            try
            {
                target = GetComponent<T>();
            DebugMessage.Log(debug, this, "Get target " + target.GetType().ToString());
            }
            catch { }
        }

        public void SetLayer(StringVariable _target) => SetLayer(_target.value);

        public void SetLayer(IntVariable _target) => SetLayer(_target.value);

        /// <summary>
        /// LayerMask.NameToLayer returns -1 for an unknown layer name, and that -1 is passed on
        /// unchanged.
        /// </summary>
        public void SetLayer(string _target) => SetLayer(LayerMask.NameToLayer(_target));

        public void SetLayer(int _target)
        {
            DebugMessage.Log(debug, this, "Set layer to " + LayerMask.LayerToName(_target));
            target.gameObject.layer = _target;
        }

        public void SetLayerRecursively(StringVariable layername) => SetLayerRecursively(layername.value);

        public void SetLayerRecursively(string layername) => SetLayerRecursively(LayerMask.NameToLayer(layername));

        public void SetLayerRecursively(IntVariable layerIndex) => SetLayerRecursively(layerIndex.value);

        public void SetLayerRecursively(int layerindex)
        {
            DebugMessage.Log(debug, this, "Set Layer Recursively to [" + LayerMask.LayerToName(layerindex) + "] at index [" + layerindex + "]");
            try
            {
                // Passing true includes inactive children, and the result also contains target's
                // own Transform, so the root and its whole hierarchy get the layer.
                Transform[] transforms = target.gameObject.GetComponentsInChildren<Transform>(true);
                foreach (Transform transform in transforms)
                {
                    transform.gameObject.layer = layerindex;
                }
            }
            catch (System.NullReferenceException e)
            {
                DebugMessage.Log(debug, this, "Can't set layer recursively, no target. " + e);
            }
            catch (System.Exception e)
            {
                DebugMessage.LogWarning(debug, this, "Can't set layer recursively. " + e);
            }
        }
    }
}
