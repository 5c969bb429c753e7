/*
 * Component wrapper that starts and stops a ForEachTransform loop, including over passed sets.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup.ForEach
{
    public class ForEachTransformComponent : ForEachRuntimeSetComponent<ForEachTransform, Transform, TransformVariable, TransformReference, TransformRuntimeSet, TransformRuntimeSetReference>
    {
    }
}
