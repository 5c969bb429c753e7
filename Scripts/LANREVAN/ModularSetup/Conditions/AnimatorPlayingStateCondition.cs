/*
 * A condition asset that watches one animator layer, given by targetAnimationLayer. IsMet returns
 * false only when two things hold at once: the layer's current state has a normalizedTime above
 * 1.0, and the layer is not in a transition. Otherwise it reports met. Example: normalizedTime 0.4
 * is met; 1.3 with no transition is not met; 1.3 during a transition is met.
 */
using UnityEngine;
using UnityEngine.Playables;

namespace LANREVAN.ModularSetup.Conditions
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/Conditions/AnimatorIsPlayingState", order = -96)]
    public class AnimatorPlayingStateCondition : ConditionVariable<Animator, AnimatorVariable>
    {
        [Header("Animator Playing State Condition")]
        [SerializeField] IntReference targetAnimationLayer;

        /// <summary>
        /// Only the animator reference is compared, so the inherited value fields are hidden.
        /// </summary>
        void OnEnable()
        {
            ShowValueVariable(false);
        }

        public override bool IsMet()
        {
            var animator = conditionReference;

            if (animator.GetCurrentAnimatorStateInfo(targetAnimationLayer.value).normalizedTime > 1.0f
                && !animator.IsInTransition(targetAnimationLayer.value))
            {
                DebugMessage.Log(debug, this, $"Animator is playing animation = {!(animator.GetCurrentAnimatorStateInfo(targetAnimationLayer.value).normalizedTime > 1.0f)}");

                DebugMessage.Log(debug, this, $"Animator is in transition = {animator.IsInTransition(targetAnimationLayer.value)}");

                DebugMessage.Log(debug, this, "Animator is playing ISNOTMET");

                return false;
            }
            else
            {
                DebugMessage.Log(debug, this, $"Animator is playing animation = {!(animator.GetCurrentAnimatorStateInfo(targetAnimationLayer.value).normalizedTime > 1.0f)}");

                DebugMessage.Log(debug, this, $"Animator is in transition = {animator.IsInTransition(targetAnimationLayer.value)}");

                DebugMessage.Log(debug, this, "animator is playing ISMET");

                return true;
            }
        }
    }
}
