/*
 * Checks the time counter asset, which moves each float variable it counts by the frame's delta
 * time on every frame. It keeps one entry per counted variable in counterCollection.
 */
using System.Collections;
using LANREVAN.ModularSetup;
using UnityEngine;
using Xunit;

namespace Tests.ModularSetupHelpers
{
    public class CounterTests : Scene
    {
        [Fact]
        public void CountersMoveTheirVariableByDeltaTimeEachFrame()
        {
            var counter = Asset<FloatTimeCounter>();
            var up = Asset<FloatVariable>();
            var down = Asset<FloatVariable>();
            down.value = 10f;

            counter.StartCountingUp(up);
            counter.StartCountingDown(down);
            // Thirty frames of 0.1 s move up from 0 to 3 and down from 10 to 7, checked to three
            // decimals.
            EngineHost.Frames(30, 0.1f);

            Assert.Equal(3f, up.value, 3);
            Assert.Equal(7f, down.value, 3);
        }

        [Fact]
        public void StopCountingStopsTheCounterOfThatVariable()
        {
            var counter = Asset<FloatTimeCounter>();
            var first = Asset<FloatVariable>();
            var second = Asset<FloatVariable>();
            counter.StartCountingUp(first);
            counter.StartCountingUp(second);

            // Stopping first before any frame runs leaves it at 0, while second reaches 1 after
            // ten frames. Only one entry remains.
            counter.StopCounting(first);
            EngineHost.Frames(10, 0.1f);
            Assert.Equal(0f, first.value);
            Assert.Equal(1f, second.value, 3);
            Assert.Single(Get<IList>(counter, "counterCollection"));

            counter.StartCountingDown(first);
            // ClearCounter drops every counter, including the one just started for first, so
            // neither variable moves and the collection is empty.
            counter.ClearCounter();
            EngineHost.Frames(10, 0.1f);

            Assert.Equal(0f, first.value);
            Assert.Equal(1f, second.value, 3);
            Assert.Empty(Get<IList>(counter, "counterCollection"));
        }
    }
}
