/*
 * Closes the generic ForEachRuntimeSet over ObjectInteraction with its variable, reference and
 * runtime-set types, and marks it serializable for inspector use.
 */
using UnityEngine;
using LANREVAN.ModularSetup;
using LANREVAN.ModularSetup.ForEach;

namespace LANREVAN.Interaction
{
    [System.Serializable]
    public class ForEachObjectInteraction : ForEachRuntimeSet<ObjectInteraction, ObjectInteractionVariable,ObjectInteractionReference,ObjectInteractionRuntimeSet, ObjectInteractionRuntimeSetReference>
    {
    }
}
