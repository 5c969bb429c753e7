/*
 * Asset type storing a QualityProfile value; the QualityProfileVariable overload of
 * QualitySystem.SetQualityProfile reads its value.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Quality
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Quality/Variables/QualityProfile")]
    public class QualityProfileVariable : Variable<QualityProfile, QualityProfileVariable> { }
}
