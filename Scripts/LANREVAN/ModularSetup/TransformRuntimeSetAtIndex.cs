/*
 * Index-based add, set and get component bound to Transform runtime sets.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{

    public class TransformRuntimeSetAtIndex : RuntimeSetAtIndex<Transform, TransformReference, TransformVariable, TransformRuntimeSet> { }
}
