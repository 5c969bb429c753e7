/*
 * Copies the value field from a loaded variable into the target variable, with no null check or
 * reset to default, and reports any failure as false.
 */
using LANREVAN.ModularSetup;

namespace LANREVAN.SaveLoad
{
    public class VariableValueCopyUtility<T, VarT> : LoadUtility
    {
        /// <inheritdoc/>
        public override bool StoreLoadDataInTarget(object target, object copyData, string rawData)
        {
            try
            {
                DebugMessage.Log(debug, this, "Stored load data in target");
                (target as Variable<T, VarT>).value = (copyData as Variable<T, VarT>).value;
                return true;
            }
            catch
            {
                // A null target or copyData makes GetType throw, so the inner catch logs that case
                // as empty load data.
                try
                {
                    DebugMessage.Log(debug, this, "Cant store load data in target, type mismatch " + target.GetType().ToString() + copyData.GetType().ToString());
                }
                catch
                {
                    DebugMessage.Log(debug, this, "Cant store load data in target, empty load data");
                }
                return false;
            }
        }
    }
}
