/*
 * Lets a field use either a fixed bool or a BoolVariable.
 */
namespace LANREVAN.ModularSetup
{
    [System.Serializable]
    public class BoolReference : Reference<bool, BoolVariable>
    {
    }
}
