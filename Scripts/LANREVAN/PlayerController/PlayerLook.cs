/*
 * Turns player input into first-person look: horizontal input yaws the player body, vertical input
 * pitches the camera, and the camera's local rotation is then held inside configured limits.
 * StartLooking and StopLooking launch and end the Look coroutine. The playerLookCoroutine field
 * keeps it to one loop, so a repeated start or an unmatched stop just logs a warning. ResetLook
 * can be called at any time and zeroes the camera's local rotation without touching body yaw.
 */
using System.Collections;
using UnityEngine;

using LANREVAN.ModularSetup;

namespace LANREVAN.PlayerController {




    public class PlayerLook : MonoBehaviourBase
    {
        [Header("Player Look Settings")]
        [SerializeField] CameraReference playerCamera      = null;
        [SerializeField] TransformReference playerTransform = null;


        [Space(order = 0)]
        [SubHeader("Look X Settings", order = 1)]
        [SerializeField] FloatReference lookX      = null;

        [SerializeField] FloatReference lookSpeedX = null;

        /// <summary>
        /// Compared against the camera's raw quaternion x component, not an angle. For pure pitch
        /// that component is sin(angle/2), so -0.5 means -60 degrees.
        /// </summary>
        [Tooltip("The min rotation limit for the x axis from -1 to 0")]
        [SerializeField] FloatReference xMinRotLimit = null;


        [Tooltip("The max rotation limit for the x axis from 0 to 1")]
        [SerializeField] FloatReference xMaxRotLimit = null;




        [Space(order = 0)]
        [SubHeader("Look Y Settings", order = 1)]
        [SerializeField] FloatReference lookY      = null;

        [SerializeField] FloatReference lookSpeedY = null;


        /// <summary>
        /// Checked against the quaternion y component of the camera's local rotation, in the same
        /// units as the x limits.
        /// </summary>
        [Tooltip("The min rotation limit for the y axis from -1 to 0")]
        [SerializeField] FloatReference yMinRotLimit = null;

        [Tooltip("The max rotation limit for the y axis from -1 to 0")]
        [SerializeField] FloatReference yMaxRotLimit = null;



        Coroutine playerLookCoroutine = null;

        public void StartLooking()
        {
            if(playerLookCoroutine == null)
            {
                DebugMessage.Log(debug, this, "Start looking");
                playerLookCoroutine =  StartCoroutine(Look());
                return;
            }

            DebugMessage.LogWarning(debug, this, "Cant start looking, its allready started");
        }

        public void StopLooking()
        {
            if (playerLookCoroutine != null)
            {
                DebugMessage.Log(debug, this, "Stop looking");
                StopCoroutine(playerLookCoroutine);
                playerLookCoroutine = null;
                return;
            }

            DebugMessage.LogWarning(debug, this, "Cant stop looking because target is nog looking");
        }

        IEnumerator Look()
        {
            while (Application.isPlaying)
            {
                // Speeds scale raw input into degrees per frame with no time factor: lookX 0.5
                // times lookSpeedX 4 yaws the body 2 degrees each frame, so the turn rate follows
                // the frame rate.
                float xLook = lookX.value * lookSpeedX.value;
                float yLook = lookY.value * lookSpeedY.value;
                playerTransform.value.Rotate(0, xLook, 0);
                // Negated so that positive vertical input pitches the camera upward, since a
                // positive x rotation in Unity tilts it downward.
                playerCamera.value.transform.Rotate(-yLook, 0, 0);


                #region Look Limits Checks
                #region X Rotation Limit Checks
                // When the limit is crossed, only the x component is overwritten with the limit,
                // and y, z and w are kept. With xMaxRotLimit 0.5, a camera at x 0.6 is set back to
                // 0.5.
                if (playerCamera.value.transform.localRotation.x >= xMaxRotLimit.value)
                {
                    DebugMessage.Log(debug, this, "Camera is at max X rotation limit");
                    playerCamera.value.transform.localRotation = new Quaternion(xMaxRotLimit.value, playerCamera.value.transform.localRotation.y, playerCamera.value.transform.localRotation.z, playerCamera.value.transform.localRotation.w);
                }


                if (playerCamera.value.transform.localRotation.x <= xMinRotLimit.value)
                {
                    DebugMessage.Log(debug, this, "Camera is at min X rotation limit");
                    playerCamera.value.transform.localRotation = new Quaternion(xMinRotLimit.value, playerCamera.value.transform.localRotation.y, playerCamera.value.transform.localRotation.z, playerCamera.value.transform.localRotation.w);
                }
                #endregion


                #region Y Rotation Limit Checks
                // Same clamp on the y component. Max and min are checked in turn, so if max is not
                // above min, the min check runs last and wins.
                if(playerCamera.value.transform.localRotation.y >= yMaxRotLimit.value)
                {
                    DebugMessage.Log(debug, this, "Camera is at max y rotation limit");
                    playerCamera.value.transform.localRotation = new Quaternion(playerCamera.value.transform.localRotation.x, yMaxRotLimit.value, playerCamera.value.transform.localRotation.z, playerCamera.value.transform.localRotation.w);
                }

                if (playerCamera.value.transform.localRotation.y <= yMinRotLimit.value)
                {
                    DebugMessage.Log(debug, this, "Camera is at min Y rotation limit");
                    playerCamera.value.transform.localRotation = new Quaternion(playerCamera.value.transform.localRotation.x, yMinRotLimit.value, playerCamera.value.transform.localRotation.z, playerCamera.value.transform.localRotation.w);
                }
                #endregion
                #endregion

                // Each loop pass runs once per frame, after rendering.
                yield return new WaitForEndOfFrame();
            }
        }

        /// <summary>
        /// Can be called whether or not Look is running, and the next Look pass continues from the
        /// reset rotation.
        /// </summary>
        public void ResetLook()
        {
            DebugMessage.Log(debug, this, "Reset player camera look rotation");
            // Sets local rotation, so the camera ends up level and facing the same way as the
            // body, whatever the body's facing.
            playerCamera.value.transform.localRotation = new Quaternion(0 ,0, 0, 1);
        }

    }
}
