/*
 * Base component holding one inspector-assigned target of type T; at Awake it only logs an error
 * when that target is null and does not stop.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{

    public class SetTargetAsVariable<T> : MonoBehaviourBase
    {
        [Depricated("Depricated use SetComponentAsVariable instead")]
        [Header("Set As Variable")]
        [SerializeField] public T target;

        private void Awake()
        {
            if (target == null) DebugMessage.LogError(true, this, "Target not assigned");
        }
    }
}
