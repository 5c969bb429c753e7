/*
 * Variable asset holding one GoalUIData and copying its parts into other variables. Each Get
 * method reads one field of the held data and writes its current value into the target passed in:
 * a StringVariable for text, a SpriteVariable for the icon.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Incidents.UI
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Incidents/UI/Variables/" + nameof(GoalUIData))]
    public class GoalUIDataVariable : Variable<GoalUIData, GoalUIDataVariable>
    {
        public void GetTitle(StringVariable target)
        {
            // If the held data, its title reference or the target is null, the exception is caught
            // and only a warning is logged, and the target keeps its old value.
            try
            {
                DebugMessage.Log(debug, this, "Get Title in " + target);
                target.value = value.Title.value;
            }
            catch
            {
                DebugMessage.LogWarning(true, this, "Cant get goal title");
            }
        }

        /// <summary>
        /// This method has no try block, so a missing value or description reference throws to the
        /// caller.
        /// </summary>
        public void GetDescription(StringVariable target)
        {
            DebugMessage.Log(debug, this, "Get Description for " + target);
            target.value = value.GoalDescription.value;
        }

        public void GetGoalIcon(SpriteVariable target)
        {
            try
            {
                // The log line reads the icon before the assignment, so null goal data fails here
                // and the target keeps its old sprite.
                DebugMessage.Log(debug, this, "GetGoalIcon " + value.GoalIcon.value + " and store in " + target);
                target.value = value.GoalIcon.value;
            }
            catch
            {
                DebugMessage.LogWarning(true, this, "Cant get goal icon");
            }
        }

        public void GetIncidentCompletedText(StringVariable target)
        {
            try
            {
                DebugMessage.Log(debug, this, "GetGoalCompletedText " + value.CompletedText.value + ". and store in " + target);
                target.value = value.CompletedText.value;
            }
            catch
            {
                DebugMessage.LogWarning(true, this, "Cant get incident completed text");
            }
        }

        public void GetIncidentFailedText(StringVariable target)
        {
            try
            {
                DebugMessage.Log(debug, this, "GetGoalFailedText " + value.FailedText.value + ". and store in " + target);
                target.value = value.FailedText.value;
            }
            catch
            {
                DebugMessage.LogWarning(true, this, "Cant get incident failed text");
            }
        }
    }
}
