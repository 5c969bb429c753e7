/*
 * Drives a CharacterController from two shared float inputs and a speed value, all read fresh
 * every frame. StartMoving launches the Movement coroutine and StopMoving ends it. The
 * playerMovementCoroutine field is the only record of whether it runs, so a second start or an
 * unmatched stop just logs a warning.
 */
using System.Collections;

using UnityEngine;

using LANREVAN.ModularSetup;

namespace LANREVAN.PlayerController
{
    [RequireComponent(typeof(CharacterController))]
    public class CharacterControllerMovement : MonoBehaviourBase
    {
        [Header("Player Movement Settings")]
        [SerializeField] CharacterController characterController = null;


        [Space(order = 0)]
        [SubHeader("Movement Refrences", order = 1)]
        [SerializeField] FloatReference movementSpeed = null;

        [SerializeField] FloatReference forwardMovement = null;
        [SerializeField] FloatReference sidewardMovement = null;


        [Space(order = 0)]
        [SubHeader("DEBUG", order = 1)]
        [ReadOnly] [SerializeField] Vector3 moveVector = new Vector3(0, 0, 0);

        Coroutine playerMovementCoroutine = null;

        public void StartMoving()
        {
            if(playerMovementCoroutine == null)
            {
                DebugMessage.Log(debug, this, "Start updating player movement");
                playerMovementCoroutine = StartCoroutine(Movement());
                return;
            }

            DebugMessage.LogWarning(debug, this, "Cant start updating player movement, it is allready running");
        }

        public void StopMoving()
        {
            if (playerMovementCoroutine != null)
            {
                DebugMessage.Log(debug, this, "Stop updating player movement");
                StopCoroutine(playerMovementCoroutine);
                // After the loop is stopped, one zero-velocity SimpleMove runs, so the last motion
                // the controller was asked for is none rather than the previous frame's.
                characterController.SimpleMove(new Vector3(0, 0, 0));
                playerMovementCoroutine = null;
                return;
            }

            DebugMessage.LogWarning(debug, this, "Cant stop updating player moventen, it was not updating");
        }


        IEnumerator Movement()
        {
            while (Application.isPlaying)
            {
                // Input is read in local space: sideward 0, forward 1 and speed 5 become the
                // body's facing direction times 5. SimpleMove takes units per second and applies
                // gravity itself, so y stays 0 here.
                moveVector = transform.TransformDirection(new Vector3(sidewardMovement.value, 0, forwardMovement.value));
                characterController.SimpleMove(moveVector * movementSpeed.value);
                yield return new WaitForEndOfFrame();
            }
        }
    }
}
