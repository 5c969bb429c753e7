using LANREVAN.ModularSetup;

namespace LANREVAN.SaveLoad
{
    /// <summary>
    /// The base SaveUtility that implements the logic for creating a string value from the attached target object.
    /// </summary>
    public abstract class SaveUtility : ScriptableObjectBase
    {
        /// <summary>
        /// Creates a string from the target object and outputs the string in the internalSOData out param.
        /// </summary>
        public abstract bool StoreSaveDataInTarget(object target, SaveSystem.SaveFile saveFile, out string internalSOData);
    }
}
