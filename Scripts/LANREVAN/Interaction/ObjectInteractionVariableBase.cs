/*
 * Generic variable base that lets events read from and drive a referenced ObjectInteraction
 * component. Getters copy the component's interaction, owning InteractionObject or current state
 * into other variable assets. Setters change its interactable flag, its state or the referenced
 * component itself, and the On methods forward to the component's raise methods. Most members
 * catch or null-check failures, but GetInteractionObject and SetState need a non-null value.
 */
using LANREVAN.ModularSetup;
using System;
using UnityEngine;

namespace LANREVAN.Interaction
{
    /// <summary>
    /// Self is the concrete subclass passed on to ComponentVariable; T limits the held component to
    /// ObjectInteraction or a subtype such as RayCastObjectInteraction.
    /// </summary>
    public abstract class ObjectInteractionVariableBase<T,Self> : ComponentVariable<T,Self> where T : ObjectInteraction
    {
        public void SetInteractable(BoolVariable target)
        {
            SetInteractable(target.value);
        }

        /// <summary>
        /// The catch takes no exception, so only a warning without details is logged.
        /// </summary>
        public void SetInteractable(bool target)
        {
            try
            {
                DebugMessage.Log(debug, this, "Set interactable to " + target);
                value.IsInteractable = target;
            }
            catch
            {
                DebugMessage.LogWarning(debug, this, "Can't Set interactable to " + target);
            }
        }

        public void GetInteraction(InteractionVariable target)
        {
            try
            {
                DebugMessage.Log(debug, this, "Get interaction in " + target);
                // The component's InteractionType member is an Interaction, which is why it fits
                // an InteractionVariable target.
                target.value = value.InteractionType;
            }
            catch (Exception e)
            {
                DebugMessage.LogError(debug, this, "Cant get interaction. " + e);
            }
        }

        public void GetInteractionObject(InteractionObjectVariable target)
        {
            DebugMessage.Log(debug, this, "GetInteractionObject");
            target.value = value.InteractionObject;
        }

        public void GetInteractionState(InteractionStateVariable target)
        {
            try
            {
                DebugMessage.Log(debug, this, "Get Interaction State in "+target);
                target.value = value.CurrentState;
            }
            catch(Exception e)
            {
                // Passes true where the other calls pass debug, so this error is not tied to the
                // asset's debug flag.
                DebugMessage.LogError(true, this, "Cant get interaction state. "+e);
            }
        }

        public void SetValue(ObjectInteractionVariable target)
        {
            try
            {
                DebugMessage.Log(debug, this, "Set value as " + target);
                // The as-cast stores null when the target holds a component that is not a T, for
                // example a plain ObjectInteraction given to a RayCastObjectInteractionVariable; a
                // null target throws and reaches the catch.
                value = target.value as T;
            }
            catch
            {
                DebugMessage.LogError(debug, this, "Can't set value as " + target);
            }           
        }

        public void SetState(InteractionStateVariable state)
        {
            SetState(state.value);
        }

        /// <summary>
        /// Forwards straight to SetCurrentState without a null check.
        /// </summary>
        public void SetState(InteractionState state)
        {
            DebugMessage.Log(debug, this, "Set State");
            value.SetCurrentState(state);
        }

        public void OnCantInteract()
        {
            DebugMessage.Log(debug, this, "OnCantInteract");
            if (value != null)
            {
                value.RaiseOnCantInteract();
            }
            else
            {
                DebugMessage.LogWarning(true, this, "does not have value and because of this van not be 'Cant Interacted' with");
            }
        }

        public void OnNeutralState()
        {
            DebugMessage.Log(debug, this, "OnNeutralState");
            if (value != null)
            {
                value.RaiseOnNeutralState();
            }
            else
            {
                DebugMessage.LogWarning(debug, this, "does not have value and because of this van not be 'On Neutral State Interacted' with");
            }
        }

        public void OnOtherState()
        {
            DebugMessage.Log(debug, this, "OnOtherState on " + value);
            if (value != null)
            {
                value.RaiseOnOtherState();
            }
            else
            {
                DebugMessage.LogWarning(debug, this, "does not have value and because of this van not be 'On Other State Interacted' with");
            }
        }
    }
}
