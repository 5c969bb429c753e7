/*
 * Lets a field use either a fixed MonoBehaviour or a MonoBehaviourVariable.
 */
namespace LANREVAN.ModularSetup
{
    [System.Serializable]
    public class MonoBehaviourReference : Reference<UnityEngine.MonoBehaviour, MonoBehaviourVariable> { }

}
