/*
 * Tests the incident and goal menus, which clone a template element under the same parent once per
 * item and publish the chosen item through shared variables. Template returns the template and the
 * list object it sits under. The shared variables read after each step hold whatever element
 * published last. Event counters check that the show, hide, click and change events reach the
 * right element exactly once.
 */
using System.Collections.Generic;
using LANREVAN.Incidents;
using LANREVAN.ModularSetup;
using LANREVAN.UI;
using LANREVAN.UI.Score;
using UnityEngine;
using Xunit;

namespace Tests.Incidents
{
    public class MenuTests : IncidentScene
    {
        [Fact]
        public void IncidentListClonesItsTemplatePerIncidentAndPublishesTheClickedOne()
        {
            var fire = Incident("fire", Goal("raise"), Goal("call"));
            fire.Goals[0].IsCompleted = true;
            var template = Template<UIMenuIncidentElement>(out var list);
            var title = Shared<string, StringVariable>(template, "currentElementTitle");
            var index = Shared<int, IntVariable>(template, "currentElementIndex");
            var completed = Shared<int, IntVariable>(template, "currentCompletedGoalsAmount");
            var selected = Shared<UIMenuIncidentElement, UIMenuIncidentElementVariable>(template, "currentElement");
            var goals = Asset<IncidentGoalRuntimeSet>();
            Set(template, "currentElementGoals", goals);
            var menu = Add<UIMenuIncidentElements>("menu", m =>
            {
                Set(m, "currentIncidentRuntimeSet", Incidents(fire, Incident("flood", Goal("pump"))));
                Set(m, "prefabIncidentElement", template);
            });

            // Setup clones the template once per incident and deactivates the template, so the
            // parent holds the template plus two clones.
            menu.Setup();

            var elements = Get<List<UIMenuIncidentElement>>(menu, "currentIndidentElements");
            Assert.Equal(3, list.transform.childCount);
            Assert.True(elements[0].gameObject.activeSelf && elements[1].gameObject.activeSelf && !template.gameObject.activeSelf);
            // After setup the shared values hold the last element, flood, at index 1 with no
            // completed goals.
            Assert.Equal(("flood", 1, 0), (title.value, index.value, completed.value));
            var clicked = Count(Get<UnityEvent>(elements[0], "onClickOn"));
            var shown = Count(Get<UnityEvent>(elements[1], "onShow"));
            var changed = Count(Get<UnityEvent>(elements[0], "onChange"));
            // Clicking the first element publishes fire at index 0 with one completed goal, and
            // copies fire's goals into the goal set.
            elements[0].OnClick(true);
            Assert.Equal(("fire", 0, 1), (title.value, index.value, completed.value));
            Assert.Equal(fire.Goals, goals.GetItems());
            menu.OnShowElements();
            selected.OnChange();
            Assert.Equal((1, 1, 1), (clicked(), shown(), changed()));
        }

        [Fact]
        public void GoalListClonesPerGoalAndAnElementReportsItsGoalsChange()
        {
            var raise = Goal("raise");
            var template = Template<UIMenuGoalElement>(out var list);
            var title = Shared<string, StringVariable>(template, "currentGoalElementTitle");
            var index = Shared<int, IntVariable>(template, "currentGoalElementIndex");
            var completed = Shared<bool, BoolVariable>(template, "currentGoalElementGoalCompleted");
            var menu = Add<UIMenuGoalElements>("menu", m => Set(m, "prefabElement", template));
            var setUp = Count(Get<UnityEvent>(menu, "onSetup"));

            menu.Setup(Goals(raise, Goal("call")));

            var elements = Get<List<UIMenuGoalElement>>(menu, "currentElements");
            // Clones are named after their goals, and after setup the shared values hold the last
            // one. The goal index starts at 1 here, so call is 2, unlike the 0-based incident
            // index.
            Assert.Equal(new[] { "GoalElement: raise", "GoalElement: call" }, elements.ConvertAll(e => e.name));
            Assert.Equal(("call", 2, 1), (title.value, index.value, setUp()));
            var clicked = Count(Get<UnityEvent>(elements[0], "onClickOff"));
            var changed = Count(Get<UnityEvent>(elements[0], "onChange"));
            var hidden = Count(Get<UnityEvent>(elements[1], "onHide"));
            // Clicking off raises onClickOff and publishes raise with index 1 and its
            // not-yet-completed flag.
            elements[0].OnClick(false);
            Assert.Equal(("raise", 1, false), (title.value, index.value, completed.value));
            // Nothing has changed yet, so this check publishes nothing. After raise completes and
            // call is clicked, the next check republishes raise with its new flag. A third check
            // finds no new change, which leaves onChange at one call.
            elements[0].CheckChange();
            raise.IsCompleted = true;
            elements[1].OnClick(true);
            elements[0].CheckChange();
            Assert.Equal(("raise", true), (title.value, completed.value));
            elements[0].CheckChange();
            menu.OnHideElements();
            var goal = Asset<IncidentGoalVariable>();
            var selected = Asset<UIMenuGoalElementVariable>();
            selected.value = elements[0];
            selected.GetGoal(goal);
            Assert.Same(raise, goal.value);
            Assert.Equal((1, 1, 1), (clicked(), changed(), hidden()));

            var cleared = Count(Get<UnityEvent>(menu, "onClear"));
            // Unity destroys objects at the end of the frame, so a frame must run before only the
            // template is left under the parent.
            menu.Clear();
            EngineHost.Frame();
            Assert.True(elements.Count == 0 && cleared() == 1);
            Assert.Equal(1, list.transform.childCount);
        }
    }
}
