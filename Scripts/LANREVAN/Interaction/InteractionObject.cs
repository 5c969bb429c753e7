/*
 * Component that marks a GameObject as interactable and holds an interactable flag, an object type
 * and the ObjectInteractions it owns. On enable it checks that a type is set and writes itself
 * into each listed interaction as its InteractionObject, which is how those interactions learn
 * their owner. The property accessors only add debug logging around the fields.
 */
using LANREVAN.ModularSetup;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace LANREVAN.Interaction
{
    public class InteractionObject : MonoBehaviourBase
    {
        [HeaderInfo("Used for defining the Object Interactions in this object, if an object interaction in this object is not assigned here IT WILL NOT WORK")]

        [SerializeField]
        protected bool isInteractable = true;

        [SerializeField]
        protected InteractionObjectTypeReference objectType;

        [SerializeField]
        protected List<ObjectInteraction> interactions = new List<ObjectInteraction>();

        public bool IsInteractable
        {
            get
            {
                DebugMessage.Log(debug, this, "Get isInteractable");
                return isInteractable;
            }         
            set
            {
                DebugMessage.Log(debug, this, "Set isInteractable to " + value.ToString());
                isInteractable = value;
            }
        }

        public InteractionObjectTypeReference ObjectType
        {
            get
            {
                DebugMessage.Log(debug, this, "Get ObjectType");
                return objectType;
            }
        }

        public List<ObjectInteraction> Interactions
        {
            get
            {
                DebugMessage.Log(debug, this, "Get interactions");
                return interactions;
            }
            set
            {
                DebugMessage.Log(debug, this, "Set Interactions");
                // Replacing the list does not update owners, so new entries get this object
                // assigned only on the next OnEnable.
                interactions = value;
            }
        }

        private void OnEnable()
        {
            if (!objectType.value)
                Debug.LogError(string.Format("{0}: Interaction Object Type not set on interaction object", this), this);

            try
            {
                foreach (ObjectInteraction interaction in interactions)
                {
                    interaction.InteractionObject = this;
                }
            }
            catch(Exception e)
            {
                // An exception, for example from a null entry, ends the loop, so entries after it
                // keep their previous owner.
                DebugMessage.LogError(true, this, "Cant set interaction object in interactions. " + e.ToString());
            }
        }
    }
}
