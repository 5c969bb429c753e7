/*
 * Closes the generic AddListToRuntimeSet over object interactions and their runtime set.
 */
namespace LANREVAN.Interaction
{
    public class AddObjectInteractionListToRuntimeSet : LANREVAN.ModularSetup.AddListToRuntimeSet<ObjectInteraction, ObjectInteractionVariable, ObjectInteractionRuntimeSet>
    {
    }
}
