/*
 * Component that moves a target GameObject to the mouse position every frame while a shared
 * isFollowing flag is true. A single coroutine does the moving. StartFollow starts it only when
 * the flag is false, and StopFollow just clears the flag, so the loop ends on its next check.
 * Because the flag is a BoolReference, anything else that clears it stops the following as well.
 */
using System.Collections;
using UnityEngine;

namespace LANREVAN.ModularSetup
{  
    public class FollowCursor : MonoBehaviourBase
    {
        [HeaderInfo("Used to make the target object follow the cursor position. Public Methods: StartFollowing, to start the target following the cursor; StopFollowing, to stop the target from following the cursor position", order = 0)]
        [Header("Follow Cursor", order = 1)]
        [Tooltip("Should the target start following when this gameobject is activated")]
        [SerializeField] private BoolReference followOnStart;
        [Tooltip("The target to move to the cursor position")]
        [SerializeField] private GameObjectReference target;
        [Tooltip("Is the target currently following the cursor position")]
        [SerializeField] private BoolReference isFollowing;
        [Space(order = 0)]
        [SubHeader("Events", order = 1)]
        [SerializeField] private UnityEvent onStartFollowing;
        [SerializeField] private UnityEvent onStopFollowing;

        private void Start()
        {         
            DebugMessage.Log(debug, this, "Start");
        
            if (followOnStart.value)
                StartCoroutine(Follow());
        }

        public void StartFollow()
        {
            DebugMessage.Log(debug, this, "StartFollow");

            if (!isFollowing.value)
                StartCoroutine(Follow());
            else
                DebugMessage.LogWarning(debug, this, "Allready following");
        }
        public void StopFollow()
        {
            DebugMessage.Log(debug, this, "StopFollow");
            
            if (isFollowing.value)
            {
                isFollowing.value = false;
                // Fires at once; the coroutine then exits on its next frame without moving the
                // target again.
                onStopFollowing.OnInvoke(this);
            }
            else
                DebugMessage.LogWarning(debug, this, "Cant stop, not following");
        }
        private IEnumerator Follow()
        {
            // Set before the first yield, so a StartFollow call in the same frame sees the flag
            // and does not start a second loop.
            isFollowing.value = true;
            onStartFollowing.OnInvoke(this);
            while (isFollowing.value)
            {
                DebugMessage.Log(debug, this, "Follow");
                // Input.mousePosition is in screen pixels, and it is written straight into the
                // world position with no camera conversion.
                target.value.transform.position = UnityEngine.Input.mousePosition;
                yield return null;
            }
        }
    }
}
