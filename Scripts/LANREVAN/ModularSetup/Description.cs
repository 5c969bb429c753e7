/*
 * Empty component used only for the description and debug fields it inherits.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    public class Description : MonoBehaviourBase
    {
    }
}
