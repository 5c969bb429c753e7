/*
 * Asset type holding a runtime collection of quality profiles, which QualitySystem reads as an
 * ordered, indexed list.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Quality
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Quality/RuntimeSets/QualityProfile")]
    public class QualityProfileRuntimeSet : RuntimeSet<QualityProfile, QualityProfileVariable, QualityProfileRuntimeSet> { }
}
