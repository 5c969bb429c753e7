/*
 * Common component base with a description and a debug flag, plus event-callable helpers that
 * publish this GameObject into a variable or destroy it.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    public class MonoBehaviourBase : MonoBehaviour
    {
        [HeaderInfo("Used to add a description to this object if needed")] [SerializeField, TextArea(0, 100)] public string description;
        [HeaderInfo("Used to activate the debugmessages for this object")] public bool debug;

        public void GetGameObject(GameObjectVariable variable)
        {
            DebugMessage.Log(debug, this, $"Get Gameobject {gameObject}");

            variable.value = gameObject;         
        }
        public void DestroyGameObject()
        {
            DebugMessage.Log(debug, this, $"Destroy GameObject");

            // Destroys the whole GameObject, not just this component; Unity applies the
            // destruction at the end of the current frame.
            Destroy(gameObject);
        }
    }
}
