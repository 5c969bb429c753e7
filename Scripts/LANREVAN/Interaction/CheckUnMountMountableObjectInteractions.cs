using System.Collections.Generic;
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Interaction
{
    /// <summary>
    /// Used to unmount the several mountableobjectinteractions on an object (so you dont have to put it in every one)
    /// </summary>
    public class CheckUnMountMountableObjectInteractions : MonoBehaviourBase           //Class to put on objects that have multiple mountableobjectinteraction components and you only want to have 1 being mounted
    {
        [Header("Check Unmount Mountable Object Interactions", order = 0)]
        [SubHeader("Used to check for unmount on objects with more than one mountable object interactions", order = 1)]
        [Tooltip("The objectinteractions to check for unmounting")]
        [SerializeField] private List<MountableObjectInteraction> unMountableObjectInteractions = new List<MountableObjectInteraction>();
        /// <summary>
        /// Every listed part that is mounted gets unmounted, and parts that are not mounted only
        /// log. Afterwards none of the listed parts is mounted. An empty list does nothing.
        /// </summary>
        public void CheckUnMount()                                                  //Method that is called by the other mounteableobjectinteractions on this object before they are mounted
        {
            foreach (MountableObjectInteraction mountableObjectInteraction in unMountableObjectInteractions)
            {
                mountableObjectInteraction.CheckUnMount();
            }
        }
    }
}
