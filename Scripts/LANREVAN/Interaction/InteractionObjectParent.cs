/*
 * Component on a child GameObject that points to its owning InteractionObject, exposed read-only
 * with optional debug logging on each access.
 */
using UnityEngine;
using LANREVAN.ModularSetup;

namespace LANREVAN.Interaction
{
    public class InteractionObjectParent : MonoBehaviourBase
    {
        [SerializeField]
        protected InteractionObject parent;

        public InteractionObject Parent
        {
            get
            {
                DebugMessage.Log(debug, this, "Get parent");
                return parent;
            }
        }       
    }
}
