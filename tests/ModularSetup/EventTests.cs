using System.Collections.Generic;
using LANREVAN.ModularSetup;
using UnityEngine;
using Xunit;

namespace Tests.ModularSetup
{
    public class EventTests : Scene
    {
        [Fact]
        public void GameEventReachesOnEventThenListenersInReverseOrder()
        {
            var gameEvent = Asset<GameEvent>();
            var order = new List<string>();
            Get<UnityEvent>(gameEvent, "onEvent").AddListener(() => order.Add("asset"));
            foreach (var name in new[] { "first", "second" })
                Add<OnRaiseGameEventListener>(name, l => { l.gameEvent = gameEvent; l.OnEvent.AddListener(() => order.Add(name)); });

            gameEvent.Raise();

            Assert.Equal(new[] { "asset", "second", "first" }, order);
        }

        [Fact]
        public void DisabledEventOrListenerRaisesNothing()
        {
            var gameEvent = Asset<GameEvent>();
            var listener = Add<OnRaiseGameEventListener>("listener", l => l.gameEvent = gameEvent);
            var heard = Count(listener.OnEvent);

            gameEvent.IsDisabled = true;
            gameEvent.Raise();
            gameEvent.IsDisabled = false;
            listener.SetDisabled(true);
            gameEvent.Raise();
            listener.SetDisabled(false);
            gameEvent.Raise();

            Assert.Equal(1, heard());
        }

        [Fact]
        public void ListenerLeavesTheEventWhenDisabled()
        {
            var gameEvent = Asset<GameEvent>();
            var listener = Add<OnRaiseGameEventListener>("listener", l => l.gameEvent = gameEvent);

            listener.enabled = false;

            Assert.Empty(gameEvent.listeners);
        }

        [Fact]
        public void LifecycleComponentsFireAtTheirMessage()
        {
            var go = new GameObject("object");
            go.SetActive(false);
            var fired = new List<string>();
            go.AddComponent<OnAwakeGameEvent>().OnAwake.AddListener(() => fired.Add("awake"));
            go.AddComponent<OnEnableGameEvent>().onEnable.AddListener(() => fired.Add("enable"));
            go.AddComponent<OnStartGameEvent>().OnStart.AddListener(() => fired.Add("start"));
            go.AddComponent<OnDisableGameEvent>().onDisable.AddListener(() => fired.Add("disable"));
            go.AddComponent<OnDestroyGameEvent>().onDestroy.AddListener(() => fired.Add("destroy"));

            go.SetActive(true);
            EngineHost.Frame();
            Object.Destroy(go);
            EngineHost.Frame();

            Assert.Equal(new[] { "awake", "enable", "start", "disable", "destroy" }, fired);
        }
    }
}
