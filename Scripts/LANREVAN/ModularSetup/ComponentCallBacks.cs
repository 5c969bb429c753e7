/*
 * Base component that, on each enable, fills in the target component from the same GameObject if
 * it is unassigned, then runs the subclass Setup once per instance.
 */
using System;
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    public abstract class ComponentCallBacks<T> : MonoBehaviourBase where T : Component
    {
        [Header("Component Call Backs")]
        [SerializeField] protected T target;
        /// <summary>
        /// NonSerialized, so the flag starts false on each load; it is set only after Setup returns
        /// without throwing, so a failed Setup is tried again on the next enable.
        /// </summary>
        [NonSerialized] private bool isSetup;

        protected abstract void Setup();

        void OnEnable() 
        {
            //Get the target
            if (target == null)
            {
                DebugMessage.Log(debug, this, "Get target");
                target = GetComponent<T>();
            }

            //Setup the component callbacks
            if (isSetup)
            {
                DebugMessage.Log(debug, this, "Allready setup");
                return;
            }
            try
            {               
                DebugMessage.Log(debug, this, "Setup");

                Setup();
                isSetup = true;
            }
            catch (Exception e)
            {
                // Errors are always logged here, whatever the debug flag says.
                DebugMessage.LogError(true, this, $"Can't setup. {e}");
            }
        }
    }
}
