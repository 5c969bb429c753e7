/*
 * Lets a field use either a fixed string or a StringVariable.
 */
namespace LANREVAN.ModularSetup
{
    [System.Serializable]
    public class StringReference : Reference<string, StringVariable> { }

}
