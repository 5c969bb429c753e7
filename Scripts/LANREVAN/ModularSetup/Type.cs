namespace LANREVAN.ModularSetup
{
    /// <summary>
    /// Empty abstract base; derived asset types share only the ScriptableObjectBase behaviour.
    /// </summary>
    public abstract class Type : ScriptableObjectBase { } // An abstract class to deal with different enumerators and / or values and their variables
}
