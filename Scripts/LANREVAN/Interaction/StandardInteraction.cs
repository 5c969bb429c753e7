/*
 * Toggles a target object interaction between a neutral and an other state on Interact, after
 * checking that the interaction and its target are interactable and in range. Each toggle writes
 * the target's new state and then runs the state handler. The handler marks the player as
 * interacting, publishes the current interaction details to shared variables and starts a duration
 * coroutine whose end clears the flag and raises an end event. A failed check runs the
 * can't-interact handler instead, and the Force methods reach the state handlers without the
 * checks.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Interaction
{
    /// <summary>
    /// The used interaction for toggling states
    /// </summary>
    [CreateAssetMenu(menuName = "ScriptableObjects/Interaction/Interactions/Standard")]
    public class StandardInteraction : Interaction
    {
        [Space(order = -1)]
        [Header("Standard Interaction", order = 0)]
        [HeaderInfo("Used for standard interaction that dont require extra functionality other than changing the target interaction object state", order = 1)]

        [Space(order = 2)]
        [SubHeader("Refrences GET", order = 3)]
        [SerializeField] protected ObjectInteractionReference targetObjectInteraction;
        /// <summary>
        /// The distance tested in InInteractDistance against the target's MaxInteractionDistance; 0
        /// is treated as unset and fails.
        /// </summary>
        [Space]
        [Tooltip("The distance for the in range check")]
        [SerializeField] protected FloatReference interactionObjectDistance;

        /// <summary>
        /// Written on every InInteractDistance call and left false on each failure path, so it
        /// reflects the last check.
        /// </summary>
        [SerializeField] protected BoolReference interactionObjectInRange;

        /// <summary>
        /// Returns if the target object interaction is in interact distance
        /// </summary>
        /// <returns></returns>
        public bool InInteractDistance()
        {
            DebugMessage.Log(debug, this, "Check InInteractDistance");

            //Check if max distance is set
            if (interactionObjectDistance.value == 0)
            {
                DebugMessage.LogError(true, this, "interaction object distance cant be 0, returning false");
            }
            else
            {
                try
                {
                    // Only RayCastObjectInteraction has a maximum distance, so any other class, or
                    // null, counts as out of range. A distance of 2.5 against a maximum of 3
                    // stores true; against a maximum of 2 it stores false, and the target raises
                    // its out-of-range event.
                    if (targetObjectInteraction.value is RayCastObjectInteraction)
                    {
                        interactionObjectInRange.value = ((RayCastObjectInteraction)targetObjectInteraction.value).IsInRange(interactionObjectDistance.value);
                    }
                    else
                    {
                        interactionObjectInRange.value = false;
                    }

                    if (interactionObjectInRange.value)
                    {
                        DebugMessage.Log(debug, this, "target object interaction is in range");
                        return true;
                    }
                }
                catch (System.Exception e)
                {
                    DebugMessage.LogError(true, this, "interaction object distance is not assigned, returning false." + e);
                }
            }

            // Every path that has not returned true ends here: a zero distance, an exception or an
            // out-of-range result.
            interactionObjectInRange.value = false;

            //Standard return
            return false;
        }

        public override void Interact()
        {
            DebugMessage.Log(debug, this, "Interact");

            // isInteracting stays true until the previous state change's coroutine ends, so
            // presses in that window are ignored.
            if (isInteracting.value) { DebugMessage.Log(debug, this, "Stop interaction, player is allready interacting"); return; }

            //Check if the interaction is interactable
            if (!isInteractble.value) { DebugMessage.Log(debug, this, "Interaction is not interactable"); return; }

            //Check if the targetObjectInteraction is not null
            if (targetObjectInteraction.value == null) { DebugMessage.Log(debug, this, "No Target object interaction. Cancel interaction"); return; }

            //Check if the targetObjectInteraction interactionType is the same interactionType as the interactionTarget.InteractionObjectInteractionType
            if (targetObjectInteraction.value.InteractionType != this) { DebugMessage.Log(debug, this, "Target object interaction is of interaction type " + targetObjectInteraction.value.InteractionType + " not of the correct interaction type " + interactionType.value + ". Cancel interaction"); return; }

            // The checks above return without any handler; only a failed CheckCanInteract reaches
            // OnCantInteract.
            if (CheckCanInteract())
            {
                // Each branch returns after one transition, so a press never toggles twice. The
                // state is written before the handler so that SetCurrentInteractionRefrences
                // records the new state.
                if (targetObjectInteraction.value.CurrentState == otherState.value)
                {
                    targetObjectInteraction.value.CurrentState = neutralState.value;

                    OnNeutralState();
                    onNeutralStateEvent.OnInvoke(this);

                    return;
                }

                if (targetObjectInteraction.value.CurrentState == neutralState.value)
                {
                    targetObjectInteraction.value.CurrentState = otherState.value;

                    OnOtherState();
                    onOtherStateEvent.OnInvoke(this);

                    return;
                }

                // Reached only when the current state matches neither configured state; the state
                // is left unchanged.
                DebugMessage.Log(true, this, "The state used by interaction object " + interactionTarget.value.name + "is not found in " + this.name + " interaction.");
            }
            else
            {
                OnCantInteract();
                onCantInteractEvent.OnInvoke(this);
            }
        }

        /// <summary>
        /// Sets the current interaction references on for example the inventory screen
        /// </summary>
        /// <param name="cantInteraction"></param>
        private void SetCurrentInteractionRefrences(bool cantInteraction)
        {
            // The outer try keeps a failure in publishing these values from stopping the state
            // handler that called this.
            try
            {
                currentInteractionType.value = interactionType.value;

                if (interactionTarget.value == null)
                {
                    DebugMessage.LogWarning(true, this, "Can't get value for currentInteractionObjectType, interactionTarget.value is null");
                    currentInteractionObjectType.value = null;
                }
                else
                {
                    // The object type comes from interactionTarget, so that reference must already
                    // be set for the current attempt.
                    currentInteractionObjectType.value = interactionTarget.value.ObjectType.value;

                    if(currentInteractionObjectType.value == null)
                    {
                        DebugMessage.LogError(true, this, "Can't get value for currentInteractionObjectType, interactionTarget.value.ObjectType.value is null");
                    }
                }

                try
                {
                    // If reading the state throws, as when targetObjectInteraction has no value,
                    // the published state becomes null and the rest still runs.
                    currentInteractionState.value = targetObjectInteraction.value.CurrentState;
                }
                catch
                {
                    DebugMessage.LogWarning(debug, this, "Cant get targetObjectInteraction state, value is null");
                    currentInteractionState.value = null;
                }

                // True only when called from OnCantInteract.
                currentIsCantInteraction.value = cantInteraction;
            } catch(System.Exception e)
            {
                DebugMessage.LogError(true, this, "Error in SetCurrentInteractionRefrences: " + e);
            }
        }

        public override bool CheckCanInteract()
        {
            DebugMessage.Log(debug, this, "Check Can Interact");

            // The distance check runs before the interactable checks, so interactionObjectInRange
            // and any out-of-range event update even when this returns false for another reason.
            bool inInteractDistance = InInteractDistance();

            if (!isInteractble.value)
            {
                return false;
            }

            //Check if objectInteraction is interactable
            if (!targetObjectInteraction.value.IsInteractable)
            {
                DebugMessage.Log(debug, this, "Target object is not interactable returning false");
                return false;
            }

            //If not in interact distance
            if (!inInteractDistance)
            {
                DebugMessage.Log(debug, this, "Target object is not in range returning false");
                return false;
            }

            //If interaction target is interactable, return true
            if (interactionTarget.value.IsInteractable)
            {
                return true;
            } else
            {
                DebugMessage.Log(debug, this, "Interaction target is not interactable");
                return false;
            }
        }

        /// <summary>
        /// Only the isInteractble flag is checked; range, target and isInteracting are not, unlike
        /// in Interact.
        /// </summary>
        public void ForceSetToNeutralStateIfInteractable()
        {
            if (isInteractble.value)
            {
                ForceSetToNeutralState();
            }
            else
            {
                DebugMessage.LogWarning(debug, this, "CANT Force Set To Neutral State, not interactable");
            }
        }

        /// <summary>
        /// Forces setting the interactionTarget to neutral state
        /// </summary>
        public void ForceSetToNeutralState()
        {
            // Skips the range, isInteracting and state checks of Interact. As in Interact, the
            // target's state is written before OnNeutralState so that the new state is recorded.
            DebugMessage.Log(debug, this, "Force Set To Neutral State");

            if (targetObjectInteraction.value != null)
            {
                targetObjectInteraction.value.CurrentState = neutralState.value;
            }

            OnNeutralState();
            onNeutralStateEvent.OnInvoke(this);
        }

        protected override void OnNeutralState()
        {
            DebugMessage.Log(debug, this, "On Neutral State");
            // Set before the coroutine starts and cleared in OnToNeutralStateEnd, which blocks
            // Interact for toNeutralStateDuration.
            isInteracting.value = true;
            SetCurrentInteractionRefrences(false);

            StartCoroutine(WaitForMethod(toNeutralStateDuration.value, OnToNeutralStateEnd));
        }

        protected override void OnToNeutralStateEnd()
        {
            DebugMessage.Log(debug, this, "On To Neutral State End");
            // Releases the lock taken in OnNeutralState, then signals the end of the transition.
            isInteracting.value = false;
            onEndNeutralStateInteraction.OnInvoke(this);
        }

        /// <summary>
        /// Same gating as ForceSetToNeutralStateIfInteractable.
        /// </summary>
        public void ForceSetToOtherStateIfInteractable()
        {
            if (isInteractble.value)
            {
                ForceSetToOtherState();
            } else
            {
                DebugMessage.LogWarning(debug, this, "CANT Force Set To Other State, not interactable");
            }
        }

        /// <summary>
        /// Forces setting the interactionTarget to other state
        /// </summary>
        public void ForceSetToOtherState()
        {
            // Like ForceSetToNeutralState, this bypasses all of Interact's checks and writes the
            // target's state first.
            DebugMessage.Log(debug, this, "Force Set To Other State");

            if (targetObjectInteraction.value != null)
            {
                targetObjectInteraction.value.CurrentState = otherState.value;
            }

            OnOtherState();
            onOtherStateEvent.OnInvoke(this);
        }

        protected override void OnOtherState()
        {
            DebugMessage.Log(debug, this, "On Other State");
            // Mirrors OnNeutralState, locking Interact for toOtherStateDuration.
            isInteracting.value = true;
            SetCurrentInteractionRefrences(false);

            StartCoroutine(WaitForMethod(toOtherStateDuration.value, OnToOtherStateEnd));
        }

        protected override void OnToOtherStateEnd()
        {
            DebugMessage.Log(debug, this, "On To Other State End");
            isInteracting.value = false;
            onEndOtherStateInteraction.OnInvoke(this);
        }

        protected override void OnCantInteract()
        {
            DebugMessage.Log(debug, this, "On Cant Interact");
            // Publishes the details with the can't flag but leaves isInteracting unchanged, so
            // another attempt is accepted during toCanInteractDuration.
            SetCurrentInteractionRefrences(true);

            StartCoroutine(WaitForMethod(toCanInteractDuration.value, OnToCantInteractEnd));
        }

        protected override void OnToCantInteractEnd()
        {
            DebugMessage.Log(debug, this, "On To Cant Interact End");
            onEndCantInteractEvent.OnInvoke(this);
        }
    }
}
