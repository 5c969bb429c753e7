/*
 * Bool variable that raises onSetToTrue or onSetToFalse when SetValue flips its value.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/Variable/Bool", order = -100)]
    public class BoolVariable : Variable<bool, BoolVariable>
    {
        [Header("BoolVariable", order = 0)]
        [SubHeader("Events", order = 1)]
        [SerializeField]
        private UnityEvent onSetToTrue;
        [SerializeField]
        private UnityEvent onSetToFalse;

        public override void SetValue(bool target)
        {
            bool oldValue = value;

            base.SetValue(target);

            // Compares against the value read before the write: false to true raises onSetToTrue,
            // true to false raises onSetToFalse, an unchanged value raises nothing. Writes through
            // the value property, as Clear and ResetValueToDefault do, skip both events.
            if (value == true && oldValue == false) {
                DebugMessage.Log(debug, this, "Raise onSetToTrue Event");
                onSetToTrue.OnInvoke(this);
            }
            else if (oldValue == true && value == false)
            {
                DebugMessage.Log(debug, this, "Raise onSetToFalse Event");
                onSetToFalse.OnInvoke(this);
            }
        }
    }
}
