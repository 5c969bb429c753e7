/*
 * Asset holding the display content for one incident type: title, description, completed and
 * failed feedback text, and an icon. All fields are internal, so code outside the assembly reads
 * them only through the logging getters. GetIncidentUIData picks assets by IncidentType.
 */
using UnityEngine;
using LANREVAN.UI;
using LANREVAN.ModularSetup;

namespace LANREVAN.Incidents.UI
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Incidents/UI/UIData/IncidentUIData")]
    public class IncidentUIData : UIData
    {
        [Header("Incident UI Data")]
        [SerializeField] internal IncidentType incidentType;
        [Space]
        [Tooltip("The name for this incident")]
        [SerializeField] internal StringReference title;
        [Tooltip("The description for this incident")]
        [SerializeField] internal StringReference incidentDescription;
        /// <summary>
        /// The order values make Unity draw the Space decorator before the SubHeader decorator.
        /// </summary>
        [Space(order = 0), SubHeader("Feedback Text", order = 1)]
        [SerializeField] internal StringReference completedText;
        [SerializeField] internal StringReference failedText;
        [Space(order = 0), SubHeader("Visuals", order = 1)]
        [SerializeField] internal SpriteReference incidentIcon;

        /// <summary>
        /// Each getter logs with the inherited debug flag and returns the field as is, so a null
        /// reference here reaches the variable methods that read it.
        /// </summary>
        public IncidentType IncidentType { get { DebugMessage.Log(debug, this, "Get incidentType"); return incidentType; } }
        public StringReference Title { get { DebugMessage.Log(debug, this, "Get title"); return title; } }
        public StringReference IncidentDescription { get { DebugMessage.Log(debug, this, "Get incidentDesciption"); return incidentDescription; } }
        public StringReference CompletedText { get { DebugMessage.Log(debug, this, "Get completedText"); return completedText; } }
        public StringReference FailedText { get { DebugMessage.Log(debug, this, "Get failedText"); return failedText; } }
        public SpriteReference IncidentIcon { get { DebugMessage.Log(debug, this, "Get incidentIcon"); return incidentIcon; } }
    }
}
