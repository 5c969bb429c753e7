/*
 * Raycast component that lists which interaction object types can be used with this object.
 */
using System.Collections.Generic;
using LANREVAN.ModularSetup;
using UnityEngine;


namespace LANREVAN.Interaction
{
    public class ObjectWithTargetObjectInteraction : RayCastObjectInteraction
    {
        [Header("Object With Target Object Interaction")]
        [HeaderInfo("List of interaction object types that can be used with this object")]
        [SerializeField]
        protected List<InteractionObjectType> targetInteractionObjectTypes;


        /// <summary>
        /// Returns the list itself, not a copy, so changes made through it affect this component.
        /// ObjectWithTargetInteraction tests membership with Contains.
        /// </summary>
        public List<InteractionObjectType> TargetInteractionObjectTypes { get { DebugMessage.Log(debug, this, "Get targetInteractionObjectTypes"); return targetInteractionObjectTypes; } }
    }
}
