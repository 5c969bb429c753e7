/*
 * Wraps a TargetMountableActive in the generic Variable base, adding no members.
 */
namespace LANREVAN.Interaction
{
    using LANREVAN.ModularSetup;
    public class TargetMountableActiveVariable : Variable<TargetMountableActive, TargetMountableActiveVariable>
    {
    }       
}
