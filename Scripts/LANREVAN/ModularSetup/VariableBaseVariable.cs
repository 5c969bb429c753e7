/*
 * Variable whose value is another variable asset of any type.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace LANREVAN.ModularSetup
{
    public class VariableBaseVariable : Variable<VariableBase, VariableBaseVariable>
    {
    }
}
