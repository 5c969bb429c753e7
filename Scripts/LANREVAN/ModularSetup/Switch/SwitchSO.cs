/*
 * Asset that holds a serialized Switch and passes both RunSwitch overloads on to it, one taking a
 * variable asset and one a plain value, logging the input first.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup.Switch
{
    public abstract class SwitchSO<T, VarT, RefT, SwitchT> : ScriptableObjectBase where VarT : Variable<T, VarT> where RefT : Reference<T, VarT> where T : class where SwitchT : Switch<T, VarT, RefT>
    {
        [Header("Switch SO")]
        [SerializeField] internal SwitchT @switch;
        public void RunSwitch(VarT input)
        {
            DebugMessage.Log(debug, this, $"Run switch with input {input}");
            @switch.RunSwitch(input);
        }

        public void RunSwitch(T input)
        {
            DebugMessage.Log(debug, this, $"Run switch with input {input}");
            @switch.RunSwitch(input);
        }
    }
}
