/*
 * An ObjectInteractionVariable asset type whose three use handlers each log their own name through
 * DebugMessage, then report a fixed error through Debug.LogError. They change no fields.
 */
using UnityEngine;

namespace LANREVAN.Interaction
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Interaction/Variable/UseObjectInteraction")]
    public class UseObjectInteractionVariable : LANREVAN.Interaction.ObjectInteractionVariable
    {
        public void OnStartUseHover()
        {
            LANREVAN.ModularSetup.DebugMessage.Log(debug, this, "On Start Use Hover");
            Debug.LogError("UITGECOMMENT, MAAR MOET NOG REPLACED met useableobjectinteractionvariable");
        }

        public void OnStopUseHover()
        {
            LANREVAN.ModularSetup.DebugMessage.Log(debug, this, "On Stop Use Hover");

            Debug.LogError("UITGECOMMENT, MAAR MOET NOG REPLACED met useableobjectinteractionvariable");
        }

        /// <summary>
        /// Only this handler guards its log calls: if either throws, the exception is swallowed and
        /// a fallback message is logged instead.
        /// </summary>
        public void OnUseInteract()
        {
            try
            {
                LANREVAN.ModularSetup.DebugMessage.Log(debug, this, "On Use Interact");

                Debug.LogError("UITGECOMMENT, MAAR MOET NOG REPLACED met useableobjectinteractionvariable");
            }
            catch
            {
                LANREVAN.ModularSetup.DebugMessage.Log(debug, this, "Cant Use Interact");
            }
        }
    }
}
