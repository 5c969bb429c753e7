using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.SpawnObjects
{
    /// <summary>
    /// Contains a switch between SpawnLocationType options assignable through the project data at runtime. Should be accessed from the base classes methods.
    /// </summary>
    [CreateAssetMenu(menuName = "ScriptableObjects/SpawnObjects/Switches/SpawnLocationType")]
    public class SpawnLocationTypeVariableSwitch : VariableSwitch<SpawnLocationType, SpawnLocationTypeVariable, SpawnLocationTypeReference>
    {
        /// <summary>
        /// Compares if the switched value is the same as the switch option.
        /// </summary>
        /// <param name="value">The currently switched value.</param>
        /// <param name="option">The option this switch contains.</param>
        /// <returns>True if the value and the option is the same object.</returns>
        public override bool Comparer(SpawnLocationType value, SpawnLocationType option)
        {
            // Matches on the == operator. For a reference type without an overload this is
            // identity, so a distinct asset with equal contents counts as a different option.
            return value == option;
        }

        
    }
}
