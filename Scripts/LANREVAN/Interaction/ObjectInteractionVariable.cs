/*
 * Concrete variable asset for plain ObjectInteraction components, taking every member from
 * ObjectInteractionVariableBase.
 */
using UnityEngine;

namespace LANREVAN.Interaction
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Interaction/Variables/ObjectInteraction")]
    public class ObjectInteractionVariable : ObjectInteractionVariableBase<ObjectInteraction, ObjectInteractionVariable>
    {
    }
}
