/*
 * Holds any MonoBehaviour and gains ComponentVariable's GameObject and layer helpers.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/Variable/Monobehaviour", order = -100)]

    public class MonoBehaviourVariable : ComponentVariable<MonoBehaviour, MonoBehaviourVariable>
    {
    }
}
