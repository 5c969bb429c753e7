/*
 * Lets a field use either a fixed int or an IntVariable.
 */
namespace LANREVAN.ModularSetup
{
    [System.Serializable]
    public class IntReference : Reference<int, IntVariable> { }

}
