using LANREVAN.ModularSetup;

namespace LANREVAN.SaveLoad
{
    /// <summary>
    /// SOObject that is used to load data from a file in the load file list and set its value into the target. 
    /// Both target and saved data have to be of the same variable type. 
    /// Also the variables have to be inherited of the variable SO specified of the base T type.
    /// </summary>
    public class VariableValueLoadUtility<T, VarT> : LoadUtility where VarT : Variable<T, VarT>
    {
        /// <summary>
        /// The last target and loaded copy are kept in serialized fields so they can be inspected
        /// in the editor.
        /// </summary>
        [UnityEngine.Header("Variable Value Load Utility")]
        [UnityEngine.SerializeField, ReadOnly] private VarT targetVar;
        [UnityEngine.SerializeField, ReadOnly] private VarT copyVar;

        /// <inheritdoc/>
        public override bool StoreLoadDataInTarget(object target, object copyData, string rawData)
        {
            DebugMessage.Log(debug, this, "StoreLoadDataInTarget for target:" + (target == null ? string.Empty : target.ToString()) + " with copydata:" + (copyData == null ? string.Empty : copyData.ToString()) + ". rawData:" + rawData);
            try
            {
                // Both casts give null on a type mismatch. The following access then throws and
                // the method returns false, so SaveFile.Load moves on to the next utility.
                targetVar = target as VarT;
                copyVar = copyData as VarT;
                if(copyVar.value == null)
                {
                    targetVar.ResetValueToDefault();
                }
                else
                {
                    targetVar.value = copyVar.value;
                }
                DebugMessage.Log(debug, this, "Stored load data in " + (target == null ? string.Empty : target.ToString()) + " with value: " + (targetVar.value == null ? string.Empty : targetVar.value.ToString()));
                return true;
            }
            catch
            {
                // Nested because GetType throws when target or copyData is null.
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
