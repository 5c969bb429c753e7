/*
 * Draws a scrollable debug window listing every goal of every incident in a runtime set, with
 * sub-goals indented 20 pixels per level and top-level goals in bold. Each goal row has a toggle.
 * Ticking an uncompleted goal marks it and, recursively, all its sub-goals completed, while
 * unticking a completed goal has no effect.
 */
using LANREVAN.Incidents;
using UnityEngine;
using Explain;

public class IncidentStatesGUI : GUIBehaviour
{
    [SerializeField] private IncidentRuntimeSet incidents;

    private Vector2 scrollPosition = Vector2.zero;

    private void Start()
    {
        Initialize("Incident States");
    }

    protected override void OnWindowGUI()
    {
        using (GUILayout.ScrollViewScope scrollView = new GUILayout.ScrollViewScope(scrollPosition))
        {
            // The scroll position is stored back each call, or the view would jump to the top on
            // every redraw.
            scrollPosition = scrollView.scrollPosition;

            foreach (Incident incident in incidents.GetItems())
            {
                foreach (IncidentGoal goal in incident.Goals)
                {
                    DrawIncidentGoal(goal, 0);

                    GUILayout.Space(10);
                }
            }
        }
    }

    private void DrawIncidentGoal(IncidentGoal incidentGoal, int indentLevel)
    {
        using (new GUILayout.HorizontalScope())
        {
            GUILayout.Space(indentLevel * 20);
            bool isCompleted = GUILayout.Toggle(incidentGoal.IsCompleted, GUIContent.none, GUILayout.ExpandWidth(false));
            GUILayout.Label(incidentGoal.name, indentLevel == 0 ? boldLabelStyle : labelStyle);

            // Only a false-to-true change acts; the toggle is drawn from IsCompleted each call, so
            // an untick snaps back on the next redraw.
            if (isCompleted && !incidentGoal.IsCompleted)
            {
                MarkIncidentGoalCompleted(incidentGoal);
            }
        }

        foreach (IncidentGoal subGoal in incidentGoal.GetSubGoals())
        {
            DrawIncidentGoal(subGoal, indentLevel + 1);
        }
    }

    /// <summary>
    /// Sub-goals are completed depth first before their parent, and each gets IsChanged and
    /// StopCheck set along with IsCompleted.
    /// </summary>
    private void MarkIncidentGoalCompleted(IncidentGoal incidentGoal)
    {
        foreach (IncidentGoal goal in incidentGoal.GetSubGoals())
        {
            MarkIncidentGoalCompleted(goal);
        }

        incidentGoal.IsCompleted = true;
        incidentGoal.IsChanged = true;
        incidentGoal.StopCheck = true;
    }
}
