/*
 * Extends the standard interaction with a use toggle: when the held object carries an entry for
 * this interaction, Interact flips that entry between the neutral and other states and moves the
 * object between the hand and the use position. CheckCanInteract finds the entry and caches it in
 * useObjectInteraction, which Interact, the state overrides and the delayed snap methods all read
 * afterwards. isUseing decides the direction of each toggle; Use and Unuse set it and schedule the
 * snaps through WaitForMethod after a configurable delay. With nothing held, the toggle and its
 * events still run, only without object changes.
 */
using UnityEngine;
using UnityEngine.Events;
using LANREVAN.ModularSetup;

namespace LANREVAN.Interaction
{
    /// <summary>
    /// UseInteraction is a Standard interaction with the use of
    /// holdobjects to interact with targeted objects
    /// </summary>
    [CreateAssetMenu(menuName = "ScriptableObjects/Interaction/Interactions/Use")]
    public class UseInteraction : LANREVAN.Interaction.StandardInteraction
    {
        /// <summary>
        /// These fields are only read here: the two sockets are the targets the snaps line the
        /// object's own sockets up with.
        /// </summary>
        [Space(20, order = -1)]
        [HeaderInfo("The use interaction extends te standard interaction with going to the use state, and useing an object if required", order = 0)]

        [Header("Use Interaction Refrences GET", order = 1)]
        [SerializeField] private TransformReference usePositionSocket;
        [SerializeField] private TransformReference holdObjectHandSocket;
        /// <summary>
        /// Only its value is read; a null value means nothing is held, which CheckCanInteract
        /// allows.
        /// </summary>
        [SerializeField] private InteractionObjectReference heldInteractionObject;


        [Header("Use Interaction Refrences SET", order = 1)]
        [SerializeField] private ModularSetup.BoolReference isUseing;
        /// <summary>
        /// The cached entry that every later step reads; it is cleared when a new search starts or
        /// when nothing is held.
        /// </summary>
        [SerializeField] private ObjectInteractionReference useObjectInteraction;

        /// <summary>
        /// Handed to WaitForMethod before the object is snapped into the use position.
        /// </summary>
        [Space(10, order = 0)]
        [SubHeader("Use Timing", order = 1)]
        [SerializeField] private FloatReference snapToUsePositionDelay;

        /// <summary>
        /// Handed to WaitForMethod before the object is snapped back to the hand.
        /// </summary>
        [Space(10, order = 0)]
        [SubHeader("Unuse Timing", order = 1)]
        [SerializeField] private FloatReference snapToUnusePositionDelay;

        #region Check
        /// <summary>
        /// Returns false only when an object is held but has no entry for this interaction, or its
        /// entry is not interactable. It also refreshes useObjectInteraction, so Interact must call
        /// it before reading that field.
        /// </summary>
        public override bool CheckCanInteract()
        {
            DebugMessage.Log(debug, this, "CheckCanInteract");

            if (heldInteractionObject.value != null)
            {
                // Refills useObjectInteraction from the held object's list before testing it.
                GetUseObjectInteraction(heldInteractionObject.value);

                if (useObjectInteraction.value == null)
                {
                    DebugMessage.Log(debug, this, "There is no use object interaction in " + heldInteractionObject.value);
                    return false;
                }
                if (!useObjectInteraction.value.IsInteractable)
                {
                    DebugMessage.Log(debug, this, "Target object interaction is not interactable");
                    return false;
                }
            }
            else
            {
                DebugMessage.Log(debug, this, "There is no held object");
                // Cleared so later steps skip the object changes and only toggle isUseing and
                // raise the events.
                useObjectInteraction.value = null;
                return true;
            }

            return true;
        }

        /// <summary>
        /// When held object changes and is different from previous then, get use object interaction
        /// </summary>
        /// <param name="target"></param>
        public void GetUseObjectInteraction(InteractionObjectVariable target)
        {
            // Unwraps the variable asset and runs the search on its current value.
            GetUseObjectInteraction(target.value);
        }

        /// <summary>
        /// When hold object changes and is different from previeous then, get use object interaction
        /// </summary>
        /// <param name="target"></param>
        public void GetUseObjectInteraction(InteractionObject target)
        {
            DebugMessage.Log(debug, this, "Get use object interaction for " + target + " in " + useObjectInteraction);
            // Cleared first, so a failed search leaves null, which CheckCanInteract reports as no
            // use object.
            useObjectInteraction.value = null;

            // Walks from last to first, so if several entries name this interaction the last one
            // wins; with Count 3 it checks indices 2, 1, then 0. An empty list leaves null.
            for (int i = target.Interactions.Count; i > 0; i--)
            {
                var entry = target.Interactions[i - 1];

                // Matches by reference to this interaction asset.
                if (entry.InteractionType == this)
                {
                    useObjectInteraction.value = entry;

                    return;
                }
            }
        }
        #endregion

        #region Interaction
        public override void Interact()
        {
            DebugMessage.Log(debug, this, "Interact");

            // Both guards return silently, raising no events.
            if (isInteracting.value)
            {
                DebugMessage.Log(debug, this, "Stop interaction, player is allready interacting");

                return;
            }

            if (!isInteractble.value)
            {
                DebugMessage.Log(debug, this, "Interaction is not interactable");

                return;
            }

            if (CheckCanInteract())
            {
                // isUseing, not the object's state, picks the direction; the object's state must
                // agree or the toggle stops.
                if (isUseing.value)
                {
                    if (useObjectInteraction.value != null)
                    { 
                        DebugMessage.Log(debug, this, "Change object to neutral state");

                        // Only an object in otherState may go back to neutral; otherwise an error
                        // is logged and neither OnNeutralState nor its event runs, so isUseing
                        // stays true.
                        if (useObjectInteraction.value.CurrentState == otherState.value)
                        {
                            useObjectInteraction.value.CurrentState = neutralState.value;
                        }
                        else
                        {
                            DebugMessage.LogError(true, this, "The use object is allready in neutral state");
                            return;
                        }
                    }

                    // Also runs with no use object, so Unuse still clears isUseing.
                    OnNeutralState();
                    onNeutralStateEvent.OnInvoke(this);
                }
                else
                {
                    if (useObjectInteraction.value != null)
                    {
                        DebugMessage.Log(debug, this, "Change object to other state");

                        // Mirror check: the object must be neutral to enter otherState; any other
                        // state stops before Use runs.
                        if (useObjectInteraction.value.CurrentState == neutralState.value)
                        {
                            useObjectInteraction.value.CurrentState = otherState.value;
                        }
                        else
                        {
                            DebugMessage.LogError(true, this, "The use object is allready in other state");
                            return;
                        }
                    }

                    

                    OnOtherState();
                    onOtherStateEvent.OnInvoke(this);
                }
            }
            else
            {
                // Reached only when a held object lacks an entry or its entry is not interactable.
                OnCantInteract();
                onCantInteractEvent.OnInvoke(this);
            }
        }

        /// <summary>
        /// Go to the neutral state
        /// </summary>
        protected override void OnNeutralState()
        {
            // Copied into targetObjectInteraction before the base call, so the base sees the use
            // entry, or null when nothing is held.
            targetObjectInteraction.value = useObjectInteraction.value;

            base.OnNeutralState();

            Unuse();
        }

        /// <summary>
        /// Go to the other state
        /// </summary>
        protected override void OnOtherState()
        {
            targetObjectInteraction.value = useObjectInteraction.value;

            base.OnOtherState();

            Use();
        }

        /// <summary>
        /// Cant interact with object
        /// </summary>
        protected override void OnCantInteract()
        {
            // The same copy as the state overrides, so the base sees the entry that failed the
            // check, which is null when the held object has none.
            targetObjectInteraction.value = useObjectInteraction.value;

            base.OnCantInteract();
        }

        /// <summary>
        /// Use the interaction
        /// </summary>
        private void Use()
        {
            DebugMessage.Log(debug, this, "Use");

            // Set before the snap is scheduled, so the next Interact takes the neutral branch even
            // while the snap is still waiting.
            isUseing.value = true;

            if (useObjectInteraction.value != null)
            {
                UseObject();
            }
        }

        /// <summary>
        /// Being internal virtual, subclasses in the same assembly can replace how the object is
        /// used; the default only schedules the snap.
        /// </summary>
        internal virtual void UseObject()
        {
            DebugMessage.Log(debug, this, "UseObject");

            StartCoroutine(WaitForMethod(snapToUsePositionDelay.value, SnapToUsePosition));
        }

        private void SnapToUsePosition()
        {
            // Reads useObjectInteraction when the delay ends, not when it was scheduled, so a
            // change in between moves the newer entry.
            SnapToUsePosition(useObjectInteraction.value);
        }

        public void SnapToUsePosition(ObjectInteractionVariable target)
        {
            // An overload for passing a variable asset; it forwards the asset's current value.
            SnapToUsePosition(target.value);
        }

        public void SnapToUsePosition(ObjectInteraction target)
        {
            DebugMessage.Log(debug, this, "Snap " + target.name + " To Use Position");

            // This local hides the field of the same name. target must be a UseObjectInteraction:
            // otherwise the as-cast gives null and the next line throws a NullReferenceException.
            UseObjectInteraction useObjectInteraction = target as UseObjectInteraction;

            // First detach socket
            useObjectInteraction.UseSocket.parent = null;

            // Then parent object to socket
            useObjectInteraction.transform.parent = useObjectInteraction.UseSocket;

            // Then change socket position
            useObjectInteraction.UseSocket.position = usePositionSocket.value.position;
            // Setting Transform.parent keeps the world pose, so with the object hanging from its
            // detached socket, moving the socket carries the object until the socket point matches
            // usePositionSocket. For example, a socket 0.1 units along the object's forward lands
            // on the use point, with the body kept 0.1 units off it. Without the detach, moving
            // the socket would move only the child.
            useObjectInteraction.UseSocket.rotation = usePositionSocket.value.rotation;

            // Then set object parent to use position
            useObjectInteraction.transform.parent = usePositionSocket.value;

            // Then set socket parent to object
            useObjectInteraction.UseSocket.parent = useObjectInteraction.transform;
        }
        #endregion

        #region Unuse
        /// <summary>
        /// Stop using the object
        /// </summary>
        private void Unuse()
        {
            DebugMessage.Log(debug, this, "Unuse");

            isInteracting.value = true;
            // Cleared before the snap is scheduled, so the next Interact takes the use branch
            // again.
            isUseing.value = false;

            if (useObjectInteraction.value != null)
            {
                UnuseObject();
            }
        }

        /// <summary>
        /// Also internal virtual; the default schedules the return to the hand after
        /// snapToUnusePositionDelay.
        /// </summary>
        internal virtual void UnuseObject()
        {
            DebugMessage.Log(debug, this, "Unuse Object");
            StartCoroutine(WaitForMethod(snapToUnusePositionDelay.value, SnapToUnusePosition));
        }

        private void SnapToUnusePosition()
        {
            // As in the use case, the entry is read when the delay ends.
            SnapToUnusePosition(useObjectInteraction.value);
        }

        public void SnapToUnusePosition(ObjectInteractionVariable target)
        {
            SnapToUnusePosition(target.value);
        }

        public void SnapToUnusePosition(ObjectInteraction target)
        {
            DebugMessage.Log(debug, this, "Snap To Unuse Position");

            // Unlike the use snap, exceptions here, including those from a target that is not a
            // UseObjectInteraction, are caught and logged as a warning instead of thrown.
            try
            {
                UseObjectInteraction useObjectInteraction = target as UseObjectInteraction;

                // First detach socket
                useObjectInteraction.HoldSocket.parent = null;

                // Then parent object to socket
                useObjectInteraction.transform.parent = useObjectInteraction.HoldSocket;

                // Then change socket position
                useObjectInteraction.HoldSocket.position = holdObjectHandSocket.value.position;
                // The same steps as the use snap, with HoldSocket lined up with
                // holdObjectHandSocket so the object ends up parented under the hand socket.
                useObjectInteraction.HoldSocket.rotation = holdObjectHandSocket.value.rotation;

                // Then set object parent to hand socket
                useObjectInteraction.transform.parent = holdObjectHandSocket.value;

                // Then set socket parent to object
                useObjectInteraction.HoldSocket.parent = useObjectInteraction.transform;
            }
            catch (System.Exception e)
            {
                DebugMessage.LogWarning(debug, this, "Cant snap to unuse position. " + e);
            }
        }
        #endregion
    }
}
