using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace LANREVAN.ModularSetup
{
    /// <summary>
    /// RefT must derive from Reference&lt;T, VarT&gt;; otherwise the as-cast gives null and reading
    /// .value throws. Options are tried in list order.
    /// </summary>
    public abstract class Switch<T, VarT, RefT> : ScriptableObjectBase where T : class // Generic, assign switch type (PrefabConfigType, String); the variable type (int, float) .. (PrefabConfigTypeVariable, IntVariable); the Refrence type PrefabConfigRef, IntRef, ...
    {
        [System.Serializable]
        internal class SwitchOption<SwitchOptionRefT> : ClassBase // SwitchOption with type RefT
        {
            [Header("Switch Option"), SerializeField]
            internal SwitchOptionRefT option;
            [SerializeField] internal UnityEvent onOption;
        }

        [Header("Switch"), SerializeField]
        private List<SwitchOption<RefT>> switchOptions = new List<SwitchOption<RefT>>();
        

        public void RunSwitch(VarT input) // Overload to run switch with a Variable
        {
            RunSwitch((input as Variable<T, VarT>).value);
        }

        public void RunSwitch(T input) // The input is the variable to switch on
        {
            DebugMessage.Log(debug, this, "Run Switch, input = " + input);

            foreach (SwitchOption<RefT> option in switchOptions)
            {
                // Get the reference's T
                T _option = (option.option as Reference<T, VarT>).value;

                // Equals compares values, so equal strings that are separate instances match.
                if (Equals(_option, input)) // If the option is the same as the input
                {
                    DebugMessage.Log(debug, this, "Run switch option for " + _option);
                    option.onOption.OnInvoke(this); // Run the options onOption events
                    // Only the first match runs. With no match nothing is invoked and nothing is
                    // logged.
                    return;
                }
            }
        }
    }
}
