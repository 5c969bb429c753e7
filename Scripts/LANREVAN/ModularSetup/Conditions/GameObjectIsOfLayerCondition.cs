using System;
using UnityEngine;

namespace LANREVAN.ModularSetup.Conditions
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/Conditions/GameObjectOfLayer", order = -96)]
    public class GameObjectIsOfLayerCondition : ConditionVariable<GameObject, GameObjectVariable>
    {
        [Header("Game Object Is Of Layer Condition")]
        [SerializeField] private LayerMask targetLayers;

        private void OnEnable()
        {
            // The value field goes unused; only the reference's layer is tested.
            ShowValueVariable(false);
        }

        public override bool IsMet()
        {
            try
            {
                // Bit test, e.g. layer 3 gives 1<<3 = 8; a mask of 10 (layers 1 and 3) & 8 = 8 >
                // 0, so met. A destroyed or unassigned object equals null and is not met.
                var isOfLayer = conditionReference != null && (targetLayers.value & (1 << conditionReference.layer)) > 0;
                DebugMessage.Log(debug, this, "Is Met = " + isOfLayer);
                return isOfLayer;
            }
            catch (NullReferenceException exception)
            {
                DebugMessage.LogWarning(debug, this,
                    "Refrence has no target, returning false. " + exception.ToString());
                return false;
            }
        }
    }
}
