/*
 * Serializable Reference parameterized with InteractionObjectUIData and
 * InteractionObjectUIDataVariable.
 */
using LANREVAN.ModularSetup;
using System;

namespace LANREVAN.Interaction.UI
{
    [Serializable]
    public class InteractionObjectUIDataReference : Reference<InteractionObjectUIData, InteractionObjectUIDataVariable>
    {
    }
}
