/*
 * Once started, casts a ray every frame from a start object along its forward direction and
 * publishes what it hits through shared reference assets: point, normal, collider, game object,
 * distance, and the InteractionObject and RayCastObjectInteraction being aimed at. The
 * InteractionObject is searched for on the hit object, then through an InteractionObjectParent,
 * then through an InteractionCollider. Among that object's interactions, the loop stops at the
 * first one whose target colliders contain the hit collider and that can interact. UnityEvents
 * report hits, misses, and the start and stop of targeting, and the remembered last target limits
 * start and stop to changes.
 */
using LANREVAN.ModularSetup;
using System;
using System.Collections;
using UnityEngine;

namespace LANREVAN.Interaction
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Interaction/Systems/RayCastInteractionSystem")]
    public class RayCastInteractionSystem : SystemBase
    {
        /// <summary>
        /// Ray origin and direction come from this object's transform; while its value is null the
        /// loop skips casting and leaves every output as it was.
        /// </summary>
        [Space(order = 0)]
        [HeaderInfo("The interaction system creates and sends a raycast from the RayStartPosition gameobject. It measures a hit with another object and detects if the object is an interaction object",order =1)]
        [Header("Refrences",order =2)]
        [SerializeField]
        private GameObjectReference rayStartPosition;
        [SerializeField]
        private Vector3Reference rayHitPosition;
        [SerializeField]
        private Vector3Reference rayHitNormal;
        [SerializeField]
        private ColliderReference rayHitCollider;
        [SerializeField]
        private Vector3Reference rayHitColliderPosition;
        [SerializeField]
        private GameObjectReference rayHitGameObject;
        [SerializeField]
        private InteractionObjectReference rayCastedInteractionTarget;
        /// <summary>
        /// Not serialized; holds the previous frame's target so the start event fires on a change
        /// and StopTargetingDetection fires only once.
        /// </summary>
        private InteractionObject lastRayCastedInteractionTarget;
        [SerializeField]
        private InteractionReference rayCastedInteraction;
        [SerializeField]
        private InteractionTypeReference rayCastedInteractionType;

        [SerializeField]
        private ObjectInteractionReference rayCastedObjectInteraction;
        /// <summary>
        /// Compared together with lastRayCastedInteractionTarget, so switching between interactions
        /// on the same object also fires the start event.
        /// </summary>
        [SerializeField]
        private ObjectInteraction lastRayCastedObjectInteraction;

        /// <summary>
        /// Written by CheckInteractionInteractable from Interaction.CheckCanInteract, and reset to
        /// false whenever no interaction object is hit.
        /// </summary>
        [SerializeField]
        private BoolReference canInteractRaycastedObjectInteraction;

        /// <summary>
        /// Distance from the ray start to the hit point; NoRayCastHit sets it to 999.
        /// </summary>
        [SerializeField]
        private FloatReference raycastedObjectDistance;
        [Header("Raycast")]
        [SerializeField]
        private LayerMask rayCastMask;
        /// <summary>
        /// A blocker layer only matters if it is also in rayCastMask, because Physics.Raycast
        /// passes through layers outside that mask.
        /// </summary>
        [Tooltip("When the raycasted object is in this layermask the hit will be ignored")]
        [SerializeField]
        private LayerMask rayCastBlockers;
        [SerializeField]
        private FloatReference rayDistance;
        /// <summary>
        /// Ignore means trigger colliders neither stop the ray nor become targets.
        /// </summary>
        [SerializeField]
        private QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.Ignore;
        private Ray ray;
        /// <summary>
        /// Stored as a field so CheckInteractionInteractable can read the current hit collider.
        /// </summary>
        private RaycastHit rayCastHit;

        [Header("Events")]
        [SerializeField]
        private UnityEvent OnNoRayCastHit;
        [SerializeField]
        private UnityEvent OnRayCastHit;
        [SerializeField]
        private UnityEvent OnStarrtTargetingInteractable;
        [SerializeField]
        private UnityEvent OnStopTargetingInteractable;

        [Header("Coroutines")]
        private Coroutine rayCastCoroutine;
        private Coroutine inputActionsCoroutine;

        /// <summary>
        /// Starts the loop on coroutineRunner; the loop ends by itself once isSystemRunning is
        /// false at the top of an iteration.
        /// </summary>
        public override void StartSystem()
        {
            base.StartSystem();
            rayCastCoroutine = coroutineRunner.StartCoroutine(RayCastCoroutine());
        }

        /// <summary>
        /// Each iteration runs at most one raycast and then waits for the end of the frame, so
        /// targeting updates once per frame.
        /// </summary>
        private IEnumerator RayCastCoroutine()
        {
            while (isSystemRunning)
            {
                if (rayStartPosition.value != null)
                {
                    try
                    {
                        if (debug)
                        {
                            // Draws the full ray length in red for 0.25 seconds, whether or not
                            // the ray hits anything.
                            Debug.DrawLine(rayStartPosition.value.transform.position, rayStartPosition.value.transform.position + rayStartPosition.value.transform.forward * rayDistance.value, Color.red, 0.25f);
                        }

                        ray = new Ray(rayStartPosition.value.transform.position, rayStartPosition.value.transform.forward);

                        if (Physics.Raycast(ray, out rayCastHit, rayDistance.value, rayCastMask, queryTriggerInteraction))
                        {
                            // Bit test of the hit layer against the blocker mask: for layer 8 it
                            // checks 1<<8 = 256, and any nonzero result treats the hit as a miss.
                            if ((rayCastBlockers.value & 1<<rayCastHit.collider.gameObject.layer) > 0)
                            {
                                DebugMessage.Log(debug, this, rayCastHit.collider.gameObject + " is of blocking layer");
                                NoRayCastHit();
                            }
                            else
                            {
                                // Hit data is published before the interaction search, so it is
                                // set even when the hit object is not interactable.
                                rayHitNormal.value = rayCastHit.normal;
                                rayHitPosition.value = rayCastHit.point;
                                rayHitCollider.value = rayCastHit.collider;
                                rayHitColliderPosition.value = rayCastHit.collider.bounds.center;
                                rayHitGameObject.value = rayCastHit.collider.gameObject;
                                raycastedObjectDistance.value = Vector3.Distance(rayStartPosition.value.transform.position, rayHitPosition.value);

                                rayCastedInteractionTarget.value = rayHitGameObject.value.GetComponent<InteractionObject>();
                                if (rayCastedInteractionTarget.value == null)
                                {
                                    try
                                    {
                                        // When there is no InteractionObjectParent, GetComponent
                                        // gives null, the .Parent access throws, and the catch
                                        // clears the target.
                                        rayCastedInteractionTarget.value = rayHitGameObject.value.GetComponent<InteractionObjectParent>().Parent;
                                    }
                                    catch
                                    {
                                        rayCastedInteractionTarget.value = null;
                                    }
                                }

                                if (rayCastedInteractionTarget.value == null)
                                {
                                    // Third lookup: a collider on another object can name the
                                    // interaction object it belongs to.
                                    InteractionCollider interactionCollider = rayHitGameObject.value.GetComponent<InteractionCollider>();
                                    if (interactionCollider != null)
                                    {
                                        if (debug)
                                        {
                                            Debug.Log("Interaction target + " + rayHitGameObject.value.name + " has transparent interact on " + interactionCollider.name);
                                        }
                                        rayCastedInteractionTarget.value = interactionCollider.interactionObject;
                                    }
                                }

                                DebugMessage.Log(debug, this, "Raycast hit on " + rayHitGameObject.value + ". Is interaction object = " + (rayCastedInteractionTarget.value != null).ToString());

                                if (rayCastedInteractionTarget.value != null)
                                {
                                    // Cleared first so that, if no interaction's colliders contain
                                    // the hit collider, nothing from the previous frame remains.
                                    rayCastedObjectInteraction.value = null;
                                    rayCastedInteraction.value = null;
                                    rayCastedInteractionType.value = null;

                                    int i = 0;
                                    // Example with interactions [A, B, C]: A's colliders lack the
                                    // hit collider, and B's contain it and B can interact, so B
                                    // publishes itself, returns true and the loop breaks before C.
                                    // If B could not interact, B stays published and C is still
                                    // checked and may replace it.
                                    foreach (ObjectInteraction objectInteraction in rayCastedInteractionTarget.value.Interactions)
                                    {
                                        // For a non-raycast interaction the as-cast gives null, so
                                        // TargetColliders throws and the catch skips that entry.
                                        RayCastObjectInteraction interaction = objectInteraction as RayCastObjectInteraction;
                                        RayCastObjectInteraction firstInteractable = null;
                                        i++;
                                        try
                                        {
                                            if (CheckInteractionInteractable(interaction))
                                            {
                                                if (firstInteractable == null)
                                                {
                                                    firstInteractable = interaction;
                                                }
                                                break;
                                            }
                                        }
                                        catch
                                        {
                                            DebugMessage.Log(debug, this, "Cant check " + objectInteraction + " not a raycast interaction");
                                            continue;
                                        }

                                        if (rayCastedInteractionTarget.value.Interactions.Count == i && firstInteractable != null)
                                        {
                                            CheckInteractionInteractable(firstInteractable);
                                        }
                                    }

                                    // The start event fires when nothing was targeted before, or
                                    // when the target object or its chosen interaction differs
                                    // from the last frame; staying on the same pair fires nothing.
                                    if (lastRayCastedInteractionTarget == null || (lastRayCastedInteractionTarget != rayCastedInteractionTarget.value || lastRayCastedObjectInteraction != rayCastedObjectInteraction.value))
                                    {
                                        lastRayCastedInteractionTarget = rayCastedInteractionTarget.value;
                                        lastRayCastedObjectInteraction = rayCastedObjectInteraction.value;
                                        OnStarrtTargetingInteractable.OnInvoke(this);
                                    }
                                }
                                else
                                {
                                    // The hit object is not an interaction object: the hit data
                                    // stays published, the interaction outputs are cleared, and
                                    // the stop event fires if something was targeted.
                                    rayCastedInteraction.value = null;
                                    rayCastedObjectInteraction.value = null;
                                    rayCastedInteractionType.value = null;
                                    canInteractRaycastedObjectInteraction.value = false;
                                    StopTargetingDetection();
                                }

                                // Fires every frame on any hit that is not blocked, whether or not
                                // the object is interactable.
                                OnRayCastHit.OnInvoke(this);
                            }
                        }
                        else
                        {
                            DebugMessage.Log(debug, this, "No hit with ray, reset targets");
                            NoRayCastHit();
                        }
                    }
                    catch (Exception e)
                    {
                        // Catching here keeps the coroutine alive, so an error in one frame is
                        // logged and the next frame casts again.
                        DebugMessage.LogError(true, this, "Interaction system raycast error : " + e.ToString());
                    }
                }
                yield return new WaitForEndOfFrame();
            }
        }

        /// <summary>
        /// Used for both a miss and a blocker hit. Both events fire before the resets, so their
        /// listeners still see the previous hit object and interaction; hit position, normal and
        /// collider position are left unchanged.
        /// </summary>
        private void NoRayCastHit()
        {
            OnNoRayCastHit.OnInvoke(this);
            StopTargetingDetection();
            rayHitGameObject.value = null;
            rayCastedInteractionTarget.value = null;
            rayCastedObjectInteraction.value = null;
            rayCastedInteraction.value = null;
            rayCastedInteractionType.value = null;
            canInteractRaycastedObjectInteraction.value = false;
            raycastedObjectDistance.value = 999;
            rayHitCollider.value = new Collider();
        }

        /// <summary>
        /// Publishes the interaction whenever its target colliders contain the hit collider, even
        /// if it cannot interact. It returns true only when CheckCanInteract is true; for example,
        /// matching colliders with CheckCanInteract false leave the outputs set, canInteract false,
        /// and a return of false.
        /// </summary>
        private bool CheckInteractionInteractable(RayCastObjectInteraction interaction)
        {
            if (interaction.TargetColliders.Contains(rayCastHit.collider))
            {
                rayCastedObjectInteraction.value = interaction;
                rayCastedInteraction.value = interaction.InteractionType;
                // A null Interaction or type here throws outside the inner try, which ends up in
                // the caller's catch and skips this entry.
                rayCastedInteractionType.value = rayCastedInteraction.value.InteractionType.value;
                try
                {
                    canInteractRaycastedObjectInteraction.value = rayCastedInteraction.value.CheckCanInteract();
                    DebugMessage.Log(debug, this, "can interact with " + rayCastedObjectInteraction.value.gameObject + " = " + canInteractRaycastedObjectInteraction.value.ToString() + ". On object with type " + rayCastedInteraction.value + " " + rayCastedObjectInteraction.value.description);
                }
                catch
                {
                    DebugMessage.LogWarning(debug, this, "targeted collider is not the target collider for the interaction, cant interact with" + rayCastedInteractionTarget.value.gameObject);
                }
                if (canInteractRaycastedObjectInteraction.value)
                {
                    return true;
                }
            }
            // Logs every frame while the ray rests on an interaction whose collider list is empty.
            if(interaction.TargetColliders.Count == 0)
            {
                DebugMessage.LogWarning(true, this, "No target colliders in " + interaction);
            }

            return false;
        }

        /// <summary>
        /// Clearing the remembered target means repeated misses fire the stop event once, until a
        /// new target is started.
        /// </summary>
        private void StopTargetingDetection()
        {
            if(lastRayCastedInteractionTarget != null)
            {
                lastRayCastedInteractionTarget = null;
                OnStopTargetingInteractable.OnInvoke(this);
            }
        }
    }
}
