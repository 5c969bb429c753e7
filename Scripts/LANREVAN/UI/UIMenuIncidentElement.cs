/*
 * Drives one incident entry in a menu. Setup copies an incident's name, description, type,
 * difficulty, index, goals and goal counts into private fields and into reference variables that
 * describe the currently selected element, and registers itself as that element. SetRefrences
 * writes these values back into the same references, so OnClick and OnChange make this element
 * current again before raising their events. The two variable classes at the end pass
 * SetRefrences, OnChange and goal lookups on to the element they hold.
 */
using System.Collections.Generic;
using UnityEngine;
using LANREVAN.ModularSetup;
using LANREVAN.Incidents;
using LANREVAN.Network;
using UnityEngine.UI;

namespace LANREVAN.UI
{
    public class UIMenuIncidentElement : MonoBehaviourBase
    {
        [Header("UI Menu Incident Element")]
        [SerializeField, ReadOnly]  private Incident elementIncident = default;

        [Space(order = 0), SubHeader("Refrences", order = 1)]
        [Tooltip("The currently selected incident")]
        [SerializeField] private IncidentReference currentIncident = default;
        [Tooltip("The incident title for the currently setup/selected element")]
        [SerializeField] private StringReference currentElementTitle = default;
        [Tooltip("The incident description for the currently setup/selected element")]
        [SerializeField] private StringReference currentElementDescription = default;
        [Tooltip("The incident type for the currently setup/selected element")]
        [SerializeField] private IncidentTypeReference currentElementType = default;
        [Tooltip("The incident difficulty for the currently setup/selected element")]
        [SerializeField] private DifficultyTypeRefrence currentElementDifficultyType = default;
        [Tooltip("The custom play element index for the currently setup/selected element")]
        [SerializeField] private IntReference currentElementIndex = default;
        [Tooltip("The custom play element index TEXT for the currently setup/selected element")]
        [SerializeField] private StringReference currentElementIndexText = default;
        [Tooltip("The currently setup/selected custom play element ")]
        [SerializeField] private UIMenuIncidentElementRefrence currentElement = default;

        /// <summary>
        /// Private snapshots taken in Setup; SetRefrences restores the shared references from these
        /// rather than from the incident.
        /// </summary>
        [Space, SerializeField, ReadOnly]  private string incidentTitle = "";
        [SerializeField, ReadOnly]  private string incidentDescription = "";
        [SerializeField, ReadOnly]  private IncidentType incidentType = default;
        [SerializeField, ReadOnly]  private DifficultyType difficultyType = default;
        [SerializeField, ReadOnly]  private int incidentIndex = default;

        [Space, ReadOnly]
        [SerializeField] private List<IncidentGoal> goals = new List<IncidentGoal>();
        [Space, Tooltip("The incident goals for the currently setup/selected element")]
        [SerializeField] private IncidentGoalRuntimeSet currentElementGoals = default;
        [SerializeField] private IntReference currentGoalsAmount = default;
        [SerializeField] private IntReference currentCompletedGoalsAmount = default;
        [SerializeField] private IntReference currentFailedGoalsAmount = default;

        /// <summary>
        /// Goal counts taken from the incident, refreshed in Setup and SetRefrences so they follow
        /// progress made after setup.
        /// </summary>
        [SerializeField, ReadOnly]  private int goalsAmount = default;
        [SerializeField, ReadOnly]  private int completedGoalsAmount = default;
        [SerializeField, ReadOnly]  private int failedGoalsAmount = default;

        [Space(order = 0), SubHeader("Setup Events", order = 1)]
        [SerializeField] private UnityEvent onSetupEvent = default;

        [Space(order = 0), SubHeader("Click Events", order = 1)]
        [SerializeField] private UnityEvent onClickOn = default;
        [SerializeField] private UnityEvent onClickOff = default;
        
        [Space(order = 0), SubHeader("Visibility Events", order = 1)]
        [SerializeField] private UnityEvent onShow = default;
        [SerializeField] private UnityEvent onHide = default;

        [Space(order = 0), SubHeader("Changed Events", order = 1)]
        [SerializeField] private UnityEvent onChange = default;
        /// <summary>
        /// The index is the element's position as assigned by its creator, for example 2 for the
        /// third incident.
        /// </summary>
        public void Setup(Incident item, int index)
        {
            DebugMessage.Log(debug, this, "Setup");
            // Each chained assignment stores a value in the private field and the shared reference
            // in one step.
            elementIncident = currentIncident.value = item;
            
            incidentTitle = currentElementTitle.value = item.IncidentName.value; 
            incidentDescription = currentElementDescription.value = item.IncidentDescription.value; 
            incidentType = currentElementType.value = item.Type.value; 
            difficultyType = currentElementDifficultyType.value = item.Difficulty.value; 
            incidentIndex = currentElementIndex.value = index; 
            // A string form of the index, for text fields.
            currentElementIndexText.value = index.ToString();
            
            // Registers this element as the current one so variable-based calls reach it.
            currentElement.value = this;

            // Goal data is guarded: if anything here throws, the error is logged, the remaining
            // counts keep their earlier values, and onSetupEvent is still raised.
            try
            {
                goals = item.Goals;
                currentElementGoals.SetItems(goals);
                goalsAmount = currentGoalsAmount.value = item.goalsAmount;
                completedGoalsAmount = currentCompletedGoalsAmount.value = item.completedGoalsAmount;
                failedGoalsAmount = currentFailedGoalsAmount.value = item.failedGoalsAmount;
            }
            catch
            {
                DebugMessage.LogError(true, this, "No goals found for " + item);
            }

            onSetupEvent.OnInvoke(this);
        }

        /// <summary>
        /// Makes this element current again by restoring the shared references from its snapshots.
        /// </summary>
        public void SetRefrences()
        {
            DebugMessage.Log(debug, this, "Set Refrences");
            
            currentIncident.value = elementIncident;
            
            currentElementTitle.value = incidentTitle; 
            currentElementDescription.value = incidentDescription; 
            currentElementIndex.value = incidentIndex; 
            currentElementIndexText.value = incidentIndex.ToString();
            currentElementType.value = incidentType; 
            currentElementDifficultyType.value = difficultyType; 
            
            currentElement.value = this;


            // Unlike Setup, this block has no try, so a missing incident or goal list throws to
            // the caller.
            goals = elementIncident.Goals;
            currentElementGoals.SetItems(goals);
            goalsAmount = currentGoalsAmount.value = elementIncident.goalsAmount;
            completedGoalsAmount = currentCompletedGoalsAmount.value = elementIncident.completedGoalsAmount;
            failedGoalsAmount = currentFailedGoalsAmount.value = elementIncident.failedGoalsAmount;
        }


        /// <summary>
        /// value picks the event: true raises onClickOn, false raises onClickOff.
        /// </summary>
        public void OnClick(bool value)
        {
            DebugMessage.Log(debug, this, "On Click");
            // Runs first so listeners of the click events read this element's data.
            SetRefrences();
            
            try
            {
                // Sets the same goals again that SetRefrences just set, but inside a try so an
                // error is logged instead of thrown.
                currentElementGoals.SetItems(goals);
            }
            catch
            {
                DebugMessage.LogError(true, this, "No goals found for custom play element");
            }

            if(value)
                onClickOn.OnInvoke(this);
            else
                onClickOff.OnInvoke(this);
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

        /// <summary>
        /// Refreshes the shared references before onChange so listeners read current data.
        /// </summary>
        public void OnChange()
        { 
            DebugMessage.Log(debug, this, "OnChange");
            SetRefrences();
            onChange.OnInvoke(this);
        }
    }

    /// <summary>
    /// Variable asset holding an element, so events can reach whichever element is current.
    /// </summary>
    [System.Serializable, CreateAssetMenu(menuName = "ScriptableObjects/UIMenu/Incident/Variable/UIMenuIncidentElement")]
    public class UIMenuIncidentElementVariable : Variable<UIMenuIncidentElement, UIMenuIncidentElementVariable>
    {
        public void SetRefrences()
        { 
            DebugMessage.Log(debug, this, "SetRefrences");
            // Calls straight through to the held element, which must be set first, as Setup or
            // SetRefrences do.
            value.SetRefrences();
        }

        public void OnChange()
        { 
            DebugMessage.Log(debug, this, "OnChange");
            value.OnChange();
        }
    }

    /// <summary>
    /// Variable asset holding a goal element, forwarding calls to it.
    /// </summary>
    [System.Serializable, CreateAssetMenu(menuName = "ScriptableObjects/UIMenu/Incident/Variable/UIMenuGoalElement")]
    public class UIMenuGoalElementVariable : Variable<UIMenuGoalElement, UIMenuGoalElementVariable>
    {
        public void GetGoal(IncidentGoalVariable target)
        { 
            DebugMessage.Log(debug, this, "Get Goal in " + target);
            // Copies the held element's goal into the given goal variable.
            target.value = value.GetElementGoal();
        }

        public void SetRefrences()
        { 
            value.SetRefrences();
        }

        public void OnChange()
        { 
            DebugMessage.Log(debug, this, "OnChange on " + value);
            value.OnChange();
        }
    }
}
