/*
 * A condition over a runtime set of GameObjects that is met when any, all or none of its items are
 * active, depending on the private check type. An item that throws when read, such as a missing
 * one, is logged and skipped without ending the loop. CheckRefrence only logs a missing set and
 * does not stop evaluation. Any exception from the set itself is caught, logged, and gives false.
 */
using System;
using UnityEngine;

namespace LANREVAN.ModularSetup.Conditions
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/Conditions/GameObjectRuntimeSetIsEnabled",
        order = -96)]
    public class GameObjectRuntimeSetEnabledCondition : ConditionBase
    {
        [Header("GameObject RuntimeSet Enabled Condition")]
        [Tooltip("The runtime set containing the gameobjects for checking the condition")]
        [SerializeField] private GameObjectRuntimeSet runtimeSet = default;

        [Tooltip("The checktype for this condition")] [SerializeField]
        private CheckType checkType = default;

        /// <summary>
        /// This nested enum hides the namespace-level CheckType, so checkType here can only take
        /// these three values.
        /// </summary>
        private enum CheckType
        {
            AnyEnabled,
            AllEnabled,
            NonEnabled
        }

        public override bool IsMet()
        {
            CheckRefrence();
            try
            {
                switch (checkType)
                {
                    // Returns true at the first active item. An empty set, or one with no active
                    // items, breaks out and reaches the final false.
                    case CheckType.AnyEnabled:
                        foreach (var item in runtimeSet.GetItems())
                        {
                            try
                            {
                                if (item.activeSelf) return true;
                            }
                            catch
                            {
                                DebugMessage.LogError(true, this, "Missing file in runtimeset");
                            }
                        }

                        break;

                    // Returns false at the first inactive item. An empty set is met, and skipped
                    // broken items do not count against the result.
                    case CheckType.AllEnabled:
                        foreach (var item in runtimeSet.GetItems())
                        {
                            try
                            {
                                if (!item.activeSelf) return false;
                            }
                            catch
                            {
                                DebugMessage.LogError(true, this, "Missing file in runtimeset");
                            }
                        }

                        return true;

                    // Returns false at the first active item, so an empty set, or one whose items
                    // all throw, counts as met.
                    case CheckType.NonEnabled:
                        foreach (var item in runtimeSet.GetItems())
                        {
                            try
                            {
                                if (item.activeSelf) return false;
                            }
                            catch
                            {
                                DebugMessage.LogError(true, this, "Missing file in runtimeset");
                            }
                        }

                        return true;
                }
            }
            catch (Exception ex)
            {
                DebugMessage.LogError(true, this, ex.ToString());
            }

            // Reached after AnyEnabled finds nothing active, or after an exception from the set is
            // caught.
            return false;
        }

        /// <summary>
        /// Only writes a log message when no set is assigned. It neither throws nor changes state,
        /// so IsMet goes on with the null set.
        /// </summary>
        internal override void CheckRefrence()
        {
            if (runtimeSet == null)
                DebugMessage.Log(debug, this, "No runtime set assigned");
        }
    }
}
