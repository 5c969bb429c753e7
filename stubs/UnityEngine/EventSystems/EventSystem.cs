// Stand-in for the Unity engine (not Unity itself): the event system's current selection.
namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake() { }
        protected virtual void OnEnable() { }
        protected virtual void Start() { }
        protected virtual void OnDisable() { }
        protected virtual void OnDestroy() { }
    }

    public class EventSystem : UIBehaviour
    {
        static EventSystem currentSystem;

        public static EventSystem current
        {
            get => currentSystem ? currentSystem : null;
            set => currentSystem = value;
        }

        public GameObject currentSelectedGameObject { get; private set; }

        protected override void OnEnable()
        {
            if (!currentSystem) currentSystem = this;
        }

        protected override void OnDisable()
        {
            if (currentSystem == this) currentSystem = null;
        }

        /// <summary>
        /// Only stores the object here; Unity also sends deselect and select events.
        /// </summary>
        public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;
    }
}
