/*
 * Lets a field use either a fixed string list or a StringListVariable.
 */
using System.Collections.Generic;

namespace LANREVAN.ModularSetup
{
    [System.Serializable]
    public class StringListReference : Reference<List<string>, StringListVariable> { }

}
