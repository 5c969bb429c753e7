using LANREVAN.ModularSetup;

namespace LANREVAN.SaveLoad
{
    /// <summary>
    /// he base LoadUtility that implements the logic for loading data from a file object(Copydata) and storing its properties inside the target object.
    /// </summary>
    public abstract class LoadUtility : ScriptableObjectBase
    {
        /// <summary>
        /// Checks whether the target and the object to read from are complient and attempts to you the implemented copy logic for the data.
        /// </summary>
        public abstract bool StoreLoadDataInTarget(object target, object copyData, string rawData);
    }
}
