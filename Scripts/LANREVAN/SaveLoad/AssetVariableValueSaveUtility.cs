using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.SaveLoad
{
    /// <summary>
    /// Saves an asset reference by storing the referenced asset's name in valueGUID before
    /// serializing. The asset load utility looks that name up in its set. Unlike the instance ID,
    /// the name stays the same from one session to the next.
    /// </summary>
    public class AssetVariableValueSaveUtility<T, VarT> : SaveUtility 
        where VarT : Variable<T, VarT>
        where T : Object
    {
        [UnityEngine.Header("Unity Asset Variable Value Save Utility")]
        [UnityEngine.SerializeField, ReadOnly] private string internalSODataJson;
        [UnityEngine.SerializeField, ReadOnly] private VarT saveTargetObject;

        /// <inheritdoc/>
        public override bool StoreSaveDataInTarget(object target, SaveSystem.SaveFile saveFile, out string internalSOData)
        {
            DebugMessage.Log(debug, this, "Store Save Data In Target");
            saveTargetObject = target as VarT;

            if (saveTargetObject != null)
            {
                // A null value is only logged here. Reading its name below then throws, and the
                // method returns false with a null output.
                if (saveTargetObject.value == null)
                {
                    DebugMessage.Log(debug, this, "null");
                }

                try
                {
                    // valueGUID has to be set before ToJson so that the name is part of the written
                    // JSON.
                    saveTargetObject.valueGUID = saveTargetObject.value.name;
                    internalSOData = internalSODataJson = JsonUtility.ToJson(saveTargetObject);

                    return true;
                }
                catch (System.Exception ex)
                {
                    DebugMessage.LogError(debug, this, "Error in storing save data. " + ex.ToString());
                    internalSOData = null;
                    return false;
                }
            }
            else
            {
                DebugMessage.LogWarning(debug, this, "Cant save data, type mismatch");
                internalSOData = null;
                return false;
            }
        }
    }
}
