using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace LANREVAN.ModularSetup
{
    /// <summary>
    /// Cases are tried in list order and the first one Comparer accepts wins. Overlapping cases
    /// must be listed with the one that should win first.
    /// </summary>
    public abstract class VariableSwitch<TargetType, TargetTypeVariable, TargetTypeRefrence> : ScriptableObjectBase where TargetTypeRefrence : Reference<TargetType, TargetTypeVariable>
    {
        [System.Serializable]
        public class SwitchOption
        {
            [SerializeField] internal TargetType option; // Option to check against with the input
            [SerializeField] internal UnityEvent onOption; // Event to run on match
        }


        [Header("Varaible Switch"), HeaderInfo("The target variable for comparing the switch"), SerializeField] // The variable to check against
        private TargetTypeRefrence variableTarget;
        [HeaderInfo("The cases the variable is checked against"), SerializeField]
        private List<SwitchOption> cases = new List<SwitchOption>(); // The cases the variable is checked against


        /// <summary>
        /// Argument order matters for non-symmetric checks: value is the target variable and option
        /// is the case being tested.
        /// </summary>
        public abstract bool Comparer(TargetType value, TargetType option); // Compare implementation in inherited class, override it with a min, max, equals, ...
        
        public void RunSwitch() // Method to run the switch on
        {
            try
            {
                foreach (SwitchOption option in cases) // Check for option
                {
                    if (Comparer(variableTarget.value, option.option)) // If a target matches the variable
                    {
                        option.onOption.OnInvoke(this); // Invoke the event
                        return; // Return if an option is found
                    }
                }
                // If non of the cases is found
                DebugMessage.LogError(true, this, "Non of the cases applies, no result for target: " + variableTarget.value);
            }
            catch (System.Exception e)
            {
                // Any exception from Comparer, from reading the target or from a case's listeners
                // ends the run here with an error log instead of a throw.
                DebugMessage.LogError(true, this, "Error ABORT, " + e);
            }
        }
    }
}
