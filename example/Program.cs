// The start. It plays Unity's part and no more: it makes the assets and the scene objects a designer
// would make in the editor, from the project's own classes, wires them as their inspector fields and
// UnityEvents would be wired, runs the engine stand-in's player loop, prints what happens and exits.
using System;
using LANREVAN.ModularSetup;
using LANREVAN.ModularSetup.Conditions;
using UnityEngine;
using UnityEvent = LANREVAN.ModularSetup.UnityEvent;

namespace Example
{
    public static class Program
    {
        public static int Main()
        {
            EngineHost.Play();

            // Assets, as the project window would hold them.
            var score = Asset<IntVariable>("Score");
            var gameStarted = Asset<GameEvent>("Game Started");
            var scoreSystem = Asset<SystemBase>("Score System");
            var scoreReached = Asset<IntCondition>("Score Reached Three");
            EngineHost.SetField(scoreReached, "variableRefrence", score);
            EngineHost.SetField(scoreReached, "value", 3);
            EngineHost.SetField(scoreReached, "checkType", CheckType.BiggerThanOrEqual);

            // The system polls one condition event: score >= 3, raised once when it becomes true.
            ((FloatReference)EngineHost.GetField(scoreSystem, "conditionCheckDelay")).value = 0.25f;
            var condition = EngineHost.Create<Condition>();
            condition.conditionVariable = scoreReached;
            var scoreEvent = EngineHost.Create<ConditionEvent>();
            scoreEvent.conditionName.value = "Score reached three";
            scoreEvent.raiseOnChangeOnly.value = true;
            ((System.Collections.Generic.List<Condition>)EngineHost.GetField(scoreEvent, "conditions")).Add(condition);
            scoreSystem.conditions.Add(scoreEvent);

            // The scene: built inactive, so Awake and OnEnable run once the fields are set, as on a scene load.
            var scene = new GameObject("Scene");
            scene.SetActive(false);

            var game = Child(scene, "Game");
            var onStart = game.AddComponent<OnStartGameEvent>();
            var quit = game.AddComponent<QuitGame>();
            onStart.OnStart.AddListener(() => Console.WriteLine($"[{Time.time:0.00}s] Start: raising '{gameStarted.name}' and starting '{scoreSystem.name}'"));
            onStart.OnStart.AddListener(gameStarted.Raise);
            onStart.OnStart.AddListener(scoreSystem.StartSystem);

            var keeper = Child(scene, "Score Keeper").AddComponent<OnRaiseGameEventListenerRepeating>();
            keeper.gameEvent = gameStarted;
            ((FloatReference)EngineHost.GetField(keeper, "intervalInSeconds")).value = 0.5f;
            ((IntReference)EngineHost.GetField(keeper, "repeatsAmount")).value = 2;
            keeper.OnEvent.AddListener(() => score.Add(1));
            keeper.OnEvent.AddListener(() => Console.WriteLine($"[{Time.time:0.00}s] '{gameStarted.name}' heard by '{keeper.name}': score is {score.value}"));

            Event(scoreEvent, "OnConditionsAreMet").AddListener(() => Console.WriteLine($"[{Time.time:0.00}s] '{scoreSystem.name}': condition '{scoreEvent.conditionName.value}' is met (score {score.value})"));
            Event(scoreEvent, "OnConditionsAreMet").AddListener(scoreSystem.StopSystem);
            Event(scoreEvent, "OnConditionsAreMet").AddListener(quit.Quit);

            scene.SetActive(true);

            bool quitByGame = EngineHost.RunUntil(() => EngineHost.QuitRequested, 10f);
            Console.WriteLine(quitByGame
                ? $"[{Time.time:0.00}s] The game asked to quit after {Time.frameCount} frames; system running: {scoreSystem.isSystemRunning}"
                : $"[{Time.time:0.00}s] Stopped after 10 seconds without the game asking to quit");
            EngineHost.Quit();
            return quitByGame ? 0 : 1;
        }

        static T Asset<T>(string name) where T : ScriptableObject
        {
            var asset = ScriptableObject.CreateInstance<T>();
            asset.name = name;
            return asset;
        }

        static GameObject Child(GameObject parent, string name)
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent.transform);
            return go;
        }

        static UnityEvent Event(object owner, string field) => (UnityEvent)EngineHost.GetField(owner, field);
    }
}
