/*
 * A condition met when the referenced GameObject's own active flag is set; no value is compared.
 * Enable runs the base enable step and then calls ShowValueVariable(false).
 */
using UnityEngine;

namespace LANREVAN.ModularSetup.Conditions
{
    [CreateAssetMenuAttribute(menuName = "ScriptableObjects/ModularSetup/Conditions/GameObjectEnabled", order = -96)]
    public class GameObjectEnabledCondition : ConditionVariable<GameObject, GameObjectVariable>
    {
        public override bool IsMet()
        {
            DebugMessage.Log(debug, this, "CheckIsMet");
            try
            {
                // activeSelf reads only this object's own flag, so an object under an inactive
                // parent still counts as met.
                if (conditionReference.activeSelf)
                {
                    DebugMessage.Log(debug, this, "refrence is active. Return is met");
                    return true;
                }
                else
                {
                    DebugMessage.Log(debug, this, "refrence is NOT active. Return not met");
                    return false;
                }
            }
            catch
            {
                // Any exception here, such as one from an unassigned or destroyed reference, is
                // logged as an error and the condition is reported unmet.
                DebugMessage.LogError(true, this, "Wrong refrence type");
                return false;
            }
        }

        public override void Enable()
        {
            base.Enable();
            ShowValueVariable(false);
        }
    }
}
