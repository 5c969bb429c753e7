/*
 * Generic base that resolves a component of type T once in Awake and offers public getters that
 * copy its Transform or layer into variable objects. Subclasses add getters for their own
 * component type.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    public class GetComponentAsVariable<T> : MonoBehaviourBase where T : Component
    {
        [Header("Get As Variable")]
        [Tooltip("Target component is set automatically on awake")]
        [SerializeField] protected T target;

        void Awake()
        {
            // A target assigned in the inspector is kept. Otherwise GetComponent searches only
            // this GameObject, and if none is found target stays null and every getter throws.
            if (target == null)
            {
                target = GetComponent<T>();

                DebugMessage.Log(debug, this, "Get target " + typeof(T));
            }
        }

        public void GetTransform(TransformVariable _target)
        {
            DebugMessage.Log(debug, this, "Get Transform in " + _target);

            _target.value = target.transform;
        }
        public void GetLayer(StringVariable _target)
        {
            DebugMessage.Log(debug, this, "Get layer in " + _target);

            _target.value = LayerMask.LayerToName(target.gameObject.layer);
        }
        public void GetLayer(IntVariable _target)
        {
            DebugMessage.Log(debug, this, "Get layer in " + _target);

            _target.value = target.gameObject.layer;
        }
    }
}
