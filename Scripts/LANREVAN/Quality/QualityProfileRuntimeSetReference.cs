/*
 * Serializable field type through which QualitySystem reaches a QualityProfileRuntimeSet of
 * quality profiles.
 */
using System;
using LANREVAN.ModularSetup;

namespace LANREVAN.Quality
{
    [Serializable]
    public class QualityProfileRuntimeSetReference : RuntimeSetReference<QualityProfile, QualityProfileVariable, QualityProfileRuntimeSet> { }
}
