/*
 * Holds an Interaction reference and lets events copy its type into an InteractionTypeVariable or
 * trigger the interaction itself.
 */
using LANREVAN.ModularSetup;
using System;
using UnityEngine;
namespace LANREVAN.Interaction
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Interaction/Variables/Interaction")]
    public class InteractionVariable : Variable<Interaction, InteractionVariable>
    {
        /// <summary>
        /// Overloads object.GetType by parameter list; a null value, type variable or target is
        /// caught and logged.
        /// </summary>
        public void GetType(InteractionTypeVariable target)
        {
            DebugMessage.Log(debug, this, "Get Type in "+target);
            try
            {
                target.value = value.InteractionType.value;
            }
            catch (Exception e)
            {
                DebugMessage.LogError(debug, this, "Cant get Type. " + e);
            }
        }

        public void OnInteract()
        {
            DebugMessage.Log(debug, this, "On Interact");
            // The null check keeps an empty variable from throwing when this handler is invoked
            // from an event.
            if (value != null)
            {
                value.Interact();
            }
        }
    }
}
