using System;
using System.Collections.Generic;
using System.Linq;
using LANREVAN.Incidents;
using LANREVAN.Incidents.Text;
using LANREVAN.ModularSetup;
using LANREVAN.ModularSetup.Conditions;
using UnityEngine;
using static Example.Program;

namespace Example
{
    /// <summary>Incidents: a scenario's incidents set up and checked by an IncidentSystem, then graded.</summary>
    public static class IncidentsScene
    {
        public static bool Run()
        {
            // The player's typed answers, as the answer field's UI would fill them.
            var playerTexts = Asset<StringRuntimeSet>("Player Texts");

            // Goal 1: a text answer that must name the fire extinguisher.
            var nameIt = Asset<TextGoal>("Name The Extinguisher");
            nameIt.Title.value = "Name what you grab";
            EngineHost.SetField(nameIt, "checkTexts", playerTexts);
            var expected = (TextMatch.CheckText)EngineHost.GetField(nameIt, "defaultInputText");
            expected.desiredText = "Grab the fire extinguisher";
            expected.words.Add(new TextMatch.Words("fire"));
            expected.words.Add(new TextMatch.Words("extinguisher"));

            // Goal 2: completed by its condition event once the alarm is raised in the scene.
            var alarmRaised = Asset<BoolVariable>("Alarm Raised");
            var raiseAlarm = Asset<IncidentGoal>("Raise The Alarm");
            raiseAlarm.Title.value = "Raise the alarm";
            CompleteWhen(raiseAlarm, alarmRaised);

            var kitchenFire = Asset<Incident>("Kitchen Fire");
            kitchenFire.IncidentName.value = "Kitchen fire";
            kitchenFire.Goals.Add(nameIt);
            kitchenFire.Goals.Add(raiseAlarm);
            var scenario = Asset<IncidentRuntimeSet>("Scenario Incidents");
            scenario.Add(kitchenFire);

            // The scene, heard once the scenario is set up: the player types an answer, then presses the alarm.
            var scenarioStarted = Asset<GameEvent>("Scenario Started");
            var scene = new GameObject("Kitchen");
            scene.SetActive(false);
            var answerField = Child(scene, "Answer Field").AddComponent<OnRaiseGameEventListenerDelayed>();
            answerField.gameEvent = scenarioStarted;
            ((FloatReference)EngineHost.GetField(answerField, "delayInSeconds")).value = 0.5f;
            answerField.OnEvent.AddListener(() => Console.WriteLine($"[{Time.time:0.00}s] The player types \"Grab the Fire Extinguisher\""));
            answerField.OnEvent.AddListener(() => playerTexts.Add("Grab the Fire Extinguisher"));
            var alarmButton = Child(scene, "Alarm Button").AddComponent<OnRaiseGameEventListenerDelayed>();
            alarmButton.gameEvent = scenarioStarted;
            ((FloatReference)EngineHost.GetField(alarmButton, "delayInSeconds")).value = 1.5f;
            alarmButton.OnEvent.AddListener(() => Console.WriteLine($"[{Time.time:0.00}s] The player raises the alarm"));
            alarmButton.OnEvent.AddListener(() => alarmRaised.SetValue(true));
            scene.SetActive(true);

            return RunScenario(scenario, scenarioStarted.Raise);
        }

        /// <summary>A condition event on the goal, met once the flag is true, whose met event completes the goal.</summary>
        public static void CompleteWhen(IncidentGoal goal, BoolVariable flag)
        {
            var isTrue = Asset<BoolCondition>(flag.name + " Is True");
            EngineHost.SetField(isTrue, "variableRefrence", flag);
            EngineHost.SetField(isTrue, "value", true);
            var slot = EngineHost.Create<Condition>();
            slot.conditionVariable = isTrue;
            var conditionEvent = EngineHost.Create<ConditionEvent>();
            conditionEvent.conditionName.value = flag.name;
            ((List<Condition>)EngineHost.GetField(conditionEvent, "conditions")).Add(slot);
            ((List<ConditionEvent>)EngineHost.GetField(goal, "conditions")).Add(conditionEvent);
            Event(conditionEvent, "OnConditionsAreMet").AddListener(() => goal.IsCompleted = true);
        }

        /// <summary>
        /// Builds and runs an IncidentSystem over the given scenario incident set (as a game mode fills it), calls
        /// <paramref name="onSetup"/> once the scenario is set up, runs until a check round finds every incident
        /// complete or <paramref name="maxSeconds"/> pass, stops the system and grades the scenario out of 10.
        /// Returns whether every incident was completed.
        /// </summary>
        public static bool RunScenario(IncidentRuntimeSet scenario, Action onSetup = null, float maxSeconds = 10f)
        {
            var system = Asset<IncidentSystem>("Incident System");
            Link(system, "incidentCollection", scenario);
            var scenarioIsSetup = Asset<BoolVariable>("Scenario Is Setup");
            Link(system, "scenarioIsSetup", scenarioIsSetup);
            ((FloatReference)EngineHost.GetField(system, "incidentCheckWaitTime")).value = 0.5f;

            var grade = Asset<FloatVariable>("Grade");
            var gradeCalculator = Asset<IncidentsGradeCalcuator>("Grade Calculator");
            EngineHost.SetField(gradeCalculator, "incidents", scenario);
            ((FloatReference)EngineHost.GetField(gradeCalculator, "maxGrade")).value = 10f;

            foreach (var incident in scenario.GetItems())
            {
                foreach (var goal in incident.Goals)
                    Event(goal, "OnCompleteEvent").AddListener(() => Console.WriteLine($"[{Time.time:0.00}s] Goal '{goal.Title.value}' of '{incident.IncidentName.value}' is completed"));
                Event(incident, "onCompleted").AddListener(() => Console.WriteLine($"[{Time.time:0.00}s] Incident '{incident.IncidentName.value}' is complete ({incident.completedGoalsAmount}/{incident.goalsAmount} goals)"));
            }
            Event(system, "onScenarioIsSetup").AddListener(() => Console.WriteLine($"[{Time.time:0.00}s] '{system.name}': scenario is set up ({scenario.itemsCount} incidents, '{scenarioIsSetup.name}' {scenarioIsSetup.value})"));
            if (onSetup != null) Event(system, "onScenarioIsSetup").AddListener(() => onSetup());
            int rounds = 0;
            Event(system, "OnEndCheckIncidents").AddListener(() => rounds++);

            Console.WriteLine($"[{Time.time:0.00}s] Starting '{system.name}' with '{scenario.name}'");
            system.StartSystem();
            // An incident keeps isComplete from an earlier run until it is checked again, so one check round must pass.
            bool done = EngineHost.RunUntil(() => rounds > 0 && scenario.GetItems().All(i => i.IsComplete), maxSeconds);
            system.StopSystem();

            gradeCalculator.CalculateGrade(grade);
            Console.WriteLine($"[{Time.time:0.00}s] '{system.name}' stopped; grade {grade.value:0.#} of 10");
            return done;
        }
    }
}
