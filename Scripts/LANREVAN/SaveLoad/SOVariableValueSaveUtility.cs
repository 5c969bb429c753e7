/*
 * Writes a variable that references a ScriptableObjectBase as JSON, storing the referenced
 * object's GUID in valueGUID first so that SOVariableValueLoadUtility can find the object again.
 * SaveFile.Save calls this for each object, and a false return keeps whatever output an earlier
 * utility produced.
 */
using LANREVAN.ModularSetup;

namespace LANREVAN.SaveLoad
{
    public class SOVariableValueSaveUtility<T, VarT> : SaveUtility 
        where T : ScriptableObjectBase
        where VarT : Variable<T, VarT>
    {
        [UnityEngine.Header("SO Variable Value Save Utility")]
        [UnityEngine.SerializeField, ReadOnly] private string internalSODataJson;
        /// <summary>
        /// The last target and its JSON stay in these fields after each call.
        /// </summary>
        [UnityEngine.SerializeField, ReadOnly] private VarT saveTargetObject;

        /// <inheritdoc/>
        public override bool StoreSaveDataInTarget(object target, SaveSystem.SaveFile saveFile, out string internalSOData)
        {
            DebugMessage.Log(debug, this, "Store Save Data In Target");
            // The as cast yields null for any other type, which leads to the type-mismatch branch.
            saveTargetObject = target as VarT;

            if(saveTargetObject != null)
            {
                // A null value is only logged here. Reading its GUID below then throws, and the
                // method returns false with a null output.
                if (saveTargetObject.value == null)
                {
                    DebugMessage.Log(debug, this, "null");
                }
                else if (saveTargetObject.value.GUID == null)
                {
                    // A null GUID is only logged. It is still copied into valueGUID and saved.
                    DebugMessage.Log(debug, this, "nullGUID");
                }

                try
                {
                    // ToJson serializes the whole variable, so valueGUID must already hold the
                    // GUID when ToJson is called.
                    saveTargetObject.valueGUID = saveTargetObject.value.GUID;
                    internalSOData = internalSODataJson = UnityEngine.JsonUtility.ToJson(saveTargetObject);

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
