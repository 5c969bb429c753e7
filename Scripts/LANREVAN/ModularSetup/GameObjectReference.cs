/*
 * Lets a field use either a fixed GameObject or a GameObjectVariable.
 */
namespace LANREVAN.ModularSetup
{
    [System.Serializable]
    public class GameObjectReference : Reference<UnityEngine.GameObject, GameObjectVariable> { }

}
