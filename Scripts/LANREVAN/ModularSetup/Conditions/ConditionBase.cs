/*
 * Abstract condition asset. Reading _isMet first runs CheckRefrence, then evaluates IsMet again on
 * every read and stores the result in the serialized isMet field for the inspector. Enable clears
 * that stored value.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup.Conditions
{
    [System.Serializable]
    public abstract class ConditionBase : ScriptableObjectBase
    {
        [Header("Condition")]
        [ReadOnly]
        [SerializeField] bool isMet;

        public abstract bool IsMet();

        internal abstract void CheckRefrence();

        [HideInInspector]
        public bool _isMet
        {
            get
            {
                CheckRefrence();
                return isMet = IsMet();
            }
            set
            {

            }
        }

        public override void Enable()
        {
            base.Enable();
            _isMet = false;
            isMet = false;
        }
    }
}
