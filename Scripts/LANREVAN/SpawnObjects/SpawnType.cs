/*
 * Chooses whether SpawnAmount is read as a count or a rounded percentage.
 */
using UnityEngine;

namespace LANREVAN.SpawnObjects
{
    internal enum SpawnType
    {
        FixedAmount,
        PercentageRoundUp,
        PercentageRoundDown
    }
}
