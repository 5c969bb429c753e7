using UnityEngine;

namespace LANREVAN.Interaction
{
    /// <summary>
    /// MountableObjectInteraction shared reference 
    /// </summary>
    [CreateAssetMenu(menuName = "ScriptableObjects/Interaction/Variables/MountableObjectInteraction")]
    public class MountableObjectInteractionVariable : ObjectInteractionVariableBase<MountableObjectInteraction, MountableObjectInteractionVariable>
    {
        
    }
}
