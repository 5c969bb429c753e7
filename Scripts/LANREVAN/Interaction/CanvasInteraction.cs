using LANREVAN.ModularSetup;
using UnityEngine;
using UnityEngine.Events;

namespace LANREVAN.Interaction
{
    /// <summary>
    /// An interaction used to change the camera on objects wiht the canvas interaction, on the canvas interaction camera a canvas with UI objects is projected so it can be used for UI inputs
    /// </summary>
    [CreateAssetMenu(menuName = "ScriptableObjects/Interaction/Interactions/Canvas")]
    public class CanvasInteraction : StandardInteraction
    {
        #region Header

        [Header("Canvas Interaction", order = 0)]
        [HeaderInfo("Interaction to change the target camera to the canvas zoom camera and position to interaction object camera socket", order = 1)]
        
        #endregion
        
        #region References

        [Space(order = 2)]
        [SubHeader("Refrences GET", order = 3)]
        [SerializeField] private CameraReference playerCamera;
        [SerializeField] private CameraReference canvasInteractionCamera;
        [Space(order = 0)]
        [SubHeader("Refrences SET", order = 1)]
        [SerializeField] private BoolReference isUsingCanvasInteraction;
        [SerializeField] private TransformReference targetObjectCameraSocket;

        #endregion
        
        /// <summary>
        /// Restores the player view. Moving the zoom camera back under the player camera stops it
        /// from following the last target object after the interaction ends.
        /// </summary>
        protected override void OnNeutralState()
        {
            base.OnNeutralState();
            
            playerCamera.value.enabled = true;                                      //Enable player cam
            canvasInteractionCamera.value.enabled = false;                          //disable zoom cam
            canvasInteractionCamera.value.transform.parent = playerCamera.value.transform;    //reset parent of zoom camera so it doesnt move with target object

            isUsingCanvasInteraction.value = false;
        }

        protected override void OnOtherState()
        {
            base.OnOtherState();
            
            // The target object interaction must be a CanvasObjectInteraction. Any other type
            // makes the `as` cast yield null, and reading CameraSocket then throws.
            targetObjectCameraSocket.value = (targetObjectInteraction.value as CanvasObjectInteraction).CameraSocket.value;  //Set the target camerasocket to the target object camera socket
            
            // Position and rotation are copied before parenting because assigning transform.parent
            // keeps the world pose. The camera therefore sits exactly on the socket with a zero
            // local offset, and it stays there as the object moves.
            canvasInteractionCamera.value.transform.position = targetObjectCameraSocket.value.position;     //set Position
            canvasInteractionCamera.value.transform.rotation = targetObjectCameraSocket.value.rotation;         //set rotation
            
            canvasInteractionCamera.value.transform.parent = targetObjectCameraSocket.value;                     //set parent so it follows the object when it moves
            
            // The player camera is switched off first, so only the canvas camera is rendering once
            // both lines have run.
            playerCamera.value.enabled = false;                                                    //disable player camera
            canvasInteractionCamera.value.enabled = true;                                          //enable canvas camera

            isUsingCanvasInteraction.value = true;                                                                 //change to using
            
        }
    }
}
