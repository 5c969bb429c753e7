/*
 * Restores a runtime set by replacing the target set's items with a new list that holds copies of
 * the loaded set's items.
 */
using LANREVAN.ModularSetup;

namespace LANREVAN.SaveLoad
{
    public class RuntimeSetItemsLoadUtility<T, VarT, RunT> : LoadUtility
        where VarT : Variable<T, VarT>
        where RunT : RuntimeSet<T, VarT, RunT>
    {
        /// <inheritdoc/>
        public override bool StoreLoadDataInTarget(object target, object copyData, string rawData)
        {
            try
            {
                DebugMessage.Log(debug, this, "Stored load data in target");
                (target as RunT).SetItems(new System.Collections.Generic.List<T>((copyData as RunT).GetItems()));
                return true;
            }
            catch
            {
                try
                {
                    // GetType on a null target or copyData throws again, and the inner catch
                    // reports that case as empty load data.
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
