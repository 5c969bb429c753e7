/*
 * Lets a field use either a fixed Transform list or a TransformRuntimeSet.
 */
using System;
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    [Serializable]
    public class TransformRuntimeSetReference : RuntimeSetReference<Transform, TransformVariable, TransformRuntimeSet> { }

}
