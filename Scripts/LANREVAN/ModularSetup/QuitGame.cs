/*
 * Component exposing Quit to events; Application.Quit does nothing in the editor.
 */
using UnityEngine;


namespace LANREVAN.ModularSetup
{
    public class QuitGame : MonoBehaviourBase
    {
        public void Quit()
        {
            DebugMessage.Log(debug, this, "Quit");
            Application.Quit();
        }
    }
}
