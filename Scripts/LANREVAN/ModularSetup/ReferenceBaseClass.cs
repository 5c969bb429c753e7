/*
 * Non-generic base shared by the Reference types, adding nothing beyond ClassBase.
 */
namespace LANREVAN.ModularSetup
{
    [System.Serializable]
    public class ReferenceBaseClass : ClassBase
    {}
}
