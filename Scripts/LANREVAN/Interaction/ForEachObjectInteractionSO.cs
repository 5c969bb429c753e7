/*
 * Asset form of ForEachObjectInteraction that binds ForEachRuntimeSetSO to the ObjectInteraction
 * types, with a Create menu entry for making instances.
 */
using LANREVAN.ModularSetup.ForEach;
using UnityEngine;

namespace LANREVAN.Interaction
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Interaction/ForEaches/ObjectInteraction")]
    public class ForEachObjectInteractionSO : ForEachRuntimeSetSO<ForEachObjectInteraction, ObjectInteraction, ObjectInteractionVariable, ObjectInteractionReference, ObjectInteractionRuntimeSet, ObjectInteractionRuntimeSetReference>
    {
    }
}
