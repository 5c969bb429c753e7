/*
 * Links a collider's GameObject to the InteractionObject it belongs to, through a read-only
 * property that reports a missing assignment.
 */
using UnityEngine;
using LANREVAN.ModularSetup;

namespace LANREVAN.Interaction
{
    public class InteractionCollider : MonoBehaviourBase
    {
        [SerializeField]
        private InteractionObject assignedInteractionObject;

        public InteractionObject interactionObject
        {
            get
            {
                // Unity's object-to-bool conversion treats a destroyed object as unassigned, so
                // the getter then logs an error and returns null.
                if (assignedInteractionObject)
                {
                    return assignedInteractionObject;
                }
                else
                {
                    Debug.LogError(name + " on " + gameObject.name + "has no interaction object assigned");
                    return null;
                }
            }
        }
    }
}
