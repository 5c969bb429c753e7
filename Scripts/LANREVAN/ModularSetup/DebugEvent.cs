/*
 * Component holding an event that can be invoked from the inspector to test event chains.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    public class DebugEvent : MonoBehaviour
    {
        [HeaderInfo("Used in the inspector to test event chains")]     
        [HeaderInfo("The event raised by the button below")] 
        public UnityEvent onDebugEvent;
    }
}
