/*
 * Closes SOVariableValueLoadUtility over QualityProfile, its variable, runtime set and set
 * reference types, inheriting everything unchanged.
 */
using LANREVAN.SaveLoad;
using UnityEngine;
namespace LANREVAN.Quality
{
    public class QualityProfileVariableValueLoadUtility 
        : SOVariableValueLoadUtility<QualityProfile, QualityProfileVariable, QualityProfileRuntimeSet, QualityProfileRuntimeSetReference>
    {
    }
}
