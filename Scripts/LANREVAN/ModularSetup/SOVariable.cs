/*
 * Base for variables holding a ScriptableObjectBase; GetGUID copies its GUID into a
 * StringVariable.
 */
namespace LANREVAN.ModularSetup
{
    public abstract class SOVariable<T, Self> : Variable<T, Self> where T : ScriptableObjectBase
    {
        public void GetGUID(StringVariable target)
		{
            DebugMessage.Log(debug, this, "Get GUID in " + target);
            target.value = value.GUID;
		}
    }
}
