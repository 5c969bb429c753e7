/*
 * Wires a score variable, a start event, a repeating listener and a condition-polling system, then
 * plays until the condition is met. Start raises the event and starts the system. Each event the
 * keeper hears adds 1 to the score, and the system polls score >= 3 every 0.25 s. The met event
 * stops the system and ends the run, which returns whether that happened within 10 s.
 */
using System;
using System.Collections.Generic;
using LANREVAN.ModularSetup;
using LANREVAN.ModularSetup.Conditions;
using UnityEngine;
using static Example.Program;

namespace Example
{
    /// <summary>Assets, events, a listener and a condition-polling system (LANREVAN.ModularSetup).</summary>
    public static class ModularSetupScene
    {
        public static bool Run()
        {
            // Assets, as the project window would hold them.
            var score = Asset<IntVariable>("Score");
            var gameStarted = Asset<GameEvent>("Game Started");
            var scoreSystem = Asset<SystemBase>("Score System");
            var scoreReached = Asset<IntCondition>("Score Reached Three");
            EngineHost.SetField(scoreReached, "variableRefrence", score);
            EngineHost.SetField(scoreReached, "value", 3);
            // With the value 3 and BiggerThanOrEqual, the condition holds from a score of 3
            // upward; a fresh score of 0 needs three keeper events to get there.
            EngineHost.SetField(scoreReached, "checkType", CheckType.BiggerThanOrEqual);

            // The system polls one condition event: score >= 3, raised once when it becomes true.
            ((FloatReference)EngineHost.GetField(scoreSystem, "conditionCheckDelay")).value = 0.25f;
            var condition = EngineHost.Create<Condition>();
            condition.conditionVariable = scoreReached;
            var scoreEvent = EngineHost.Create<ConditionEvent>();
            scoreEvent.conditionName.value = "Score reached three";
            scoreEvent.raiseOnChangeOnly.value = true;
            ((List<Condition>)EngineHost.GetField(scoreEvent, "conditions")).Add(condition);
            scoreSystem.conditions.Add(scoreEvent);

            // The scene: built inactive, so Awake and OnEnable run once the fields are set, as on a scene load.
            var scene = new GameObject("Scene");
            scene.SetActive(false);

            var onStart = Child(scene, "Game").AddComponent<OnStartGameEvent>();
            onStart.OnStart.AddListener(() => Console.WriteLine($"[{Time.time:0.00}s] Start: raising '{gameStarted.name}' and starting '{scoreSystem.name}'"));
            onStart.OnStart.AddListener(gameStarted.Raise);
            onStart.OnStart.AddListener(scoreSystem.StartSystem);

            var keeper = Child(scene, "Score Keeper").AddComponent<OnRaiseGameEventListenerRepeating>();
            keeper.gameEvent = gameStarted;
            ((FloatReference)EngineHost.GetField(keeper, "intervalInSeconds")).value = 0.5f;
            ((IntReference)EngineHost.GetField(keeper, "repeatsAmount")).value = 2;
            keeper.OnEvent.AddListener(() => score.Add(1));
            keeper.OnEvent.AddListener(() => Console.WriteLine($"[{Time.time:0.00}s] '{gameStarted.name}' heard by '{keeper.name}': score is {score.value}"));

            bool met = false;
            Event(scoreEvent, "OnConditionsAreMet").AddListener(() => Console.WriteLine($"[{Time.time:0.00}s] '{scoreSystem.name}': condition '{scoreEvent.conditionName.value}' is met (score {score.value})"));
            // Stopping the system here ends polling, so the running flag printed after the loop
            // reads false.
            Event(scoreEvent, "OnConditionsAreMet").AddListener(scoreSystem.StopSystem);
            // This flag is what RunUntil below watches to end the run.
            Event(scoreEvent, "OnConditionsAreMet").AddListener(() => met = true);

            scene.SetActive(true);

            // With polling every 0.25 s, the met event can come up to one check delay after the
            // third increment; the 10 s cap ends the wait if it never comes.
            bool done = EngineHost.RunUntil(() => met, 10f);
            Console.WriteLine($"[{Time.time:0.00}s] '{scoreSystem.name}' running: {scoreSystem.isSystemRunning}");
            return done;
        }
    }
}
