/*
 * Component that hosts a ForEachObjectInteraction by binding the generic
 * ForEachRuntimeSetComponent to the ObjectInteraction variable, reference and runtime-set types.
 */
using UnityEngine;
using LANREVAN.ModularSetup.ForEach;
using LANREVAN.ModularSetup;

namespace LANREVAN.Interaction
{
    public class ForEachObjectInteractionComponent : ForEachRuntimeSetComponent<ForEachObjectInteraction, ObjectInteraction, ObjectInteractionVariable,ObjectInteractionReference,ObjectInteractionRuntimeSet,ObjectInteractionRuntimeSetReference>
    {
    }
}
