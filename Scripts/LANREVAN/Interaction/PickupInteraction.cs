/*
 * Extends the standard toggle interaction so one asset both picks up and puts down objects: in
 * this class the neutral state means the object rests in the world and the other state means it is
 * held. Interact takes the pickup path when the pickup target's interaction is of this type, and
 * otherwise the putdown path when a putdown target is set. CheckCanInteract gates both paths. The
 * state handlers re-aim the shared targetObjectInteraction and run the base timing, then start a
 * delayed snap that moves the object to the hand socket or to the raycast hit and updates the
 * held-object references.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Interaction
{
    /// <summary>
    /// Interaction for picking up items
    /// </summary>
    [CreateAssetMenu(menuName = "ScriptableObjects/Interaction/Interactions/Pickup")]
    public class PickupInteraction : StandardInteraction
    {
        [HeaderInfo("The pickup interaction extends te standard interaction with picking up the targeted interaction object", order = 0)]
        [Space(20, order = -1)]
        [Header("Pickup Interaction Settings", order = 1)]

        [Space(10, order = 2)]
        [SubHeader("Pickup Refrences GET", order = 3)]
        [SerializeField] private BoolReference pickupIsInteractble;
        [SerializeField] private InteractionObjectReference pickupInteractionTarget;
        /// <summary>
        /// The range check passes only when this is a PickupObjectInteraction, and Interact takes
        /// the pickup path only when its interaction type is this asset.
        /// </summary>
        [SerializeField] private ObjectInteractionReference pickupTargetObjectInteraction;
        /// <summary>
        /// The hand transform whose position and rotation the held object's hold socket is matched
        /// to in SnapToHandSocket.
        /// </summary>
        [SerializeField] private TransformReference pickUpHandSocket;

        [Space(10, order = 2)]
        [SubHeader("Pickup Refrences SET", order = 3)]
        [SerializeField] private GameObjectReference heldGameObject;
        /// <summary>
        /// Written only by the snap methods, so these values change after the snap delay, not at
        /// the moment of the state change.
        /// </summary>
        [SerializeField] private InteractionObjectReference heldObject;
        [SerializeField] private BoolReference isHoldingObject;

        [Space(10, order = 0)]
        [SubHeader("Pickup Timing", order = 1)]
        [SerializeField] private FloatReference snapToHandSocketDelay;

        [Header("Events")]
        [SerializeField] private UnityEvent onCantPickupEvent;

        [HeaderInfo("The putdown interaction extends te standard interaction with putting down the targeted interaction object", order = 0)]
        [Space(20, order = -1)]
        [Header("Putdown Interaction Settings", order = 1)]

        [Space(10, order = 2)]
        [SubHeader("Putdown Refrences GET", order = 3)]
        [SerializeField] private BoolReference putdownIsInteractble;
        [SerializeField] private InteractionObjectReference putdownInteractionTarget;
        /// <summary>
        /// Raycast results used at putdown: the hit object becomes the new parent, the hit position
        /// the new position and the hit normal the new up direction.
        /// </summary>
        [SerializeField] private GameObjectReference rayCastedGameObject;
        [SerializeField] private Vector3Reference rayCastHitPosition;
        [SerializeField] private Vector3Reference rayCastHitNormal;

        [Space(10, order = 2)]
        [SubHeader("Putdown Refrences SET", order = 3)]
        [SerializeField] private ObjectInteractionReference putdownTargetObjectInteraction;

        [Space(10, order = 0)]
        [SubHeader("Putdown Timing", order = 1)]
        [SerializeField] private FloatReference snapToWorldDelay;
        
        [Header("Events")]
        [SerializeField] private UnityEvent onCantPutdownEvent;

        //private
        private InteractionObject currentPickupInteractionTarget;
        /// <summary>
        /// Copies are taken when the state changes, so the delayed snap methods use those values
        /// rather than whatever the shared references hold when the delay ends.
        /// </summary>
        private PickupObjectInteraction currentPickupObjectInteraction;

        private GameObject raycastedPutdownTargetObject;
        private Vector3 raycastedPutdownPosition;
        private Vector3 raycastedHitNormal;

        public override void Interact()
        {
            DebugMessage.Log(debug, this, "Interact");

            // isInteracting is set by the base state handlers and cleared when their duration
            // coroutine ends, so a press during a pickup or putdown is ignored.
            if (isInteracting.value) 
            {
                DebugMessage.Log(debug, this, "Stop interaction, player is allready interacting");
                return; 
            }

            // An object whose interaction belongs to another asset falls through to the putdown
            // check.
            if (pickupTargetObjectInteraction.value != null && pickupTargetObjectInteraction.value.InteractionType == this)
            {
                if (!pickupIsInteractble.value)
                {
                    DebugMessage.Log(debug, this, "Pickup Interaction is not interactable");
                    return;
                }

                if (CheckCanInteract())
                {
                    // Pickup only moves from neutral to other; a target already in the other state
                    // is logged and left unchanged.
                    if (pickupTargetObjectInteraction.value.CurrentState == neutralState.value)
                    {
                        // The state is written before OnOtherState so that the base handler
                        // records the new state.
                        pickupTargetObjectInteraction.value.CurrentState = otherState.value;

                        OnOtherState();
                        onOtherStateEvent.OnInvoke(this);
                    } else
                    {
                        Debug.LogError("Pickup objects state is other state");
                    }
                } else
                {
                    OnCantInteract();
                    onCantPickupEvent.OnInvoke(this);
                }
            } else if (putdownInteractionTarget.value != null)
            {
                if (!putdownIsInteractble.value)
                {
                    DebugMessage.Log(debug, this, "Putdown Interaction is not interactable");
                    return;
                }

                // Uses the first interaction on the putdown target whose type is this one. Cleared
                // first so that the interaction of an earlier putdown is not used again.
                putdownTargetObjectInteraction.value = null;
                foreach (ObjectInteraction objectInteraction in putdownInteractionTarget.value.Interactions)
                {
                    if (objectInteraction.InteractionType == this) 
                    {
                        putdownTargetObjectInteraction.value = objectInteraction;
                        break; 
                    }
                }

                // Null when the putdown target has no interaction of this type; that case is
                // logged without calling OnCantInteract.
                if(putdownTargetObjectInteraction.value != null)
                {
                    if (CheckCanInteract())
                    {
                        if(putdownTargetObjectInteraction.value.CurrentState == otherState.value) 
                        {
                            putdownTargetObjectInteraction.value.CurrentState = neutralState.value;

                            OnNeutralState();
                            onNeutralStateEvent.OnInvoke(this);
                        } else
                        {
                            Debug.LogError("Putdown object is in neutral state");
                        }
                    } else
                    {
                        OnCantInteract();
                        onCantPutdownEvent.OnInvoke(this);
                    }
                } else
                {
                    Debug.LogError("No putdown object interaction found on putdown object");
                    return;
                }
            } else
            {
                DebugMessage.LogWarning(debug, this, "pickup target object interaction is of wrong interaction type OR Trying to putdown on interaction object");
            }
        }

        public override bool CheckCanInteract()
        {
            DebugMessage.Log(debug, this, "Check Can Interact");

            // Both range checks run before a branch is chosen. Each call therefore re-aims
            // targetObjectInteraction twice, ending on the putdown interaction when that is a
            // PickupObjectInteraction, and through IsInRange it may raise the out-of-range event
            // of either target.
            bool inPickupInteractDistance = InPickupInteractDistance();
            bool inPutdownInteractDistance = InPutdownInteractDistance();

            if (pickupIsInteractble.value && pickupTargetObjectInteraction.value != null && pickupTargetObjectInteraction.value.CurrentState == neutralState.value && inPickupInteractDistance)
            {
                //Pickup
                DebugMessage.Log(debug, this, "Can Interact on pickup interaction");

                if (!pickupTargetObjectInteraction.value.IsInteractable)
                {
                    DebugMessage.Log(debug, this, "Target object is not interactable returning false");
                    return false;
                }

                interactionTarget.value = pickupInteractionTarget.value;

                if (interactionTarget.value.IsInteractable)
                {
                    return true;
                } else
                {
                    DebugMessage.Log(debug, this, "Cant interact on pickup object, interactionTarget is not interactable");
                    return false;
                }
            } else if (putdownIsInteractble.value && inPutdownInteractDistance)
            {
                //Putdown
                DebugMessage.Log(debug, this, "Can Interact on putdown interaction");

                // inPutdownInteractDistance is true only when putdownTargetObjectInteraction is a
                // PickupObjectInteraction, so it is not null here.
                if (!putdownTargetObjectInteraction.value.IsInteractable)
                {
                    DebugMessage.Log(debug, this, "Target object is not interactable returning false");
                    return false;
                }

                if (rayCastedGameObject.value == null)
                {
                    DebugMessage.Log(debug, this, "Cant Interact on putdown, no putdown surface targeted");
                    return false;
                }

                interactionTarget.value = putdownInteractionTarget.value;

                DebugMessage.Log(debug, this, "Can Interact on putdown interaction");

                if (interactionTarget.value.IsInteractable)
                {
                    return true;
                } else
                {
                    DebugMessage.Log(debug, this, "Cant interact on putdown object, interactionTarget is not interactable");
                    return false;
                }
            } 
            else
            {
                DebugMessage.Log(debug, this, "Cant Interact on pickup or putdown");
                return false;
            }
        }

        /// <summary>
        /// Gets if the used pickup interaction is in the interaction range and return result.
        /// Also sets the range on the usedPickupInteraction object.
        /// </summary>
        /// <returns></returns>
        private bool InPickupInteractDistance()
        {
            DebugMessage.Log(debug, this, "Check In Pickup Interact Distance");

            // The is-pattern rejects both null and any other interaction class, so a missing
            // target counts as out of range.
            if(pickupTargetObjectInteraction.value is not PickupObjectInteraction)
            {
                return false;
            }

            // Leaves the shared reference on the pickup interaction; InInteractDistance tests
            // whatever that reference holds.
            targetObjectInteraction.value = pickupTargetObjectInteraction.value;
            ((PickupObjectInteraction)targetObjectInteraction.value).SetPickupRange();

            return InInteractDistance();
        }

        /// <summary>
        /// Gets if the used putdown interaction is in the interaction range and return result.
        /// Also sets the putdown range on the used pickup object interaction.
        /// </summary>
        /// <returns></returns>
        private bool InPutdownInteractDistance()
        {
            DebugMessage.Log(debug, this, "Check In Putdown Interact Distance");

            if (putdownTargetObjectInteraction.value is not PickupObjectInteraction)
            {
                return false;
            }

            targetObjectInteraction.value = putdownTargetObjectInteraction.value;
            ((PickupObjectInteraction)targetObjectInteraction.value).SetPutdownRange();

            return InInteractDistance();
        }

        protected override void OnOtherState()
        {
            // Re-aimed because the putdown range check in CheckCanInteract may have left the
            // reference on the putdown interaction.
            targetObjectInteraction.value = pickupTargetObjectInteraction.value;

            base.OnOtherState();

            OnPickup();
        }

        protected override void OnNeutralState()
        {
            // Re-aimed to the interaction that Interact found on the putdown target, so the base
            // handler records its new neutral state.
            targetObjectInteraction.value = putdownTargetObjectInteraction.value;

            base.OnNeutralState();

            OnPutdown();
        }

        protected override void OnCantInteract()
        {
            // The pickup target takes priority when present; otherwise the putdown interaction and
            // target are reported.
            targetObjectInteraction.value = pickupTargetObjectInteraction.value != null ? pickupTargetObjectInteraction.value : putdownTargetObjectInteraction.value;
            interactionTarget.value = pickupTargetObjectInteraction.value != null ? pickupInteractionTarget.value : putdownInteractionTarget.value;

            base.OnCantInteract();
        }

        internal virtual void OnPickup()
        {
            DebugMessage.Log(debug, this, "On Pickup");

            OnPickupObject();
        }

        internal virtual void OnPickupObject()
        {
            DebugMessage.Log(debug, this, "On Pickup Object");

            //save values
            currentPickupInteractionTarget = pickupInteractionTarget.value;
            // The cast gives null for any interaction class other than PickupObjectInteraction.
            currentPickupObjectInteraction = pickupTargetObjectInteraction.value as PickupObjectInteraction;

            // The state change and its events have already happened; only the physical snap waits
            // for snapToHandSocketDelay.
            StartCoroutine(WaitForMethod(snapToHandSocketDelay.value, SnapToHandSocket));
        }

        private void SnapToHandSocket()
        {
            DebugMessage.Log(debug, this, "Snap To Hand Socket");

            heldGameObject.value = currentPickupInteractionTarget.gameObject;
            heldObject.value = currentPickupInteractionTarget;
            isHoldingObject.value = true;

            // Assigning a parent in Unity keeps the world pose. So the socket is detached, the
            // object is hung under it, and the socket is moved to the hand's pose, carrying the
            // object along. The object is then moved under the hand and the socket becomes its
            // child again. A socket 0.1 units from the object's origin ends on the hand, with the
            // origin 0.1 units away from it.
            currentPickupObjectInteraction.HoldSocket.parent = null;
            heldObject.value.transform.parent = currentPickupObjectInteraction.HoldSocket;
            currentPickupObjectInteraction.HoldSocket.position = pickUpHandSocket.value.position;
            currentPickupObjectInteraction.HoldSocket.rotation = pickUpHandSocket.value.rotation;
            heldObject.value.transform.parent = pickUpHandSocket.value;
            currentPickupObjectInteraction.HoldSocket.parent = heldObject.value.transform;
        }

        internal virtual void OnPutdown()
        {
            DebugMessage.Log(debug, this, "On Putdown");

            OnPutdownObject();
        }

        internal virtual void OnPutdownObject()
        {
            DebugMessage.Log(debug, this, "On Putdown Object");

            //Save values
            raycastedPutdownTargetObject = rayCastedGameObject.value;
            // The raycast hit is saved now because the surface, position and normal can change
            // while snapToWorldDelay runs.
            raycastedPutdownPosition = rayCastHitPosition.value;
            raycastedHitNormal = rayCastHitNormal.value;

            StartCoroutine(WaitForMethod(snapToWorldDelay.value, SnapToWorld));
        }

        private void SnapToWorld()
        {
            DebugMessage.Log(debug, this, putdownInteractionTarget.value + " Snap To World");

            putdownInteractionTarget.value.transform.position = raycastedPutdownPosition;

            // FromToRotation turns the current up vector onto the hit normal. Applied on the left,
            // it acts in world space and keeps the spin around up. On a floor with normal (0,1,0),
            // an upright object gets the identity, so its rotation is unchanged.
            putdownInteractionTarget.value.transform.rotation = Quaternion.FromToRotation(putdownInteractionTarget.value.transform.up, raycastedHitNormal) * putdownInteractionTarget.value.transform.rotation;

            // Parenting to the hit object makes the placed object follow that surface; the world
            // pose set above is kept.
            putdownInteractionTarget.value.transform.parent = raycastedPutdownTargetObject.transform;

            // The held references are cleared only after the object is placed in the world.
            heldGameObject.value = null;
            heldObject.value = null;
            isHoldingObject.value = false;
        }
    }
}
