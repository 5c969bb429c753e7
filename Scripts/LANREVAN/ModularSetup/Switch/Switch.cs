/*
 * Runs the first option whose referenced value equals a given input, firing that option's event.
 * RunSwitch(VarT) passes the variable's value to RunSwitch(T), which walks the option list in
 * order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace LANREVAN.ModularSetup.Switch
{
    [Serializable]
    public abstract class Switch<T, VarT, RefT> : ClassBase
        where T : class
        where VarT : Variable<T, VarT>
        where RefT : Reference<T, VarT>
    {
        [Header("Switch")]
        [SerializeField] List<SwitchOption<RefT>> switchOptions = new List<SwitchOption<RefT>>();

        public void RunSwitch(VarT input)
        {
            // A null input variable throws here.
            RunSwitch(input.value);
        }
        public void RunSwitch(T input)
        {
            DebugMessage.Log(debug, this, "Run Switch, input = " + input);

            // With an empty list or no matching option, nothing is invoked and no error is raised.
            foreach (SwitchOption<RefT> optionItem in switchOptions)
            {
                // The option's value is read on every run, so a change to its referenced variable
                // applies to the next switch.
                var option = optionItem.option.value;

                // Equals compares values, so two equal strings held separately match. The first
                // match wins and the rest are skipped.
                if (Equals(option, input))
                {
                    DebugMessage.Log(debug, this, "Run switch option for " + option);

                    optionItem.onOption.OnInvoke(this);
                    return;
                }
            }
        }

        /// <summary>
        /// Pairs a value to compare against with the event to fire on a match.
        /// </summary>
        [Serializable]
        internal class SwitchOption<SwitchOptionRefT> : ClassBase
        {
            [Header("Switch Option")]
            [SerializeField] internal SwitchOptionRefT option = default;
            [SerializeField] internal UnityEvent onOption;
        }
    }
}
