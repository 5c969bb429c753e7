/*
 * Forwards Unity's OnApplicationQuit message to the onApplicationQuit event, so its listeners run
 * when the player quits or Play mode ends in the editor.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    public class OnApplicationQuitGameEvent : MonoBehaviourBase
    {
        [Header("On Application Quit Game Event")]
        [SerializeField] private UnityEvent onApplicationQuit;

        private void OnApplicationQuit()
        {
            DebugMessage.Log(debug, this, "On Application Quit");

            onApplicationQuit.OnInvoke(this);
        }
    }

}
