/*
 * Moves the EventSystem's selection forward or backward through an ordered list of Selectables,
 * wrapping at both ends. Each step first finds the position of the currently selected object in
 * the list, then shifts the index and selects the neighbour. currentSelected and
 * currentSelectedIndex are shown read-only in the inspector and keep their values between calls.
 * The selectables should have navigation set to None; the code only warns when they do not.
 */
using LANREVAN.ModularSetup;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace LANREVAN.UI.Extensions
{
    public class UISelectablesNavigation : MonoBehaviourBase
    {
        [Header("UI Selectables Navigation")]
        [SerializeField] private EventSystem system;

        [HeaderInfo("Navigation in selectables should be None")]
        [SerializeField] private List<Selectable> selectables = new List<Selectable>();

        [Space()]
        [SerializeField][ReadOnly] private Selectable currentSelected;
        /// <summary>
        /// This holds the last position found or chosen, and SelectNext and SelectPrevious move it
        /// by one.
        /// </summary>
        [SerializeField][ReadOnly] private int currentSelectedIndex;

        public void SetEventSystem(EventSystem target)
        {
            DebugMessage.Log(debug, this, "Set Event System to " + target);
            system = target;
        }

        /// <summary>
        /// Returns false without touching the index when no EventSystem is set, when nothing is
        /// selected, or when the selected object is not in the list. It returns true after storing
        /// the object's position.
        /// </summary>
        private bool ValidateCurrentSelected()
        {
            Selectable current = null;
            try
            {
                if (system == null)
                {
                    DebugMessage.LogError(true, this, "No Event System assigned");
                    return false;
                }

                // This throws when nothing is selected, and the catch below turns that into a
                // false result.
                current = system.currentSelectedGameObject.GetComponent<Selectable>();

                if (!selectables.Contains(current))
                {
                    DebugMessage.LogWarning(debug, this, "Current selected object is not in this set, cant find next target, ABORT");
                    return false;
                }

                if (current.navigation.mode != Navigation.Mode.None)
                {
                    DebugMessage.LogWarning(debug, this, "Navigation should be None");
                }
            }
            catch
            {
                DebugMessage.LogWarning(debug, this, "Current selected object is not in this set, cant find next target, ABORT");
                return false;
            }

            current = system.currentSelectedGameObject.GetComponent<Selectable>();
            // A linear search that stops at the first match, so an entry listed twice always
            // resolves to its earliest index.
            for (int i = 0; i < selectables.Count; i++)
            {
                if (current == selectables[i])
                {
                    currentSelectedIndex = i;
                    break;
                }
            }

            return true;
        }

        private void SetCurrentSelected()
        {
            DebugMessage.Log(debug, this, "Set Current Selected at index " + currentSelectedIndex);
            // This relies on currentSelectedIndex being inside the list, which the wrap in
            // SelectNext and SelectPrevious ensures.
            currentSelected = selectables[currentSelectedIndex];
            if (currentSelected.navigation.mode != Navigation.Mode.None)
            {
                DebugMessage.LogWarning(debug, this, "Navigation should be None");
            }
            system.SetSelectedGameObject(currentSelected.gameObject);
            DebugMessage.Log(debug, this, "Set current selected object to " + currentSelected);
        }

        public void SelectNext()
        {
            DebugMessage.Log(debug, this, "Select Next");
            if (!ValidateCurrentSelected())
            {
                DebugMessage.Log(debug, this, "Validate Current Selected = false");
                return;
            }

            // With three selectables and index 2 selected, the increment gives 3, which wraps to
            // 0.
            currentSelectedIndex++;
            if(currentSelectedIndex >= selectables.Count)
            {
                DebugMessage.Log(debug, this, "Last object was selected, now selecting the first");
                currentSelectedIndex = 0;
            }

            SetCurrentSelected();
        }

        public void SelectPrevious()
        {
            if (!ValidateCurrentSelected())
            {
                return;
            }

            // With index 0 selected, the decrement gives -1, which wraps to Count - 1, the last
            // entry.
            currentSelectedIndex--;
            if (currentSelectedIndex < 0)
            {
                DebugMessage.Log(debug, this, "First object was selected, now selecting the last");
                currentSelectedIndex = selectables.Count -1;
            }

            SetCurrentSelected();
        }
    }
}
