/*
 * Keeps a set of TargetMountableActive flags in step with whichever mountable interaction is
 * currently active. Activating a target scans the runtime set of pairs. For each pair whose first
 * value's Type appears in the target's MountTypes, it sets the paired flag true and records that
 * flag. Only one target is active at a time: activating another first deactivates the previous
 * one, and deactivation sets every recorded flag false and clears the record.
 */
namespace LANREVAN.Interaction
{
    using LANREVAN.ModularSetup;
    using UnityEngine;

    [CreateAssetMenu(menuName = "ScriptableObjects/TargetMountableActive/System")]
    public class TargetMountableActiveSystem : SystemBase
    {
        [Header(nameof(TargetMountableActiveSystem))]
        [HeaderInfo("Used to set mountobjectinteractions active state when corresponding mountableobjectinteraction's active state changes")]
        [SerializeField] MountObjectInteractionTargetMountableActiveDoubleValueRuntimeSet collection;

        /// <summary>
        /// The one target whose flags are on, or null; deactivation acts only when it is handed
        /// this same object.
        /// </summary>
        [SerializeField, ReadOnly] private MountableObjectInteraction activeMountableObjectInteraction;
        /// <summary>
        /// Records exactly the flags that were set true, so deactivation resets those without
        /// rescanning the collection.
        /// </summary>
        [SerializeField, ReadOnly] private System.Collections.Generic.List<TargetMountableActive> activeMountObjectInteractions;
        public override void StartSystem()
        {
            // Emptied before the base start so entries kept from earlier use are not reset on the
            // next deactivation.
            activeMountObjectInteractions.Clear();
            base.StartSystem();
        }
        public void ActivateMountObjectInteractions(MountableObjectInteraction target)
        {
            DebugMessage.Log(debug, this, "Activate Mount Object Interactions for " + target);

            // Reactivating the same target returns early, so its flags are not added to the record
            // twice.
            if (activeMountableObjectInteraction == target)
            {
                DebugMessage.LogWarning(true, this, "target mountable object interaction [" + target + "] allready active");
                return;
            }

            if (activeMountableObjectInteraction)
            {
                DeactivateMountObjectInteractions(activeMountableObjectInteraction);
            }

            var matchedMountObjectInteractions = new System.Collections.Generic.List<MountObjectInteraction>();
            // Each pair is checked inside its own try, so a failure on one pair is logged only
            // with debug on and the scan moves to the next pair.
            foreach (var pair in collection.GetItems())
            {
                try
                {
                    if (target.MountTypes.Contains(pair.value1.Type))
                    {
                        DebugMessage.Log(debug, this, "Activate mount: " + pair.value2);
                        pair.value2.TargetMountableIsActive = true;
                        activeMountObjectInteractions.Add(pair.value2);
                        matchedMountObjectInteractions.Add(pair.value1);
                    }
                }
                catch (System.Exception e)
                {
                    DebugMessage.LogWarning(debug, this, "Cant check type. " + e.ToString());
                }
            }

            if (matchedMountObjectInteractions.Count == 0)
            {
                DebugMessage.Log(debug, this, "No target mount object interactions found for " + target + " with type " + target.InteractionType);
            }

            activeMountableObjectInteraction = target;
        }
        public void DeactivateMountObjectInteractions(MountableObjectInteraction target)
        {
            DebugMessage.Log(debug, this, "Deactivate Mount Object Interactions for " + target);
            if (activeMountableObjectInteraction != target)
            {
                DebugMessage.LogWarning(true, this, "target mountable object interaction [" + target + "] is not currently active");
                return;
            }

            foreach (var mountObjectInteraction in activeMountObjectInteractions)
            {
                mountObjectInteraction.TargetMountableIsActive = false;
            }

            activeMountObjectInteractions.Clear();
            activeMountableObjectInteraction = null;
        }
    }
}
