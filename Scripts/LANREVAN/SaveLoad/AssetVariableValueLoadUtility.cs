using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.SaveLoad
{
    /// <summary>
    /// Restores an asset reference by matching the saved asset name against the assets in
    /// possibleAssets. If nothing matches, it returns false and the target keeps its current value.
    /// </summary>
    public class AssetVariableValueLoadUtility<T, VarT, RunT, RefRunT> : VariableValueLoadUtility<T, VarT>
        where T : Object
        where VarT : Variable<T, VarT>
        where RunT : RuntimeSet<T, VarT, RunT>
        where RefRunT : RuntimeSetReference<T, VarT, RunT>
    {
        [Header("Profile Variable Value Copy Utility")]
        [SerializeField] private RefRunT possibleAssets;

        /// <inheritdoc/>
        public override bool StoreLoadDataInTarget(object target, object copyData, string rawData)
        {
            try
            {
                // valueGUID is the asset name that the save utility wrote. A null or wrongly typed
                // copyData throws here, and the catch below logs it.
                string guid = (copyData as VarT).valueGUID;

                foreach (T asset in possibleAssets.value)
                {
                    if (asset.name == guid)
                    {
                        (target as VarT).value = asset;
                        return true;
                    }
                }
            }
            catch (System.Exception ex)
            {
                DebugMessage.LogError(debug, this, "Error in loading data. " + ex.ToString());
            }
            DebugMessage.LogError(debug, this, "No load possible load data found for profile");
            return false;
        }
    }
}
