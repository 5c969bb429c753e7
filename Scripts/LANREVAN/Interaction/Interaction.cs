using System;
using System.Collections;
using LANREVAN.ModularSetup;
using UnityEngine;
using UnityEngine.Events;
using Object = UnityEngine.Object;
using UnityEvent = LANREVAN.ModularSetup.UnityEvent;

namespace LANREVAN.Interaction
{
    /// <summary>
    /// A class used for interacting with InteractionObjects, using InteractionTypes to see if the InteractionObject intendend for this interaction type.
    /// </summary>
    public abstract class Interaction : ScriptableObjectBase
    {
        #region Header
        
        [Header("Interaction", order = 0)]
        [HeaderInfo("An interaction performed by the player to the 'interaction target', when interaction is performed and the 'can interact conditions' are met the state is changed in the 'interaction target' and the 'On[targetstate]State' event is raised.", order = 1)]
        #endregion
        #region References

        [Space(order = 2)]
        [SubHeader("Refrences GET", order = 3)]
        [SerializeField] protected BoolReference isInteractble;
        /// <summary>
        /// Compared with a target object's interaction type. A mountable part or mount is only used
        /// when the two are equal.
        /// </summary>
        [SerializeField] protected InteractionTypeReference interactionType;      //The interactionType of this interaction
        
        [Tooltip("The target interaction object for this interaction")]
        [SerializeField] protected InteractionObjectReference interactionTarget;  //the object being interacted with
        
        
        /// <summary>
        /// The two states a target switches between. MountInteraction writes otherState to both
        /// sides when mounting, and mounts read NeutralState to reset when unmounting.
        /// </summary>
        [SerializeField] protected InteractionStateReference neutralState;             //state to switch to on the target object
        [SerializeField] protected InteractionStateReference otherState;              //state to switch to on the target object
        
        [Space(order = 0)]
        [SubHeader("Refrences SET", order = 2)]
        [Tooltip("Is this interaction currently used")]
        [SerializeField] protected BoolReference isInteracting;
        /// <summary>
        /// Written by the interaction so other systems can read what is currently being interacted
        /// with.
        /// </summary>
        [SerializeField] protected InteractionTypeReference currentInteractionType;        //currentlyUsedInteractionType
        [SerializeField] protected InteractionObjectTypeReference currentInteractionObjectType;  //currentlyUsedInteractionObjectType
        [SerializeField] protected InteractionStateReference currentInteractionState;             //currentInteractionState
        [SerializeField] protected BoolReference currentIsCantInteraction;

        [Space(order = 0)]
        [SubHeader("Is interacting durations", order = 1)]
        [SerializeField] protected FloatReference toNeutralStateDuration;             //Duration to switch back from on other event raise
        [SerializeField] protected FloatReference toOtherStateDuration;              //Duration to switch back from on other event raise
        [SerializeField] protected FloatReference toCanInteractDuration;        //The time it takes for interactions of this objects to be allowed to interact again after a successful interaction

        [Space(order = 0)]
        [SubHeader("Events", order = 1)]
        [SerializeField] protected UnityEvent onNeutralStateEvent;         //events to invoke after interacting with the object with the selected interaction type
        [SerializeField] protected UnityEvent onEndNeutralStateInteraction;
        [SerializeField] protected UnityEvent onOtherStateEvent;
        [SerializeField] protected UnityEvent onEndOtherStateInteraction;
        [SerializeField] protected UnityEvent onCantInteractEvent;         //events to invoke after failing to interact with the target
        [SerializeField] protected UnityEvent onEndCantInteractEvent;

        #endregion

        /// <summary>
        /// Interaction Method
        /// </summary>
        public abstract void Interact();
        
        /// <summary>
        /// Returns true when all interaction conditions areMet
        /// </summary>
        /// <returns></returns>
        public abstract bool CheckCanInteract();

        /// <summary>
        /// Called when target changes to the default state for the target Object Interaction
        /// </summary>
        protected abstract void OnNeutralState();
        /// <summary>
        /// Called around the time the interaction returns to the default state for the target object interaction
        /// </summary>
        protected abstract void OnToNeutralStateEnd();
        
        /// <summary>
        /// Called when the target state is changed to an other state
        /// </summary>
        protected abstract void OnOtherState();
        /// <summary>
        /// Called around the time the interaction returns to the default state for the target object interaction
        /// </summary>
        protected abstract void OnToOtherStateEnd();

        /// <summary>
        /// Called when the trarget state is changed to an cantInteract state
        /// </summary>
        protected abstract void OnCantInteract();
        /// <summary>
        /// Called in the OnCantInteractDuration timer to enable interaction with this object again
        /// </summary>
        protected abstract void OnToCantInteractEnd();

        /// <summary>
        /// These properties hand out the references, not their values, so callers read and write
        /// the same shared value.
        /// </summary>
        public InteractionTypeReference InteractionType
        {
            get
            {
                DebugMessage.Log(debug, this, "Get interactionType");
                return interactionType;
            }
        }

        public InteractionStateReference NeutralState
        {
            get
            {
                DebugMessage.Log(debug, this, "Get neutralState");
                return neutralState;
            }
        }

        public InteractionStateReference OtherState
        {
            get
            {
                DebugMessage.Log(debug, this, "Get otherState");
                return otherState;
            }
        }

        /// <summary>
        /// A ScriptableObject cannot run coroutines itself, so this forwards to coroutineRunner.
        /// coroutineRunner must be assigned before any timed call starts.
        /// </summary>
        internal void StartCoroutine(IEnumerator coroutine) => coroutineRunner.StartCoroutine(coroutine);
        
        /// <summary>
        /// Waits in scaled game time, then calls method exactly once. With timeScale 0.5, a
        /// waitTime of 1 takes two real seconds. With timeScale 0 it never finishes.
        /// </summary>
        internal IEnumerator WaitForMethod(float waitTime, UnityAction method)
        {
            yield return new WaitForSeconds(waitTime);
            method();
        }
    }
}
