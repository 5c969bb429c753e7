/*
 * Runs the runtime set loop over Transform items, variables and references.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup.ForEach
{
    [System.Serializable]
    public class ForEachTransform : ForEachRuntimeSet<Transform, TransformVariable, TransformReference, TransformRuntimeSet, TransformRuntimeSetReference>
    {
    }
}
