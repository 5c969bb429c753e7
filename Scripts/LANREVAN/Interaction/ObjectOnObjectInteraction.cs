/*
 * Mount interaction asset in which a held object is placed on a target mount, stays there for a
 * time and is then put back. OnOtherState takes that time from the mounted object's
 * ObjectUsableOnObjectObjectInteraction. When the other state ends, OnNeutralState runs before the
 * base end handler. It undoes the mount on both sides and moves the object back to a stored start
 * transform.
 */
using UnityEngine;
using LANREVAN.ModularSetup;

namespace LANREVAN.Interaction
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Interaction/Interactions/HeldObject")]
    public class ObjectOnObjectInteraction : MountInteraction
    {
        [Header("Object Held Interaction", order = 0)]
        [HeaderInfo("Interaction that changes to other state, waits for the delay and then automatically changes back to the neutral state. When switching to other state the 'toOtherStateDuration' is set to the interaction duration on the 'object to mount' the 'object to mount' is then placed on the target mount. In the 'OnToOtherStateEnd' event the object is moved back to where it came from: 'heldableObjectStartPosition'", order = 1)]
        [HeaderInfo("Components used on the objects are: ObjectOnObjectObjectInteraction, this is the object in the world that the other object moves to and interacts with; ObjectUsableOnOtherObjectObjectInteraction, this is the object to be moved to the object in the world.")]
        [Tooltip("The object to move to the other object")]
        [SerializeField]
        private TransformReference ObjectUsableOnObjectStartPosition;
        protected override void OnOtherState()
        {
            // The object to mount must carry an ObjectUsableOnObjectObjectInteraction. Otherwise
            // the as cast yields null and this line throws. The duration is copied before
            // base.OnOtherState runs, so it is already set when the base code runs.
            toOtherStateDuration.value = (objectToMountInteraction as ObjectUsableOnObjectObjectInteraction).InteractionDuration.value;
            base.OnOtherState();
        }
        protected override void OnToOtherStateEnd()
        {
            // Returning to neutral here is what makes the interaction switch back on its own once
            // the other-state time is over.
            OnNeutralState();
            base.OnToOtherStateEnd();
        }
        protected override void OnNeutralState()
        {
            base.OnNeutralState();
            ObjectUsableOnObjectObjectInteraction usableInteraction = objectToMountInteraction as ObjectUsableOnObjectObjectInteraction;
            // These steps detach the socket, hang the object under it, and move the socket to the
            // start pose so the object moves along at its held offset. They then parent the object
            // to the start transform and put the socket back under the object.
            usableInteraction.HoldSocket.value.parent = null;
            objectToMount.value.transform.parent = usableInteraction.HoldSocket.value;
            usableInteraction.HoldSocket.value.position = ObjectUsableOnObjectStartPosition.value.position;
            usableInteraction.HoldSocket.value.rotation = ObjectUsableOnObjectStartPosition.value.rotation;
            objectToMount.value.transform.parent = ObjectUsableOnObjectStartPosition.value;
            usableInteraction.HoldSocket.value.parent = objectToMount.value.transform;
            // Clears the mount on both sides and sets both to neutral, so the object and the
            // target can be used again.
            usableInteraction.MountedOnObject = null;
            usableInteraction.IsMounted.value = false;
            usableInteraction.CurrentState = neutralState.value;
            usableInteraction.RaiseOnNeutralState();
            targetMount.IsObjectMounted.value = false;
            targetMount.MountedObject = null;
            targetMount.CurrentState = neutralState.value;
            onNeutralStateEvent.OnInvoke(this);
        }
    }
}
