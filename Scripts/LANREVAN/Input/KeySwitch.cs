/*
 * Component that compares a current key against a list of cases. For every case that matches, it
 * raises that case's event, stores the case's index and raises a shared event.
 */
using System.Collections.Generic;
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Input
{
    public class KeySwitch : MonoBehaviourBase
    {
        [System.Serializable]
        internal class Case
        {
            [SerializeField]
            internal KeyCodeRefrence optionKey;
            [SerializeField]
            internal UnityEvent onOption;
        }

        [Header("Key Switch")]
        [SerializeField]
        List<Case> cases = new List<Case>();
        
        [SerializeField]
        KeyCodeRefrence currentKey;
        
        [SerializeField]
        IntReference caseIndex;

        [SerializeField]
        UnityEvent onAnyCase;

        /// <summary>
        /// If no case matches, nothing fires and caseIndex keeps its previous value.
        /// </summary>
        public void RunSwitch()
        {
            DebugMessage.Log(debug, this,
                "Run Switch");
            // The loop does not stop at the first match. If two cases share the current key, both
            // fire, and caseIndex ends at the later index; matches at 1 and 3 leave it at 3.
            for (int i = 0; i < cases.Count; i++)
            {
                if(cases[i].optionKey.value == currentKey.value)
                {
                    DebugMessage.Log(debug, this,
                    "Case at index " + i + " is a match");
                    cases[i].onOption.OnInvoke(this);
                    caseIndex.value = i;
                    onAnyCase.OnInvoke(this);
                }
            }
        }
    }
}
