/*
 * Concrete runtime set asset for ParticleSystem components, built on the component runtime set and
 * created from the asset menu.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/RuntimeSet/ParticleSystem", order = -99)]
    public class ParticleSystemRuntimeSet : ComponentRuntimeSet<ParticleSystem, ParticleSystemVariable, ParticleSystemRuntimeSet> { }
}
