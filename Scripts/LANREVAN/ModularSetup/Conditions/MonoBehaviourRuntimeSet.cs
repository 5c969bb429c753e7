/*
 * A runtime set typed for MonoBehaviour components; all its behaviour is inherited from
 * ComponentRuntimeSet.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup.Conditions
{
    public class MonoBehaviourRuntimeSet :
        ComponentRuntimeSet<MonoBehaviour, MonoBehaviourVariable, MonoBehaviourRuntimeSet>
    {
    }
}
