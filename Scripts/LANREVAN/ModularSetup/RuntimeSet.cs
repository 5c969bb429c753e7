/*
 * Non-generic base for runtime sets that exposes only their item count.
 */
namespace LANREVAN.ModularSetup
{
    public abstract class RuntimeSet : ScriptableObjectBase
    {
        public abstract int itemsCount { get; }
    }

}
