/*
 * Lets a field use either a fixed float or a FloatVariable.
 */
namespace LANREVAN.ModularSetup
{
    [System.Serializable]
    public class FloatReference : Reference<float, FloatVariable>
    {
    }
}
