/*
 * Declares an empty class with no fields or methods.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup.Conditions
{
    public class BoolsCondition
    {
    }
}
