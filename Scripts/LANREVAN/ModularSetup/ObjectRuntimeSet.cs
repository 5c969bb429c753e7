/*
 * Runtime set for plain object values; it has no asset-menu entry.
 */
namespace LANREVAN.ModularSetup
{
    public class ObjectRuntimeSet : RuntimeSet<object, ObjectVariable, ObjectRuntimeSet> { }
}
