/*
 * Lets a field use either a fixed string list or a StringRuntimeSet.
 */
using System;

namespace LANREVAN.ModularSetup
{
    [Serializable]
    public class StringRuntimeSetReference : RuntimeSetReference<string, StringVariable, StringRuntimeSet> { }

}
