/*
 * Variable asset holding a ParticleSystem reference, with no helper methods.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/Variable/ParticleSystem", order = -100)]
    public class ParticleSystemVariable : Variable<ParticleSystem, ParticleSystemVariable>
    {
    }
}
