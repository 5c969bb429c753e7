// Stand-in for the Unity engine (not Unity itself): the event system's current selection.
namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour
    {
        public bool IsActive() => isActiveAndEnabled;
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
        public GameObject firstSelectedGameObject { get; set; }

        void OnEnable()
        {
            if (!currentSystem) currentSystem = this;
        }

        void OnDisable()
        {
            if (currentSystem == this) currentSystem = null;
        }

        public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;
    }
}
