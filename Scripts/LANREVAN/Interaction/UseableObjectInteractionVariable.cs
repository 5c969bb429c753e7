/*
 * Forwards start hover, stop hover and use calls to the UseableObjectInteraction held as this
 * asset's value, so events wired to the asset reach whichever component is set when they fire.
 */
using UnityEngine;
using System;
using LANREVAN.ModularSetup;

namespace LANREVAN.Interaction
{
    [CreateAssetMenu(menuName = "ScriptableObjects/UseableObject/Variables/UseableObjectInteraction")]
    public class UseableObjectInteractionVariable : ObjectInteractionVariableBase<UseableObjectInteraction, UseableObjectInteractionVariable>
    {
        /// <summary>
        /// Each forwarder logs failures, including an unset value, as warnings and does not
        /// rethrow, so the exception never reaches the caller.
        /// </summary>
        public void OnStartUseHover()
        {
            try
            {
                DebugMessage.Log(debug, this, "On Start Use Hover");
                // The component's method already catches its own exceptions, so this catch is
                // reached mostly when value is unset.
                value.OnStartHoverUseObjectInteraction();
            }
            catch (Exception e)
            {
                DebugMessage.LogWarning(debug, this, "Cant start use hover. " + e);
            }
        }

        public void OnStopUseHover()
        {
            try
            {
                DebugMessage.Log(debug, this, "On Stop Use Hover");
                // A missing targeted entry is logged as an error inside the component, not here.
                value.OnStopHoverUseObjectInteraction();
            }
            catch (Exception e)
            {
                DebugMessage.LogWarning(debug, this, "Cant stop use hover. " + e);
            }
        }

        public void OnUseInteract()
        {
            try
            {
                DebugMessage.Log(debug, this, "On Use Interact");
                // When the component is not interactable it returns early, so no warning appears
                // here.
                value.OnUseObjectInteraction();
            }
            catch (Exception e)
            {
                DebugMessage.LogWarning(debug, this, "Cant use interact. " + e);
            }
        }
    }
}
