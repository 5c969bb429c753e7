/*
 * Declares a variable type holding a list of strings; unlike its neighbours it has no
 * CreateAssetMenu entry.
 */
using System.Collections.Generic;
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    public class StringListVariable : Variable<List<string>, StringListVariable>
    {
    }
}
