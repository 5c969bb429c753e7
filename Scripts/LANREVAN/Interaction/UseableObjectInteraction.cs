/*
 * Maps the GameObject reported as hovered or used to one entry in a configured list of colliders,
 * and raises general and per-entry UnityEvents for start hover, stop hover, interaction and
 * interaction end. Start hover and use each look up the entry and keep it in
 * targetedUseInteractObject. Stop hover then reuses that stored entry without a new lookup, so it
 * depends on an earlier start hover or use. An entry with a nonzero duration sets the shared busy
 * flag and starts a coroutine that clears the flag and raises the entry's end event after that
 * many seconds.
 */
using System.Collections;
using System;
using UnityEngine;
using LANREVAN.ModularSetup;

namespace LANREVAN.Interaction
{
    public class UseableObjectInteraction : UseObjectInteraction
    {
        [Header("Useable Object Interaction")]
        [SubHeader("Refrences SET", order = 1)]
        [Tooltip("Is a use interaction currently being interacted with. Set automatically when interacting an useInteractObject")]
        [SerializeField] protected BoolReference usingInteraction;

        [Space(order = 0)]
        [SubHeader("Use Object Interactions")]
        [HeaderInfo("When the use object system detects an interact, hover or stop hover the useinteractobjects list is checked for a match with the useInteractObject collider (use the UseObjectInteraction layer for there colliders). When a match is found the gameEvent wil be raised")]
        [Space]
        [HeaderInfo("The use interactObject is set by the UseObjectSystem")]
        [SerializeField] protected GameObjectReference useInteractObject;

        [System.Serializable]
        [SerializeField]
        protected class UseInteractObject : ClassBase
        {
            [Header("Use Interact Object")]
            [SerializeField] protected Collider targetCollider;
            [Tooltip("The lenth of the interaction in seconds")]
            [SerializeField] protected FloatReference interactionDuration;
            [SerializeField] protected UnityEvent onStartHover;
            [SerializeField] protected UnityEvent onStopHover;
            [SerializeField] protected UnityEvent onInteract;
            [SerializeField] protected UnityEvent onEndInteract;

            /// <summary>
            /// Every getter logs through the debug flag before returning, so a single hover or use
            /// writes several log lines when debug is on.
            /// </summary>
            public Collider TargetCollider { get { DebugMessage.Log(debug, this, "Get targetCollider"); return targetCollider; } }
            public FloatReference InteractionDuration { get { DebugMessage.Log(debug, this, "Get interactionDuration"); return interactionDuration; } }
            public UnityEvent OnStartHover { get { DebugMessage.Log(debug, this, "Raise On Start Hover"); return onStartHover; } }
            public UnityEvent OnStopHover { get { DebugMessage.Log(debug, this, "Raise On Stop Hover"); return onStopHover; } }
            public UnityEvent OnInteract { get { DebugMessage.Log(debug, this, "Raise On Interact"); return onInteract; } }
            public UnityEvent OnEndInteract { get { DebugMessage.Log(debug, this, "Raise On End Interact"); return onEndInteract; } }
        }

        /// <summary>
        /// Searched in order, so when two entries share a collider only the first is ever used.
        /// </summary>
        [SerializeField] protected UseInteractObject[] useInteractObjects;

        [Space(order = 0)]
        [SubHeader("Events", order = 1)]
        [SerializeField] protected UnityEvent onUseInteraction;
        [SerializeField] protected UnityEvent onUseInteractionStartHover;
        [SerializeField] protected UnityEvent onUseInteractionStopHover;

        /// <summary>
        /// Last entry found by start hover or use, null when nothing matched; it is never cleared
        /// here.
        /// </summary>
        protected UseInteractObject targetedUseInteractObject;

        public void OnStartHoverUseObjectInteraction()
        {
            try
            {
                DebugMessage.Log(debug, this, "On Start Hover Use Object Interaction");
                // When nothing matches, the lookup returns null and the per-entry call below
                // throws; the catch logs it, after the general start-hover event has already
                // fired.
                targetedUseInteractObject = GetUseInteractObject(useInteractObject.value);
                onUseInteractionStartHover.OnInvoke(this);
                targetedUseInteractObject.OnStartHover.OnInvoke(this);
            }
            catch (Exception e)
            {
                DebugMessage.LogError(debug, this, "On Start Hover Use Object Interaction failed. " + e);
                return;
            }
        }

        public void OnStopHoverUseObjectInteraction()
        {
            DebugMessage.Log(debug, this, "On Stop Hover Use Object Interaction");
            onUseInteractionStopHover.OnInvoke(this);
            // The stored entry comes from the last start hover or use, not from the current
            // useInteractObject value; without an earlier match it is null and only the general
            // event has fired.
            if (targetedUseInteractObject == null)
            {
                DebugMessage.LogError(true, this, "No targeted use interact object, abort");
                return;
            }
            targetedUseInteractObject.OnStopHover.OnInvoke(this);
        }

        public void OnUseObjectInteraction()
        {
            DebugMessage.Log(debug, this, "On Use Object Interaction");
            // When not interactable no lookup happens, so targetedUseInteractObject keeps its
            // previous entry for a later stop hover.
            if (!isInteractable)
            {
                DebugMessage.LogWarning(debug, this, "Can't interaction is not interactable");
                return;
            }

            targetedUseInteractObject = GetUseInteractObject(useInteractObject.value);
            
            // Any nonzero duration, negative included, sets the busy flag. With 2 seconds the flag
            // stays true until the delay ends. It is set before the events below, so their
            // listeners already see it as true. No matching entry sets no flag.
            if (targetedUseInteractObject != null && targetedUseInteractObject.InteractionDuration.value != 0)
            {
                usingInteraction.value = true;
                StartCoroutine(InteractionDelay(targetedUseInteractObject.InteractionDuration.value));
            }

            // As with hover, the general event fires even when no entry matches.
            onUseInteraction.OnInvoke(this);
            if (targetedUseInteractObject == null)
            {
                DebugMessage.LogWarning(debug, this, "No targeted use interact object, abort");
                return;
            }
            targetedUseInteractObject.OnInteract.OnInvoke(this);
        }

        private UseInteractObject GetUseInteractObject(GameObject target)
        {
            // Unity's overloaded == also treats a destroyed object as null here.
            if(target == null)
            {
                DebugMessage.LogError(debug, this, "Can't get use interact object, target is null");
                return null;
            }

            // A null array, entry or collider throws inside the loop; the catch logs it and the
            // method returns null, just as for no match.
            try
            {
                DebugMessage.Log(debug, this, "Get Use Interact Object on " + target.name);
                foreach (UseInteractObject useObject in useInteractObjects)
                {
                    if(useObject.TargetCollider.gameObject == target)
                    {
                        return useObject;
                    }
                }

                DebugMessage.Log(debug, this, "No Use Interact Object found for " + target.name);
                return null;
            }
            catch (Exception e)
            {
                DebugMessage.LogError(true, this, "Cant get use interaction object for " + target + ". " + e);
                return null;
            }
        }

        private IEnumerator InteractionDelay(float delay)
        {
            // Captured before waiting, so a later hover or use that replaces
            // targetedUseInteractObject does not redirect this end event. If two timed
            // interactions overlap, the first to finish clears the flag while the second is still
            // waiting.
            UseInteractObject interacted = targetedUseInteractObject;
            yield return new WaitForSeconds(delay);
            usingInteraction.value = false;
            interacted.OnEndInteract.OnInvoke(this);
        }
    }
}
