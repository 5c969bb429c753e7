/*
 * Closes SOVariableValueSaveUtility over QualityProfile and QualityProfileVariable; all behaviour
 * comes from the base.
 */
using LANREVAN.Quality;
using LANREVAN.SaveLoad;
using UnityEngine;
namespace LANREVAN.Quality
{
    public class QualityProfileSOVariableValueSaveUtility : SOVariableValueSaveUtility<QualityProfile, QualityProfileVariable>
    {
    }
}
