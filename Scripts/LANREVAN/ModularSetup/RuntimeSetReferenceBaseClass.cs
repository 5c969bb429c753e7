/*
 * Non-generic base shared by the runtime set references, adding nothing beyond ClassBase.
 */
namespace LANREVAN.ModularSetup
{
    public class RuntimeSetReferenceBaseClass : ClassBase
    {}
}
