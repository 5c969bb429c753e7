/*
 * Component that keeps, for one interaction object, whether it can be interacted with, which
 * interaction asset drives it, the state it is in now, and three events. SetToNeutralState and
 * SetToOtherState read the target state from the interaction asset's NeutralState or OtherState,
 * store it, and then raise the matching event. Other components can also read the flag or the
 * state into shared variable assets, or set the state directly without raising any event. Every
 * accessor and action logs through DebugMessage when debug is on.
 */
using System;
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Interaction
{
    /// <summary>
    /// RequireComponent makes Unity add an InteractionObject to the same GameObject when this
    /// component is added.
    /// </summary>
    [Serializable]
    [RequireComponent(typeof(InteractionObject))]
    public class ObjectInteraction : MonoBehaviourBase
    {

        [HeaderInfo("Used to define an interaction for this interaction object and its responce, this is added to an interaction gameobject", order = 0)]
        [Space(order = 1)]
        [Header("Default Object Interaction Settings", order = 2)]
        [SerializeField]
        protected bool isInteractable = true;

        [Space]
        [SerializeField]
        protected Interaction interactionType;

        [SerializeField]
        protected InteractionState currentState;

        [Space]
        [SerializeField, ReadOnly]
        protected InteractionObject interactionObject;


        [Space()]
        [SubHeader("State Change Events")]
        [HeaderInfo("The event invoked when the interaction goes to the other state, DIRECTLY upon user input", order = 2)]
        [SerializeField]
        protected UnityEvent onOtherState;
        [HeaderInfo("The event invoked when the interaction goes to the neutral state, DIRECTLY upon user input")]
        [SerializeField]
        protected UnityEvent onNeutralState;
        [HeaderInfo("The event invoked when the interaction cant be used, DIRECTLY upon user input")]
        [SerializeField]
        protected UnityEvent onCantInteract;

        /// <summary>
        /// These properties only log and forward to the serialized fields. Setting them raises no
        /// event.
        /// </summary>
        public bool IsInteractable
        {
            get { DebugMessage.Log(debug, this, "Get isInteractable"); return isInteractable; }
            set { DebugMessage.Log(debug, this, "Set isInteractable to " + value); isInteractable = value; }
        }
        public Interaction InteractionType
        {
            get { DebugMessage.Log(debug, this, "Get InteractionType"); return interactionType; }
            set { DebugMessage.Log(debug, this, "Set interactionType to " + value); interactionType = value; }
        }
        public InteractionState CurrentState
        {
            get { DebugMessage.Log(debug, this, "Get currentState"); return currentState; }
            set { DebugMessage.Log(debug, this, "Set currentState to " + value); currentState = value; }
        }
        public InteractionObject InteractionObject
        {
            get { DebugMessage.Log(debug, this, "Get interactioObject"); return interactionObject; }
            set { DebugMessage.Log(debug, this, "Set interactionObject to " + value); interactionObject = value; }
        }

        /// <summary>
        /// Writes the flag into the given variable asset, which other assets can then read.
        /// </summary>
        public void GetIsInteractable(BoolVariable target) { DebugMessage.Log(debug, this, "Get IsInteractble in " + target); target.value = isInteractable; }
        /// <summary>
        /// The state is stored before the event is raised, so listeners that read CurrentState
        /// already see the neutral state. interactionType must be assigned, or the lookup fails.
        /// </summary>
        public void SetToNeutralState() { DebugMessage.Log(debug, this, "Set To Neutral State"); SetCurrentState(interactionType.NeutralState.value); RaiseOnNeutralState(); }
        public void SetToOtherState() { DebugMessage.Log(debug, this, "Set To Other State"); SetCurrentState(interactionType.OtherState.value); RaiseOnOtherState(); }
        /// <summary>
        /// Changes the state without invoking any event. A null state throws at the ToString call
        /// before anything is stored.
        /// </summary>
        public void SetCurrentState(InteractionState state) { DebugMessage.Log(debug, this, "Set Current State to " + state.ToString()); currentState = state; }
        public void GetCurrentState(InteractionStateVariable target) { DebugMessage.Log(debug, this, "Get current state, store in: " + target); target.value = currentState; }

        /// <summary>
        /// Each Raise method invokes only its event and leaves currentState as it is.
        /// </summary>
        public void RaiseOnNeutralState() { DebugMessage.Log(debug, this, "RaiseOnNeutralState"); onNeutralState.OnInvoke(this); }
        public void RaiseOnOtherState() { DebugMessage.Log(debug, this, "RaiseOnOtherState"); onOtherState.OnInvoke(this); }
        /// <summary>
        /// Unlike the other two Raise methods, this one has no matching state change and is called
        /// on its own.
        /// </summary>
        public void RaiseOnCantInteract() { DebugMessage.Log(debug, this, "RaiseOnCantInteract"); onCantInteract.OnInvoke(this); }
    }
}
