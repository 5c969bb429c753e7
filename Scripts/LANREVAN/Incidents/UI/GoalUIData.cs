/*
 * Asset holding the display content for one goal type: title, description, extra information,
 * completed and failed feedback text, and an icon. Each property passes the inherited debug flag
 * to a log call and returns its backing field unchanged. GetIncidentGoalUIData picks assets by
 * GoalType.
 */
using UnityEngine;
using LANREVAN.UI;
using LANREVAN.ModularSetup;

namespace LANREVAN.Incidents.UI
{
    /// <summary>
    /// Makes this type creatable from Unity's asset Create menu at the given path.
    /// </summary>
    [CreateAssetMenu(menuName = "ScriptableObjects/Incidents/UI/UIData/GoalUIData")]
    public class GoalUIData : UIData
    {
        [Header("Goal UI Data")]
        [SerializeField] public IncidentGoalType goalType;
        [Space, SubHeader("Goal text")]
        [Tooltip("The title for this goal")]
        [SerializeField] public StringReference title;
        [Tooltip("A description for this goal")]
        [SerializeField] public StringReference goalDescription;
        [Tooltip("Extra information for this goal")]
        [SerializeField] internal StringReference information;
        [Space, SubHeader("Feedback Text")]
        [SerializeField] internal StringReference completedText;
        [SerializeField] internal StringReference failedText;
        [Space, SubHeader("Visuals")]
        [SerializeField] internal SpriteReference goalIcon;

        /// <summary>
        /// Every read goes through this logging getter, including each comparison made during a
        /// lookup.
        /// </summary>
        public IncidentGoalType GoalType { get { DebugMessage.Log(debug, this, "Get goalType"); return goalType; } }
        public StringReference Title { get { DebugMessage.Log(debug, this, "Get title"); return title; } }
        public StringReference GoalDescription { get { DebugMessage.Log(debug, this, "Get goalDesciption"); return goalDescription; } }
        public StringReference Information { get { DebugMessage.Log(debug, this, "Get information"); return information; } }
        public StringReference CompletedText { get { DebugMessage.Log(debug, this, "Get completedText"); return completedText; } }
        public StringReference FailedText { get { DebugMessage.Log(debug, this, "Get failedText"); return failedText; } }
        public SpriteReference GoalIcon { get { DebugMessage.Log(debug, this, "Get goalIcon"); return goalIcon; } }
    }
}
