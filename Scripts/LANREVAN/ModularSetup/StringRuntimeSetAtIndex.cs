/*
 * Index-based add, set and get component bound to string runtime sets.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{

    public class StringRuntimeSetAtIndex : RuntimeSetAtIndex<string, StringReference, StringVariable, StringRuntimeSet> { }
}
