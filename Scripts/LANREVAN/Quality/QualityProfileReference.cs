/*
 * Serializable reference type binding QualityProfile to QualityProfileVariable through the generic
 * Reference base.
 */
using System;
using LANREVAN.ModularSetup;

namespace LANREVAN.Quality
{
    [Serializable]
    public class QualityProfileReference : Reference<QualityProfile, QualityProfileVariable>{ }
}
