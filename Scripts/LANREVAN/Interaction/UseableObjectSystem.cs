/*
 * A ScriptableObject system that, while running, casts a ray once per frame from the main camera
 * through the mouse position. It publishes the hit GameObject through a shared reference and
 * raises hover and no-hover events only when that value changes. StartSystem launches the loop on
 * the coroutine runner and StopSystem stops it; the loop also ends by itself once isSystemRunning
 * turns false. While the shared interacting flag is true, the loop stops raycasting and clears any
 * hover. Interact forwards an interact event only when something is hovered and no interaction is
 * in progress.
 */
using System.Collections;
using UnityEngine;
using LANREVAN.ModularSetup;

namespace LANREVAN.Interaction
{
    //Define a new custom system inheriting from SystemBase
    [CreateAssetMenu(menuName = "ScriptableObjects/UseableObject/System/UseObject System")]
    public class UseableObjectSystem : SystemBase
    {
        //Declare settings specific to your custom system
        #region Settings
        [Header("Use Object System Settings", order = 0)]
        [SubHeader("Raycast", order = 1)]
        [SerializeField] private float rayDistance = 4;
        /// <summary>
        /// With the default mask of 0 no layer is tested, so nothing is ever hit until a mask is
        /// set in the inspector.
        /// </summary>
        [SerializeField] private LayerMask rayCastMask = 0;
        /// <summary>
        /// Ignore by default, so trigger colliders are not hovered.
        /// </summary>
        [SerializeField] private QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.Ignore;
        #endregion

        [Space(order = 0)]
        [SubHeader("Refrences SET", order = 1)]
        [SerializeField] private GameObjectReference currentHoveredGameObject;

        [Space(order = 0)]
        [SubHeader("Refrences GET", order = 1)]
        [Tooltip("Has the player activated a use object interaction and is it currently interacting?")]
        [SerializeField] private BoolReference isCurrentlyInteractingWithObject;

        [Space(order = 0)]
        [SubHeader("Events", order = 1)]
        [SerializeField] private UnityEvent onHoverGameObject;
        [SerializeField] private UnityEvent onNoHover;
        [SerializeField] private UnityEvent onInteractHoverGameObject;

        private Ray ray;
        private RaycastHit rayCastHit;
        /// <summary>
        /// Handle of the running loop; null means no loop, which StartSystem checks so it never
        /// starts a second one.
        /// </summary>
        Coroutine rayCastCoroutine;

        //Actions called when the system gets activated/deactivated.
        public override void StartSystem()
        {
            base.StartSystem();
            if (rayCastCoroutine != null) { return; }
            rayCastCoroutine = coroutineRunner.StartCoroutine(RayCastCoroutine());
        }

        public override void StopSystem()
        {
            // StopCoroutine is called only in play mode; the handle is cleared either way, so a
            // later StartSystem starts a new loop.
            if(Application.isPlaying && rayCastCoroutine != null) { coroutineRunner.StopCoroutine(rayCastCoroutine); }
            rayCastCoroutine = null;
            base.StopSystem();
        }

        private IEnumerator RayCastCoroutine()
        {
            // isSystemRunning is read once per pass, so after it turns false the loop finishes its
            // current pass before exiting.
            while (isSystemRunning)
            {
                //Test if the player is currently using an interaction with an object. When so, wait
                if(isCurrentlyInteractingWithObject.value)
                {
                    DebugMessage.Log(debug, this, "Currently interacting with object");
                    // Cleared only once: after the value is null, later passes in this branch
                    // raise nothing until the interaction ends.
                    if (currentHoveredGameObject.value != null)
                    {
                        DebugMessage.Log(debug, this, "Interaction detected, stop hover");
                        onNoHover.OnInvoke(this);
                        currentHoveredGameObject.value = null;
                    }
                }
                else
                {
                    if(Camera.main == null)
                    {
                        DebugMessage.LogWarning(debug, this, "No main camera found, waiting for camera");
                        // Waits here so the Camera.main access below does not throw; the ray is
                        // cast in the same pass in which the camera appears.
                        yield return new WaitUntil(() => Camera.main != null);
                    }
                    
                    ray = Camera.main.ScreenPointToRay(UnityEngine.Input.mousePosition);
                    if (debug) { Debug.DrawLine(ray.origin, ray.origin + ray.direction * rayDistance, Color.red, 0.25f); }

                    if (Physics.Raycast(ray, out rayCastHit, rayDistance, rayCastMask, queryTriggerInteraction))
                    {
                        DebugMessage.Log(debug, this, "Hit on " + rayCastHit.collider.gameObject);
                        // Compared before the assignment, while the old value is still there.
                        // Moving straight from object A to object B raises onHoverGameObject for B
                        // with no onNoHover in between.
                        bool newHit = currentHoveredGameObject.value != rayCastHit.collider.gameObject;

                        // Set before the event so listeners read the new object.
                        currentHoveredGameObject.value = rayCastHit.collider.gameObject;

                        if (newHit)
                        {
                            DebugMessage.Log(debug, this, "New hover detected, raising onHoverGameObject");
                            onHoverGameObject.OnInvoke(this);
                        }
                    }
                    else
                    {
                        DebugMessage.Log(debug, this, "No Hit");
                        bool newUnhit = currentHoveredGameObject.value != null;

                        currentHoveredGameObject.value = null;

                        if(newUnhit)
                        {
                            DebugMessage.Log(debug, this, "New unhover detected, raising onNoHoverGameObject");
                            onNoHover.OnInvoke(this);
                        }
                    }
                }
                // One pass per frame, resumed after the frame has rendered.
                yield return new WaitForEndOfFrame();
            }
            // Clearing the handle when the loop ends lets StartSystem start it again.
            rayCastCoroutine = null;
            yield break;
        }

        /// <summary>
        /// Gives no feedback when the system is stopped or nothing is hovered; only the busy case
        /// logs.
        /// </summary>
        public void Interact()
        {
            if (!isSystemRunning) { return; }

            if(currentHoveredGameObject.value != null)
            {
                if (!isCurrentlyInteractingWithObject.value)
                {
                    DebugMessage.Log(debug, this, "Interact");
                    onInteractHoverGameObject.OnInvoke(this);
                }
                else
                {
                    DebugMessage.Log(debug, this, "Currently interacting with the object, abort this interact");
                }
            }
        }
    }
}
