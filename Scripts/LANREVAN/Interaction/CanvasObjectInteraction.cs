using System;
using LANREVAN.ModularSetup;
using UnityEngine;
using UnityEngine.Events;

namespace LANREVAN.Interaction
{
    /// <summary>
    /// An interaction used to be able to interact with an object by changing the camera to the canvas zoom camera and projecting UI on an canvas near the projected object.
    ///
    /// NOTE  This interaction requires a camera socket to be set in the Editorenvironment interaction component, the other socket can be set up via script
    /// </summary>
    public class CanvasObjectInteraction : RayCastObjectInteraction
    {
        #region Header
        
        [Header("Canvas Object Interaction")]
        #endregion
        #region References

        [SerializeField] protected TransformReference cameraSocket;

        /// <summary>
        /// Returns the reference itself, not its value. CanvasInteraction reads the socket
        /// transform through it when it switches cameras.
        /// </summary>
        public TransformReference CameraSocket
        {
            get
            {
                DebugMessage.Log(debug, this, "Get cameraSocket");
                return cameraSocket;
            }
        }

        /// <summary>
        /// Lets the socket be assigned from script instead of in the editor. It overwrites the
        /// value that CameraSocket hands out.
        /// </summary>
        public void SetCameraSocket(Transform target)
        {
            DebugMessage.Log(debug, this, "Set Camera Socket to "+target);
            cameraSocket.value = target;
        }
        
        #endregion
    }
}
