/*
 * Closes the generic Reference over UIData and UIDataVariable and adds no members.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.UI
{
    public class UIDataReference : Reference<UIData, UIDataVariable>
    {
    }
}
