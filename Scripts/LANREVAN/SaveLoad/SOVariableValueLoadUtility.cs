/*
 * Restores a variable that references a ScriptableObjectBase by searching possibleSOs for the
 * object whose GUID equals the saved valueGUID. The matching project object itself, not the loaded
 * copy, becomes the target's value.
 */
using System;
using LANREVAN.ModularSetup;

namespace LANREVAN.SaveLoad
{
    public class SOVariableValueLoadUtility<T, VarT, RunT, RefRunT> : VariableValueLoadUtility<T, VarT>
        where T : ScriptableObjectBase
        where VarT : Variable<T, VarT>
        where RunT : RuntimeSet<T, VarT, RunT>
        where RefRunT : RuntimeSetReference<T, VarT, RunT>
    {
        [UnityEngine.Header("Profile Variable Value Copy Utility")]
        [UnityEngine.SerializeField] private RefRunT possibleSOs;

        /// <inheritdoc/>
        public override bool StoreLoadDataInTarget(object target, object copyData, string rawData)
        {
            try
            {
                string guid = (copyData as VarT).valueGUID;

                // The first match wins. If nothing matches, the target keeps its value and false
                // is returned, so SaveFile.Load moves on to the next copy utility.
                foreach (T so in possibleSOs.value)
                {
                    if (so.GUID == guid)
                    {
                        (target as VarT).value = so;
                        return true;
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions, such as one from a null cast result, are logged and then reach the
                // same false return.
                DebugMessage.LogError(debug, this, "Error in loading data. " + ex.ToString());
            }
            DebugMessage.LogError(debug, this, "No load possible load data found for profile");
            return false;
        }
    }
}
