/*
 * Variable holding a pair, with methods that copy one half of the current pair into a matching
 * single-value variable; the held pair must be set, because its fields are read directly.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    public abstract class DoubleValueVariable<T, Self, V1, VarV1, V2, VarV2> : Variable<T, Self>
        where T : DoubleValue<V1, V2>
        where VarV1 : Variable<V1, VarV1>
        where VarV2 : Variable<V2, VarV2>
    {
        public void GetValue1(VarV1 target)
        {
            DebugMessage.Log(debug, this, $"Get value 1 in {target}");

            target.value = value.value1;
        }
        public void GetValue2(VarV2 target)
        {
            DebugMessage.Log(debug, this, $"Get value 2 in {target}");

            target.value = value.value2;
        }
    }
}
