/*
 * Binds the list-adding component to Transform items and their runtime set.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    public class AddTransformListToRuntimeSet : AddListToRuntimeSet<Transform, TransformVariable, TransformRuntimeSet> { }
}
