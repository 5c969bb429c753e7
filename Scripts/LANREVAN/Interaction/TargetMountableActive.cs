/*
 * Tracks whether a targeted mountable is active and links itself to a shared runtime set. In the
 * editor, OnValidate builds one pair for each listed MountObjectInteraction, with this component
 * as the pair's second value. Those pairs enter the runtime set on enable, if the flag is set, or
 * through AddToCollection, and they leave it on disable. Other code sets TargetMountableIsActive,
 * and only an actual change raises onSetActive or onSetInactive.
 */
using LANREVAN.ModularSetup;
using LANREVAN.Misc;
using System.Collections.Generic;
using UnityEngine;

namespace LANREVAN.Interaction
{
    /// <summary>
    /// Script for recording whether the targeted mountable object is active
    /// <para>Collection runtime set must contain one of this types collection runtime set</para>
    /// <para>Target mount interaction runtimesets must contain targeted mount interactions collection runtime set</para>
    /// <para>Mounted object linker script must be set with <see cref="MountObjectInteraction.TargetMountable"/> containing identical <see cref="TargetMountableActive"/> component and <see cref="MountObjectInteraction.MountedObject"/> containing gameobject(s) to set the active state upon</para>
    /// </summary>
    public class TargetMountableActive : MonoBehaviourBase
    {
        /// <summary>
        /// Starts false, so the first assignment of true fires onSetActive, while assigning false
        /// first only logs.
        /// </summary>
        [Header("Target Mountable Active")]
        [HeaderInfo("Used with the Set Target Mountable Active System, by adding to the collection and receiving active status from the system")]
        [SerializeField, ReadOnly]
        private bool targetMountableIsActive = false;
        public bool TargetMountableIsActive
        {
            get
            {
                DebugMessage.Log(debug, this, $"Get target mountable is active");
                return targetMountableIsActive;
            }
            set
            {
                DebugMessage.Log(debug, this, $"Set target mountable is active to {value}");
                // Example: when the field is false, assigning true stores it and calls SetActive
                // once; assigning true again only logs that the value is unchanged.
                if (value != targetMountableIsActive)
                {
                    // The field is stored before the event runs, so listeners that read
                    // TargetMountableIsActive see the new value.
                    targetMountableIsActive = value;
                    if (value)
                        SetActive();
                    else
                        SetInactive();
                }
                else
                {
                    DebugMessage.Log(debug, this, $"Target mountable is active is already {value}");
                }
            }
        }

        /// <summary>
        /// Each entry becomes one pair in doubleValues when OnValidate runs.
        /// </summary>
        [SerializeField]
        private List<MountObjectInteraction> targetMountObjectInteractions;
        [SerializeField]
        private MountObjectInteractionTargetMountableActiveDoubleValueRuntimeSet collectionRuntimeSet;

        [Space, SubHeader("Methods")]
        [HeaderInfo("AddToCollection: adds the linked components set to the collection")]
        [SerializeField]
        private BoolReference addToCollectionOnEnable;

        [Space(20)]
        [HeaderInfo("Linked components, Filled in automatically")]
        [SerializeField]
        private List<MountObjectInteractionTargetMountableActiveDoubleValue> doubleValues;

        [Space, SubHeader("Events")]
        [SerializeField]
        private UnityEvent onSetActive;
        [SerializeField]
        private UnityEvent onSetInactive;

        /// <summary>
        /// Rebuilds doubleValues from scratch on every validation, so entries removed from
        /// targetMountObjectInteractions also drop out of the pairs. Any exception, such as the one
        /// foreach throws when the list is unassigned, is swallowed, leaving an empty or partly
        /// filled list.
        /// </summary>
        private void OnValidate()
        {
            try
            {
                doubleValues = new List<MountObjectInteractionTargetMountableActiveDoubleValue>();
                foreach (MountObjectInteraction targetMountObjectInteraction in targetMountObjectInteractions)
                {
                    MountObjectInteractionTargetMountableActiveDoubleValue doubleValue = new MountObjectInteractionTargetMountableActiveDoubleValue();
                    // The interaction and this component are passed in the order of the pair's
                    // type arguments.
                    doubleValue.Setup(targetMountObjectInteraction, this);
                    doubleValues.Add(doubleValue);
                }
            }
            catch { }
        }

        private void OnDisable()
        {
            DebugMessage.Log(debug, this, $"On Disable");
            // Removes the pairs whatever addToCollectionOnEnable holds, so pairs added by a manual
            // AddToCollection also leave the set on disable.
            collectionRuntimeSet.RemoveList(doubleValues);
        }

        private void OnEnable()
        {
            DebugMessage.Log(debug, this, $"On Enable");
            // When false, the pairs enter the runtime set only through an explicit AddToCollection
            // call.
            if (addToCollectionOnEnable.value)
                AddToCollection();
        }

        /// <summary>
        /// Add doublevalues to collection
        /// </summary>
        public void AddToCollection()
        {
            DebugMessage.Log(debug, this, $"Add To Collection");
            // Passes the same list instance that OnDisable later hands to RemoveList.
            collectionRuntimeSet.AddList(doubleValues);
        }

        private void SetActive()
        {
            DebugMessage.Log(debug, this, $"Set Active");
            onSetActive.OnInvoke(this);
        }

        private void SetInactive()
        {
            DebugMessage.Log(debug, this, $"Set Inactive");
            onSetInactive.OnInvoke(this);
        }
    }
}
