/*
 * One quick play difficulty entry in the menu. Setup is called by the parent menu with an item. It
 * copies the item's difficulty, title and description into local fields, also writes them into
 * shared references, and then raises onSetup. OnClick is wired to a toggle. It writes this entry's
 * stored values back into those shared references so they describe the clicked entry, then raises
 * onClickOn or onClickOff depending on the toggle state. OnShow and OnHide only raise their
 * events.
 */
using UnityEngine;

using LANREVAN.ModularSetup;

using LANREVAN.GameModes.QuickPlay;

namespace LANREVAN.GameModesOK.QuickPlay.UI
{
    public class UIMenuQuickPlayElement
        : MonoBehaviourBase
    {
        [Header("UI Menu Quick Play Element")]
        [SerializeField, ReadOnly] private QuickPlayDifficultySetting quickPlaySetting;

        [SubHeader("Refrences", order = 1), Space(order = 0), SerializeField, Tooltip("The difficulty type for the currently selected/setup element")]
        private QuickPlayDifficultyTypeReference currentDifficultyType;
        [SerializeField, Tooltip("The title for the currently selected/setup element")]
        private StringReference currentElementTitle;
        [SerializeField, Tooltip("The description for the currently selected/setup element")]
        private StringReference currentDescription;

        /// <summary>
        /// Local copies taken at Setup, kept because the shared references are overwritten by every
        /// element's Setup and by every click. OnClick writes these copies back.
        /// </summary>
        [Space, SerializeField, ReadOnly]
        private QuickPlayDifficultyType difficultyType;
        [SerializeField, ReadOnly] private string elementTitle;
        [SerializeField, ReadOnly] private string elementDescription;

        [SubHeader("Events Setup", order = 1), Space(order = 0), SerializeField]
        private UnityEvent onSetup;

        [SubHeader("Events Click", order = 1), Space(order = 0), SerializeField]
        private UnityEvent onClickOn;
        [SerializeField] private UnityEvent onClickOff;

        [SubHeader("Events Visibility", order = 1), Space(order = 0), SerializeField]
        private UnityEvent onShow;
        [SerializeField] private UnityEvent onHide;

        #region Public Functions

        /// <summary>
        /// Setup by UIMenuQuickPlay
        /// </summary>
        /// <param name="item">The item associated with this specific element</param>
        public void Setup(QuickPlayDifficultySetting item, int index)
        {
            quickPlaySetting = item;

            //Setup local values for future button selection including the associated id
            difficultyType = currentDifficultyType.value = item.difficulty;
            // Each chained assignment stores the value both locally and in the shared reference.
            // After the menu sets up all elements in order, the shared references hold the last
            // item's values until a click.
            elementTitle = currentElementTitle.value = item.title.value;
            elementDescription = currentDescription.value = item.description.value;

            onSetup.OnInvoke(this);
        }

        /// <summary>
        /// Called by button click, toggle
        /// </summary>
        public void OnClick(bool value)
        {
            DebugMessage.Log(debug, this, "On Click");

            //Set the difficulty text to the current checkbox selection
            currentElementTitle.value = elementTitle;
            currentDescription.value = elementDescription;
            currentDifficultyType.value = difficultyType;

            // The shared references are updated whatever the toggle state, before either event is
            // raised.
            if (value)
            {
                onClickOn.OnInvoke(this);
            }
            else
            {
                onClickOff.OnInvoke(this);
            }
        }

        public void OnShow()
        {
            DebugMessage.Log(debug, this, "OnShow");
            onShow.OnInvoke(this);
        }

        public void OnHide()
        {
            DebugMessage.Log(debug, this, "OnHide");
            onHide.OnInvoke(this);
        }

        #endregion
    }
}
